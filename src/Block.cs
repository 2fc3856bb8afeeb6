/*
 * Defines the catalog of block types as static instances, and each constructor registers its block
 * by id in a 256-slot lookup table. Settings beyond the constructor arguments are applied through
 * chained setters that return the same instance, so each block is built in a single field
 * initializer. The constructor turns atlas tile coordinates into UV corners and gives every block
 * a full unit cube for raycasts and collisions, which the setters may replace. Init fills the
 * shared shade table, and GenerateIcons walks the lookup table to build icon sprites. Subclasses
 * change drawing by overriding SpecialDraw.
 */
using UnityEngine;

public class Block{
  /// <summary>
  /// Filled by each Block constructor. It is declared before the block fields so the array already
  /// exists when their static initializers run, and a reused id replaces the earlier entry.
  /// </summary>
  public static Block[] fromID = new Block[256];
  /// <summary>
  /// Six rows of three shades each, filled by Init. Until Init runs, every entry is the default
  /// Color32 with all channels zero.
  /// </summary>
  public static Color32[,] sideColors = new Color32[6, 3];
  public static Material[] icons = new Material[256];
  public static Sprite nothingIcon;

  // Item slot colors
  public static readonly Color ItemSlotColor        = Color.white;
  public static readonly Color ItemSlotActiveColor  = new Color(0f, 0.54509807f, 1, 1);

  // Block Variables
  public readonly byte id;
  public readonly bool solid;
  public readonly bool raycastSolid;
  public readonly bool breakable;
  public readonly bool visible;
  public readonly bool transparent;
  /// <summary>
  /// Always the inverse of transparent, so AIR, glass, the flowers, the slabs and the snow sheet
  /// are the non-opaque blocks.
  /// </summary>
  public readonly bool opaque;
  public readonly DrawMethod drawMethod;

  // Used for loading in chunks. 0, 0 -> 1, 1;
  public Vector3[] drawVerticies;
  public int[] drawTrigs;

  /// <summary>
  /// Each group of four is the UV corners of one tile in an 8 by 8 atlas: the origin, one tile
  /// right, one tile up, and both. The plain, Top and Bot groups come from the three coordinate
  /// pairs passed to the constructor.
  /// </summary>
  public readonly Vector2 texturePos;
  public readonly Vector2 texturePosX;
  public readonly Vector2 texturePosY;
  public readonly Vector2 texturePosXY;
  public readonly Vector2 textureTopPos;
  public readonly Vector2 textureTopPosX;
  public readonly Vector2 textureTopPosY;
  public readonly Vector2 textureTopPosXY;
  public readonly Vector2 textureBotPos;
  public readonly Vector2 textureBotPosX;
  public readonly Vector2 textureBotPosY;
  public readonly Vector2 textureBotPosXY;

  // UI
  public readonly string iconName;
  public bool isPickaxe = false;
  public float mineSpeed;

  public Material icon;
  public Sprite iconSprite;
  public Sprite iconSpriteActive;
  public bool instantBreak;
  public bool crushable;
  public bool placeCrushable;
  public bool collectable = true;
  public bool canFloat = true;
  /// <summary>
  /// Set only through SetChildren, which the GENERIC_* blocks use to list their concrete variants;
  /// null otherwise.
  /// </summary>
  public Block[] children;
  public Bounds raycastBounds;
  /// <summary>
  /// An empty array means no collision boxes at all, as AIR, NULLBLOCK, the flowers and the snow
  /// sheet set. The constructor default is one unit cube.
  /// </summary>
  public Bounds[] collisionBounds;
  public bool flatIcon;

  /// <summary>
  /// True for opaque blocks and for every Flattened block, so slabs and snow sheets report an
  /// opaque underside even though they are transparent.
  /// </summary>
  public readonly bool bottomOpaque;

  // Slabs, stairs. 16 = 1 block tall.
  public readonly int height;
  /// <summary>
  /// Height as a fraction of a block. For example, 8 gives 0.5 for slabs and 2 gives 0.125 for the
  /// snow sheet, while blocks passing 0 get 0.
  /// </summary>
  public readonly float heightDecimal;

  // Blocks
  #region
  public static readonly Block AIR	              = new Block(0, true, false, false, false, DrawMethod.StandardCube, 0, 0, 0, 0, 0, 0, 0, string.Empty)
    .SetCollectable(false)
    .SetCollisionBounds()
    .SetCrushable(true).SetPlaceCrushable(true);

