/*
 * Sets up the menu scene and owns saving and loading of the world. Start loads the two ad units,
 * builds a 3×3 chunk grid where only the centre chunk gets terrain, a tree and ores, and fixes the
 * static file paths under persistentDataPath; the save and load methods read those paths, so Start
 * must run first. OnPostRender draws that centre chunk and the clouds, and FixedUpdate counts the
 * ad-removal timer down on screen. SaveGame serializes the world, inventory and player into one
 * byte array on the main thread, then a low-priority thread writes it through a temp file;
 * LoadGame reads the file back through Deserialize, which mirrors the same layout.
 */
using GoogleMobileAds.Api;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System;
using System.Threading;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    private static string gamePath;
    private static string filePath;
    private static string file;
    private static string fileGeneral;
    private static string tempFile;
    /// <summary>
    /// Written as the first int of every save. Deserialize reads a third per-chunk flag (blockData
    /// present) only when readVersion is at least 1, so version 0 files hold two flags per chunk.
    /// </summary>
    public static readonly int actualVersion = 1;
    public static int readVersion = 0;
    private static string fileName = "world1.dat";
    private static string fileGeneralName = "data.dat";
    private static string tempFileName = "tempFile.dat";
    //5400s = 90 minutes
    public static float timeBeforeAdRemoval = 5400;

    /// <summary>
    /// Assign in Inspector
    /// </summary>
    public Material TexturesMaterial;
    public Material TexturesClouds;
    /// <summary>
    /// Static copies of the inspector materials, set in Start and bound with SetPass in
    /// OnPostRender before each draw.
    /// </summary>
    public static Material blockTextures;
    public static Material cloudTextures;

    public GameObject MainMenuButtons;
    public GameObject OptionsPanel;
    public GameObject DeleteWorldPanel;
    public GameObject TimeDisplayObject;
    public GameObject CubeRenderLeft;
    public GameObject CubeRenderRight;
    public GameObject CubeRenderTop;
    public GameObject CubeRenderCamera;

    public static InterstitialAd interstitialAdGoogle;
    public static RewardBasedVideoAd rewardAdGoogle;
    /// <summary>
    /// saveGameLock guards savingGame; saveData carries the serialized world from SaveGame to the
    /// writer thread and is replaced only while no save is running.
    /// </summary>
    private static object saveGameLock = new object();
    private static volatile bool savingGame = false;
    private static byte[] saveData;

    // Use this for initialization
    void Start () {

        string adUnitID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interstitialAdGoogle = new InterstitialAd(adUnitID);
	    AdRequest request = new AdRequest.Builder().Build();
        interstitialAdGoogle.LoadAd(request);

        adUnitID = "YOUR_REWARDED_AD_UNIT_ID";

        rewardAdGoogle = RewardBasedVideoAd.Instance;
        request = new AdRequest.Builder().Build();
        rewardAdGoogle.LoadAd(request, adUnitID);

        // All three files live in worlds/classic/; tempFile is reused as staging for both the
        // world file and data.dat.
        gamePath = Application.persistentDataPath + "/";
        filePath = gamePath + "worlds/classic/";
        file = filePath + fileName;
        fileGeneral = filePath + fileGeneralName;
        tempFile = filePath + tempFileName;

	    long ms = TimeMillis();
        blockTextures = TexturesMaterial;
        cloudTextures = TexturesClouds;
        Block.Init();
        Clouds.BuildCloudFaces();
        // The eight neighbours are constructed without generation, so no grid entry around the
        // centre chunk is null when the centre is generated and its faces are built.
        World.chunks = new Chunk[3, 3];
        FillChunkWithAir(0, 0);
        FillChunkWithAir(0, 1);
        FillChunkWithAir(0, 2);
        FillChunkWithAir(1, 0);
        FillChunkWithAir(1, 2);
        FillChunkWithAir(2, 0);
        FillChunkWithAir(2, 1);
        FillChunkWithAir(2, 2);
        
	    Chunk chunk = new Chunk(1, 1);
        World.chunks[1, 1] = chunk;
	    chunk.Generate(true);

	    int treeX = 24;
	    int treeZ = 24;
	    // The tree sits one block above the highest block of column (24, 24).
	    int treeY = World.GetHighestBlock(treeX, treeZ) + 1;
        World.PlaceTree(treeX, treeY, treeZ, Block.OAK_LOG, Block.OAK_LEAF);
	    chunk.PopulateOres(Block.ORE_COPPER, .001f, 32);
	    chunk.PopulateOres(Block.ORE_IRON, .001f, 32);
	    chunk.PopulateOres(Block.ORE_GOLD, .001f, 32);
	    chunk.PopulateOres(Block.ORE_DIAMOND, .001f, 32);
	    // The height map is recalculated after the tree and ores change blocks, and faces are
	    // built only after that, so both reflect the final blocks.
	    World.chunks[1, 1].CalculateHeightMap();
	    chunk.BuildFaces(true);
	    Chunk.CombineUncombinedChunks();
	    
	    Debug.Log(TimeMillis() - ms + "ms to prepare main menu chunk.");

        if (File.Exists(fileGeneral))
        {
            // Only the first four bytes are read, as the float written by SaveGame or
            // OnApplicationPause; without the file the default 5400 seconds stays.
            timeBeforeAdRemoval = BitConverter.ToSingle(File.ReadAllBytes(fileGeneral), 0);
        }

        // Deserialize writes into Player.local and Loading sets its position, so it must exist
        // before the loading scene starts.
        Player.local = new Player(Vector3.zero);
    }

    void FixedUpdate()
    {
        timeBeforeAdRemoval -= Time.fixedDeltaTime;

        // Example: 125.5 s gives minutes 2 and seconds 5, shown as "2:05". Once the timer is
        // negative, say −30 s, FloorToInt(−0.5) is −1 and −30 % 60 is −30, so both clamps apply
        // and "0:00" is shown.
        int minutes = Mathf.FloorToInt(timeBeforeAdRemoval / 60.0F);
        if (minutes < 0)
        {
            minutes = 0;
        }

        int seconds = Mathf.FloorToInt(timeBeforeAdRemoval % 60.0F);
        if (seconds < 0)
        {
            seconds = 0;
        }
        string secondsText = seconds.ToString();
        // Pads a single digit so the display always has two seconds digits.
        if (secondsText.Length <= 1)
        {
            secondsText = "0" + secondsText;
        }
        TimeDisplayObject.GetComponent<Text>().text = minutes + ":" + secondsText;
    }

    private static void FillChunkWithAir(int x, int z)
    {
        Chunk chunk = new Chunk(x, z);
        World.chunks[x, z] = chunk;
    }

    void OnPostRender()
    {
		// Pass 0 of each material is bound right before its geometry is drawn, blocks first, then
		// clouds.
		blockTextures.SetPass(0);
		World.chunks[1, 1].Draw();
        cloudTextures.SetPass(0);
        Clouds.Draw();
    }

    public void StartGame()
    {
        // Icons are generated from the render objects before leaving the menu scene.
        Block.GenerateIcons(CubeRenderLeft, CubeRenderRight, CubeRenderTop, CubeRenderCamera);
        SceneManager.LoadScene("loading");
    }

    public void Options(bool open)
    {
        if (open)
        {
            MainMenuButtons.SetActive(false);
            OptionsPanel.SetActive(true);
        }
        else
        {
            MainMenuButtons.SetActive(true);
            OptionsPanel.SetActive(false);
        }
        // The delete confirmation is hidden on both opening and closing the options.
        DeleteWorldPanel.SetActive(false);
    }

    public void DeleteWorld()
    {
        DeleteWorldPanel.SetActive(true);
    }

    public void CancelDeleteWorld()
    {
        DeleteWorldPanel.SetActive(false);
    }

    public void ConfirmDeleteWorld()
    {
        // Removes only the world file; data.dat and its timer are kept, so the next GameExists
        // returns false and Loading generates a new world. File.Delete does not throw when the
        // file is already missing.
        File.Delete(file);
        Debug.Log("World Deleted!!");
        Options(false);
    }

    public static long TimeMillis()
    {
        // Milliseconds since the Unix epoch in UTC; used only for differences in timing logs.
        return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
    }

    public static bool GameExists()
    {
        return File.Exists(file);
    }

	public static void LoadGame()
	{
		Debug.Log("Loading Game");
        Deserialize(File.ReadAllBytes(file));
    }

	/// <summary>
	/// Returns true when a save was started and false when one is still running. The check and the
	/// flag set happen under one lock, so two callers cannot both start a writer thread.
	/// </summary>
	public static bool SaveGame()
    {
        lock (saveGameLock)
        {
            if (!savingGame)
            {
                // The world, the inventory and the player are read here on the main thread, so the
                // game can change them while the thread only writes the files.
                saveData = Serialize();
                savingGame = true;
                // The thread reads the static saveData; since savingGame stays true until it
                // finishes, no later SaveGame can replace that array mid-write.
                Thread thread = new Thread(DoActualSaveGame);
                thread.Priority = System.Threading.ThreadPriority.Lowest;
                thread.Start();
                return true;
            }
            else
            {
                Debug.Log("Couldn't save game, game already saving!");
                return false;
            }
        }
    }

    private static void DoActualSaveGame()
    {
        // The lock is taken only to clear savingGame, so a SaveGame call during the save answers
        // false at once; the flag is cleared even when a file step throws.
        try
        {
            Debug.Log("Saving Game: " + file);

            //Create directory if not exists
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            //Delete temp file if exists
            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);
            }

            //Write to temp file
            File.WriteAllBytes(tempFile, saveData);

            // The old file is deleted first because File.Move throws when the destination exists;
            // the full data is already on disk in tempFile before the old world is removed.
            File.Delete(file);
            File.Move(tempFile, file);

            // The temp name is free again after the first move, so the timer goes through the same
            // write-then-move sequence.
            File.WriteAllBytes(tempFile, BitConverter.GetBytes(timeBeforeAdRemoval));
            File.Delete(fileGeneral);
            File.Move(tempFile, fileGeneral);

            Debug.Log("Game Saved");
        }
        finally
        {
            lock (saveGameLock)
            {
                savingGame = false;
            }
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        //onPause and onFocus are not triggered here

        if (pauseStatus)
        {
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            // On pause the timer is written straight to data.dat without the temp file, creating
            // the directory first in case no save ever ran.
            File.WriteAllBytes(fileGeneral, BitConverter.GetBytes(timeBeforeAdRemoval));
        }
    }

    private static byte[] Serialize()
    {
        // The buffer is an upper bound: per chunk, block bytes plus 12 bytes of dimension header,
        // two 2D arrays with 8 header bytes each plus a flag byte, a possible blockData array, and
        // 65536 spare bytes for the header, inventory and player. It is trimmed to offset before
        // returning.
        int chunkDataLength = World.chunks.GetLength(0) * World.chunks.GetLength(1) * (Chunk.chunkWidth * Chunk.chunkWidth * Chunk.chunkHeight + 12);
        int heightMapBiomeDataLength = World.chunks.GetLength(0) * World.chunks.GetLength(1) * (2 * (Chunk.chunkWidth * Chunk.chunkWidth + (4 + 4)) + 1);
        int blockDataLength = World.chunks.GetLength(0) * World.chunks.GetLength(1) * (Chunk.chunkWidth * Chunk.chunkWidth * Chunk.chunkHeight + 12 + 1);
        int dataLength = chunkDataLength + heightMapBiomeDataLength + blockDataLength + 65536;

        byte[] data = new byte[dataLength];

        int offset = 0;
        AddToBytesArray(data, BitConverter.GetBytes(actualVersion), ref offset);
        AddToBytesArray(data, BitConverter.GetBytes(World.chunks.GetLength(0)), ref offset);
        AddToBytesArray(data, BitConverter.GetBytes(World.chunks.GetLength(1)), ref offset);

        for (int x = 0; x < World.chunks.GetLength(0); x++)
        {
            for (int z = 0; z < World.chunks.GetLength(1); z++)
            {
                // A null chunk is written as three false flags, so every chunk slot has the same
                // flag prefix and Deserialize stays aligned.
                if (World.chunks[x, z] != null)
                {
                    AddToBytesArray(data, BitConverter.GetBytes(World.chunks[x, z].isGenerated), ref offset);
                    AddToBytesArray(data, BitConverter.GetBytes(World.chunks[x, z].isFinalGenerated), ref offset);
                    AddToBytesArray(data, BitConverter.GetBytes(World.chunks[x, z].blockData != null), ref offset);

                    // Arrays follow only when their flag is true; a chunk that is neither
                    // generated nor has blockData takes just three bytes.
                    if (World.chunks[x, z].isGenerated)
                    {
                        Serialize3DByteArray(data, World.chunks[x, z].blocks, ref offset);
                        Serialize2DByteArray(data, World.chunks[x, z].heightMap, ref offset);
                        Serialize2DByteArray(data, World.chunks[x, z].biomes, ref offset);
                    }

                    if (World.chunks[x, z].blockData != null)
                    {
                        Serialize3DByteArray(data, World.chunks[x, z].blockData, ref offset);
                    }
                }
                else
                {
                    AddToBytesArray(data, BitConverter.GetBytes(false), ref offset);
                    AddToBytesArray(data, BitConverter.GetBytes(false), ref offset);
                    AddToBytesArray(data, BitConverter.GetBytes(false), ref offset);
                }
            }
        }

        // Inventory is stored as a count followed by (block id, amount) int pairs.
        List<ItemStack> items = Inventory.GetItems();
        AddToBytesArray(data, BitConverter.GetBytes(items.Count), ref offset);

        for (int i = 0; i < items.Count; i++)
        {
            ItemStack item = items[i];
            int type = item.type.id;
            int amount = item.amount;
            AddToBytesArray(data, BitConverter.GetBytes(type), ref offset);
            AddToBytesArray(data, BitConverter.GetBytes(amount), ref offset);
        }

        // Eight floats close the file in a fixed order: position, velocity, pitch, yaw;
        // Deserialize reads them in the same order.
        AddToBytesArray(data, BitConverter.GetBytes(Player.local.pos.x), ref offset);
        AddToBytesArray(data, BitConverter.GetBytes(Player.local.pos.y), ref offset);
        AddToBytesArray(data, BitConverter.GetBytes(Player.local.pos.z), ref offset);
        AddToBytesArray(data, BitConverter.GetBytes(Player.local.vel.x), ref offset);
        AddToBytesArray(data, BitConverter.GetBytes(Player.local.vel.y), ref offset);
        AddToBytesArray(data, BitConverter.GetBytes(Player.local.vel.z), ref offset);
        AddToBytesArray(data, BitConverter.GetBytes(Player.local.pitch), ref offset);
        AddToBytesArray(data, BitConverter.GetBytes(Player.local.yaw), ref offset);

        byte[] actualData = new byte[offset];
        Array.Copy(data, actualData, offset);

        return actualData;
    }

    private static void Deserialize(byte[] data)
    {
        int offset = 0;
        readVersion = BitConverter.ToInt32(data, offset);
        Debug.Log("Loading Game, readVersion: " + readVersion);
        offset += sizeof(int);
        int w = BitConverter.ToInt32(data, offset);
        offset += sizeof(int);
        int h = BitConverter.ToInt32(data, offset);
        offset += sizeof(int);

        // The grid takes the saved dimensions, which can differ from the size Loading allocated
        // before calling LoadGame.
        World.chunks = new Chunk[w, h];

        for (int x = 0; x < w; x++)
        {
            for (int z = 0; z < h; z++)
            {
                Chunk chunk = new Chunk(x, z);
                chunk.isGenerated = BitConverter.ToBoolean(data, offset);
                offset++; //1 = sizeof(bool)
                chunk.isFinalGenerated = BitConverter.ToBoolean(data, offset);
                offset++; //1 = sizeof(bool)

                bool generateBlockData = false;

                if (readVersion >= 1)
                {
                    generateBlockData = BitConverter.ToBoolean(data, offset);
                    offset++; //1 = sizeof(bool)
                }

                if (chunk.isGenerated)
                {
                    chunk.blocks = Deserialize3DByteArray(data, ref offset);
                    chunk.heightMap = Deserialize2DByteArray(data, ref offset);
                    chunk.biomes = Deserialize2DByteArray(data, ref offset);

                    // Only generated chunks are placed into the grid; slots of ungenerated ones
                    // stay null.
                    World.chunks[x, z] = chunk;
                }

                if (generateBlockData)
                {
                    chunk.blockData = Deserialize3DByteArray(data, ref offset);
                }
            }
        }

        int count = BitConverter.ToInt32(data, offset);
        offset += 4;

        // Both inventory structures are replaced before SetAmountRaw, so loaded amounts are not
        // added to what the menu or a previous game left.
        Inventory.order = new List<Block>();
        Inventory.quantities = new int[256];

        for (int i = 0; i < count; i++)
        {
            int type = BitConverter.ToInt32(data, offset);
            offset += 4;
            int amount = BitConverter.ToInt32(data, offset);
            offset += 4;

            // Block.fromID is indexed directly by the stored id.
            Inventory.SetAmountRaw(Block.fromID[type], amount);
        }

        float px = BitConverter.ToSingle(data, offset);
        offset += 4;
        float py = BitConverter.ToSingle(data, offset);
        offset += 4;
        float pz = BitConverter.ToSingle(data, offset);
        offset += 4;
        float vx = BitConverter.ToSingle(data, offset);
        offset += 4;
        float vy = BitConverter.ToSingle(data, offset);
        offset += 4;
        float vz = BitConverter.ToSingle(data, offset);
        offset += 4;
        float pitch = BitConverter.ToSingle(data, offset);
        offset += 4;
        float yaw = BitConverter.ToSingle(data, offset);
        offset += 4;

        Player.local.pos = new Vector3(px, py, pz);
        Player.local.vel = new Vector3(vx, vy, vz);
        Player.local.pitch = pitch;
        Player.local.yaw = yaw;
    }

    private static void Serialize2DByteArray(byte[] mainData, byte[,] data, ref int offset)
    {
        // Layout is two int dimensions then every byte in [a, b] order. Example: a 2×3 array takes
        // 8 + 6 = 14 bytes.
        int w = data.GetLength(0);
        int h = data.GetLength(1);

        AddToBytesArray(mainData, BitConverter.GetBytes(w), ref offset);
        AddToBytesArray(mainData, BitConverter.GetBytes(h), ref offset);

        for (int a = 0; a < w; a++)
        {
            for (int b = 0; b < h; b++)
            {
                mainData[offset++] = data[a, b];
            }
        }
    }

    private static void Serialize3DByteArray(byte[] mainData, byte[,,] data, ref int offset)
    {
        // Layout is three int dimensions then bytes with y varying fastest inside z inside x;
        // Deserialize3DByteArray reads the same nesting.
        int w = data.GetLength(0);
        int h = data.GetLength(1);
        int length = data.GetLength(2);

        AddToBytesArray(mainData, BitConverter.GetBytes(w), ref offset);
        AddToBytesArray(mainData, BitConverter.GetBytes(h), ref offset);
        AddToBytesArray(mainData, BitConverter.GetBytes(length), ref offset);

        for (int x = 0; x < w; x++)
        {
            for (int z = 0; z < h; z++)
            {
                for (int y = 0; y < length; y++)
                {
                    mainData[offset++] = data[x, z, y];
                }
            }
        }
    }

    private static void AddToBytesArray(byte[] mainData, byte[] newData, ref int startIndex)
    {
        // Copies newData into mainData at startIndex and then moves startIndex past it; writing
        // beyond the buffer throws an index exception.
        for (int i = 0; i < newData.Length; i++)
        {
            mainData[i + startIndex] = newData[i];
        }

        startIndex += newData.Length;
    }

    private static byte[,] Deserialize2DByteArray(byte[] mainData, ref int offset)
    {
        // Reads the two dimensions Serialize2DByteArray wrote, then fills the array in the same
        // [a, b] order, moving offset past all w × h bytes.
        int w = BitConverter.ToInt32(mainData, offset);
        offset += 4;
        int h = BitConverter.ToInt32(mainData, offset);
        offset += 4;

        byte[,] data = new byte[w, h];

        for (int a = 0; a < w; a++)
        {
            for (int b = 0; b < h; b++)
            {
                data[a, b] = mainData[offset++];
            }
        }

        return data;
    }

    private static byte[,,] Deserialize3DByteArray(byte[] mainData, ref int offset)
    {
        int w = BitConverter.ToInt32(mainData, offset);
        offset += 4;
        int h = BitConverter.ToInt32(mainData, offset);
        offset += 4;
        int l = BitConverter.ToInt32(mainData, offset);
        offset += 4;

        // Dimensions come from the file, and offset ends just past the last byte read, ready for
        // the next field.
        byte[,,] data = new byte[w, h, l];

        for (int x = 0; x < w; x++)
        {
            for (int z = 0; z < h; z++)
            {
                for (int y = 0; y < l; y++)
                {
                    data[x, z, y] = mainData[offset++];
                }
            }
        }

        return data;
    }

    public static bool ShowInterstitial()
    {
        // Shows the Google interstitial only if it has finished loading; returns false otherwise
        // without retrying the load.
        if (interstitialAdGoogle.IsLoaded())
        {
            interstitialAdGoogle.Show();
            return true;
        }
        return false;
    }

    public static bool ShowAdReward()
    {
        // The Google rewarded video is tried first; Unity Advertisement is the fallback, and false
        // means neither was ready.
        if (rewardAdGoogle.IsLoaded())
        {
            rewardAdGoogle.Show();
            return true;
        }
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            return true;
        }
        else
        {
            return false;
        }
    }
}
