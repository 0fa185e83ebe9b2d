// The host's part of the rap battle: builds its scene from the game's classes with the stand-in
// engine, as Unity's scene loader would, starts the battle and prints each line as it grows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class RapBattleScene
{
    /// <summary>
    /// One thirtieth of a second per Engine.Step, so the 0.2-second word spacing set below spans
    /// six steps.
    /// </summary>
    public const float Frame = 1f / 30f;

    // Two gods, each with two speakers, sharing one pool of verse lines of two text meshes.
    public static RapBattle Build(int numberOfBattles)
    {
        GameObject line = new GameObject("VerseLine");
        line.AddComponent<VerseLine>().colours = new List<Color> { Color.red, Color.blue };
        // Every line has exactly two TextMesh children, and the every-other filter in Main relies
        // on that count to pick one text per line.
        for (int i = 0; i < 2; i++)
        {
            GameObject text = new GameObject("Text");
            text.AddComponent<TextMesh>();
            text.AddComponent<MeshRenderer>();
            text.transform.parent = line.transform;
        }
        // Engine.Prefab pulls the line and its children out of the live scene lists, so it gets no
        // Start or Update and serves only as the template the pool copies.
        Engine.Prefab(line);
        ObjectPool pool = new GameObject("Pool").AddComponent<ObjectPool>();
        pool.prefab = line;

        RapBattle battle = new GameObject("Battle").AddComponent<RapBattle>();
        battle.numberOfBattles = numberOfBattles;
        battle.beatz = battle.gameObject.AddComponent<RapBeatsManager>();
        battle.beatz.beats = new GameObject("Beats").AddComponent<AudioSource>();
        battle.beatz.post = new GameObject("Post").AddComponent<AudioSource>();
        battle.myGods = new List<RapGod>();
        for (int g = 0; g < 2; g++)
        {
            RapGod god = new GameObject("God" + g).AddComponent<RapGod>();
            god.linePrefabPool = pool;
            god.anim = god.gameObject.AddComponent<Animator>();
            god.timeBetweenWords = 0.2f;
            god.wordLocations = new List<Transform>();
            for (int s = 0; s < 2; s++)
            {
                GameObject speaker = new GameObject("God" + g + " speaker" + s);
                speaker.AddComponent<Animator>();
                speaker.transform.parent = god.transform;
                god.wordLocations.Add(speaker.transform);
            }
            battle.myGods.Add(god);
        }
        // This step runs Start on the behaviours built above before StartBattle is called.
        Engine.Step(Frame);
        return battle;
    }

    // The text meshes of the lines now standing at every speaker.
    public static IEnumerable<TextMesh> Texts(RapBattle battle)
    {
        // Iterating a Transform yields its children, so this walks god, speaker, line and text in
        // child order; a speaker with no line contributes nothing.
        return battle.myGods.SelectMany(god => god.wordLocations)
            .SelectMany(location => location.Cast<Transform>())
            .SelectMany(line => line.Cast<Transform>().Select(text => text.GetComponent<TextMesh>()));
    }

    public static void Main()
    {
        RapBattle battle = Build(3);
        battle.StartBattle();
        Dictionary<TextMesh, string> shown = new Dictionary<TextMesh, string>();
        while (!battle.isComplete())
        {
            Engine.Step(Frame);
            // With two texts per line, the even positions are each line's first text.
            foreach (TextMesh text in Texts(battle).Where((t, i) => i % 2 == 0))
            {
                string before;
                // A text is printed only when it is non-empty and differs from its last seen
                // value, so a line growing from "yo" to "yo yo" prints twice rather than every
                // frame.
                if (!string.IsNullOrEmpty(text.text) && (!shown.TryGetValue(text, out before) || before != text.text))
                {
                    // The text's parent is the line and the line's parent is the speaker, so this
                    // prints a name such as "God0 speaker1".
                    Console.WriteLine(text.transform.parent.parent.name + ": " + text.text);
                }
                shown[text] = text.text;
            }
        }
        Console.WriteLine("The battle is over; the post music plays.");
    }
}
