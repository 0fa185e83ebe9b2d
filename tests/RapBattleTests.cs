/*
 * Plays a three-turn rap battle frame by frame until it completes. Each step records every new
 * text that appears on each mesh. The test then checks that each text grew one word at a time and
 * ended on a rhyming word, and that the speakers, gods and music all finish stopped.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RapBattleTests : Scene
{
    [Fact]
    public void ABattleShowsEachVerseWordByWordAndEndsOnThePostMusic()
    {
        RapBattle battle = RapBattleScene.Build(3);
        battle.StartBattle();
        Assert.True(battle.beatz.beats.isPlaying);
        Dictionary<TextMesh, List<string>> shown = new Dictionary<TextMesh, List<string>>();
        // The cap of 30 × 300 = 9000 steps makes a battle that never completes fail at the assert
        // below instead of looping forever.
        for (int frame = 0; frame < 30 * 300 && !battle.isComplete(); frame++)
        {
            Engine.Step(RapBattleScene.Frame);
            foreach (TextMesh text in RapBattleScene.Texts(battle).Where(t => !string.IsNullOrEmpty(t.text)))
            {
                if (!shown.ContainsKey(text)) shown[text] = new List<string>();
                // A text is recorded only when it changes, so a word held over many frames is
                // listed once.
                if (shown[text].LastOrDefault() != text.text) shown[text].Add(text.text);
            }
        }

        Assert.True(battle.isComplete());
        // Three turns of a four-line verse at two speakers, each line in two text meshes.
        Assert.Equal(3 * 4 * 2 * 2, shown.Count);
        HashSet<string> rhymes = new HashSet<string>(RapData.GetRhymingGroups().SelectMany(g => g.Select(w => w.word)));
        foreach (List<string> texts in shown.Values)
        {
            string previous = string.Empty;
            foreach (string text in texts)
            {
                Assert.StartsWith(previous, text);
                // Each recorded text must be the previous one plus exactly one space-free word and
                // a trailing space, as "a " then "a b ".
                Assert.Matches("^[^ ]+ $", text.Substring(previous.Length));
                previous = text;
            }
            // The leading space lets the first word also match as a whole word.
            Assert.Contains(rhymes, r => (" " + previous).EndsWith(" " + r + " "));
        }
        Assert.All(battle.myGods.SelectMany(g => g.speakerAnims), speaker =>
        {
            Assert.Contains("Pulse", speaker.triggers);
            Assert.False(speaker.GetBool("Active"));
        });
        Assert.All(battle.myGods, god => Assert.False(god.anim.GetBool("isRap")));
        Assert.False(battle.beatz.beats.isPlaying);
        Assert.True(battle.beatz.post.isPlaying);
    }
}
