using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A column of the world, chunkWidth by chunkWidth blocks and chunkHeight tall, at x, z in the grid
/// of World.chunks. Its faces are built into MiniChunks, one a vertical section.
/// </summary>
public class Chunk{
  public static readonly int chunkWidth = 16;
  // Room for the surface (up to 48), a tree on top of it and the ores below 32; the height map
  // holds bytes, so this stays under 256.
  public static readonly int chunkHeight = 64;

  /// <summary>
  /// Chunks whose faces are built and not yet turned into meshes.
  /// </summary>
  public static List<Chunk> uncombinedChunks = new List<Chunk>();

  // The face directions in the row order of Block.sideColors: +x, -x, +y, -y, +z, -z.
  private static readonly int[] faceX = {1, -1, 0, 0, 0, 0};
  private static readonly int[] faceY = {0, 0, 1, -1, 0, 0};
  private static readonly int[] faceZ = {0, 0, 0, 0, 1, -1};

  public readonly int x;
  public readonly int z;

  // Block ids, [x, z, y].
  public byte[,,] blocks = new byte[chunkWidth, chunkWidth, chunkHeight];
  // The y of the highest block that is not air, [x, z].
  public byte[,] heightMap = new byte[chunkWidth, chunkWidth];
  // Biome ids, [x, z].
  public byte[,] biomes = new byte[chunkWidth, chunkWidth];
  public byte[,,] blockData;
  public bool isGenerated;
  public bool isFinalGenerated;

  private MiniChunk[] miniChunks = new MiniChunk[0];

  /// <summary>
  /// The chunk at x, z in the grid, all air.
  /// </summary>
  public Chunk(int x, int z){
    this.x = x;
    this.z = z;
  }

  /// <summary>
  /// The terrain of each column: its biome and surface height from smooth noise, bedrock at the
  /// bottom, stone, three blocks of the biome's underBlock and its surfaceBlock on top.
  /// </summary>
  public void Generate(bool withBiomes){
    for(int bx = 0; bx < chunkWidth; bx++){
      for(int bz = 0; bz < chunkWidth; bz++){
        float worldX = x * chunkWidth + bx;
        float worldZ = z * chunkWidth + bz;
        Biome biome = Biome.GetBiomeFromVal(Mathf.PerlinNoise(worldX / 128f + 500, worldZ / 128f + 500));
        int surface = 32 + Mathf.RoundToInt(Mathf.PerlinNoise(worldX / 32f, worldZ / 32f) * 16);

        blocks[bx, bz, 0] = Block.BEDROCK.id;
        for(int y = 1; y < surface; y++){
          blocks[bx, bz, y] = y < surface - 3 ? Block.STONE.id : biome.underBlock.id;
        }
        blocks[bx, bz, surface] = biome.surfaceBlock.id;

        biomes[bx, bz] = biome.id;
        heightMap[bx, bz] = (byte)surface;
      }
    }
    isGenerated = true;
  }

  /// <summary>
  /// Each stone block below maxHeight becomes the ore at the given chance.
  /// </summary>
  public void PopulateOres(Block ore, float chance, int maxHeight){
    for(int bx = 0; bx < chunkWidth; bx++){
      for(int bz = 0; bz < chunkWidth; bz++){
        for(int y = 0; y < maxHeight; y++){
          if(blocks[bx, bz, y] == Block.STONE.id && World.random.NextDouble() < chance){
            blocks[bx, bz, y] = ore.id;
          }
        }
      }
    }
  }

  public void CalculateHeightMap(){
    for(int bx = 0; bx < chunkWidth; bx++){
      for(int bz = 0; bz < chunkWidth; bz++){
        heightMap[bx, bz] = (byte)GetHighestBlock(bx, bz);
      }
    }
  }

  /// <summary>
  /// The y of the highest block of the column that is not air, 0 for a column of air.
  /// </summary>
  public int GetHighestBlock(int bx, int bz){
    int y = chunkHeight - 1;
    while(y > 0 && blocks[bx, bz, y] == Block.AIR.id){
      y--;
    }
    return y;
  }

