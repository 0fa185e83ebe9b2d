/*
 * Builds four-line rhyming verses from the words that RapData holds in numbered rhyming groups,
 * choosing each word by type, group and first letter. Each getVerse method first lists how many
 * words of each kind it needs and asks findRhymingGroup for a random group that can supply them.
 * If no group qualifies, the method logs and returns an empty list. Otherwise it draws each word
 * with evaluateWordMod, which filters words through getIsPossible and picks one at random, then
 * joins the words into fixed line templates. Alliteration is built by drawing one word first and
 * then asking for another whose first letter matches it. The two alliteration helpers collect
 * candidate first letters so that those partner words can be required up front.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All members are static and the class has no fields; the only state involved is what RapData
/// returns and the WordMod objects inside the requirement lists, which findRhymingGroup rewrites.
/// </summary>
public static class VerseData {

    /// <summary>
    /// Needs a group with at least four nouns and two adjectives. Every line ends on a noun from
    /// that group: lines one and two put a group adjective before theirs, and lines three and four
    /// end on a lone noun.
    /// </summary>
    public static List<string> getVerse01()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 4),
                new WordReq(new WordMod(WordType.ADJECTIVE), 2)

        };

        // Gives a random index among the groups that meet every requirement, or -1 if none does.
        // The counts only guarantee that enough words exist; each draw below picks on its own and
        // can repeat a word.
        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>(); ;

        // With no qualifying group, the method logs and returns an empty list before drawing any
        // words, so callers may receive a verse with zero lines; the other verse methods use the
        // same guard.
        if (rhymingGroup == -1) {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        var _adj2 = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun3 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun4 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));

        lines.Add("the " + _adj + " " + _noun);
        lines.Add("of " + _adj2 + " " + _noun2);
        lines.Add("we go towards the " + _noun3);
        lines.Add("revealing our " + _noun4);

        return lines;
    }

    /// <summary>
    /// The third requirement's alliteration list holds the first letter of every adjective in every
    /// group. So the chosen group must contain a noun that begins with a letter some adjective
    /// begins with, which lets the last line find an adjective to match it.
    /// </summary>
    public static List<string> getVerse02()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 2),
                new WordReq(new WordMod(WordType.VERB), 1),
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN), 1),
                new WordReq(new WordMod(WordType.ADJECTIVE), 1)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>();

        if (rhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        // This is the noun that meets the alliteration requirement; its first letter is read two
        // lines down, so it must be drawn before _adj2.
        var _adjNoun = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN, rhymingGroup));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        // No rhyming group is passed, so _adj2 is limited only by type and by _adjNoun's first
        // letter. For example, a noun starting with "s" gives an adjective starting with "s",
        // which alliterates with it rather than rhyming.
        var _adj2 = evaluateWordMod(new WordMod(new List<string> { _adjNoun.Substring(0, 1) }, WordType.ADJECTIVE));
        var _verb = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup));

        // The four line endings _verb, _noun2, _adj and _adjNoun all come from rhymingGroup, so
        // the verse rhymes; _noun sits in the middle of line one.
        lines.Add("the " + _noun + " in a " + _verb);
        lines.Add("your fist in a " + _noun2);
        lines.Add("don't ask me to be " + _adj);
        lines.Add("a deathly " + _adj2 + " " + _adjNoun);

        return lines;
    }

    /// <summary>
    /// Requires two nouns, two verbs and a third noun built with an extra integer argument, like
    /// the one passed when _noun2 is drawn below.
    /// </summary>
    public static List<string> getVerse03()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 2),
                new WordReq(new WordMod(WordType.VERB), 2),
                new WordReq(new WordMod(3, WordType.NOUN), 1)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>();

        if (rhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _verb = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup));
        // Filtered on _verb's first letter and given no group, so the two opening words of line
        // one alliterate; it must stay after the _verb draw.
        var _verb2 = evaluateWordMod(new WordMod(new List<string> { _verb.Substring(0, 1) }, WordType.VERB));
        var _verb3 = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup));
        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup, 3));
        var _noun3 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        // _adj sits mid-line and gets no group. The lines end on _noun, _noun2, _noun3 and _verb3,
        // all drawn from the rhyming group.
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE));

        lines.Add(_verb2 + " your " + _verb + " " + _noun);
        lines.Add("don't need that " + _noun2);
        lines.Add("you'll be " + _adj + " at this " + _noun3);
        lines.Add("tear into the sky, I just " + _verb3);

        return lines;
    }

    /// <summary>
    /// Requires two group nouns, a verb and a noun that alliterates with some adjective. The first
    /// two nouns of line one are drawn without the group argument, so only _noun3, _noun4, _adjNoun
    /// and _verb, which end the lines, are tied to the group.
    /// </summary>
    public static List<string> getVerse04()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 2),
                new WordReq(new WordMod(WordType.VERB), 1),
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN), 1)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>();

        if (rhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(1, WordType.NOUN));
        var _noun2 = evaluateWordMod(new WordMod(1, WordType.NOUN));
        var _noun3 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun4 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _adjNoun = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN, rhymingGroup));
        var _verb = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup));

        // Reads the first letter of _adjNoun, so this draw must follow it; line three then pairs
        // an alliterating adjective with a rhyming noun.
        var _adj = evaluateWordMod(new WordMod(new List<string> { _adjNoun.Substring(0, 1) }, WordType.ADJECTIVE));

        lines.Add("the " + _noun + ", the " + _noun2 + ", the " + _noun3);
        lines.Add("this fucking desperate " + _noun4);
        lines.Add("this empty " + _adj + " " + _adjNoun);
        lines.Add("no choice but to " + _verb);

        return lines;
    }

    /// <summary>
    /// Five requirements, most built with an integer-first WordMod for the verbs and adjectives.
    /// The group draws below pass an extra 1 or 2 after the group index for those same word kinds.
    /// </summary>
    public static List<string> getVerse05()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 1),
                new WordReq(new WordMod(1, WordType.VERB), 2),
                new WordReq(new WordMod(1, WordType.ADJECTIVE), 1),
                new WordReq(new WordMod(2, WordType.ADJECTIVE), 1),
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN), 1)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>();

        if (rhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        // _noun is the noun that meets the alliteration requirement. _adj3 takes its first letter
        // with no group, so line three alliterates while _noun keeps the rhyme.
        var _noun = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup, 2)); 
        var _adj2 = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup, 1));
        var _adj3 = evaluateWordMod(new WordMod(new List<string> { _noun.Substring(0, 1) }, WordType.ADJECTIVE));
        var _verb = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup, 1));
        var _verb2 = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup, 1));

        // The line endings _verb, _verb2, _noun and _noun2 all come from the group; _adj and _adj2
        // come from it as well.
        lines.Add("look at my " + _adj + " " + _verb);
        lines.Add("it turns to a " + _adj2 + " " + _verb2);
        lines.Add("and I become a " + _adj3 + " " + _noun);
        lines.Add("this is not a " + _noun2);

        return lines;
    }

    /// <summary>
    /// Picks one noun group and two adjective groups. The adjective groups provide alliterating
    /// adjectives for the rhyming nouns, and the two adjective groups must differ so the verse
    /// alternates two inner rhymes.
    /// </summary>
    public static List<string> getVerse06()
    {
        bool done = false;

        int rhymingGroup = -1;
        int adjRhymingGroup = -1;
        int secondAdjRhymingGroup = -1;

        // Each pass redraws all three groups, so the values kept after the loop always come from
        // the same pass. The loop ends as soon as the two adjective picks differ, including a pass
        // where only one of them is -1; the check after the loop catches that case.
        while (!done)
        {


            var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN), 4)
        };

            rhymingGroup = findRhymingGroup(reqs);

            reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(getAlliterationPossibilitiesFor(WordType.NOUN, rhymingGroup), WordType.ADJECTIVE), 2)
        };


            adjRhymingGroup = findRhymingGroup(reqs);

            reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(getAlliterationPossibilitiesFor(WordType.NOUN, rhymingGroup), WordType.ADJECTIVE), 2)
        };

            // A second, independent draw with the same kind of requirement; when it returns the
            // same group as the first, the loop runs again.
            secondAdjRhymingGroup = findRhymingGroup(reqs);
            if (adjRhymingGroup != secondAdjRhymingGroup)
            {
                done = true;
            }


        }

        List<string> lines = new List<string>();

        if (rhymingGroup == -1 || adjRhymingGroup == -1|| secondAdjRhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        // All four nouns rhyme through rhymingGroup. Each must also start with the initial of an
        // adjective from its adjective group: nouns one and three use adjRhymingGroup, and nouns
        // two and four use secondAdjRhymingGroup.
        var _adjNoun = evaluateWordMod(new WordMod(getAlliterationPossibilitiesFor(WordType.ADJECTIVE,adjRhymingGroup), WordType.NOUN, rhymingGroup));
        var _adjNoun2 = evaluateWordMod(new WordMod(getAlliterationPossibilitiesFor(WordType.ADJECTIVE, secondAdjRhymingGroup), WordType.NOUN, rhymingGroup));
        var _adjNoun3 = evaluateWordMod(new WordMod(getAlliterationPossibilitiesFor(WordType.ADJECTIVE, adjRhymingGroup), WordType.NOUN, rhymingGroup));
        var _adjNoun4 = evaluateWordMod(new WordMod(getAlliterationPossibilitiesFor(WordType.ADJECTIVE, secondAdjRhymingGroup), WordType.NOUN, rhymingGroup));

        // Each adjective comes from its adjective group and shares the first letter of the noun it
        // precedes. The adjectives in lines one and three therefore rhyme with each other, as do
        // those in lines two and four.
        var _adj = evaluateWordMod(new WordMod(new List<string> { _adjNoun.Substring(0, 1) }, WordType.ADJECTIVE, adjRhymingGroup));
        var _adj2 = evaluateWordMod(new WordMod(new List<string> { _adjNoun2.Substring(0, 1) }, WordType.ADJECTIVE, secondAdjRhymingGroup));
        var _adj3 = evaluateWordMod(new WordMod(new List<string> { _adjNoun3.Substring(0, 1) }, WordType.ADJECTIVE, adjRhymingGroup));
        var _adj4 = evaluateWordMod(new WordMod(new List<string> { _adjNoun4.Substring(0, 1) }, WordType.ADJECTIVE, secondAdjRhymingGroup));

        lines.Add("another " + _adj + " " + _adjNoun);
        lines.Add("another " + _adj2 + " " + _adjNoun2);
        lines.Add("my lover's " + _adj3 + " " + _adjNoun3);
        lines.Add("and my own " + _adj4 + " " + _adjNoun4);

        return lines;
    }

    /// <summary>
    /// The group needs four nouns and three adjectives that begin with a letter some adjective
    /// begins with. Each of those three adjectives then gets an alliterating partner adjective.
    /// </summary>
    public static List<string> getVerse07()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 4),
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.ADJECTIVE), 3)

        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>();

        if (rhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun3 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun4 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));

        // These three are adjectives drawn from the group, since the type passed is
        // WordType.ADJECTIVE. They fill the middle slot of lines one to three, so each of those
        // lines has an inner rhyme.
        var _adjNoun = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.ADJECTIVE, rhymingGroup));
        var _adjNoun2 = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.ADJECTIVE, rhymingGroup));
        var _adjNoun3 = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.ADJECTIVE, rhymingGroup));

        // The partners get no group and only match the first letter of the matching rhyming
        // adjective; they must be drawn after those adjectives.
        var _adj = evaluateWordMod(new WordMod(new List<string> { _adjNoun.Substring(0, 1) }, WordType.ADJECTIVE));
        var _adj2= evaluateWordMod(new WordMod(new List<string> { _adjNoun2.Substring(0, 1) }, WordType.ADJECTIVE));
        var _adj3 = evaluateWordMod(new WordMod(new List<string> { _adjNoun3.Substring(0, 1) }, WordType.ADJECTIVE));

        // Lines one to four end on _noun through _noun4, all from the group.
        lines.Add("the " + _adj + " " + _adjNoun + " " + _noun);
        lines.Add("the " + _adj2 + " " + _adjNoun2 + " " + _noun2);
        lines.Add("the " + _adj3 + " " + _adjNoun3 + " " + _noun3);
        lines.Add("we three make quite a " + _noun4);

        return lines;
    }

    /// <summary>
    /// Requires two nouns, a verb, an adjective and a noun that alliterates with some adjective.
    /// _noun2 is that alliterating noun, and it appears in every line.
    /// </summary>
    public static List<string> getVerse08()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 2),
                new WordReq(new WordMod(WordType.VERB), 1),
                new WordReq(new WordMod(WordType.ADJECTIVE), 1),
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN), 1)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>();

        if (rhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN, rhymingGroup));
        var _noun3 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        // Drawn with WordType.VERB from the group, which meets the single verb requirement; it
        // fills the "has to" slot that ends line two.
        var _noun4 = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));

        // Both adjectives take _noun2's first letter with no group and are drawn independently, so
        // they can be the same word. The group adjective _adj closes line four.
        var _adj2 = evaluateWordMod(new WordMod(new List<string> { _noun2.Substring(0, 1) }, WordType.ADJECTIVE));
        var _adj3 = evaluateWordMod(new WordMod(new List<string> { _noun2.Substring(0, 1) }, WordType.ADJECTIVE));

        // The line endings _noun2, _noun4, _noun3 and _adj all come from the group.
        lines.Add(_noun + " like the " + _noun2);
        lines.Add("but the " + _noun2 + " has to " + _noun4);
        lines.Add("cause the " + _noun2 + " shares my " + _noun3);
        lines.Add("that " + _noun2 + ", " + _adj2 + ", " + _adj3 +", and " + _adj);

        return lines;
    }

    /// <summary>
    /// Draws three groups independently, reusing one list variable for each set of requirements.
    /// Because each draw is random, two or all three groups may turn out to be the same group.
    /// </summary>
    public static List<string> getVerse09()
    {
        var groupOneReqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 1),
                new WordReq(new WordMod(WordType.VERB), 2),
                new WordReq(new WordMod(WordType.ADJECTIVE), 1)
        };

        // Group one supplies every line ending: _verb and _verb2 close lines one and three, _adj
        // closes line two, and _noun closes line four.
        var rhymingGroupOne = findRhymingGroup(groupOneReqs);

        groupOneReqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.ADJECTIVE), 2)
        };

        // Group two supplies the adjectives that open lines one and three, and group three
        // supplies the nouns after them, giving those two lines a second, inner rhyme.
        var rhymingGroupTwo = findRhymingGroup(groupOneReqs);

        groupOneReqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 2)
        };

        var rhymingGroupThree = findRhymingGroup(groupOneReqs);

        List<string> lines = new List<string>();

        // If any one of the three draws found no group, the whole verse is abandoned.
        if (rhymingGroupOne == -1 || rhymingGroupTwo == -1|| rhymingGroupThree == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroupOne));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroupThree));
        var _noun3 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroupThree));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroupOne));
        var _adj2 = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroupTwo));
        var _adj3 = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroupTwo));
        var _verb = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroupOne));
        var _verb2 = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroupOne));

        lines.Add(_adj2 + " " + _noun2 + " " + _verb);
        lines.Add("I have to stay " + _adj);
        lines.Add(_adj3 + " " + _noun3 + " " + _verb2);
        lines.Add("my eyes are weighed by the " + _noun);

        return lines;
    }

    /// <summary>
    /// Repeats the draws until an adjective group is found. The noun group needs two nouns that
    /// alliterate with some adjective plus one adjective, and the adjective group needs two
    /// adjectives whose initials match nouns in that noun group.
    /// </summary>
    public static List<string> getVerse10()
    {
        bool done = false;

        int rhymingGroup = -1;
        int adjRhymingGroup = -1;

        while (!done)
        {

            var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN), 2),
                new WordReq(new WordMod(WordType.ADJECTIVE), 1)
        };

            // The noun group is redrawn on every pass, so the adjective group kept after the loop
            // always belongs to the noun group from the same pass.
            rhymingGroup = findRhymingGroup(reqs);

            reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(getAlliterationPossibilitiesFor(WordType.NOUN, rhymingGroup), WordType.ADJECTIVE), 2)
        };

            adjRhymingGroup = findRhymingGroup(reqs);



            if (adjRhymingGroup != -1)
            {
                done = true;
            }


        }

        List<string> lines = new List<string>();

        // This point is reached only after the loop found an adjective group, so only the noun
        // group is checked here.
        if (rhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }



        // Both nouns rhyme through rhymingGroup and must start with the initial of an adjective in
        // adjRhymingGroup. The lines end on _adjNoun, _noun, _adjNoun2 and _adj, all from the noun
        // group.
        var _adjNoun = evaluateWordMod(new WordMod(getAlliterationPossibilitiesFor(WordType.ADJECTIVE, adjRhymingGroup), WordType.NOUN, rhymingGroup));
        var _adjNoun2 = evaluateWordMod(new WordMod(getAlliterationPossibilitiesFor(WordType.ADJECTIVE, adjRhymingGroup), WordType.NOUN, rhymingGroup));
        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));



        // Each adjective comes from adjRhymingGroup and shares the first letter of the noun it
        // precedes, so the two adjectives also rhyme with each other.
        var _adj2 = evaluateWordMod(new WordMod(new List<string> { _adjNoun.Substring(0, 1) }, WordType.ADJECTIVE, adjRhymingGroup));
        var _adj3 = evaluateWordMod(new WordMod(new List<string> { _adjNoun2.Substring(0, 1) }, WordType.ADJECTIVE, adjRhymingGroup));


        lines.Add("search for your " + _adj2 + " " + _adjNoun);
        lines.Add("you'll find a secret " + _noun);
        lines.Add("complete with " + _adj3 + " " + _adjNoun2);
        lines.Add("its light will be " + _adj);

        return lines;
    }

    /// <summary>
    /// Requires two nouns and a noun that alliterates with some adjective. A fourth requirement is
    /// appended below.
    /// </summary>
    public static List<string> getVerse11()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 2),
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN), 1)
        }; ;

        // Adds a requirement that the group contain a noun beginning with "c".
        reqs.Add(new WordReq(new WordMod(new List<string>() {"c"}, WordType.NOUN), 1)) ;

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>(); ;

        if (rhymingGroup == -1) {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        // _noun is that "c" noun taken from the group. _noun5 and _adj below take its first letter
        // with no group, so line one alliterates on that same letter.
        var _noun = evaluateWordMod(new WordMod(new List<string>() {"c"}, WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN, rhymingGroup));
        var _noun3 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun4 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));

        var _noun5 = evaluateWordMod(new WordMod(new List<string>() { _noun.Substring(0,1) }, WordType.NOUN));
        var _adj = evaluateWordMod(new WordMod(new List<string>() { _noun.Substring(0, 1) }, WordType.ADJECTIVE));
        // Both adjectives use _noun2's initial and are drawn independently, so line two may repeat
        // one adjective.
        var _adj2 = evaluateWordMod(new WordMod(new List<string>() { _noun2.Substring(0, 1) }, WordType.ADJECTIVE));
        var _adj3 = evaluateWordMod(new WordMod(new List<string>() { _noun2.Substring(0, 1) }, WordType.ADJECTIVE));



        // The lines end on _noun, _noun2, _noun3 and _noun4, all from the group.
        lines.Add("can you see the " + _adj + " " + _noun5 + " of the " + _noun);
        lines.Add("a " + _adj2 + ", " + _adj3 + " " + _noun2);
        lines.Add("cannot we go to the " + _noun3);
        lines.Add("and ask forgiveness in this " + _noun4);

        return lines;
    }

    /// <summary>
    /// The group words _noun, _noun2, _verb and _adj end the four lines. _adj2 and _verb2 are
    /// mid-line and get no group argument.
    /// </summary>
    public static List<string> getVerse12()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 2),
                new WordReq(new WordMod(WordType.VERB), 1),
                new WordReq(new WordMod(WordType.ADJECTIVE), 1)};

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>(); ;

        if (rhymingGroup == -1) {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        var _adj2 = evaluateWordMod(new WordMod(WordType.ADJECTIVE));
        var _verb = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup));
        var _verb2 = evaluateWordMod(new WordMod(WordType.VERB));

        lines.Add("falling through this " + _adj2 + " " + _noun);
        lines.Add("under a swirling, churning " + _noun2);
        lines.Add("I " + _verb2 + " but cannot " + _verb);
        lines.Add("becoming nothing but " + _adj);

        return lines;
    }

    /// <summary>
    /// Needs three nouns in the group that start with a letter some verb starts with, plus a fourth
    /// noun. Each of the first three nouns anchors a line whose verb, noun and adjective share its
    /// initial.
    /// </summary>
    public static List<string> getVerse13()
    {
        var reqs = new List<WordReq> ()
            {
                new WordReq(new WordMod(WordType.NOUN), 1),
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.VERB), WordType.NOUN), 3)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>(); ;

        if (rhymingGroup == -1) {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.VERB), WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.VERB), WordType.NOUN, rhymingGroup));
        var _noun3 = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.VERB), WordType.NOUN, rhymingGroup));
        var _noun4 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));

        // These nine draws use only a first letter and a type, with no group. The unsuffixed ones
        // follow _noun's initial, the 2 ones _noun2's and the 3 ones _noun3's; for example, if
        // _noun starts with "r", line one's verb, noun and adjective start with "r" too.
        var _n = evaluateWordMod(new WordMod(new List<string> { _noun.Substring(0, 1) }, WordType.NOUN));
        var _n2 = evaluateWordMod(new WordMod(new List<string> { _noun2.Substring(0, 1) }, WordType.NOUN));
        var _n3 = evaluateWordMod(new WordMod(new List<string> { _noun3.Substring(0, 1) }, WordType.NOUN));
        var _v = evaluateWordMod(new WordMod(new List<string> { _noun.Substring(0, 1) }, WordType.VERB));
        var _v2 = evaluateWordMod(new WordMod(new List<string> { _noun2.Substring(0, 1) }, WordType.VERB));
        var _v3 = evaluateWordMod(new WordMod(new List<string> { _noun3.Substring(0, 1) }, WordType.VERB));
        var _a = evaluateWordMod(new WordMod(new List<string> { _noun.Substring(0, 1) }, WordType.ADJECTIVE));
        var _a2 =evaluateWordMod(new WordMod(new List<string> { _noun2.Substring(0, 1) }, WordType.ADJECTIVE));
        var _a3 = evaluateWordMod(new WordMod(new List<string> { _noun3.Substring(0, 1) }, WordType.ADJECTIVE));

        lines.Add(_v + " the " + _n + " at the " + _a + " " + _noun);
        lines.Add(_v2 + " the " + _n2 + " to the " + _a2 + " " + _noun2);
        lines.Add(_v3 + " your " + _n3 + " in the " + _a3 + " " + _noun3);
        // Line four ends on _noun4, and lines one to three end on the three alliterating nouns, so
        // all four endings rhyme.
        lines.Add("all these mean nothing to the " + _noun4);

        return lines;
    }

    /// <summary>
    /// Requires a verb in the group that starts with a letter some noun starts with, plus two nouns
    /// and a verb.
    /// </summary>
    public static List<string> getVerse14()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.NOUN), WordType.VERB), 1),
                new WordReq(new WordMod(WordType.NOUN), 2),
                new WordReq(new WordMod(WordType.VERB), 1)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>(); ;

        if (rhymingGroup == -1) {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _verb = evaluateWordMod(new WordMod(getAllAlleterationPossibilitiesFor(WordType.NOUN), WordType.VERB, rhymingGroup));
        var _verb2 = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup));
        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        // _n shares _verb's initial and has no group, so line one alliterates. The lines end on
        // _verb, _noun, _noun2 and _verb2 from the group.
        var _n = evaluateWordMod(new WordMod(new List<string> { _verb.Substring(0, 1) }, WordType.NOUN));

        lines.Add("the clearly " + _n + " " + _verb);
        lines.Add("my last thought was of the " + _noun);
        lines.Add("and now I die beside the " + _noun2);
        lines.Add("much to tired to " + _verb2);

        return lines;
    }

    /// <summary>
    /// Uses the same loop as getVerse10, but the noun group needs three nouns that alliterate with
    /// some adjective, and the adjective group needs three adjectives matching those nouns'
    /// initials. The loop ends only when an adjective group is found.
    /// </summary>
    public static List<string> getVerse15()
    {

        bool done = false;

        int rhymingGroup = -1;
        int adjRhymingGroup = -1;

        while (!done)
        {

            var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(getAllAlleterationPossibilitiesFor(WordType.ADJECTIVE), WordType.NOUN), 3)
        };

            rhymingGroup = findRhymingGroup(reqs);

            reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(getAlliterationPossibilitiesFor(WordType.NOUN, rhymingGroup), WordType.ADJECTIVE), 3)
        };

            adjRhymingGroup = findRhymingGroup(reqs);



            if (adjRhymingGroup != -1)
            {
                done = true;
            }


        }

        List<string> lines = new List<string>();

        if (rhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }


        // The three nouns rhyme through rhymingGroup and start with initials of adjectives in
        // adjRhymingGroup; line four ends on _noun from the same group.
        var _adjNoun = evaluateWordMod(new WordMod(getAlliterationPossibilitiesFor(WordType.ADJECTIVE, adjRhymingGroup), WordType.NOUN, rhymingGroup));
        var _adjNoun2 = evaluateWordMod(new WordMod(getAlliterationPossibilitiesFor(WordType.ADJECTIVE, adjRhymingGroup), WordType.NOUN, rhymingGroup));
        var _adjNoun3 = evaluateWordMod(new WordMod(getAlliterationPossibilitiesFor(WordType.ADJECTIVE, adjRhymingGroup), WordType.NOUN, rhymingGroup));
        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));



        // Each adjective comes from adjRhymingGroup and alliterates with the noun after it, so the
        // adjectives in lines one to three also rhyme with one another.
        var _adj = evaluateWordMod(new WordMod(new List<string> { _adjNoun.Substring(0, 1) }, WordType.ADJECTIVE, adjRhymingGroup));
        var _adj2 = evaluateWordMod(new WordMod(new List<string> { _adjNoun2.Substring(0, 1) }, WordType.ADJECTIVE, adjRhymingGroup));
        var _adj3 = evaluateWordMod(new WordMod(new List<string> { _adjNoun3.Substring(0, 1) }, WordType.ADJECTIVE, adjRhymingGroup));


        lines.Add("drunk on " + _adj + " " + _adjNoun);
        lines.Add("high off " + _adj2 + " " + _adjNoun2);
        lines.Add("lust for " + _adj3 + " " + _adjNoun3);
        lines.Add("call this hedonistic " + _noun);

        return lines;
    }

    /// <summary>
    /// Requires two nouns, an adjective and a verb, one for each line ending: _adj, _noun, _noun2
    /// and _verb.
    /// </summary>
    public static List<string> getVerse16()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 2),
                new WordReq(new WordMod(WordType.ADJECTIVE), 1),
                new WordReq(new WordMod(WordType.VERB), 1)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>(); ;

        if (rhymingGroup == -1) {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        var _verb = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup));

        lines.Add("my power is so " + _adj);
        lines.Add("it shares in my " + _noun);
        lines.Add("along with this great " + _noun2);
        lines.Add("power to you to " + _verb);

        return lines;
    }

    /// <summary>
    /// Uses the same requirements as getVerse16; the lines end on _adj, _noun, _verb and _noun2.
    /// </summary>
    public static List<string> getVerse17()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 2),
                new WordReq(new WordMod(WordType.ADJECTIVE), 1),
                new WordReq(new WordMod(WordType.VERB), 1)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>(); ;

        if (rhymingGroup == -1) {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        var _verb = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup));

        lines.Add("the rain hangs heavy and " + _adj);
        lines.Add("falling on my eyes like a strange " + _noun);
        lines.Add("under the sky I must " + _verb);
        lines.Add("waiting for my mystic " + _noun2);


        return lines;
    }

    /// <summary>
    /// Requires three adjectives and a noun in one group. The lines end on _adj, _adj2, _noun and
    /// _adj3.
    /// </summary>
    public static List<string> getVerse18()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.ADJECTIVE), 3),
                new WordReq(new WordMod(WordType.NOUN), 1)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>(); ;

        if (rhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        var _adj2 = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        var _adj3 = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));

        lines.Add("these jewels are " + _adj);
        lines.Add("but their inner light is " + _adj2);
        lines.Add("their worth moves like the " + _noun);
        lines.Add("but it all might be " + _adj3);

        return lines;
    }

    /// <summary>
    /// Requires two nouns, an adjective and a verb. The lines end on _noun, _noun2, _adj and _verb.
    /// </summary>
    public static List<string> getVerse19()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 2),
                new WordReq(new WordMod(WordType.ADJECTIVE), 1),
                new WordReq(new WordMod(WordType.VERB), 1)};

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>(); ;

        if (rhymingGroup == -1)
        {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _noun2 = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        var _verb = evaluateWordMod(new WordMod(WordType.VERB, rhymingGroup));

        lines.Add("the heavens sit atop the " + _noun);
        lines.Add("far below, a giant " + _noun2);
        lines.Add("watched over, defended, and " + _adj);
        lines.Add("when you ascend there, you must " + _verb);

        return lines;
    }

    /// <summary>
    /// The requirement counts two adjectives, but three are drawn below. Each draw picks
    /// independently among the group's adjectives.
    /// </summary>
    public static List<string> getVerse20()
    {
        var reqs = new List<WordReq>()
        {
                new WordReq(new WordMod(WordType.NOUN), 1),
                new WordReq(new WordMod(WordType.ADJECTIVE), 2)
        };

        var rhymingGroup = findRhymingGroup(reqs);

        List<string> lines = new List<string>(); ;

        if (rhymingGroup == -1) {
            Debug.Log("NO RHYMING GROUP MATCHED");
            return lines;
        }

        var _noun = evaluateWordMod(new WordMod(WordType.NOUN, rhymingGroup));
        var _adj = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        var _adj2 = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));
        var _adj3 = evaluateWordMod(new WordMod(WordType.ADJECTIVE, rhymingGroup));

        lines.Add("buried deep and " + _adj);
        lines.Add("a secret fell and " + _adj2);
        lines.Add("should drowned and " + _adj3);
        lines.Add("to hide the world from the " + _noun);

        return lines;
    }


    /// <summary>
    /// Tests every group index against the requirements and returns one of the passing indices at
    /// random, or -1 when none passes. For example, if groups 1 and 3 of five pass, each is
    /// returned with equal chance.
    /// </summary>
    public static int findRhymingGroup(List<WordReq> reqs)
    {
        List<int> possibles = new List<int>();

        // Indices 0 to length - 1 are tried, and the same index is later used to read the group's
        // words.
        int length = RapData.GetRhymingGroups().Count;

        for (int i = 0; i < length; i++)
        {
            if (doesRhymingGroupMatchReqs(i, reqs))
            {
                possibles.Add(i);
            }
        }

        if (possibles.Count > 0)
        {
            // UnityEngine.Random.Range with integers excludes the upper bound. With possibles {1,
            // 3}, Range(0, 2) yields 0 or 1, giving group 1 or group 3.
            return possibles[UnityEngine.Random.Range(0, possibles.Count)];
        }
        else
        {
            return -1;
        }

    }

    /// <summary>
    /// Gathers the first letter of every word of the given type across all groups. A letter appears
    /// once per word, so duplicates are common, but they do no harm because getIsPossible only
    /// checks membership. If no word has that type, the list is empty, and getIsPossible then
    /// applies no letter filter.
    /// </summary>
    public static List<string> getAllAlleterationPossibilitiesFor (WordType typeToMatch)
    {
        List<string> alliterations = new List<string>();

        foreach (var group in RapData.GetRhymingGroups())
        {
            foreach (var wordData in group)
            {
                if (wordData.wordType == typeToMatch)
                {
                    alliterations.Add(wordData.word.Substring(0, 1));
                }
            }
        }

        return alliterations;
    }

    /// <summary>
    /// Works like the method above, but reads only the words of one group through
    /// RapData.GetRhymingGroup, so the letters reflect only that group's words.
    /// </summary>
    public static List<string> getAlliterationPossibilitiesFor(WordType typeToMatch, int rhymingGroup)
    {
        List<string> alliterations = new List<string>();

        foreach (var wordData in RapData.GetRhymingGroup(rhymingGroup))
        {
            if (wordData.wordType == typeToMatch)
            {
                alliterations.Add(wordData.word.Substring(0, 1));
            }
        }

        return alliterations;
    }

    /// <summary>
    /// Writes the candidate group into each requirement's mod before counting, so the lists passed
    /// to findRhymingGroup are changed by this call. Returns false at the first requirement with
    /// fewer matches than numberUnique; an empty list passes. For example, a requirement of four
    /// nouns fails on a group that has three, since 3 &lt; 4.
    /// </summary>
    public static bool doesRhymingGroupMatchReqs(int group, List<WordReq> reqs)
    {
        foreach (var req in reqs)
        {
            req.mod.RhymingGroup = group;
            if (numPossibles(req.mod) < req.numberUnique)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Applies the same filter as evaluateWordMod, but returns how many words match. It searches
    /// every group when RhymingGroup is -1, otherwise only that group. Each matching entry counts,
    /// so a word stored twice counts twice.
    /// </summary>
    private static int numPossibles (WordMod mod)
    {
        List<string> possibles = new List<string>();

        if (mod.RhymingGroup == -1)
        {
            foreach (var group in RapData.GetRhymingGroups())
            {
                foreach (var wordData in group)
                {
                    bool possable = getIsPossible(mod, wordData);

                    if (possable)
                    {
                        possibles.Add(wordData.word);
                    }
                }
            }
        }
        else
        {
            foreach (var wordData in RapData.GetRhymingGroups()[mod.RhymingGroup])
            {
                bool possable = getIsPossible(mod, wordData);

                if (possable)
                {
                    possibles.Add(wordData.word);
                }
            }
        }

        return possibles.Count;
    }

    /// <summary>
    /// Collects the words that pass getIsPossible in the chosen group, or in all groups when
    /// RhymingGroup is -1, and returns one at random. It keeps no record of earlier picks, so
    /// repeated calls can return the same word. When nothing matches, it returns string.Empty.
    /// </summary>
    private static string evaluateWordMod(WordMod mod)
    {
        List <string> possibles = new List<string>();

        if (mod.RhymingGroup == -1)
        {
            foreach (var group in RapData.GetRhymingGroups())
            {
                foreach (var wordData in group)
                {
                    bool possable = getIsPossible(mod, wordData);

                    if (possable)
                    {
                        possibles.Add(wordData.word);
                    }
                }
            }
        } else
        {
            foreach (var wordData in RapData.GetRhymingGroups()[mod.RhymingGroup])
            {
                bool possable = getIsPossible(mod, wordData);

                if (possable)
                {
                    possibles.Add(wordData.word);
                }
            }
        }



        if (possibles.Count > 0)
        {
            return possibles[UnityEngine.Random.Range(0, possibles.Count)];
        } else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Applies three filters that must all pass: the first letter must be in alliterationMatch when
    /// that list is not empty, the type must match unless the mod's type is ANY, and the syllable
    /// count must match unless the mod's is -1. For example, a mod with ["b"] and NOUN accepts a
    /// noun "bell" but rejects a verb "bell".
    /// </summary>
    public static bool getIsPossible(WordMod mod, WordData cur)
    {
        bool possible = true;

        if (mod.alliterationMatch.Count > 0)
        {
            bool alliterationMatch = false;

            foreach (var alliterationChar in mod.alliterationMatch)
            {
                // Compares one-character strings with ordinal, case-sensitive equality, so "B"
                // does not match "b". The loop keeps going after a match, which does not change
                // the result.
                if (alliterationChar == cur.word.Substring(0, 1))
                {
                    alliterationMatch = true;
                }
            }

            possible = possible && alliterationMatch;
        }

        if (mod.wordType != WordType.ANY)
        {
            if (cur.wordType != mod.wordType)
            {
                possible = false;
            }
        }

        // A syllableCount of -1 on the mod turns this check off; any other value requires the
        // word's count to equal it exactly.
        if (mod.syllableCount != -1)
        {
            if (cur.syllableCount != mod.syllableCount)
            {
                possible = false;
            }
        }

        return possible;
    }
}
