using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world at time 0 with a fixed random seed, and fails if a script
/// threw along the way. What the scripts print is kept in output.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        Engine.Reset();
        Engine.sceneLoader = GameScenes.Load;
        Scenes.current = null;
        Drag_Latest.counter_objects = 0;
        Drag_Latest1.counter_objects = 0;
        UnityEngine.Random.InitState(1);
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(Engine.errors);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>Presses the pointer on one point, drags it to another and lets go there.</summary>
    protected static void DragTo(Vector3 from, Vector3 to, float seconds = 0.05f)
    {
        Engine.Press(from.x, from.y);
        Engine.Step();
        Engine.MovePointer(to.x, to.y);
        Engine.Run(seconds);
        Engine.Release();
        Engine.Step();
    }

    /// <summary>Taps the object's collider with the pointer, then lets the frames run.</summary>
    protected static void Tap(string name, float seconds = 0.1f)
    {
        Vector3 at = Find(name).transform.position;
        Engine.Click(at.x, at.y);
        Engine.Run(seconds);
    }
}
