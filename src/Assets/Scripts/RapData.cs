/*
 * Holds the static word and verse data for the rap content. GetVerse picks one of twenty
 * verse-producing methods at random and returns whatever that method builds. The rhyming groups
 * are built once by the static constructor and handed out either whole or by position. Each group
 * is a list of WordData records that pair a word or short phrase with a WordType tag and a
 * syllable count, and the words inside one group share an ending sound. WordReq pairs a WordMod
 * with a requested count of distinct words.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static, so it has no instances and every caller reads the same RhymingGroups list; nothing here
/// replaces or clears that list after the static constructor fills it.
/// </summary>
public static class RapData {

	/// <summary>
	/// The outer list is indexed by group position, and each inner list holds the words of one
	/// rhyme family. It starts null and is assigned in the static constructor, which the runtime
	/// runs before any static member of RapData is first used, so the public getters never see it
	/// unset.
	/// </summary>
	static List<List<WordData>> RhymingGroups;

	//gets a random verse from the verse file
	public static List<string> GetVerse()
	{
		// The list is rebuilt on each call and holds method groups rather than their results, so
		// only the one verse that is chosen is ever built. Adding a verse means adding its method
		// here; the random pick below reads the list length, so it needs no separate change.
		List<System.Func<List<string>>> verselist = new List<System.Func<List<string>>>() { 
			VerseData.getVerse01,VerseData.getVerse02,VerseData.getVerse03,VerseData.getVerse04,
			VerseData.getVerse05,VerseData.getVerse06,VerseData.getVerse07,VerseData.getVerse08,
			VerseData.getVerse09,VerseData.getVerse10,VerseData.getVerse11,VerseData.getVerse12,
			VerseData.getVerse13,VerseData.getVerse14,VerseData.getVerse15,VerseData.getVerse16,
			VerseData.getVerse17,VerseData.getVerse18,VerseData.getVerse19,VerseData.getVerse20 
		};
		// The integer overload of Random.Range excludes its upper bound, so with twenty entries
		// the index falls in 0 to 19 and every entry is reachable; for example a roll of 19 calls
		// getVerse20. The trailing parentheses invoke the chosen delegate, and its returned list
		// goes straight back to the caller.
		List<string> v = verselist[UnityEngine.Random.Range(0, verselist.Count)]();
		return v;
	}

	//gets rhyming groups
	public static List<List<WordData>> GetRhymingGroups()
	{
		// Returns the field itself, so a caller that adds, removes or reorders entries changes the
		// data that every later caller sees, including the positions GetRhymingGroup relies on.
		return RhymingGroups;
	}

	public static List<WordData> GetRhymingGroup(int index)
	{
		// The index is a position in the order the static constructor lists the groups: 0 is the
		// moon family, 1 the tick family, 2 the one-word coven group, and so on. There is no
		// bounds check here, so an index below 0, or at or above the group count, throws
		// ArgumentOutOfRangeException from the list indexer. The returned inner list is the shared
		// one.
		return RhymingGroups[index];
	}

	/// <summary>
	/// Runs once, before the first access to any static member, so a call to GetVerse also triggers
	/// it. If it threw, the type would fail to initialise and every later use of RapData would
	/// throw TypeInitializationException.
	/// </summary>
	static RapData()
	{
		// Group order is the index contract for GetRhymingGroup, so inserting a group anywhere but
		// the end shifts the index of every group after it. Groups differ widely in size: coven
		// and lost hold a single word each, while the ing family holds dozens. The same spelling
		// can appear in more than one group, as bait does, and within one group under different
		// types, as incense and void do.
		RhymingGroups = new List<List<WordData>>() {

			//moon
			new List<WordData>() { 
				// Each entry is word, WordType, syllable count. An entry may be a multi-word
				// phrase, and its count then covers the whole phrase, as with second sight at 3.
				// Counts are entered by hand rather than computed from the spelling, so a new
				// entry needs its count set to match how it is spoken, for example lagoon at 2 and
				// inopportune at 4.
				new WordData("moon", WordType.NOUN, 1), 
				new WordData("womb", WordType.NOUN, 1), 
				new WordData("gloom", WordType.NOUN, 1), 
				new WordData("tune", WordType.NOUN, 1), 
				new WordData("rune", WordType.NOUN, 1),
				new WordData("flume", WordType.NOUN, 1),
				new WordData("dune", WordType.NOUN, 1),
				new WordData("tomb", WordType.NOUN, 1),
				new WordData("lagoon", WordType.NOUN, 2),
				new WordData("doom", WordType.VERB, 1),
				new WordData("bloom", WordType.ADJECTIVE, 1),
				new WordData("doomed", WordType.ADJECTIVE, 2),
				new WordData("attune", WordType.VERB, 2),
				new WordData("commune", WordType.VERB, 2),
				new WordData("exhume", WordType.VERB, 2),
				new WordData("resume", WordType.VERB, 2),
				new WordData("immune", WordType.ADJECTIVE, 2),
				new WordData("inopportune", WordType.ADJECTIVE, 4) },

			//tick
			new List<WordData>() { 
				new WordData("psychic", WordType.ADJECTIVE, 2), 
				new WordData("wick", WordType.NOUN, 1),
				new WordData("brick", WordType.NOUN, 1),
				new WordData("shtick", WordType.NOUN, 1),
				new WordData("sick", WordType.ADJECTIVE, 1), 
				new WordData("quick", WordType.ADJECTIVE, 1),
				new WordData("trick", WordType.VERB, 1), 
				new WordData("lick", WordType.VERB, 1), 
				new WordData("click", WordType.VERB, 1),
				new WordData("attic", WordType.NOUN, 2), 
				new WordData("cyclic", WordType.ADJECTIVE, 2),
				new WordData("cleric", WordType.NOUN, 2), 
				new WordData("tonic", WordType.NOUN, 2), 
				new WordData("toxic", WordType.ADJECTIVE, 2),
				new WordData("cosmic", WordType.ADJECTIVE, 2), 
				new WordData("fabric", WordType.NOUN, 2),
				new WordData("heartsick", WordType.ADJECTIVE, 2) },
			
			//coven
			new List<WordData>() { 
				new WordData("coven", WordType.NOUN, 2) },
			
			//blood
			new List<WordData>() { 
				new WordData("blood", WordType.NOUN, 1), 
				new WordData("flood", WordType.VERB, 1)},
			
			//hex
			new List<WordData>() {
			 	new WordData("hex", WordType.NOUN, 1) , 
				new WordData("onyx", WordType.NOUN, 2), 
				new WordData("annex", WordType.NOUN, 2), 
				new WordData("vortex", WordType.NOUN, 2), 
				new WordData("megaplex", WordType.NOUN, 3), 
				new WordData("text", WordType.VERB, 1), 
				new WordData("complex", WordType.ADJECTIVE, 2), 
				new WordData("vex", WordType.VERB, 1), 
				new WordData("codex", WordType.NOUN, 2), 
				new WordData("perplex", WordType.VERB, 2) },
			
			//inate 
			new List<WordData>() { 
				new WordData("gate", WordType.NOUN, 1), 
				new WordData("fate", WordType.NOUN, 1), 
				new WordData("trait", WordType.NOUN, 1), 
				new WordData("bait", WordType.NOUN, 1), 
				new WordData("estate", WordType.NOUN, 2), 
				new WordData("strait", WordType.ADJECTIVE, 1),
				new WordData("ornate", WordType.ADJECTIVE, 2), 
				new WordData("alternate", WordType.ADJECTIVE, 3), 
				new WordData("great", WordType.ADJECTIVE, 1), 
				new WordData("hate", WordType.VERB, 1), 
				new WordData("illuminate", WordType.VERB, 4), 
				new WordData("illustrate", WordType.VERB, 4), 
				new WordData("negate", WordType.VERB, 2), 
				new WordData("oblate", WordType.VERB, 2), 
				new WordData("mediate", WordType.VERB, 3), 
				new WordData("intimate", WordType.ADJECTIVE, 3) },

			//een 
			new List<WordData>() { 
				new WordData("dream", WordType.NOUN, 1), 
				new WordData("stream", WordType.NOUN, 1),
				new WordData("screen", WordType.NOUN, 1), 
				new WordData("queen", WordType.NOUN, 1), 
				new WordData("beam", WordType.NOUN, 1),
				new WordData("scream", WordType.VERB, 1), 
				new WordData("glean", WordType.VERB, 1),
				new WordData("upstream", WordType.ADJECTIVE, 2),
				new WordData("lean", WordType.VERB, 1),
				new WordData("green", WordType.ADJECTIVE, 1),
				new WordData("clean", WordType.ADJECTIVE, 1),
				new WordData("lean", WordType.ADJECTIVE, 1) },
			
			//ence 
			new List<WordData>() { 
				new WordData("providence", WordType.NOUN, 3), 
				new WordData("violence", WordType.NOUN, 3), 
				new WordData("omniscience", WordType.NOUN, 3),
				new WordData("dissonance", WordType.NOUN, 3),
				new WordData("balance", WordType.NOUN, 2),
				new WordData("penance", WordType.NOUN, 2), 
				new WordData("presence", WordType.NOUN, 2), 
				new WordData("fence", WordType.NOUN, 1), 
				new WordData("instance", WordType.NOUN, 2), 
				new WordData("immense", WordType.ADJECTIVE, 2), 
				new WordData("sense", WordType.VERB, 1), 
				new WordData("dispense", WordType.VERB, 2),
				new WordData("tense", WordType.ADJECTIVE, 1), 
				new WordData("defense", WordType.NOUN, 2), 
				new WordData("incense", WordType.NOUN, 2),
				new WordData("incense", WordType.VERB, 2),
				new WordData("silence", WordType.VERB, 2),
				new WordData("abhorrence", WordType.NOUN, 3),
				new WordData("indulgence", WordType.NOUN, 3),
				new WordData("innocence", WordType.NOUN, 3), 
				new WordData("vigilance", WordType.NOUN, 3), 
				new WordData("opulence", WordType.NOUN, 3),
				new WordData("ambiance", WordType.NOUN, 3) },

			//ait 
			new List<WordData>() { 
				new WordData("wraith", WordType.NOUN, 1), 
				new WordData("faith", WordType.NOUN, 1),
				new WordData("safe", WordType.ADJECTIVE, 1),
				new WordData("waif", WordType.NOUN, 1),
				new WordData("bait", WordType.NOUN, 1),
				new WordData("traipse", WordType.VERB, 1) },

			//eal 
			new List<WordData>() { 
				new WordData("material", WordType.NOUN, 4),
				new WordData("faerie seal", WordType.NOUN, 3),
				new WordData("arterial", WordType.NOUN, 4), 
				new WordData("ethereal", WordType.ADJECTIVE, 4), 
				new WordData("imperial", WordType.ADJECTIVE, 3), 
				new WordData("zeal", WordType.NOUN, 1), 
				new WordData("seal", WordType.VERB, 1),
				new WordData("wheel", WordType.NOUN, 1), 
				new WordData("steal", WordType.VERB, 1), 
				new WordData("appeal", WordType.VERB, 2), 
				new WordData("ideal", WordType.ADJECTIVE, 2),
				new WordData("surreal", WordType.ADJECTIVE, 2), 
				new WordData("conceal", WordType.VERB, 2),
				new WordData("repeal", WordType.VERB, 2), 
				new WordData("heal", WordType.VERB, 1),
				new WordData("real", WordType.NOUN, 1) },

			//ight 
			new List<WordData>() { 
				new WordData("fight", WordType.VERB, 1),
				new WordData("light", WordType.NOUN, 1),
				new WordData("finite", WordType.ADJECTIVE, 1),
				new WordData("height", WordType.NOUN, 1), 
				new WordData("night", WordType.ADJECTIVE, 1),
				new WordData("bite", WordType.NOUN, 1), 
				new WordData("jadeite", WordType.NOUN, 2),
				new WordData("right", WordType.NOUN, 1),
				new WordData("knight", WordType.NOUN, 1), 
				new WordData("frostbite", WordType.NOUN, 2), 
				new WordData("blight", WordType.NOUN, 1),
				new WordData("bright", WordType.ADJECTIVE, 1), 
				new WordData("twilight", WordType.ADJECTIVE, 2), 
				new WordData("insight", WordType.NOUN, 2), 
				new WordData("ignite", WordType.VERB, 2),
				new WordData("alight", WordType.ADJECTIVE, 2), 
				new WordData("trite", WordType.ADJECTIVE, 1),
				new WordData("might", WordType.VERB, 1), 
				new WordData("write", WordType.VERB, 1), 
				new WordData("overwrite", WordType.VERB, 3), 
				new WordData("reunite", WordType.VERB, 3),
				new WordData("smite", WordType.VERB, 1), 
				new WordData("second sight", WordType.NOUN, 3),
				new WordData("burial site", WordType.NOUN, 4),
				new WordData("water sprite", WordType.NOUN, 3) },
			
			//ult 
			new List<WordData>() { 
				new WordData("occult", WordType.ADJECTIVE, 2), 
				new WordData("difficult", WordType.ADJECTIVE, 3), 
				new WordData("cult", WordType.NOUN, 1), 
				new WordData("adult", WordType.NOUN, 2), 
				new WordData("exult", WordType.VERB, 2), 
				new WordData("insult", WordType.VERB, 2), 
				new WordData("consult", WordType.VERB, 2) },

			//tree
			new List<WordData>() { 
				new WordData("ancient tree", WordType.NOUN, 3),
				new WordData("library", WordType.NOUN, 3), 
				new WordData("simile", WordType.NOUN, 3),
				new WordData("key", WordType.NOUN, 1),
				new WordData("agony", WordType.NOUN, 3),
				new WordData("dead sea", WordType.NOUN, 2),
				new WordData("valley", WordType.NOUN, 2),
				new WordData("undersea", WordType.ADJECTIVE, 3),
				new WordData("silvery", WordType.ADJECTIVE, 3), 
				new WordData("three", WordType.ADJECTIVE, 1),
				new WordData("lsd", WordType.NOUN, 1), 
				new WordData("pixie", WordType.NOUN, 2),
				new WordData("flee", WordType.VERB, 1),
				new WordData("see", WordType.VERB, 1),
				new WordData("forsee", WordType.VERB, 2),
				new WordData("disagree", WordType.VERB, 3),
				new WordData("debris", WordType.NOUN, 1),
				new WordData("tea", WordType.NOUN, 1),
				new WordData("marquee", WordType.NOUN, 2),
				new WordData("ancestry", WordType.NOUN, 3), 
				new WordData("apathy", WordType.NOUN, 3),
				new WordData("armory", WordType.NOUN, 3),
				new WordData("blasphemy", WordType.NOUN, 3), 
				new WordData("ecstasy", WordType.NOUN, 3),
				
				new WordData("bluntly", WordType.ADJECTIVE, 2),
				new WordData("bleary", WordType.ADJECTIVE, 2),
				new WordData("cloudy", WordType.ADJECTIVE, 2), 
				new WordData("creepy", WordType.ADJECTIVE, 2), 
				new WordData("dreary", WordType.ADJECTIVE, 2), 
				new WordData("flimsy", WordType.ADJECTIVE, 2), 
				new WordData("gangly", WordType.ADJECTIVE, 2),
				new WordData("ghosty", WordType.ADJECTIVE, 2), 
				new WordData("greedy", WordType.ADJECTIVE, 2), 
				new WordData("gory", WordType.ADJECTIVE, 2), 
				new WordData("hungry", WordType.ADJECTIVE, 2), 
				new WordData("hazy", WordType.ADJECTIVE, 2), 
				new WordData("icy", WordType.ADJECTIVE, 2), 
				new WordData("ivy", WordType.ADJECTIVE, 2), 
				new WordData("leafy", WordType.ADJECTIVE, 2), 
				new WordData("mighty", WordType.ADJECTIVE, 2), 
				new WordData("moldy", WordType.ADJECTIVE, 2), 
				new WordData("rainy", WordType.ADJECTIVE, 2), 
				new WordData("saintly", WordType.ADJECTIVE, 2), 
				new WordData("seedy", WordType.ADJECTIVE, 2), 
				new WordData("slimly", WordType.ADJECTIVE, 2), 
				new WordData("smoky", WordType.ADJECTIVE, 2), 
				new WordData("spiky", WordType.ADJECTIVE, 2), 
				new WordData("stringy", WordType.ADJECTIVE, 2), 
				new WordData("swampy", WordType.ADJECTIVE, 2), 
				new WordData("wispy", WordType.ADJECTIVE, 2) },
			
			//obvious pens
			new List<WordData>() { 
				new WordData("fuck", WordType.VERB, 1) },
			
			//ing
			new List<WordData>() { 
				new WordData("tearing", WordType.ADJECTIVE, 2), 
				new WordData("brooding", WordType.ADJECTIVE, 2), 
				new WordData("glaring", WordType.ADJECTIVE, 2),
				new WordData("creaking", WordType.ADJECTIVE, 2), 
				new WordData("crashing", WordType.ADJECTIVE, 2), 
				new WordData("draining", WordType.ADJECTIVE, 2), 
				new WordData("dreaming", WordType.ADJECTIVE, 2), 
				new WordData("ageing", WordType.ADJECTIVE, 2), 
				new WordData("ambling", WordType.ADJECTIVE, 2), 
				new WordData("drying", WordType.ADJECTIVE, 2), 
				new WordData("drowning", WordType.ADJECTIVE, 2),
				new WordData("drifting", WordType.ADJECTIVE, 2),
				new WordData("dreaming", WordType.ADJECTIVE, 2), 
				new WordData("ebbing", WordType.ADJECTIVE, 2), 
				new WordData("fading", WordType.ADJECTIVE, 2), 
				new WordData("flaying", WordType.ADJECTIVE, 2),
				new WordData("frothing", WordType.ADJECTIVE, 2), 
				new WordData("gleaming", WordType.ADJECTIVE, 2), 
				new WordData("gnashing", WordType.ADJECTIVE, 2), 
				new WordData("glowing", WordType.ADJECTIVE, 2),
				new WordData("heaving", WordType.ADJECTIVE, 2),
				new WordData("haunting", WordType.ADJECTIVE, 2),
				new WordData("howling", WordType.ADJECTIVE, 2),
				new WordData("hissing", WordType.ADJECTIVE, 2), new WordData("jutting", WordType.ADJECTIVE, 2),
				new WordData("joining", WordType.ADJECTIVE, 2),
				new WordData("knowing", WordType.ADJECTIVE, 2), 
				new WordData("lancing", WordType.ADJECTIVE, 2),
				new WordData("linking", WordType.ADJECTIVE, 2),
				new WordData("lurching", WordType.ADJECTIVE, 2),
				new WordData("lying", WordType.ADJECTIVE, 2), 
				new WordData("living", WordType.ADJECTIVE, 2), 
				new WordData("masking", WordType.ADJECTIVE, 2),
				new WordData("moaning", WordType.ADJECTIVE, 2), 
				new WordData("melding", WordType.ADJECTIVE, 2), 
				new WordData("numbing", WordType.ADJECTIVE, 2), 
				new WordData("naming", WordType.ADJECTIVE, 2), 
				new WordData("prowling", WordType.ADJECTIVE, 2), 
				new WordData("preaching", WordType.ADJECTIVE, 2),
				new WordData("pouring", WordType.ADJECTIVE, 2), 
				new WordData("quaking", WordType.ADJECTIVE, 2), 
				new WordData("quelling", WordType.ADJECTIVE, 2),
				new WordData("raging", WordType.ADJECTIVE, 2), 
				new WordData("raking", WordType.ADJECTIVE, 2),
				new WordData("rotting", WordType.ADJECTIVE, 2),
				new WordData("scratching", WordType.ADJECTIVE, 2), 
				new WordData("searching", WordType.ADJECTIVE, 2), 
				new WordData("screeching", WordType.ADJECTIVE, 2), 
				new WordData("shielding", WordType.ADJECTIVE, 2), 
				new WordData("swelling", WordType.ADJECTIVE, 2),
				new WordData("teaming", WordType.ADJECTIVE, 2),
				new WordData("thrashing", WordType.ADJECTIVE, 2),
				new WordData("toiling", WordType.ADJECTIVE, 2), 
				new WordData("tying", WordType.ADJECTIVE, 2), 
				new WordData("urging", WordType.ADJECTIVE, 2), 
				new WordData("vaulting", WordType.ADJECTIVE, 2), 
				new WordData("voiding", WordType.ADJECTIVE, 2), 
				new WordData("vexing", WordType.ADJECTIVE, 2), 
				new WordData("vying", WordType.ADJECTIVE, 2), 
				new WordData("waltzing", WordType.ADJECTIVE, 2), 
				new WordData("wanting", WordType.ADJECTIVE, 2), 
				new WordData("waning", WordType.ADJECTIVE, 2), 
				new WordData("warping", WordType.ADJECTIVE, 2), 
				new WordData("whirring", WordType.ADJECTIVE, 2), 
				new WordData("writhing", WordType.ADJECTIVE, 2), 
				new WordData("yawning", WordType.ADJECTIVE, 2), 
				new WordData("yearning", WordType.ADJECTIVE, 2) },

			//orning 
			new List<WordData>() { 
				new WordData("mourning", WordType.ADJECTIVE, 2), 
				new WordData("forewarning", WordType.ADJECTIVE, 3) },

			//oid 
			new List<WordData>() { 
				new WordData("void", WordType.NOUN, 1), 
				new WordData("void", WordType.VERB, 1), 
				new WordData("toxoid", WordType.NOUN, 2), 
				new WordData("avoid", WordType.VERB, 2), 
				new WordData("devoid", WordType.ADJECTIVE, 2), 
				new WordData("destroyed", WordType.ADJECTIVE, 2),
				new WordData("buoyed", WordType.ADJECTIVE, 2),
				new WordData("asteroid", WordType.NOUN, 3),
				new WordData("ellipsoid", WordType.NOUN, 3),
				new WordData("humanoid", WordType.NOUN, 3), 
				new WordData("trapezoid", WordType.NOUN, 3),
				new WordData("meteoroid", WordType.NOUN, 4) },
			
			//inding 
			new List<WordData>() { 
				new WordData("unbinding", WordType.ADJECTIVE, 2), 
				new WordData("blinding", WordType.ADJECTIVE, 2), 
				new WordData("finding", WordType.ADJECTIVE, 2), 
				new WordData("winding", WordType.ADJECTIVE, 2), 
				new WordData("grinding", WordType.ADJECTIVE, 2) },
			
			//is
			new List<WordData>() { 
				new WordData("justice", WordType.NOUN, 2), 
				new WordData("nexus", WordType.NOUN, 2), 
				new WordData("lotus", WordType.NOUN, 2),
				new WordData("stasis", WordType.NOUN, 2),
				new WordData("torus", WordType.NOUN, 2),
				new WordData("iris", WordType.NOUN, 2),
				new WordData("malice", WordType.NOUN, 2), 
				new WordData("huntress", WordType.NOUN, 2),
				new WordData("hubris", WordType.NOUN, 2),
				new WordData("enchantress", WordType.NOUN, 3),
				new WordData("atlas", WordType.NOUN, 2),
				new WordData("canvas", WordType.NOUN, 2),
				new WordData("ominous", WordType.ADJECTIVE, 3), 
				new WordData("anonymous", WordType.ADJECTIVE, 4), 
				new WordData("lustrous", WordType.ADJECTIVE, 2), 
				new WordData("zealous", WordType.ADJECTIVE, 2), 
				new WordData("callous", WordType.ADJECTIVE, 2), 
				new WordData("faithless", WordType.ADJECTIVE, 2), 
				new WordData("discuss", WordType.VERB, 2), 
				new WordData("hopeless", WordType.ADJECTIVE, 2), 
				new WordData("pious", WordType.ADJECTIVE, 2),
				new WordData("oasis", WordType.NOUN, 3) },

			//aze 
			new List<WordData>() { 
				new WordData("haze", WordType.NOUN, 1), 
				new WordData("blaze", WordType.NOUN, 1), 
				new WordData("glaze", WordType.NOUN, 1),
				new WordData("phase", WordType.NOUN, 1),
				new WordData("phrase", WordType.NOUN, 1),
				new WordData("maze", WordType.NOUN, 1),
				new WordData("vase", WordType.NOUN, 1),
				new WordData("faze", WordType.VERB, 1),
				new WordData("praise", WordType.VERB, 1),
				new WordData("raise", WordType.VERB, 1),
				new WordData("stargaze", WordType.VERB, 2),
				new WordData("amaze", WordType.VERB, 1),
				new WordData("raze", WordType.VERB, 1),
				new WordData("ablaze", WordType.ADJECTIVE, 2),
				new WordData("rephrase", WordType.ADJECTIVE, 2), 
				new WordData("upraise", WordType.ADJECTIVE, 2), 
				new WordData("always", WordType.ADJECTIVE, 2),
				new WordData("multiphase", WordType.ADJECTIVE, 3),
				new WordData("yesterday's", WordType.ADJECTIVE, 3)
			},

			//lost
			new List<WordData>() { 
				new WordData("lost", WordType.ADJECTIVE, 1)}
		};
	}
}

/// <summary>
/// Plain mutable record for one rhyming entry. The constructor sets its three public fields once,
/// but any caller can reassign them. The groups hold references to these objects, so such a change
/// shows up for everyone reading that group.
/// </summary>
public class WordData
{
	/// <summary>
	/// The text of the entry, which may contain spaces or an apostrophe, as in faerie seal or
	/// yesterday's.
	/// </summary>
	public string word;
	/// <summary>
	/// Part-of-speech tag chosen for each entry; every shown entry uses NOUN, VERB or ADJECTIVE. A
	/// word usable as two parts of speech is stored as two entries rather than one entry with
	/// several tags.
	/// </summary>
	public WordType wordType;
	/// <summary>
	/// Number of spoken syllables for the whole word or phrase, ranging from 1 to 4 across the
	/// shown entries, with no link kept to the spelling.
	/// </summary>
	public int syllableCount;

	/// <summary>
	/// Copies the arguments as given, with no checks, so a null word or a zero or negative count is
	/// stored unchanged. The parameter order of word, type, syllables matches every entry in
	/// RapData.
	/// </summary>
	public WordData(string newWord,WordType newType, int newSyllable)
	{
		word = newWord;
		wordType = newType;
		syllableCount = newSyllable;
	}
}

//used to specify specific number of a particular word in request
public class WordReq
{
	/// <summary>
	/// The WordMod this requirement is about, stored as given with no check for null.
	/// </summary>
	public WordMod mod;
	/// <summary>
	/// How many distinct words the request asks for. The initialiser of 1 runs first and the
	/// constructor then assigns newNum, so for any WordReq built through this class the value is
	/// whatever the caller passed, including zero or a negative number.
	/// </summary>
	public int numberUnique = 1;

	/// <summary>
	/// Stores both arguments unchanged; for example, new WordReq(mod, 3) yields numberUnique 3.
	/// </summary>
	public WordReq(WordMod newMod, int newNum)
	{
		mod = newMod;
		numberUnique = newNum;
	}
}
