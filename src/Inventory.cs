using System.Collections.Generic;

/// <summary>
/// The player's blocks and items: an amount for each block id, and the blocks in the order they
/// came.
/// </summary>
public static class Inventory{
  public static List<Block> order = new List<Block>();
  public static int[] quantities = new int[256];

  /// <summary>
  /// Sets the block's amount as given and puts the block in order the first time it comes, with no
  /// other rule.
  /// </summary>
  public static void SetAmountRaw(Block block, int amount){
    if(!order.Contains(block)){
      order.Add(block);
    }
    quantities[block.id] = amount;
  }

  public static List<ItemStack> GetItems(){
    List<ItemStack> items = new List<ItemStack>();
    for(int i = 0; i < order.Count; i++){
      items.Add(new ItemStack(order[i], quantities[order[i].id]));
    }
    return items;
  }
}
