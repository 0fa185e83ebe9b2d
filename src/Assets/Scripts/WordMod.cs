/*
 * Holds the constraints attached to one word: the letters or strings it should alliterate with,
 * its word type, a rhyming group, and a syllable count. RhymingGroup and syllableCount stay at -1
 * unless a constructor sets them. Each constructor sets a different subset of these fields.
 * Constructors that take no list create an empty alliteration list; the others store the list they
 * are given.
 */
using System.Collections.Generic;

public class WordMod
{
    public List<string> alliterationMatch;
    public WordType wordType;
    public int RhymingGroup = -1;
    public int syllableCount = -1;

    public WordMod(List<string> all, WordType newType)
    {
        alliterationMatch = all;
        wordType = newType;
    }
    public WordMod(int syl, List<string> all, WordType newType)
    {
        syllableCount = syl;
        alliterationMatch = all;
        wordType = newType;
    }
    public WordMod(List<string> all, WordType newType, int group)
    {
        alliterationMatch = all;
        wordType = newType;
        RhymingGroup = group;
    }
    public WordMod(WordType newType)
    {
        wordType = newType;
        // An empty list rather than null, so callers can read alliterationMatch without a null
        // check.
        alliterationMatch = new List<string>();
    }
    public WordMod(WordType newType, int group)
    {
        wordType = newType;
        RhymingGroup = group;
        alliterationMatch = new List<string>();
    }
    public WordMod(WordType newType, int group, int count)
    {
        wordType = newType;
        RhymingGroup = group;
        alliterationMatch = new List<string>();
        syllableCount = count;
    }
    public WordMod(int count, WordType newType)
    {
        wordType = newType;
        alliterationMatch = new List<string>();
        syllableCount = count;
    }
}
