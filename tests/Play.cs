using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scenes and runs their frames, as the example does.
/// </summary>
public static class Play
{
    /// <summary>
    /// A first start: nothing saved and time at its normal pace.
    /// </summary>
    public static void Fresh()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.02f;
    }

    public static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Wait(2 * Program.Frame);
    }

    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Program.Frame); i > 0; i--)
            Engine.Step(Program.Frame);
    }

    public static GameObject Object(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<GameObject>(true).First(g => g.name == name);
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// A shot from the spawner's prefab at (x, y), taken into the spawner's list, once its Start has
    /// given it a colour.
    /// </summary>
    public static Attack Shot(float x, float y)
    {
        Attack shot = UnityEngine.Object.Instantiate(Resources.Load<Attack>("Attack/Attack"), new Vector3(40f, 40f), Quaternion.identity);
        (NormalSpawn.Instance != null ? NormalSpawn.Instance.attacksList : HardSpawn.Instance.attacksList).Add(shot);
        Engine.Step(Program.Frame);
        shot.transform.position = new Vector3(x, y);
        return shot;
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static int Plays(string sound)
    {
        return AudioManager.Instance.soundDatas.First(s => s.name == sound).audioSource.plays;
    }
}
