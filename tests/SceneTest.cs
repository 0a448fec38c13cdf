using System;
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
    protected SceneTest()
    {
        EngineHost.Reset();
        foreach (Type type in typeof(GameController).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly)
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            type.TypeInitializer?.Invoke(null, null);
        }
    }

    public virtual void Dispose()
    {
        Assert.Empty(EngineHost.Errors);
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

    /// <summary>A click at the centre of a GUI rect, seen by the next OnGUI pass.</summary>
    protected static void ClickOn(Rect rect)
    {
        EngineHost.Click(rect.center);
        EngineHost.Step();
    }
}
