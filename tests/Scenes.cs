using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state (World.chunks, Player.local, the save paths), so the tests run one
// at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scenes
{
    /// <summary>
    /// Points the saves at an empty temporary folder, with no scene asked for and nothing in the
    /// inventory, as in a new run of the app, and gives the folder the save files go to.
    /// </summary>
    public static string NewSaveFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests");
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
        Application.persistentDataPath = folder;
        SceneManager.requestedScene = null;
        Inventory.order = new List<Block>();
        Inventory.quantities = new int[256];
        return Path.Combine(folder, "worlds", "classic");
    }

    /// <summary>
    /// The menu scene as the example makes it, started by the engine's call.
    /// </summary>
    public static MainMenu StartMenu()
    {
        MainMenu menu = Program.MakeMenuScene();
        menu.gameObject.SendMessage("Start");
        return menu;
    }
}