  public static readonly Block NULLBLOCK	      = new Block(1, false, false, false, false, DrawMethod.StandardCube, 0, 0, 0, 0, 0, 0, 0, string.Empty)
    .SetCollectable(false)
    .SetCollisionBounds()
    .SetCrushable(true).SetPlaceCrushable(true);

  /// <summary>
  /// After the id, the arguments are transparent, solid, raycastSolid, breakable, draw method,
  /// height out of 16, and then side, top and bottom atlas tiles as column-row pairs. For example,
  /// GRASS has side (2,0), top (1,0) and bottom (3,0), which is DIRT's tile.
  /// </summary>
  public static readonly Block DIRT             = new Block(2, false, true, true, true, DrawMethod.StandardCube, 16, 3, 0, 3, 0, 3, 0, "Dirt");
  public static readonly Block STONE 	          = new Block(3, false, true, true, true, DrawMethod.StandardCube, 16, 4, 0, 4, 0, 4, 0, "Stone");
  public static readonly Block GRASS            = new Block(4, false, true, true, true, DrawMethod.StandardCube, 16, 2, 0, 1, 0, 3, 0, "Grass");

  public static readonly Block BEDROCK          = new Block(5, false, true, true, false, DrawMethod.StandardCube, 16, 5, 0, 5, 0, 5, 0, string.Empty)
    .SetCollectable(false);
  /// <summary>
  /// Pickaxes are neither solid nor raycast-solid and share atlas row 4. Their mine speeds are 1,
  /// 0.5, 0.25 and 0 from stone to diamond.
  /// </summary>
  public static readonly Block PICK_STONE       = new Block(6, false, false, false, false, DrawMethod.StandardCube, 0, 0, 4, 0, 4, 0, 4, "Stone Pk")
    .SetIsPickaxe(1f)
    .SetFlatIcon(true);
  public static readonly Block PICK_COPPER      = new Block(7, false, false, false, false, DrawMethod.StandardCube, 0, 1, 4, 1, 4, 1, 4, "Copper Pk")
    .SetIsPickaxe(0.5f)
    .SetFlatIcon(true);
  public static readonly Block PICK_IRON        = new Block(8, false, false, false, false, DrawMethod.StandardCube, 0, 2, 4, 2, 4, 2, 4, "Iron Pk")
    .SetIsPickaxe(0.25f).SetFlatIcon(true);
  public static readonly Block PICK_DIAMOND     = new Block(9, false, false, false, false, DrawMethod.StandardCube, 0, 3, 4, 3, 4, 3, 4, "Diamond Pk")
    .SetIsPickaxe(0f)
    .SetFlatIcon(true);
  public static readonly Block OAK_LEAF         = new Block(10, false, true, true, true, DrawMethod.StandardCube, 16, 6, 0, 6, 0, 6, 0, "Oak Leaf")
    .SetInstantBreak(true);
  public static readonly Block OAK_LOG          = new Block(11, false, true, true, true, DrawMethod.StandardCube, 16, 7, 0, 0, 1, 0, 1, "Oak Log");
  public static readonly Block ORE_COPPER       = new Block(12, false, true, true, true, DrawMethod.StandardCube, 16, 2, 1, 2, 1, 2, 1, "Copper");
  public static readonly Block ORE_IRON         = new Block(13, false, true, true, true, DrawMethod.StandardCube, 16, 3, 1, 3, 1, 3, 1, "Iron");
  public static readonly Block ORE_DIAMOND      = new Block(14, false, true, true, true, DrawMethod.StandardCube, 16, 4, 1, 4, 1, 4, 1, "Diamond");
  public static readonly Block ORE_COAL         = new Block(15, false, true, true, true, DrawMethod.StandardCube, 16, 5, 1, 5, 1, 5, 1, "Coal");
  public static readonly Block ORE_GOLD         = new Block(16, false, true, true, true, DrawMethod.StandardCube, 16, 6, 1, 6, 1, 6, 1, "Gold");
  public static readonly Block OAK_WOOD         = new Block(17, false, true, true, true, DrawMethod.StandardCube, 16, 1, 1, 1, 1, 1, 1, "Oak Wood");
  public static readonly Block SAND             = new Block(18, false, true, true, true, DrawMethod.StandardCube, 16, 7, 1, 7, 1, 7, 1, "Sand");
  public static readonly Block CACTUS           = new Block(19, false, true, true, true, DrawMethod.StandardCube, 16, 0, 2, 1, 2, 1, 2, "Cactus")
    .SetCanFloat(false);
  public static readonly Block SNOW_BLOCK       = new Block(20, false, true, true, true, DrawMethod.StandardCube, 16, 3, 2, 2, 2, 3, 0, "Snow Block");
  public static readonly Block PINE_LEAF        = new Block(21, false, true, true, true, DrawMethod.StandardCube, 16, 5, 2, 5, 2, 5, 2, "Pine Leaf")
    .SetInstantBreak(true);
  public static readonly Block PINE_LOG         = new Block(22, false, true, true, true, DrawMethod.StandardCube, 16, 4, 2, 0, 3, 0, 3, "Pine Log");
  public static readonly Block PINE_WOOD        = new Block(23, false, true, true, true, DrawMethod.StandardCube, 16, 1, 3, 1, 3, 1, 3, "Pine Wood");
  public static readonly Block BIRCH_LEAF       = new Block(24, false, true, true, true, DrawMethod.StandardCube, 16, 7, 2, 7, 2, 7, 2, "Birch Leaf")
    .SetInstantBreak(true);
  public static readonly Block BIRCH_LOG        = new Block(25, false, true, true, true, DrawMethod.StandardCube, 16, 6, 2, 2, 3, 2, 3, "Birch Log");
  public static readonly Block BIRCH_WOOD       = new Block(26, false, true, true, true, DrawMethod.StandardCube, 16, 3, 3, 3, 3, 3, 3, "Birch Wood");

