/*
 * Base of every test class: xUnit makes a new instance for each test, so its constructor loads an
 * empty Test scene, dropping all objects and pending calls, and runs one frame with no key held.
 * Parallel runs are turned off because Engine and Input are static state shared by all tests.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in an empty scene named "Test", with no key held.</summary>
public abstract class Scene
{
    protected Scene()
    {
        SceneManager.LoadScene("Test");
        Engine.Frame();
    }

    protected static GameObject Make(string name, string tag = "Untagged", bool trigger = false)
    {
        var obj = new GameObject(name) { tag = tag };
        obj.AddComponent<Collider2D>().isTrigger = trigger;
        return obj;
    }

    protected static void Frames(int count, params KeyCode[] held)
    {
        for (var i = 0; i < count; i++) Engine.Frame(held);
    }

    protected static string Output(Action run)
    {
        var old = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { run(); } finally { Console.SetOut(old); }
        return text.ToString();
    }
}