  /// <summary>
  /// True when this chunk and its neighbours in the grid have had their final generation, so that
  /// the blocks on both sides of each edge are in place.
  /// </summary>
  public bool CanBuildFaces(){
    return isFinalGenerated && IsFinalGenerated(x - 1, z) && IsFinalGenerated(x + 1, z) && IsFinalGenerated(x, z - 1) && IsFinalGenerated(x, z + 1);
  }

  // Outside the grid there is no neighbour to wait for.
  private static bool IsFinalGenerated(int gridX, int gridZ){
    if(gridX < 0 || gridZ < 0 || gridX >= World.chunks.GetLength(0) || gridZ >= World.chunks.GetLength(1)){
      return true;
    }
    return World.chunks[gridX, gridZ] != null && World.chunks[gridX, gridZ].isFinalGenerated;
  }

  /// <summary>
  /// Builds the faces of every visible block that its neighbour does not hide into one MiniChunk a
  /// section, then waits in uncombinedChunks to be turned into meshes.
  /// </summary>
  public void BuildFaces(bool allSections){
    MiniChunk[] sections = new MiniChunk[chunkHeight / MiniChunk.height];
    for(int i = 0; i < sections.Length; i++){
      sections[i] = new MiniChunk();
      MiniChunk.building = sections[i];
      for(int bx = 0; bx < chunkWidth; bx++){
        for(int bz = 0; bz < chunkWidth; bz++){
          for(int y = i * MiniChunk.height; y < (i + 1) * MiniChunk.height; y++){
            Block block = Block.fromID[blocks[bx, bz, y]];
            if(!block.visible){
              continue;
            }
            MiniChunk.blockPos = new Vector3(bx, y, bz);
            if(block.drawMethod == DrawMethod.Special){
              block.SpecialDraw();
              continue;
            }
            float top = block.drawMethod == DrawMethod.Flattened ? block.heightDecimal : 1;
            BuildBlockFaces(block, x * chunkWidth + bx, y, z * chunkWidth + bz, top);
          }
        }
      }
    }
    miniChunks = sections;

    if(!uncombinedChunks.Contains(this)){
      uncombinedChunks.Add(this);
    }
  }

  /// <summary>
  /// Adds each face of the block at worldX, y, worldZ that its neighbour leaves open: an opaque
  /// neighbour hides a side or the bottom, a bottomOpaque block above hides the top. The shade
  /// column is 0 where the face looks out under open sky, 1 up to three blocks under the column's
  /// top and 2 deeper.
  /// </summary>
  private void BuildBlockFaces(Block block, int worldX, int y, int worldZ, float top){
    for(int face = 0; face < 6; face++){
      int neighbourX = worldX + faceX[face];
      int neighbourY = y + faceY[face];
      int neighbourZ = worldZ + faceZ[face];
      Block neighbour = World.GetBlock(neighbourX, neighbourY, neighbourZ);
      if(face == 2 ? neighbour.bottomOpaque : neighbour.opaque){
        continue;
      }

      int depth = World.GetChunk(neighbourX, neighbourZ).heightMap[neighbourX % chunkWidth, neighbourZ % chunkWidth] - neighbourY;
      int shade = depth < 0 ? 0 : depth < 4 ? 1 : 2;
      MiniChunk.building.AddFace(face, block, top, Block.sideColors[face, shade]);
    }
  }

  /// <summary>
  /// Turns what each waiting chunk built into meshes, and empties the list.
  /// </summary>
  public static void CombineUncombinedChunks(){
    for(int i = 0; i < uncombinedChunks.Count; i++){
      MiniChunk[] sections = uncombinedChunks[i].miniChunks;
      for(int s = 0; s < sections.Length; s++){
        sections[s].Combine();
      }
    }
    uncombinedChunks.Clear();
  }

  /// <summary>
  /// Draws the chunk's meshes at its place in the world; the caller has set the material.
  /// </summary>
  public void Draw(){
    Vector3 position = new Vector3(x * chunkWidth, 0, z * chunkWidth);
    for(int i = 0; i < miniChunks.Length; i++){
      if(miniChunks[i].mesh != null){
        Graphics.DrawMeshNow(miniChunks[i].mesh, position, Quaternion.identity);
      }
    }
  }
}
