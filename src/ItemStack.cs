/// <summary>
/// An amount of one block or item.
/// </summary>
public class ItemStack{
  public Block type;
  public int amount;

  public ItemStack(Block type, int amount){
    this.type = type;
    this.amount = amount;
  }
}
