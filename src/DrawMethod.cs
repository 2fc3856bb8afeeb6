/// <summary>
/// How a block's faces are built: a full cube, the block's own SpecialDraw, or a cube cut at the
/// block's height.
/// </summary>
public enum DrawMethod{
  StandardCube,
  Special,
  Flattened
}