  /// <summary>
  /// These three must stay below the leaf, log and wood blocks they list: static fields initialize
  /// in textual order, so an earlier position would store null children. Their side tile (0,0) also
  /// makes them not visible.
  /// </summary>
  public static readonly Block GENERIC_LEAF     = new Block(27, false, false, false, false, DrawMethod.StandardCube, 16, 0, 0, 0, 0, 0, 0, "Leaf")
    .SetChildren(OAK_LEAF, BIRCH_LEAF, PINE_LEAF);
  public static readonly Block GENERIC_LOG	    = new Block(28, false, false, false, false, DrawMethod.StandardCube, 16, 0, 0, 0, 0, 0, 0, "Log")
    .SetChildren(OAK_LOG, BIRCH_LOG, PINE_LOG);
  public static readonly Block GENERIC_WOOD	    = new Block(29, false, false, false, false, DrawMethod.StandardCube, 16, 0, 0, 0, 0, 0, 0, "Wood")
    .SetChildren(OAK_WOOD, BIRCH_WOOD, PINE_WOOD);

  public static readonly Block GLASS            = new Block(30, true, true, true, true, DrawMethod.StandardCube, 0, 4, 3, 4, 3, 4, 3, "Glass");

  /// <summary>
  /// The raycast box starts at (4/16, 0, 4/16) with size (8/16, 10/16, 8/16) and ends at (12/16,
  /// 10/16, 12/16). This is a centered column half a block wide and 10/16 tall.
  /// </summary>
  public static readonly Block DANDELION        = new BlockDandelion(31, true, false, true, true, DrawMethod.Special, 0, 5, 3, 5, 3, 5, 3, "Dandelion")
    .SetInstantBreak(true)
    .SetRaycastBounds(new Vector3(4f/16, 0, 4f/16), new Vector3(8/16f, 10/16f, 8/16f))
    .SetCrushable(true).SetCanFloat(false).SetFlatIcon(true)
    .SetCollisionBounds();
  public static readonly Block ROSE             = new BlockDandelion(32, true, false, true, true, DrawMethod.Special, 0, 6, 3, 6, 3, 6, 3, "Rose")
    .SetInstantBreak(true)
    .SetRaycastBounds(new Vector3(4f/16, 0, 4f/16), new Vector3(8/16f, 10/16f, 8/16f))
    .SetCrushable(true).SetCanFloat(false).SetFlatIcon(true)
    .SetCollisionBounds();
  /// <summary>
  /// Unlike the two flowers, this block sets no raycast box, so the constructor's full unit cube
  /// stays.
  /// </summary>
  public static readonly Block DEAD_BUSH        = new BlockDandelion(33, true, false, true, true, DrawMethod.Special, 16, 7, 3, 7, 3, 7, 3, "Dead Bush")
    .SetInstantBreak(true)
    .SetCrushable(true).SetCanFloat(false).SetFlatIcon(true)
    .SetCollisionBounds();

