using System;
using UnityEngine;
using Xunit;

// The stand-in's scene is static: tests run one at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene : IDisposable
{
    protected Scene()
    {
        Engine.Reset();
        // A fixed seed makes the random picks repeat from run to run.
        UnityEngine.Random.InitState(7);
    }

    public void Dispose()
    {
        Engine.Reset();
    }

    // An object whose components are set up before it wakes, as a loaded scene's are.
    protected static GameObject Make(string name, Action<GameObject> setUp, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        // Kept inactive while setUp runs, so the components' wake code sees fields that are
        // already filled.
        go.SetActive(false);
        if (parent != null) go.transform.parent = parent;
        setUp(go);
        go.SetActive(true);
        return go;
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.InRange((expected - actual).magnitude, 0f, 0.01f);
    }

    protected static void Near(Color expected, Color actual)
    {
        Near(new Vector3(expected.r, expected.g, expected.b), new Vector3(actual.r, actual.g, actual.b));
    }

    protected static void Run(float seconds, float step = 1f / 30f)
    {
        // Rounding rather than truncating keeps float error from dropping a frame, e.g. 0.5 s at
        // 1/30 s gives 15 steps.
        for (int frames = (int)System.Math.Round(seconds / step); frames > 0; frames--) Engine.Step(step);
    }
}
