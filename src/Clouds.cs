using UnityEngine;

/// <summary>
/// The cloud layer: one flat square of the cloud texture high above the world, seen from below.
/// </summary>
public static class Clouds{
  private static readonly float cloudHeight = 80;
  private static readonly float halfSize = 256;
  private static Mesh mesh;

  public static void BuildCloudFaces(){
    mesh = new Mesh();
    // Corners as seen from below: bottom left, top left, top right, bottom right.
    mesh.vertices = new Vector3[] {
      new Vector3(halfSize, cloudHeight, -halfSize), new Vector3(halfSize, cloudHeight, halfSize),
      new Vector3(-halfSize, cloudHeight, halfSize), new Vector3(-halfSize, cloudHeight, -halfSize)
    };
    mesh.uv = new Vector2[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) };
    mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
  }

  /// <summary>
  /// Draws the layer; the caller has set the cloud material.
  /// </summary>
  public static void Draw(){
    Graphics.DrawMeshNow(mesh, Vector3.zero, Quaternion.identity);
  }
}
