using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// How every test begins: a save folder of its own, the game set up as the start does it, and a
/// scene built and started.
/// </summary>
static class TestGame
{
    // A fresh start (or a restart on the given save folder), then the scene.
    public static string Start(string scene = null, string folder = null)
    {
        Application.persistentDataPath = folder ?? Directory.CreateTempSubdirectory().FullName;
        Game.Setup();
        UnityEngine.Random.InitState(1);
        if (scene != null)
        {
            Open(scene);
        }
        return Application.persistentDataPath;
    }

    public static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Player.Frame();
    }

    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
