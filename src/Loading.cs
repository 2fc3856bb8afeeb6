using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loading scene: prepares the world on the second frame, then builds chunk faces one view row per
/// frame, filling one progress dot per row before switching to the game scene.
/// </summary>
public class Loading : MonoBehaviour
{
	private static long loadTime = 0;
	public GameObject LoadingDotsObject;

	public GameObject LoadingDotPrefab;

	public Sprite DotFinishedSprite;
	
	private GameObject[] LoadingDots;

	private static int row;
	private static int viewXMax;
	private static int viewZMin;
	private static int viewZMax;
	private static int viewXSize;
	private int tick = 0;
	private int rowIndex;
	private static bool worldIsNew;

	// Use this for initialization
	void Start ()
	{
		tick = 0;
		loadTime = 0;
		World.chunks = new Chunk[World.normalChunksX, World.normalChunksZ];
		Player.local.pos.x = (World.chunks.GetLength(0) * Chunk.chunkWidth) / 2 + 0.1f;
		Player.local.pos.z = (World.chunks.GetLength(1) * Chunk.chunkWidth) / 2;

		viewXSize = World.GetViewXSize();
		// Centres the dot row: dots are 25 units apart, so with 5 dots the parent shifts by -50
		// and dots sit at -50..50.
		LoadingDotsObject.transform.localPosition = new Vector2((viewXSize - 1f) * (-25f) / 2f, -70f);

		LoadingDots = new GameObject[viewXSize];

		for (int x = 0; x < LoadingDots.Length; x++)
		{
			GameObject dot = Instantiate(LoadingDotPrefab, Vector3.zero, Quaternion.identity);
			dot.transform.SetParent(LoadingDotsObject.transform);

			RectTransform dotTransform = (RectTransform) dot.transform;
			dotTransform.localPosition = new Vector2(x * 25, 0);

			LoadingDots[x] = dot;
		}
	}

	// Update is called once per frame
	void Update () {
		// Work starts on tick 1, not 0, so the first frame can render the empty dots before the
		// blocking world load or generation.
		if (tick == 1) {
			PrepareWorld (out worldIsNew);

			//We want to use these numbers without having to call a function each time later on, so initialize them at the beginning to save time
			viewXMax = World.GetViewXMax();
			viewZMin = World.GetViewZMin();
			viewZMax = World.GetViewZMax();
			viewXSize = World.GetViewXSize();

			// The view bounds are read after PrepareWorld because loading can replace World.chunks
			// with a grid of a different size.
			row = World.GetViewXMin();
		}

		if (tick > 0)
		{
			//Build faces
			if (row <= viewXMax)
			{
				long t1 = MainMenu.TimeMillis();
				BuildFaces (row);
				loadTime += MainMenu.TimeMillis() - t1;
				// Each row fills its share of the dots: a loaded world's view may span another
				// number of rows than the dots made in Start.
				for (int dot = rowIndex * LoadingDots.Length / viewXSize; dot < (rowIndex + 1) * LoadingDots.Length / viewXSize; dot++)
				{
					LoadingDots[dot].GetComponent<Image>().sprite = DotFinishedSprite;
				}
				rowIndex++;
				row++;
			}

			if (row > viewXMax)
			{
				Debug.Log(loadTime + "ms to build faces");
				// Only a new world places the player on the highest block; a loaded world keeps
				// the saved position.
				if (worldIsNew)
				{
					Player.local.pos.y = World.GetHighestBlock((int) Player.local.pos.x, (int) Player.local.pos.z) + 1;
				}

				SceneManager.LoadScene ("game");
			}
		}

		tick++;
	}

	/// <summary>
	/// Loads or generates the world.
	/// </summary>
	public static void PrepareWorld(out bool isNew)
	{
		long startTime;
		if (MainMenu.GameExists())
		{
			isNew = false;
			startTime = MainMenu.TimeMillis();
			MainMenu.LoadGame();
			Debug.Log(MainMenu.TimeMillis() - startTime + "ms to load world");
		}
		else
		{
			isNew = true;
			Debug.Log("Generating World");
			startTime = MainMenu.TimeMillis();
			World.Generate();
			Debug.Log(MainMenu.TimeMillis() - startTime + "ms to generate world");
			// The starting pick is added before the first save so the new save file already holds
			// it.
			Inventory.SetAmountRaw(Block.PICK_STONE, 1);
			startTime = MainMenu.TimeMillis();
			MainMenu.SaveGame();
			Debug.Log(MainMenu.TimeMillis() - startTime + "ms to offload world");
		}
	}

	public static void BuildFaces(int row)
	{
		for (int z = viewZMin; z <= viewZMax; z++)
		{
			// Chunks not ready for faces are skipped; BuildFaces assumes every chunk in the view
			// range is non-null.
			if (World.chunks[row, z].CanBuildFaces())
			{
				World.chunks[row, z].BuildFaces(true);
			}
		}
	}
}
