using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part, since Unity cannot run here: makes the objects the menu scene holds,
/// starts MainMenu and runs its frames, clicks the menu buttons named on the command line, plays
/// the loading scene when it is asked for, pauses the app and prints what the scenes left.
/// Usage: Example [Button[:value]]...; the save folder is GAME_SAVE_PATH when that is set.
/// </summary>
public class Program
{
    // FixedUpdate runs 50 times a second, so a second of frames comes before each click.
    private static readonly int framesPerClick = 50;

    public static void Main(string[] args)
    {
        string savePath = Environment.GetEnvironmentVariable("GAME_SAVE_PATH");
        if (!string.IsNullOrEmpty(savePath))
        {
            Application.persistentDataPath = savePath;
        }

        MainMenu menu = MakeMenuScene();
        menu.gameObject.SendMessage("Start");
        List<string> answers = new List<string>();
        foreach (string click in args)
        {
            if (SceneManager.requestedScene != null)
            {
                Console.WriteLine("Not clicked, the menu is gone: " + click);
                continue;
            }
            RunMenuFrames(menu.gameObject);
            Click(menu, click, answers);
        }

        Loading loading = null;
        if (SceneManager.requestedScene == null)
        {
            RunMenuFrames(menu.gameObject);
            // The app leaves the screen; in the other scenes no script of this code hears of it.
            menu.gameObject.SendMessage("OnApplicationPause", true);
        }
        else
        {
            loading = RunLoadingScene();
        }

        Report(menu, loading, answers);
    }

    public static MainMenu MakeMenuScene()
    {
        GameObject camera = new GameObject();
        MainMenu menu = camera.AddComponent<MainMenu>();
        // Blank placeholders: the block atlas is 256 pixels wide, 8 by 8 cells.
        menu.TexturesMaterial = new Material();
        menu.TexturesMaterial.mainTexture = new Texture2D(256, 256);
        menu.TexturesClouds = new Material();
        menu.TexturesClouds.mainTexture = new Texture2D(256, 256);
        menu.MainMenuButtons = new GameObject();
        menu.OptionsPanel = new GameObject();
        menu.OptionsPanel.SetActive(false);
        menu.DeleteWorldPanel = new GameObject();
        menu.DeleteWorldPanel.SetActive(false);
        menu.TimeDisplayObject = new GameObject();
        menu.TimeDisplayObject.AddComponent<Text>();
        menu.CubeRenderLeft = MakeCubeFace();
        menu.CubeRenderRight = MakeCubeFace();
        menu.CubeRenderTop = MakeCubeFace();
        menu.CubeRenderCamera = new GameObject();
        menu.CubeRenderCamera.AddComponent<Camera>();
        menu.CubeRenderCamera.AddComponent<CubeRenderer>();
        return menu;
    }

    private static GameObject MakeCubeFace()
    {
        GameObject face = new GameObject();
        face.AddComponent<Renderer>().material = new Material();
        return face;
    }

    private static Loading MakeLoadingScene()
    {
        Loading loading = new GameObject().AddComponent<Loading>();
        loading.LoadingDotsObject = new GameObject();
        loading.LoadingDotsObject.AddComponent<RectTransform>();
        loading.LoadingDotPrefab = new GameObject();
        loading.LoadingDotPrefab.AddComponent<RectTransform>();
        loading.LoadingDotPrefab.AddComponent<Image>();
        loading.DotFinishedSprite = Sprite.Create(new Texture2D(16, 16), new Rect(0, 0, 16, 16), Vector2.zero);
        return loading;
    }

    /// <summary>
    /// Makes the loading scene's objects, starts Loading and runs its frames until the game scene is
    /// asked for, then waits for the save that Loading started.
    /// </summary>
    public static Loading RunLoadingScene()
    {
        Loading loading = MakeLoadingScene();
        loading.gameObject.SendMessage("Start");
        while (SceneManager.requestedScene == "loading")
        {
            loading.gameObject.SendMessage("Update");
        }
        WaitForSave();
        return loading;
    }

    /// <summary>
    /// The engine would run on while the save thread writes; this waits until it is done.
    /// </summary>
    public static void WaitForSave()
    {
        FieldInfo savingGame = typeof(MainMenu).GetField("savingGame", BindingFlags.NonPublic | BindingFlags.Static);
        while ((bool)savingGame.GetValue(null))
        {
            Thread.Sleep(10);
        }
    }

    private static void RunMenuFrames(GameObject camera)
    {
        for (int i = 0; i < framesPerClick; i++)
        {
            camera.SendMessage("FixedUpdate");
            Graphics.meshesDrawn = 0;
            Graphics.trianglesDrawn = 0;
            camera.SendMessage("OnPostRender");
        }
    }

    /// <summary>
    /// Calls the public MainMenu method of that name the way a Button does, with the value after a
    /// colon as its one argument.
    /// </summary>
    private static void Click(MainMenu menu, string click, List<string> answers)
    {
        string[] parts = click.Split(':');
        MethodInfo method = typeof(MainMenu).GetMethod(parts[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
        if (method == null)
        {
            Console.WriteLine("Unknown button, skipped: " + click);
            return;
        }

        ParameterInfo[] parameters = method.GetParameters();
        object[] arguments = new object[parameters.Length];
        if (parts.Length > 1 && parameters.Length == 1)
        {
            arguments[0] = Convert.ChangeType(parts[1], parameters[0].ParameterType);
        }
        object answer = method.Invoke(method.IsStatic ? null : menu, arguments);
        if (method.ReturnType != typeof(void))
        {
            answers.Add(parts[0] + ": " + answer);
        }
    }

    private static void Report(MainMenu menu, Loading loading, List<string> answers)
    {
        Console.WriteLine("scene: " + (SceneManager.requestedScene == null ? "menu" : SceneManager.requestedScene));
        Console.WriteLine("timer: " + menu.TimeDisplayObject.GetComponent<Text>().text);
        Console.WriteLine("panels shown: main menu buttons " + menu.MainMenuButtons.activeSelf + ", options " + menu.OptionsPanel.activeSelf + ", delete world " + menu.DeleteWorldPanel.activeSelf);
        Console.WriteLine("player: " + Player.local.pos);
        Console.Write("inventory:");
        foreach (ItemStack item in Inventory.GetItems())
        {
            Console.Write(" " + item.type.iconName + " x" + item.amount);
        }
        Console.WriteLine();
        if (loading != null)
        {
            Transform dots = loading.LoadingDotsObject.transform;
            int finished = 0;
            for (int i = 0; i < dots.childCount; i++)
            {
                if (dots.GetChild(i).gameObject.GetComponent<Image>().sprite == loading.DotFinishedSprite)
                {
                    finished++;
                }
            }
            Console.WriteLine("loading dots finished: " + finished + " of " + dots.childCount);
        }
        Console.WriteLine("last menu frame drew: " + Graphics.meshesDrawn + " meshes, " + Graphics.trianglesDrawn + " triangles");
        Console.WriteLine("ads: " + string.Join(", ", answers));

        string folder = Path.Combine(Application.persistentDataPath, "worlds", "classic");
        Console.WriteLine("save folder: " + folder);
        if (Directory.Exists(folder))
        {
            foreach (string file in Directory.GetFiles(folder))
            {
                Console.WriteLine("  " + Path.GetFileName(file) + " " + new FileInfo(file).Length + " bytes");
            }
        }
    }
}
