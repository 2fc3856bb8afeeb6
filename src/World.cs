using System;

/// <summary>
/// The world: a grid of chunks, looked up in world blocks, and the new world's generation.
/// </summary>
public static class World{
  public static Chunk[,] chunks;
  // A new world's size in chunks.
  public static int normalChunksX = 8;
  public static int normalChunksZ = 8;
  public static Random random = new Random();

  // Chunks on each side of the player's chunk in the view, so the view is five chunks wide.
  private static readonly int viewDistance = 2;

  public static int GetViewXMin(){
    return Math.Max(0, (int)(Player.local.pos.x / Chunk.chunkWidth) - viewDistance);
  }

  public static int GetViewXMax(){
    return Math.Min(chunks.GetLength(0) - 1, (int)(Player.local.pos.x / Chunk.chunkWidth) + viewDistance);
  }

  public static int GetViewZMin(){
    return Math.Max(0, (int)(Player.local.pos.z / Chunk.chunkWidth) - viewDistance);
  }

  public static int GetViewZMax(){
    return Math.Min(chunks.GetLength(1) - 1, (int)(Player.local.pos.z / Chunk.chunkWidth) + viewDistance);
  }

  public static int GetViewXSize(){
    return GetViewXMax() - GetViewXMin() + 1;
  }

  /// <summary>
  /// The chunk that holds the column x, z in world blocks, or null outside the grid.
  /// </summary>
  public static Chunk GetChunk(int x, int z){
    if(x < 0 || z < 0 || x >= chunks.GetLength(0) * Chunk.chunkWidth || z >= chunks.GetLength(1) * Chunk.chunkWidth){
      return null;
    }
    return chunks[x / Chunk.chunkWidth, z / Chunk.chunkWidth];
  }

  /// <summary>
  /// The block at x, y, z in world blocks; NULLBLOCK outside the grid or in a chunk that is not
  /// there.
  /// </summary>
  public static Block GetBlock(int x, int y, int z){
    Chunk chunk = GetChunk(x, z);
    if(chunk == null || y < 0 || y >= Chunk.chunkHeight){
      return Block.NULLBLOCK;
    }
    return Block.fromID[chunk.blocks[x % Chunk.chunkWidth, z % Chunk.chunkWidth, y]];
  }

  /// <summary>
  /// Sets the block at x, y, z in world blocks; nothing happens outside the grid.
  /// </summary>
  public static void SetBlock(int x, int y, int z, Block block){
    Chunk chunk = GetChunk(x, z);
    if(chunk == null || y < 0 || y >= Chunk.chunkHeight){
      return;
    }
    chunk.blocks[x % Chunk.chunkWidth, z % Chunk.chunkWidth, y] = block.id;
  }

  /// <summary>
  /// The y of the highest block that is not air in the column x, z in world blocks.
  /// </summary>
  public static int GetHighestBlock(int x, int z){
    return GetChunk(x, z).GetHighestBlock(x % Chunk.chunkWidth, z % Chunk.chunkWidth);
  }

  /// <summary>
  /// A trunk of log five blocks tall from x, y, z up, with leaves in the air around its top: two
  /// layers five wide, then two three wide. Leaves may reach into the next chunks.
  /// </summary>
  public static void PlaceTree(int x, int y, int z, Block log, Block leaf){
    int trunkHeight = 5;
    for(int leafY = y + trunkHeight - 2; leafY <= y + trunkHeight + 1; leafY++){
      int radius = leafY < y + trunkHeight ? 2 : 1;
      for(int leafX = x - radius; leafX <= x + radius; leafX++){
        for(int leafZ = z - radius; leafZ <= z + radius; leafZ++){
          if(GetBlock(leafX, leafY, leafZ) == Block.AIR){
            SetBlock(leafX, leafY, leafZ, leaf);
          }
        }
      }
    }

    for(int logY = y; logY < y + trunkHeight; logY++){
      SetBlock(x, logY, z, log);
    }
  }

  /// <summary>
  /// A new world of normalChunksX by normalChunksZ chunks: the terrain of each chunk, then two
  /// tries for a tree a chunk (oak in forest, pine in frozen land), the ores as the main menu places
  /// them, and the height maps.
  /// </summary>
  public static void Generate(){
    chunks = new Chunk[normalChunksX, normalChunksZ];
    for(int x = 0; x < normalChunksX; x++){
      for(int z = 0; z < normalChunksZ; z++){
        chunks[x, z] = new Chunk(x, z);
        chunks[x, z].Generate(true);
      }
    }

    for(int x = 0; x < normalChunksX; x++){
      for(int z = 0; z < normalChunksZ; z++){
        Chunk chunk = chunks[x, z];
        for(int i = 0; i < 2; i++){
          int treeX = random.Next(Chunk.chunkWidth);
          int treeZ = random.Next(Chunk.chunkWidth);
          Biome biome = Biome.fromID[chunk.biomes[treeX, treeZ]];
          int worldX = x * Chunk.chunkWidth + treeX;
          int worldZ = z * Chunk.chunkWidth + treeZ;
          if(biome == Biome.FOREST){
            PlaceTree(worldX, GetHighestBlock(worldX, worldZ) + 1, worldZ, Block.OAK_LOG, Block.OAK_LEAF);
          }else if(biome == Biome.FROZEN){
            PlaceTree(worldX, GetHighestBlock(worldX, worldZ) + 1, worldZ, Block.PINE_LOG, Block.PINE_LEAF);
          }
        }
        chunk.PopulateOres(Block.ORE_COPPER, .001f, 32);
        chunk.PopulateOres(Block.ORE_IRON, .001f, 32);
        chunk.PopulateOres(Block.ORE_GOLD, .001f, 32);
        chunk.PopulateOres(Block.ORE_DIAMOND, .001f, 32);
      }
    }

    for(int x = 0; x < normalChunksX; x++){
      for(int z = 0; z < normalChunksZ; z++){
        chunks[x, z].CalculateHeightMap();
        chunks[x, z].isFinalGenerated = true;
      }
    }
  }
}
