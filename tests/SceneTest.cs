using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh run of the game: the engine stand-in reset and the game's statics
/// back to their first values. A test fails when the engine logged an error (an exception in a
/// script, or an Invoke of a missing method).
/// </summary>
public abstract class SceneTest : IDisposable
{
    // The game's statics as they first were, read before any test ran.
    static readonly Dictionary<FieldInfo, object> firstStatics = typeof(GameController).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .ToDictionary(f => f, f => f.GetValue(null));

    protected SceneTest()
    {
        EngineHost.Reset();
        foreach (KeyValuePair<FieldInfo, object> pair in firstStatics)
            pair.Key.SetValue(null, pair.Value);
    }

    public virtual void Dispose()
    {
        Assert.True(EngineHost.Errors.Count == 0, string.Join("\n", EngineHost.Errors));
    }

    /// <summary>A script on a new object, its scene references wired.</summary>
    protected static T Make<T>(string name) where T : MonoBehaviour
    {
        T script = new GameObject(name).AddComponent<T>();
        EngineHost.Wire(script);
        return script;
    }

    /// <summary>An object with an Animation holding clips of the given names.</summary>
    protected static GameObject Animated(string name, params string[] clips)
    {
        GameObject go = new GameObject(name);
        Animation animation = go.AddComponent<Animation>();
        foreach (string clip in clips)
            animation.AddClip(new AnimationClip { name = clip }, clip);
        return go;
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
    }

    /// <summary>A click at the centre of a GUI rect, seen by the next OnGUI pass.</summary>
    protected static void ClickOn(Rect rect)
    {
        EngineHost.Click(rect.center);
        EngineHost.Step();
    }
}