  /// <summary>
  /// Slabs pass height 8 with the Flattened method. Their side UVs therefore cover half a tile, and
  /// their raycast and collision boxes are the lower half of the cell.
  /// </summary>
  public static readonly Block SLAB_OAK         = new BlockSlab(34, true, true, true, true, DrawMethod.Flattened, 8, 1, 1, 1, 1, 1, 1, "Oak Slab")
    .SetRaycastBounds(new Vector3(0, 0, 0), new Vector3(1, 0.5f, 1))
    .SetCollisionBounds(new Vector3(0, 0, 0), new Vector3(1, 0.5f, 1));
  public static readonly Block SLAB_PINE        = new BlockSlab(35, true, true, true, true, DrawMethod.Flattened, 8, 1, 3, 1, 3, 1, 3, "Pine Slab")
    .SetRaycastBounds(new Vector3(0, 0, 0), new Vector3(1, 0.5f, 1))
    .SetCollisionBounds(new Vector3(0, 0, 0), new Vector3(1, 0.5f, 1));
  public static readonly Block SLAB_BIRCH       = new BlockSlab(36, true, true, true, true, DrawMethod.Flattened, 8, 3, 3, 3, 3, 3, 3, "Birch Slab")
    .SetRaycastBounds(new Vector3(0, 0, 0), new Vector3(1, 0.5f, 1))
    .SetCollisionBounds(new Vector3(0, 0, 0), new Vector3(1, 0.5f, 1));
  public static readonly Block SLAB_STONE       = new BlockSlab(37, true, true, true, true, DrawMethod.Flattened, 8, 4, 0, 4, 0, 4, 0, "Stone Slab")
    .SetRaycastBounds(new Vector3(0, 0, 0), new Vector3(1, 0.5f, 1))
    .SetCollisionBounds(new Vector3(0, 0, 0), new Vector3(1, 0.5f, 1));

  public static readonly Block SNOW_SHEET       = new Block(38, true, false, true, true, DrawMethod.Flattened, 2, 2, 2, 2, 2, 2, 2, "Snow")
    .SetRaycastBounds(new Vector3(0, 0, 0), new Vector3(1, 2f/16, 1))
    .SetCrushable(true).SetPlaceCrushable(true).SetInstantBreak(true).SetCanFloat(false)
    .SetCollisionBounds();
  #endregion

  public Block(int id, bool transparent, bool solid, bool raycastSolid, bool breakable, DrawMethod drawMethod, int height, int textureX, int textureY, int textureTopX, int textureTopY, int textureBotX, int textureBotY, string iconName){
    // The id is truncated to a byte, so values of 256 and up wrap into the 0 to 255 lookup slots.
    this.id = (byte)id;
    this.solid = solid;
    this.raycastSolid = raycastSolid;
    this.breakable = breakable;
    this.iconName = iconName;

    // A block whose side tile is the atlas corner (0,0) is not visible, such as AIR and the
    // GENERIC_* blocks, while PICK_STONE at (0,4) is visible.
    visible = textureX != 0 || textureY != 0 || this == NULLBLOCK;
    this.transparent = transparent;
    this.opaque = !transparent;
    this.drawMethod = drawMethod;

    this.height = height;
    heightDecimal = this.height / 16f;

    bottomOpaque = opaque || drawMethod == DrawMethod.Flattened;

    // Each tile spans 1/8 of the atlas on each axis. For example, STONE at column 4, row 0 gets
    // the corners (0.5, 0), (0.625, 0), (0.5, 0.125) and (0.625, 0.125).
    if(this.drawMethod != DrawMethod.Flattened){
      texturePos = new Vector2(textureX / 8f, textureY / 8f);
      texturePosX = new Vector2((textureX + 1) / 8f, textureY / 8f);
      texturePosY = new Vector2(textureX / 8f, (textureY + 1) / 8f);
      texturePosXY = new Vector2((textureX + 1) / 8f, (textureY + 1) / 8f);
    }else{
      texturePos = new Vector2(textureX / 8f, textureY / 8f);
      texturePosX = new Vector2((textureX + 1) / 8f, textureY / 8f);
      texturePosY = new Vector2(textureX / 8f, (textureY + heightDecimal) / 8f);
      texturePosXY = new Vector2((textureX + 1) / 8f, (textureY + heightDecimal) / 8f);
    }

    textureTopPos = new Vector2(textureTopX / 8f, textureTopY / 8f);
    textureTopPosX = new Vector2((textureTopX + 1) / 8f, textureTopY / 8f);
    textureTopPosY = new Vector2(textureTopX / 8f, (textureTopY + 1) / 8f);
    textureTopPosXY = new Vector2((textureTopX + 1) / 8f, (textureTopY + 1) / 8f);

    textureBotPos = new Vector2(textureBotX / 8f, textureBotY / 8f);
    textureBotPosX = new Vector2((textureBotX + 1) / 8f, textureBotY / 8f);
    textureBotPosY = new Vector2(textureBotX / 8f, (textureBotY + 1) / 8f);
    textureBotPosXY = new Vector2((textureBotX + 1) / 8f, (textureBotY + 1) / 8f);

    // The chained setters in the block declarations run after the constructor returns, so they
    // replace these full-cube defaults.
    SetRaycastBounds(new Vector3(0, 0, 0), new Vector3(1, 1, 1));
    SetCollisionBounds(new Vector3(0, 0, 0), new Vector3(1, 1, 1));

    Block.fromID[this.id] = this;
  }

