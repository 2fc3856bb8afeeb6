/*
 * Each test opens the main menu from a new save folder through Scenes.StartMenu, then drives it by
 * calling its public methods or, for engine callbacks such as FixedUpdate, OnPostRender and
 * OnApplicationPause, through GameObject.SendMessage. The ad timer, the block table, the ads, the
 * Graphics counters, the Resources folder and the platform are all static and outlive a test. So a
 * test sets what it checks first: it zeroes the counters, clears every icon, writes the timer, and
 * restores the folder and platform in a finally block.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuOpensWithThePreviewChunkTheTreeTheAdsAndTheSavedTimer()
    {
        string saves = Scenes.NewSaveFolder();
        Directory.CreateDirectory(saves);
        // The file holds only the four bytes of the float 100, which the menu is expected to read
        // back as the ad timer.
        File.WriteAllBytes(Path.Combine(saves, "data.dat"), BitConverter.GetBytes(100f));

        MainMenu menu = Scenes.StartMenu();

        Assert.True(World.chunks[1, 1].isGenerated);
        // World column 24, 24 is taken as cell 8, 8 of chunk 1, 1, as the height map check below
        // assumes.
        int top = World.GetHighestBlock(24, 24);
        Assert.Equal(Block.OAK_LEAF, World.GetBlock(24, top, 24));
        Assert.Equal(Block.OAK_LOG, World.GetBlock(24, top - 2, 24));
        Assert.Equal(top, World.chunks[1, 1].heightMap[8, 8]);
        Assert.True(MainMenu.interstitialAdGoogle.IsLoaded());
        Assert.Equal(100f, MainMenu.timeBeforeAdRemoval);

        // The counters only ever grow, so zeroing them leaves just what this one render drew.
        Graphics.meshesDrawn = 0;
        Graphics.trianglesDrawn = 0;
        // SendMessage finds the method by reflection, so OnPostRender is reached even if it is
        // private.
        menu.gameObject.SendMessage("OnPostRender");
        // The chunk's sections and the cloud layer.
        Assert.True(Graphics.meshesDrawn >= 2);
        // More than two triangles means more than one quad was drawn.
        Assert.True(Graphics.trianglesDrawn > 2);
    }

    [Fact]
    public void TimerShowsMinutesAndTwoDigitSecondsThenZero()
    {
        Scenes.NewSaveFolder();
        MainMenu menu = Scenes.StartMenu();
        Text display = menu.TimeDisplayObject.GetComponent<Text>();

        // 125.7 seconds is 2 minutes and 5.7 seconds, shown as 2:05, so the seconds are cut down
        // to whole seconds, not rounded to 06.
        MainMenu.timeBeforeAdRemoval = 125.7f;
        menu.gameObject.SendMessage("FixedUpdate");
        Assert.Equal("2:05", display.text);

        // A timer below zero shows as 0:00, not as a negative time.
        MainMenu.timeBeforeAdRemoval = -30f;
        menu.gameObject.SendMessage("FixedUpdate");
        Assert.Equal("0:00", display.text);
    }

    [Fact]
    public void OptionsOpensAndClosesItsPanel()
    {
        Scenes.NewSaveFolder();
        MainMenu menu = Scenes.StartMenu();

        menu.Options(true);
        Assert.False(menu.MainMenuButtons.activeSelf);
        Assert.True(menu.OptionsPanel.activeSelf);

        menu.Options(false);
        Assert.True(menu.MainMenuButtons.activeSelf);
        Assert.False(menu.OptionsPanel.activeSelf);
    }

    [Fact]
    public void DeletingTheWorldAsksThenDeletesOnlyTheWorldFile()
    {
        string saves = Scenes.NewSaveFolder();
        MainMenu menu = Scenes.StartMenu();
        // The files appear only after the menu is open, so GameExists is expected to look at the
        // disk each time it is asked.
        Directory.CreateDirectory(saves);
        File.WriteAllBytes(Path.Combine(saves, "world1.dat"), new byte[1]);
        // data.dat holds the ad timer and must survive deleting the world.
        File.WriteAllBytes(Path.Combine(saves, "data.dat"), new byte[4]);
        menu.Options(true);

        menu.DeleteWorld();
        Assert.True(menu.DeleteWorldPanel.activeSelf);
        menu.CancelDeleteWorld();
        Assert.False(menu.DeleteWorldPanel.activeSelf);
        Assert.True(MainMenu.GameExists());

        menu.DeleteWorld();
        menu.ConfirmDeleteWorld();
        Assert.False(MainMenu.GameExists());
        Assert.True(File.Exists(Path.Combine(saves, "data.dat")));
        Assert.True(menu.MainMenuButtons.activeSelf);
        Assert.False(menu.DeleteWorldPanel.activeSelf);
    }

    [Fact]
    public void StartGameGivesEveryBlockWithAnIconNameItsIconThenAsksForLoading()
    {
        Scenes.NewSaveFolder();
        MainMenu menu = Scenes.StartMenu();
        // Icons are static, so clearing them means any sprite found below was set by this
        // StartGame call.
        ClearIcons();

        menu.StartGame();

        foreach (Block block in Block.fromID)
        {
            // Blocks with an empty icon name are expected to get no icon and are skipped.
            if (block != null && block.iconName != string.Empty)
            {
                Assert.NotNull(block.iconSprite);
            }
        }
        // Dirt has a sprite file; the stone pick's flat icon is a cell of the atlas.
        Assert.Equal(32, Block.DIRT.iconSprite.texture.width);
        // The pick's icon uses the atlas texture itself, not a copy of its cell.
        Assert.Same(menu.TexturesMaterial.mainTexture, Block.PICK_STONE.iconSprite.texture);
        Assert.Equal(FilterMode.Point, Block.PICK_STONE.iconSprite.texture.filterMode);
        Assert.Equal("loading", SceneManager.requestedScene);
    }

    [Fact]
    public void WithoutASpriteFileACubeIconIsRenderedInTheWindowsEditorOnly()
    {
        Scenes.NewSaveFolder();
        MainMenu menu = Scenes.StartMenu();
        string resources = Resources.folder;
        // A folder with no PNG files makes every Resources.Load give null.
        Resources.folder = Path.Combine(Application.persistentDataPath, "no resources");
        try
        {
            ClearIcons();
            menu.StartGame();
            // On the default Android platform no cube is rendered, so dirt stays without an icon
            // while the pick still gets its atlas cell.
            Assert.Null(Block.DIRT.iconSprite);
            Assert.NotNull(Block.PICK_STONE.iconSprite);

            // The platform is static, so it is put back to Android in the finally block, or later
            // tests would run as the editor.
            Application.platform = RuntimePlatform.WindowsEditor;
            menu.StartGame();
            Assert.NotNull(Block.DIRT.iconSprite);
            // A rendered cube icon gets its own texture instead of the atlas.
            Assert.NotSame(menu.TexturesMaterial.mainTexture, Block.DIRT.iconSprite.texture);
            // The cube's top face shows the top cell of the last block rendered.
            Assert.Equal(Block.SNOW_SHEET.textureTopPos, menu.CubeRenderTop.GetComponent<Renderer>().material.mainTextureOffset);
        }
        finally
        {
            Resources.folder = resources;
            Application.platform = RuntimePlatform.Android;
        }
    }

    [Fact]
    public void AdsShowTheInterstitialOncePerLoadAndTheRewardFallsBackToAUnityAd()
    {
        Scenes.NewSaveFolder();
        Scenes.StartMenu();

        // The interstitial is shown once per load, so a second call finds nothing to show.
        Assert.True(MainMenu.ShowInterstitial());
        Assert.False(MainMenu.ShowInterstitial());

        // The first reward uses the Google ad, which is then no longer loaded; the second falls
        // back to the Unity ad, and the third finds neither.
        Assert.True(MainMenu.ShowAdReward());
        Assert.False(MainMenu.rewardAdGoogle.IsLoaded());
        Assert.True(MainMenu.ShowAdReward());
        Assert.False(MainMenu.ShowAdReward());
    }

    [Fact]
    public void PausingTheAppWritesTheTimer()
    {
        string saves = Scenes.NewSaveFolder();
        MainMenu menu = Scenes.StartMenu();
        MainMenu.timeBeforeAdRemoval = 42f;

        // Resuming with false writes nothing; only pausing with true saves the timer.
        menu.gameObject.SendMessage("OnApplicationPause", false);
        Assert.False(File.Exists(Path.Combine(saves, "data.dat")));

        menu.gameObject.SendMessage("OnApplicationPause", true);
        // The file's first four bytes are read back as the float timer.
        Assert.Equal(42f, BitConverter.ToSingle(File.ReadAllBytes(Path.Combine(saves, "data.dat")), 0));
    }

    /// <summary>
    /// Block.fromID has null gaps, so only existing blocks lose their icon.
    /// </summary>
    private static void ClearIcons()
    {
        foreach (Block block in Block.fromID)
        {
            if (block != null)
            {
                block.iconSprite = null;
            }
        }
    }
}
