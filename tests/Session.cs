/*
 * Gives each test a new Game for a named scene and turns command strings into the output lines
 * that the game reports. Parallel test runs are disabled because all tests share PlayerPrefs, the
 * random state, the system language and the static Game.Named lookups.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's scenes and commands, as a player would, from empty prefs and a fixed seed.
public abstract class Session
{
    /// <summary>
    /// Each Start replaces this game, and Do always works on the latest one, so Do needs a Start
    /// before it.
    /// </summary>
    Game game;

    protected Session()
    {
        // Clearing the prefs, seeding the random state with 7 and resetting the language means no
        // test sees state left by another.
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        Application.systemLanguage = SystemLanguage.English;
    }

    protected List<string> Start(string scene, params string[] commands)
    {
        game = new Game(scene);
        return Do(commands);
    }

    protected List<string> Do(params string[] commands)
    {
        // Gathers each command's output in order into one list, which tests search for lines such
        // as scene loads or rejections.
        var output = new List<string>();
        foreach (var command in commands) output.AddRange(game.Do(command));
        return output;
    }

    protected static GameObject Find(string path) { return Game.Named(path); }
    protected static Transform At(string path) { return Find(path).transform; }
    protected static string Text(string path) { return Find(path).GetComponent<TextMesh>().text; }
    protected static Color Colour(string path) { return Find(path).GetComponent<SpriteRenderer>().color; }
    protected static string Sprite(string path) { return Find(path).GetComponent<SpriteRenderer>().sprite.name; }
    protected static bool Playing(string path) { return Find(path).GetComponent<AudioSource>().isPlaying; }
    protected static Control_face Hero() { return Find("face").GetComponent<Control_face>(); }
}
