using System;
using UnityEngine;

/// <summary>
/// Starts the game at the main menu and plays levels 0 to N (default 0) as a player would, with
/// the stand-in engine doing Unity's part; it ends at level selection.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        int last = args.Length > 0 ? int.Parse(args[0]) : 0;
        Scenes.Register();
        Engine.Load("MainMenu");
        Engine.Run(11);
        UnityEngine.Object.FindObjectOfType<MainMenu>().PlayLevel();
        for (int level = 0; level <= last; level++)
        {
            if (!PlayLevel(level)) return 1;
        }
        Console.WriteLine($"At {Engine.Scene}; SavedLevel {PlayerPrefs.GetInt("SavedLevel")}");
        return 0;
    }

    /// <summary>Picks the level, reads its statement, presses OK, wins with L and goes on.</summary>
    public static bool PlayLevel(int level)
    {
        if (!Engine.RunUntil(() => Engine.Scene == "LevelSelector", 2)) return false;
        var selector = UnityEngine.Object.FindObjectOfType<CLManager>();
        selector.LevelSelecter(level);
        Engine.Run(2);
        selector.LevelSelect(level);
        if (!Engine.RunUntil(() => Engine.Scene == Scenes.GameScene, 5)) return false;
        var gm = UnityEngine.Object.FindObjectOfType<GameManager>();
        if (!Engine.RunUntil(() => gm.OkButton.activeInHierarchy, 30)) return false;
        Console.WriteLine("Statement: " + gm.StatementText.text);
        gm.StartOk();
        Engine.Run(3);
        Console.WriteLine("Clock: " + gm.TimerText.text);
        Engine.Hold(KeyCode.L);
        Engine.Frame();
        Engine.Release(KeyCode.L);
        if (!Engine.RunUntil(() => gm.Win.activeInHierarchy || gm.WinEnd.activeInHierarchy, 10)) return false;
        Console.WriteLine(gm.Win.activeInHierarchy ? "Popup: Win" : "Popup: WinEnd");
        gm.NextLevel();
        Engine.Frame();
        return true;
    }
}
