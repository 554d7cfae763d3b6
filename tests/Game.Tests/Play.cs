using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads one of the example's scenes on a clean host and drives it as the host does.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        PauseMenu._paused = false;
        Scenes.Register();
        Host.Reset();
        UnityEngine.Random.InitState(1);
    }

    protected static StatScript Player
    {
        get { return Find<StatScript>("PlayerCharacter"); }
    }

    protected static LevelManager Level
    {
        get { return Find<LevelManager>("LevelManager"); }
    }

    protected static void Load(string scene)
    {
        Host.LoadScene(scene);
        Host.RunFrames(1);
    }

    protected static void Frames(int count)
    {
        Host.RunFrames(count);
    }

    protected static void Hold(KeyCode key, int frames)
    {
        Host.Press(key);
        Host.RunFrames(frames);
        Host.Release(key);
    }

    // Moves the mouse onto a world point (the camera looks at the origin, 108 pixels a unit).
    protected static void Aim(float x, float y)
    {
        Host.MoveMouse(960 + x * 108, 540 + y * 108);
        Host.RunFrames(1);
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static GameObject[] All(string name)
    {
        return Host.SceneObjects.Where(o => o.name == name && o.activeInHierarchy).ToArray();
    }

    protected static GameObject Spawn(string prefab, Vector3 position)
    {
        return Object.Instantiate(Host.SceneObjects.First(o => o.name == prefab && !o.activeInHierarchy), position, Quaternion.identity);
    }

    protected static List<string> Sounds()
    {
        return Find<AudioSource>("SoundManager").Played.Select(p => p.clip.name + " " + p.volume).ToList();
    }

    // Walks up through the middle door into its exit, then waits out the next room's reset.
    protected static void TakeExit()
    {
        Hold(KeyCode.W, 110);
        Frames(100);
    }
}
