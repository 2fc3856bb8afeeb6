using System.IO;
using System.Reflection;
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
        Player.local.pos = new Vector3(20.5f, 70f, 30.5f);
        Player.local.yaw = 90f;
        MainMenu.SaveGame();
        Program.WaitForSave();

        SceneManager.requestedScene = null;
        Scenes.StartMenu().StartGame();
        Program.RunLoadingScene();

        Assert.Equal("game", SceneManager.requestedScene);
        Assert.Equal(blocks, World.chunks[3, 4].blocks);
        Assert.Equal(new Vector3(20.5f, 70f, 30.5f), Player.local.pos);
        Assert.Equal(90f, Player.local.yaw);
        Assert.Equal(Block.PICK_STONE, Inventory.GetItems()[0].type);
        // The view around the player at chunk 1, 1 reaches chunk 3 on each side.
        Assert.Equal(16, Chunk.uncombinedChunks.Count);
    }

    [Fact]
    public void ASaveAskedForWhileOneRunsAnswersFalse()
    {
        Scenes.NewSaveFolder();
        Scenes.StartMenu();
        // Holding the save lock keeps the first save's thread from finishing before the second ask.
        object saveGameLock = typeof(MainMenu).GetField("saveGameLock", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        lock (saveGameLock)
        {
            Assert.True(MainMenu.SaveGame());
            Assert.False(MainMenu.SaveGame());
        }
        Program.WaitForSave();
        Assert.True(MainMenu.GameExists());
    }
}
