using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void ANewWorldIsGeneratedSavedWithThePickAndBuiltARowAFrame()
    {
        string saves = Scenes.NewSaveFolder();
        Scenes.StartMenu().StartGame();

        Loading loading = Program.RunLoadingScene();

        Assert.Equal("game", SceneManager.requestedScene);
        Assert.Equal(World.normalChunksX, World.chunks.GetLength(0));
        Assert.True(File.Exists(Path.Combine(saves, "world1.dat")));
        Assert.True(File.Exists(Path.Combine(saves, "data.dat")));
        Assert.Equal(Block.PICK_STONE, Inventory.GetItems()[0].type);
        Assert.Equal(1, Inventory.GetItems()[0].amount);
        // A view five chunks wide and deep, one row of five a frame.
        Assert.Equal(25, Chunk.uncombinedChunks.Count);
        Transform dots = loading.LoadingDotsObject.transform;
        Assert.Equal(5, dots.childCount);
        for (int i = 0; i < dots.childCount; i++)
        {
            Assert.Same(loading.DotFinishedSprite, dots.GetChild(i).gameObject.GetComponent<Image>().sprite);
        }
        Vector3 pos = Player.local.pos;
        Assert.Equal(World.GetHighestBlock((int)pos.x, (int)pos.z) + 1, pos.y);
    }

    [Fact]
    public void ASavedWorldIsLoadedWithItsPlayerKeptWhereItWas()
    {
        Scenes.NewSaveFolder();
        Scenes.StartMenu().StartGame();
        Program.RunLoadingScene();
        byte[,,] blocks = World.chunks[3, 4].blocks;
        // Every chunk carries block data, which the save holds as 3D arrays as big as the blocks.
        foreach (Chunk chunk in World.chunks)
        {
            chunk.blockData = new byte[Chunk.chunkWidth, Chunk.chunkWidth, Chunk.chunkHeight];
        }
        World.chunks[3, 4].blockData[1, 2, 3] = 7;
        Player.local.pos = new Vector3(20.5f, 70f, 30.5f);
        Player.local.yaw = 90f;
        MainMenu.SaveGame();
        Program.WaitForSave();

        SceneManager.requestedScene = null;
        Scenes.StartMenu().StartGame();
        Loading loading = Program.RunLoadingScene();

        Assert.Equal("game", SceneManager.requestedScene);
        Assert.Equal(blocks, World.chunks[3, 4].blocks);
        Assert.Equal(7, World.chunks[3, 4].blockData[1, 2, 3]);
        Assert.Equal(new Vector3(20.5f, 70f, 30.5f), Player.local.pos);
        Assert.Equal(90f, Player.local.yaw);
        Assert.Equal(Block.PICK_STONE, Inventory.GetItems()[0].type);
        // The view around the player at chunk 1, 1 reaches chunk 3 on each side: four rows fill
        // the five dots made for the new world's view.
        Assert.Equal(16, Chunk.uncombinedChunks.Count);
        Transform dots = loading.LoadingDotsObject.transform;
        for (int i = 0; i < dots.childCount; i++)
        {
            Assert.Same(loading.DotFinishedSprite, dots.GetChild(i).gameObject.GetComponent<Image>().sprite);
        }
    }

    [Fact]
    public void ASaveAskedForWhileOneRunsAnswersFalse()
    {
        Scenes.NewSaveFolder();
        Scenes.StartMenu();
        Player.local.pos = new Vector3(1f, 2f, 3f);
        // The first save's thread is held in its first log line while the game moves the player
        // and asks for a second save.
        TextWriter console = Console.Out;
        HeldLog log = new HeldLog("Saving Game");
        Console.SetOut(log);
        try
        {
            Assert.True(MainMenu.SaveGame());
            log.reached.WaitOne();
            Player.local.pos = new Vector3(4f, 5f, 6f);
            Assert.False(MainMenu.SaveGame());
        }
        finally
        {
            log.release.Set();
            Console.SetOut(console);
        }
        Program.WaitForSave();

        // The save holds the player as it was when the save was asked for.
        MainMenu.LoadGame();
        Assert.Equal(new Vector3(1f, 2f, 3f), Player.local.pos);
    }
}
