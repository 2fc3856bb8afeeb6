using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One vertical section of a chunk, height blocks tall, with the lists its mesh is made from. A
/// section of 16x16x16 blocks stays under the engine's 65,535 vertices a mesh.
/// </summary>
public class MiniChunk{
  public static readonly int height = 16;

  /// <summary>
  /// The section being built and the place of the block being built in its chunk, for the blocks
  /// that draw themselves through SpecialDraw.
  /// </summary>
  public static MiniChunk building;
  public static Vector3 blockPos;

  // The corners of the faces of a one-block cube, four a face, the faces in the row order of
  // Block.sideColors: +x, -x, +y, -y, +z, -z. Each face goes bottom left, top left, top right,
  // bottom right as seen from outside, so its two triangles turn clockwise toward the viewer.
  private static readonly Vector3[] faceCorners = {
    new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(1, 1, 1), new Vector3(1, 0, 1),
    new Vector3(0, 0, 1), new Vector3(0, 1, 1), new Vector3(0, 1, 0), new Vector3(0, 0, 0),
    new Vector3(0, 1, 0), new Vector3(0, 1, 1), new Vector3(1, 1, 1), new Vector3(1, 1, 0),
    new Vector3(1, 0, 0), new Vector3(1, 0, 1), new Vector3(0, 0, 1), new Vector3(0, 0, 0),
    new Vector3(1, 0, 1), new Vector3(1, 1, 1), new Vector3(0, 1, 1), new Vector3(0, 0, 1),
    new Vector3(0, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0), new Vector3(1, 0, 0)
  };

  private List<Vector3> vertices = new List<Vector3>();
  private List<int> triangles = new List<int>();
  private List<Vector2> uvs = new List<Vector2>();
  private List<Color32> colors = new List<Color32>();
  public Mesh mesh;

  /// <summary>
  /// Adds one face of the block at blockPos, its top at the given height: the top face shows the
  /// block's top cell, the bottom face its bottom cell, the others its side cell.
  /// </summary>
  public void AddFace(int face, Block block, float top, Color32 color){
    Vector3[] corners = new Vector3[4];
    for(int i = 0; i < 4; i++){
      Vector3 corner = faceCorners[face * 4 + i];
      corners[i] = blockPos + new Vector3(corner.x, corner.y * top, corner.z);
    }

    if(face == 2){
      AddQuad(corners, block.textureTopPos, block.textureTopPosY, block.textureTopPosXY, block.textureTopPosX, color);
    }else if(face == 3){
      AddQuad(corners, block.textureBotPos, block.textureBotPosY, block.textureBotPosXY, block.textureBotPosX, color);
    }else{
      AddQuad(corners, block.texturePos, block.texturePosY, block.texturePosXY, block.texturePosX, color);
    }
  }

  /// <summary>
  /// Draws a plant as two upright quads crossing on the diagonals of the block at blockPos, with
  /// the block's side cell.
  /// </summary>
  public static void DrawCross(Block block){
    Color32 color = Block.sideColors[2, 0];
    building.AddQuad(new Vector3[] { blockPos, blockPos + new Vector3(0, 1, 0), blockPos + new Vector3(1, 1, 1), blockPos + new Vector3(1, 0, 1) },
      block.texturePos, block.texturePosY, block.texturePosXY, block.texturePosX, color);
    building.AddQuad(new Vector3[] { blockPos + new Vector3(0, 0, 1), blockPos + new Vector3(0, 1, 1), blockPos + new Vector3(1, 1, 0), blockPos + new Vector3(1, 0, 0) },
      block.texturePos, block.texturePosY, block.texturePosXY, block.texturePosX, color);
  }

  private void AddQuad(Vector3[] corners, Vector2 uvBottomLeft, Vector2 uvTopLeft, Vector2 uvTopRight, Vector2 uvBottomRight, Color32 color){
    int start = vertices.Count;
    vertices.AddRange(corners);
    uvs.Add(uvBottomLeft);
    uvs.Add(uvTopLeft);
    uvs.Add(uvTopRight);
    uvs.Add(uvBottomRight);
    for(int i = 0; i < 4; i++){
      colors.Add(color);
    }
    triangles.Add(start);
    triangles.Add(start + 1);
    triangles.Add(start + 2);
    triangles.Add(start);
    triangles.Add(start + 2);
    triangles.Add(start + 3);
  }

  /// <summary>
  /// Turns the lists into the section's mesh; a section with no faces gets none.
  /// </summary>
  public void Combine(){
    if(vertices.Count == 0){
      return;
    }
    mesh = new Mesh();
    mesh.vertices = vertices.ToArray();
    mesh.uv = uvs.ToArray();
    mesh.colors32 = colors.ToArray();
    mesh.triangles = triangles.ToArray();
  }
}
