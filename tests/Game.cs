using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state (saved settings, time, the sound manager), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh and plays it through the example's scenes.</summary>
public abstract class Game
{
    protected Game()
    {
        Player.Start();
        Player.Report();
    }

    protected static List<string> Play(params string[] actions) => actions.SelectMany(Player.Do).ToList();

    protected static GameObject Find(string path) => Player.Find(path);

    protected static bool On(string path) => Find(path).activeSelf;

    protected static T Get<T>(string path) => Find(path).GetComponent<T>();

    /// <summary>Champion mode through the picker and the level select into a race of that level.</summary>
    protected static void ToRace(int level, params string[] picker)
    {
        PlayerPrefs.SetString("Level" + level, "T");
        Play(new[] { "MainUiControl.ChampionMod" }.Concat(picker)
            .Append("MainUiControl.Select").Concat(Enumerable.Repeat("LEvelHandler.NextClick", level - 1))
            .Concat(new[] { "LEvelHandler.level1:" + level, "wait:3" }).ToArray());
        Assert.NotNull(Find("SceneControl"));
    }

    protected static void FreeRace() => Play("MainUiControl.FreeMod", "wait:3");

    /// <summary>Degrees turned about the vertical from one direction to another, either way.</summary>
    protected static double Turned(Vector3 from, Vector3 to)
    {
        var degrees = (Math.Atan2(to.x, to.z) - Math.Atan2(from.x, from.z)) * 180 / Math.PI;
        return Math.Abs((degrees % 360 + 540) % 360 - 180);
    }
}
