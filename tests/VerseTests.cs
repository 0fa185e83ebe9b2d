/*
 * Draws 300 verses and checks that each is non-empty. Each line must have no leading, trailing or
 * doubled spaces, and must end on a whole word from the rhyming groups.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class VerseTests : Scene
{
    [Fact]
    public void EveryVerseHasEverySlotFilledAndEndsOnRhymingWords()
    {
        HashSet<string> rhymes = new HashSet<string>(RapData.GetRhymingGroups().SelectMany(g => g.Select(w => w.word)));
        for (int i = 0; i < 300; i++)
        {
            List<string> verse = RapData.GetVerse();
            Assert.NotEmpty(verse);
            foreach (string line in verse)
            {
                Assert.False(line.Contains("  ") || line.StartsWith(" ") || line.EndsWith(" "), line);
                // The leading space makes the rhyme match a whole final word, not a word's tail.
                Assert.Contains(rhymes, r => line.EndsWith(" " + r));
            }
        }
    }
}