  /// <summary>
  /// Derives the shade table from three brightness offsets, shifting them all so the largest offset
  /// lands at full brightness.
  /// </summary>
  public static void Init(){
    float[] colorValues = {0.3f, 0.5f, 0.15f};
    float highest = colorValues[0];
    for(int i = 1; i < colorValues.Length; i++)
    {
      if(colorValues[i] > highest)
      {
        highest = colorValues[i];
      }
    }

    for(int i = 0; i < colorValues.Length; i++)
    {
      // With highest at 0.5, colorValue is 0.5 plus the offset: 0.8, 1.0 and 0.65. Each odd row
      // subtracts the offset back, so rows 1, 3 and 5 all come out at 0.5.
      float colorValue = 1f - highest + colorValues[i];
      sideColors[i*2, 0] = new Color(colorValue, colorValue, colorValue);
      sideColors[i*2 + 1, 0] = new Color(colorValue - colorValues[i], colorValue - colorValues[i], colorValue - colorValues[i]);
      // Columns 1 and 2 darken each row's base toward black by 40% and 80%, so 0.8 becomes 0.48
      // and 0.16.
      sideColors[i*2, 1] = Color.Lerp(sideColors[i*2, 0], Color.black, 0.4f);
      sideColors[i*2 + 1, 1] = Color.Lerp(sideColors[i*2 + 1, 0], Color.black, 0.4f);
      sideColors[i*2, 2] = Color.Lerp(sideColors[i*2, 0], Color.black, 0.8f);
      sideColors[i*2 + 1, 2] = Color.Lerp(sideColors[i*2 + 1, 0], Color.black, 0.8f);
    }
  }

  /// <summary>
  /// Builds icon sprites for every block in fromID that has a non-empty icon name. It reads the
  /// atlas size from MainMenu.blockTextures, which must already hold a material with a main
  /// texture.
  /// </summary>
  public static void GenerateIcons(GameObject renderLeft, GameObject renderRight, GameObject renderTop, GameObject renderCamera){
    CubeRenderer cubeRenderer = renderCamera.GetComponent<CubeRenderer>();
    cubeRenderer.Init(renderLeft, renderRight, renderTop);

    int width = MainMenu.blockTextures.mainTexture.width;
    // The atlas is eight tiles wide, so a 256-pixel atlas gives 32-pixel tiles.
    int blockWidth = Mathf.RoundToInt(width / 8f);

    // Load in nothing icon.
    nothingIcon = Resources.Load("Sprites/empty slot") as Sprite;

    for(int i = 0; i < Block.fromID.Length; i++){
      Block block = Block.fromID[i];

      if(block == null)
        continue;

      string iconPath = block.iconName;

      // Blocks with an empty name, namely AIR, NULLBLOCK and BEDROCK, get no icon.
      if(iconPath == string.Empty || iconPath == null)
        continue;

      float x = block.texturePos.x * 8;//8 is how many block textures the atlas holds in a row.
      float y = block.texturePos.y * 8;
      // Multiplying by 8 recovers the tile column and row, and blockWidth turns them into pixels.
      // PICK_IRON at (2, 4) with 32-pixel tiles is cropped from (64, 128), counted from the
      // atlas's bottom-left corner as Unity textures are.
      float pixelX = Mathf.RoundToInt(x * blockWidth);
      float pixelY = Mathf.RoundToInt(y * blockWidth);
      Texture2D texture = (Texture2D)Resources.Load("Sprites/Blocks/" + iconPath);

      // A texture at Sprites/Blocks/<iconName> takes precedence. Otherwise, flat-icon blocks crop
      // their side tile from the atlas, and other blocks are rendered through the cube renderer
      // only in the Windows editor; elsewhere their iconSprite is left unchanged.
      if(texture != null){
        block.iconSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
      }else if(block.flatIcon){
        block.iconSprite = Sprite.Create((Texture2D)MainMenu.blockTextures.mainTexture, new Rect(pixelX, pixelY, blockWidth, blockWidth), Vector2.zero);
        block.iconSpriteActive = block.iconSprite;
      }else if(Application.platform == RuntimePlatform.WindowsEditor){
        // RenderTexture takes no arguments, so the block to render is passed through the static
        // field set just before it.
        CubeRenderer.block = block;
        cubeRenderer.RenderTexture();
      }

      // The filter mode is set on the sprite's source texture, so for atlas crops it changes the
      // atlas texture itself.
      if(block.iconSprite != null)
        block.iconSprite.texture.filterMode = FilterMode.Point;
    }
  }

