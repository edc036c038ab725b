using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a reset engine with the example's scenes registered.</summary>
public abstract class Scene
{
    protected GameManager gm;

    protected Scene()
    {
        Engine.Reset();
        Scenes.Register();
    }

    protected static T Find<T>() where T : class => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>Loads the game scene at a level and runs to the typed statement, then OK.</summary>
    protected GameManager Level(int level, bool ok = true)
    {
        PlayerPrefs.SetInt("Level", level);
        Engine.Load(Scenes.GameScene);
        gm = Find<GameManager>();
        Assert.True(Engine.RunUntil(() => gm.OkButton.activeInHierarchy, 30));
        if (ok) gm.StartOk();
        return gm;
    }

    /// <summary>A trigger box at a place, with the script the scene would hold there.</summary>
    protected static T Trigger<T>(float x, float z, float size = 2) where T : Component, new()
    {
        var obj = Scenes.At(typeof(T).Name, x, z);
        var box = obj.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(size, size, size);
        return obj.AddComponent<T>();
    }

    /// <summary>Moves the player (or a car) into the trigger and runs the frame that sees it.</summary>
    protected static void Enter(GameObject who, Component trigger)
    {
        who.transform.position = trigger.transform.position;
        Engine.Frame();
    }

    protected static GameObject Off(string name) => Scenes.Obj(name, active: false);

    protected static bool Logged(string text) => Engine.Logged.Any(line => line != null && line.Contains(text));
}
