using UnityEngine;

/// <summary>
/// Sits on the camera that looks at a cube made of three quads, its left, right and top faces, and
/// renders CubeRenderer.block through it as an inventory icon.
/// </summary>
public class CubeRenderer : MonoBehaviour
{
	public static Block block;

	private static readonly int iconSize = 64;

	private GameObject left;
	private GameObject right;
	private GameObject top;
	private Camera cubeCamera;
	private UnityEngine.RenderTexture renderTexture;

	public void Init(GameObject left, GameObject right, GameObject top)
	{
		this.left = left;
		this.right = right;
		this.top = top;
		renderTexture = new UnityEngine.RenderTexture(iconSize, iconSize, 24);
		cubeCamera = GetComponent<Camera>();
		cubeCamera.targetTexture = renderTexture;
	}

	/// <summary>
	/// Shows the block's side cell on the left and right faces and its top cell on the top face,
	/// renders the cube and makes the picture the block's iconSprite.
	/// </summary>
	public void RenderTexture()
	{
		ShowCell(left, block.texturePos);
		ShowCell(right, block.texturePos);
		ShowCell(top, block.textureTopPos);
		cubeCamera.Render();

		UnityEngine.RenderTexture.active = renderTexture;
		Texture2D texture = new Texture2D(iconSize, iconSize);
		texture.ReadPixels(new Rect(0, 0, iconSize, iconSize), 0, 0);
		texture.Apply();
		UnityEngine.RenderTexture.active = null;

		block.iconSprite = Sprite.Create(texture, new Rect(0, 0, iconSize, iconSize), Vector2.zero);
	}

	// The face shows one cell of the 8 by 8 block atlas, from the cell's corner.
	private static void ShowCell(GameObject face, Vector2 cell)
	{
		Material material = face.GetComponent<Renderer>().material;
		material.mainTexture = MainMenu.blockTextures.mainTexture;
		material.mainTextureOffset = cell;
		material.mainTextureScale = new Vector2(1 / 8f, 1 / 8f);
	}
}