  // Function chaining
  #region
  public Block SetIsPickaxe(float speed){
    isPickaxe = true;
    mineSpeed = speed;
    return this;
  }

  public Block SetCollectable(bool collectable){
    this.collectable = collectable;
    return this;
  }
  public Block SetInstantBreak(bool instantBreak){
    this.instantBreak = instantBreak;
    return this;
  }

  public Block SetCanFloat(bool canFloat){
    this.canFloat = canFloat;
    return this;
  }

  public Block SetChildren(params Block[] children){
    this.children = children;
    return this;
  }

  /// <summary>
  /// The box is given by its start corner and size rather than a center, and it replaces the
  /// constructor's full cube.
  /// </summary>
  public Block SetRaycastBounds(Vector3 pos, Vector3 size){
    raycastBounds = new Bounds(pos, size);
    return this;
  }
  /// <summary>
  /// Vectors are taken in pairs of start and size, one box per pair, so an even count is expected.
  /// With no arguments the array is empty and the block has no collision boxes.
  /// </summary>
  public Block SetCollisionBounds(params Vector3[] vars){
    collisionBounds = new Bounds[vars.Length / 2];
    for(int i = 0; i < vars.Length; i+= 2){
      collisionBounds[i / 2] = new Bounds(vars[i], vars[i + 1]);
    }
    return this;
  }

  public Block SetCrushable(bool crushable){
    this.crushable = crushable;
    return this;
  }
  public Block SetPlaceCrushable(bool placeCrushable){
    this.placeCrushable = placeCrushable;
    return this;
  }

  public Block SetFlatIcon(bool flatIcon){
    this.flatIcon = flatIcon;
    return this;
  }
  #endregion

  /// <summary>
  /// Drawing hook for subclasses; the base version does nothing.
  /// </summary>
  public virtual void SpecialDraw(){

  }
}

public class BlockDandelion : Block{
  public BlockDandelion (int id, bool transparent, bool solid, bool raycastSolid, bool breakable, DrawMethod drawMethod, int height, int textureX, int textureY, int textureTopX, int textureTopY, int textureBotX, int textureBotY, string iconName) : base (id, transparent, solid, raycastSolid, breakable, drawMethod, height, textureX, textureY, textureTopX, textureTopY, textureBotX, textureBotY, iconName)
  {
  }

  /// <summary>
  /// Hands this block to MiniChunk.DrawCross. The dandelion, rose and dead bush all use this class.
  /// </summary>
  public override void SpecialDraw(){
    MiniChunk.DrawCross(this);
  }
}

/// <summary>
/// Slab shape comes from the Flattened method and the height given at construction, and SpecialDraw
/// stays empty.
/// </summary>
public class BlockSlab : Block{
  public BlockSlab (int id, bool transparent, bool solid, bool raycastSolid, bool breakable, DrawMethod drawMethod, int height, int textureX, int textureY, int textureTopX, int textureTopY, int textureBotX, int textureBotY, string iconName) : base (id, transparent, solid, raycastSolid, breakable, drawMethod, height, textureX, textureY, textureTopX, textureTopY, textureBotX, textureBotY, iconName)
  {
  }

  public override void SpecialDraw(){

  }
}

public class BlockStairs : Block{
  public BlockStairs (int id, bool transparent, bool solid, bool raycastSolid, bool breakable, DrawMethod drawMethod, int height, int textureX, int textureY, int textureTopX, int textureTopY, int textureBotX, int textureBotY, string iconName) : base (id, transparent, solid, raycastSolid, breakable, drawMethod, height, textureX, textureY, textureTopX, textureTopY, textureBotX, textureBotY, iconName)
  {
  }

  public override void SpecialDraw(){

  }
}
