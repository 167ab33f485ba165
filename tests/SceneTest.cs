using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world and reads what the game and the stand-ins print.
public abstract class SceneTest
{
    protected StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Console.SetOut(log);
        Host.Reset();
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    // The text of a result panel, or null while it is hidden.
    protected static string Shown(GameObject panel)
    {
        return panel.activeSelf ? panel.GetComponentInChildren<UnityEngine.UI.Text>().text : null;
    }

    protected static void Aim()
    {
        Program.Press("Fire2");
    }
}
