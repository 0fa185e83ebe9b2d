/*
 * Drives the oracle round, the glitch ending, the intro, both ending scenes, the mouse lock and
 * the sky setup, building each scene by hand and stepping the engine one frame at a time.
 * BuildOracle wires the camera, floating words, vision, bubble prefab, flash, sounds, selection
 * slots and game controller to each other, then steps once, so every oracle test calls it before
 * any input. Play advances time while logging each new floating word into floated. Press holds an
 * input for a single frame. ToSelection replays the welcome and the vision so a test can start at
 * the first selection.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests : Scene
{
    /// <summary>
    /// Set by BuildOracle and read by the oracle tests.
    /// </summary>
    GameController gc;
    SelectionController selection;
    VisionManager vision;
    WordSpawner words;
    GlitchFlash flash;
    SymbolSounds sounds;
    /// <summary>
    /// Each floating text seen by Play, in order, with consecutive repeats collapsed; it keeps
    /// growing across Play calls until a test clears it.
    /// </summary>
    readonly List<string> floated = new List<string>();

    // The oracle's scene: camera, game controller, vision, selection with its bubble pool, words.
    void BuildOracle(float timeToGlitch, int endingCounter)
    {
        GameObject cam = new GameObject("Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        GameObject symbol = Prefab(new GameObject("Symbol"));

        GameObject floaty = new GameObject("FloatyWords");
        FloatyWords floatyWords = floaty.AddComponent<FloatyWords>();
        floatyWords.myMesh = floaty.AddComponent<TextMesh>();
        // The three phases total 0.6 s, shorter than the spawner's one-second gap, so Play's
        // single FindObjectOfType lookup meets one word at a time.
        floatyWords.initTime = floatyWords.staticTime = floatyWords.disappearTime = 0.2f;
        words = new GameObject("Words").AddComponent<WordSpawner>();
        words.floatyWordsPrefab = Prefab(floaty);
        words.timeBetweenWords = 1f;

        GameObject visionObject = new GameObject("VisionObject");
        // Four choices, choice1 to choice4 with replies reply1 to reply4; two receivers share this
        // prefab, so one vision should yield 2 × 4 = 8 entries.
        visionObject.AddComponent<VisionObject>().myData = Enumerable.Range(1, 4)
            .Select(i => new SelectionChoiceData { displayName = "choice" + i, reply = "reply" + i }).ToArray();
        Prefab(visionObject);
        Transform visionHolder = new GameObject("VisionHolder").transform;
        vision = Make("Vision", go =>
        {
            VisionManager v = go.AddComponent<VisionManager>();
            v.visionSpawners = new[] { 0, 1 }.Select(i => Make("Reciever", r => r.AddComponent<VisionReciever>().prefabs = new[] { visionObject }).GetComponent<VisionReciever>()).ToArray();
            v.blockerAnim = go.AddComponent<Animator>();
            v.visionCam = new GameObject("VisionCam").AddComponent<Camera>();
            // The vision camera and its mouse look start off; the first test expects both on one
            // second after setVisionState.
            v.visionCam.enabled = false;
            v.mouse = go.AddComponent<MouseLook>();
            v.mouse.enabled = false;
            v.blinkers = new GameObject[0];
            // With a one-second lead-in plus this three-second timer, the test expects VisionEnd
            // within four seconds of setVisionState.
            v.visionTimer = 3f;
        }, visionHolder).GetComponent<VisionManager>();

        GameObject bubble = new GameObject("Bubble");
        bubble.layer = 9;
        bubble.AddComponent<Collider>();
        SelectionBubble bubbleScript = bubble.AddComponent<SelectionBubble>();
        bubbleScript.nameMesh = new GameObject("Name").AddComponent<TextMesh>();
        bubbleScript.nameMesh.gameObject.AddComponent<MeshRenderer>();
        bubbleScript.nameMesh.transform.parent = bubble.transform;
        bubbleScript.keyImage = new GameObject("Key").AddComponent<SpriteRenderer>();
        bubbleScript.keyImage.transform.parent = bubble.transform;
        // Five key sprites named key1 to key5; the bubble in slot i is expected to show key(i+1),
        // matching its hotkey.
        bubbleScript.keys = Enumerable.Range(1, 5).Select(i => new Sprite { name = "key" + i }).ToArray();
        bubbleScript.symbolHolder = new GameObject("Symbols").transform;
        bubbleScript.symbolHolder.parent = bubble.transform;
        bubbleScript.symbolPrefabs = new[] { symbol };
        Prefab(bubble);

        flash = new GameObject("Flash").AddComponent<GlitchFlash>();
        flash.anim = flash.gameObject.AddComponent<Animator>();
        flash.symbolHolder = new GameObject("FlashSymbols").transform;
        flash.symbolPrefabs = new[] { symbol };
        sounds = new GameObject("Sounds").AddComponent<SymbolSounds>();
        sounds.source = sounds.gameObject.AddComponent<AudioSource>();
        sounds.clips = new[] { new AudioClip { name = "hum" } };

        selection = new GameObject("Selection").AddComponent<SelectionController>();
        selection.cam = cam.transform;
        selection.slots = Enumerable.Range(0, 5).Select(i => new GameObject("Slot" + i).transform).ToArray();
        // Slots sit 2 units apart on x at z = 5, so a camera at x = 2·i, z = 0 faces slot i
        // straight on; for i = 1 the camera is at (2,0,0) and the slot at (2,0,5).
        for (int i = 0; i < 5; i++) selection.slots[i].position = new Vector3(i * 2, 0, 5);
        selection.pool = new GameObject("Pool").AddComponent<SelectionBubblePool>();
        selection.pool.selectionBubblePrefab = bubble;
        selection.glitchFlash = flash;
        selection.symbolSounds = sounds;
        // Equal bounds fix the glitch time: 0 makes the first selection hold exactly one glitch
        // bubble, while 1000 keeps the glitch out for the whole test.
        selection.minTimeToGlitch = selection.maxTimeToGlitch = timeToGlitch;

        gc = new GameObject("GameController").AddComponent<GameController>();
        gc.transform.parent = new GameObject("Campfire").transform;
        gc.selectionController = selection;
        gc.wordsSpawn = words;
        gc.anim = gc.gameObject.AddComponent<Animator>();
        gc.blocker = new GameObject("Blocker").AddComponent<Animator>();
        gc.mouseController = gc.gameObject.AddComponent<MouseLook>();
        gc.vision = vision;
        // With these one-entry arrays the welcome is expected to read "Ora at Analara...", "The
        // fire burns low...", then "Tell me of my fate...".
        gc.oracleNames = new[] { "Ora" };
        gc.lineTwo = new[] { "The fire burns low..." };
        gc.endingCounter = endingCounter;
        selection.gc = gc;
        // One step lets the built components start before any test input arrives.
        Engine.Step(Frame);
    }

    /// <summary>
    /// Registers the object as a prefab with the engine and returns it, so it can be assigned
    /// inline.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        Engine.Prefab(go);
        return go;
    }

    const float Frame = 1f / 30f;

    void Play(float seconds)
    {
        // Steps are counted by summing floats, so a span runs about seconds × 30 frames; 14 s is
        // roughly 420 steps.
        for (float t = 0; t < seconds; t += Frame)
        {
            Engine.Step(Frame);
            FloatyWords shown = Object.FindObjectOfType<FloatyWords>();
            // A word is logged only if it differs from the last one logged, so the same text
            // repeated later after another word still counts.
            if (shown != null && floated.LastOrDefault() != shown.myMesh.text) floated.Add(shown.myMesh.text);
        }
    }

    /// <summary>
    /// The release is set without a further step, so it takes effect on the caller's next step.
    /// </summary>
    static void Press(System.Action<bool> input)
    {
        input(true);
        Engine.Step(Frame);
        input(false);
    }

    // Through the welcome words and the vision, to the first selection.
    void ToSelection()
    {
        // The same timeline the first test checks in detail: start, 14 s of welcome, then the
        // vision with its 1 s lead-in and 3 s timer.
        Press(held => Input.SetButton("Start", held));
        Play(14f);
        gc.setVisionState();
        Play(4f);
    }

    List<SelectionBubble> Bubbles()
    {
        // Bubbles are read in slot order, so list index i should carry hotkey i + 1.
        return selection.slots.Where(s => s.childCount > 0).Select(s => s.GetChild(0).GetComponent<SelectionBubble>()).ToList();
    }

    [Fact]
    public void AnOracleRoundWelcomesShowsAVisionAndTakesThreePicks()
    {
        BuildOracle(1000f, 3);
        Input.SetButton("Start", false);
        // Without the Start button, five seconds pass with no words floating.
        Play(5f);
        Assert.Empty(floated);

        Press(held => Input.SetButton("Start", held));
        Play(14f);
        Assert.Equal(new[] { "Ora at Analara...", "The fire burns low...", "Tell me of my fate..." }, floated);
        Assert.Null(Object.FindObjectOfType<FloatyWords>());
        Assert.False(gc.mouseController.enabled);
        Assert.Contains("Vision", gc.anim.triggers);
        Assert.Equal(new[] { "CampFireDown" }, MasterAudio.FiredEvents);

        gc.setVisionState();
        Assert.True(gc.blocker.GetBool("Block"));
        Play(1f);
        Assert.True(vision.visionCam.enabled && vision.mouse.enabled);
        // Two receivers each giving the four prefab choices.
        Assert.Equal(8, vision.myData.Count);
        Play(3f);
        Assert.Contains("VisionEnd", MasterAudio.FiredEvents);
        Assert.False(gc.blocker.GetBool("Block"));
        Assert.True(gc.mouseController.enabled);

        List<string> answers = new List<string>();
        for (int pick = 0; pick < 3; pick++)
        {
            List<SelectionBubble> bubbles = Bubbles();
            Assert.InRange(bubbles.Count, 2, 4);
            for (int i = 0; i < bubbles.Count; i++)
            {
                Assert.Equal(i + 1, bubbles[i].getHotKey());
                Assert.Equal("key" + (i + 1), bubbles[i].keyImage.sprite.name);
                Assert.Equal(bubbles[i].getOptionName(), bubbles[i].nameMesh.text);
            }
            // The first pick targets the first bubble whose answer differs from bubble 0's. The
            // second uses Alpha2, index 1, and the third Keypad1, index 0, so both number-key rows
            // are exercised.
            int target = pick == 0 ? bubbles.FindIndex(b => b.getAnswer() != bubbles[0].getAnswer()) : pick == 1 ? 1 : 0;
            answers.Add(bubbles[target].getAnswer());
            if (pick == 0)
            {
                // The cursor goes straight from the first bubble onto another with a different answer before the click ends.
                selection.cam.position = new Vector3(target * 2, 0, 0);
                Input.SetMouseButton(0, true);
                Engine.Step(Frame);
                Input.SetMouseButton(0, false);
                Engine.Step(Frame);
            }
            else Press(held => Input.SetKey(pick == 1 ? KeyCode.Alpha2 : KeyCode.Keypad1, held));
            // A tenth of a second lets the pick settle before the next round reads the slots.
            Play(0.1f);
        }
        floated.Clear();
        Play(6f);
        // Within six seconds the three chosen answers float back in the order they were picked.
        Assert.Equal(answers, floated);

        // With a single "omen" entry on the shared prefab, the next vision should hold exactly one
        // entry per receiver, with none of the earlier eight kept.
        vision.visionSpawners[0].prefabs[0].GetComponent<VisionObject>().myData = new[] { new SelectionChoiceData { displayName = "omen" } };
        ToSelection();
        Assert.True(selection.queryIsInSelectionMode());
        Assert.Equal(new[] { "omen", "omen" }, vision.myData.Select(d => d.displayName));
    }

    [Fact]
    public void PickingTheGlitchCountsDownToTheEnding()
    {
        // A glitch time of zero puts a glitch into the first selection, and an ending counter of
        // one means one glitch pick reaches the ending.
        BuildOracle(0f, 1);
        ToSelection();
        // The glitch bubble shows one symbol, from the single symbol prefab, and an empty name.
        SelectionBubble glitch = Assert.Single(Bubbles(), b => b.getGlitch());
        Assert.Equal(1, glitch.symbolHolder.childCount);
        Assert.Equal(string.Empty, glitch.nameMesh.text);

        // Enum arithmetic maps the hotkey to its number key; hotkey 3 gives Alpha1 + 2 = Alpha3.
        Press(held => Input.SetKey(KeyCode.Alpha1 + glitch.getHotKey() - 1, held));
        Assert.Contains("Glitch", flash.anim.triggers);
        Assert.True(sounds.source.isPlaying);
        Assert.Equal("hum", sounds.source.clip.name);
        Assert.Contains("EndingStart", MasterAudio.FiredEvents);
        // The pick alone loads no level; "Ending" loads only at the next setVisionState.
        Assert.Null(Application.loadedLevelName);
        gc.setVisionState();
        Assert.Equal("Ending", Application.loadedLevelName);
    }

    [Fact]
    public void APickWithoutTheGlitchLeavesTheCounter()
    {
        BuildOracle(1000f, 1);
        ToSelection();
        Press(held => Input.SetKey(KeyCode.Keypad1, held));
        Assert.Empty(flash.anim.triggers);
        // A pick without the glitch fires no flash and leaves the counter at 1.
        Assert.Equal(1, gc.endingCounter);
        Assert.DoesNotContain("EndingStart", MasterAudio.FiredEvents);
    }

    [Fact]
    public void AClickOnTheIntroLoadsTheMainLevel()
    {
        new GameObject("Intro").AddComponent<INTRO>();
        // Half a second with no input loads nothing; one mouse-down frame then loads "Main".
        Run(0.5f);
        Assert.Null(Application.loadedLevelName);
        Input.SetMouseButton(0, true);
        Engine.Step(Frame);
        Assert.Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void TheEndingCompletesAfterItsPulsesAndQuits()
    {
        EndingScript ending = new GameObject("Ending").AddComponent<EndingScript>();
        ending.anim = ending.gameObject.AddComponent<Animator>();
        ending.pulses = 3;
        ending.timer = 2f;
        // Two of the three pulses followed by three idle seconds fire nothing, so Complete depends
        // on the pulse count, not on time.
        ending.pulse();
        ending.pulse();
        Run(3f);
        Assert.Empty(ending.anim.triggers);
        ending.pulse();
        // The third pulse fires Complete at once.
        Assert.Equal(new[] { "Complete" }, ending.anim.triggers);
        // The quit request comes between 1.5 s and 2.5 s after Complete, bracketing the two-second
        // timer.
        Run(1.5f);
        Assert.False(Application.quitRequested);
        Run(1f);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TheHeartBeatsTwiceLocksOnTheThirdAndTheCloseQuits()
    {
        // Built inactive through Make, so its references are set before it wakes.
        Ending01 ending = Make("Ending", go =>
        {
            Ending01 e = go.AddComponent<Ending01>();
            go.AddComponent<Animator>();
            e.heart = new GameObject("Heart").AddComponent<Animator>();
            e.UIFade = new GameObject("UI").AddComponent<Animator>();
            e.beamHolders = new[] { Make("Beams", b => { }).transform };
            for (int i = 0; i < 2; i++) new GameObject("Beam").AddComponent<Animator>().transform.parent = e.beamHolders[0];
            e.beat = go.AddComponent<AudioSource>();
            e.start = new GameObject("Start").AddComponent<AudioSource>();
        }).GetComponent<Ending01>();
        Engine.Step(Frame);
        Press(held => Input.SetKey(KeyCode.Space, held));
        // Space does nothing until the heart is in its idle state.
        Assert.Empty(ending.heart.triggers);

        ending.heart.Play("Base Layer.HeartIdle", 0, 0f);
        // Beats 1 and 2 play the beat sound. From beat 3 the start sound has taken over, so the
        // check flips to false.
        for (int beat = 1; beat <= 4; beat++)
        {
            Press(held => Input.SetKey(KeyCode.Space, held));
            Assert.Equal(beat <= 2, ending.beat.isPlaying && !ending.start.isPlaying);
        }
        // Four presses give only three pulses, so the press after the lock is ignored.
        Assert.Equal(3, ending.heart.triggers.Count(t => t == "Pulse"));
        Assert.True(ending.heart.GetBool("Lock"));
        Assert.Equal(new[] { "Start" }, ending.GetComponent<Animator>().triggers);
        Assert.True(ending.start.isPlaying);

        ending.doClose();
        Assert.Equal(new[] { "FadeToWhite" }, ending.UIFade.triggers);
        // doClose triggers Go on each of the holder's two beams.
        Assert.All(ending.beamHolders[0].Cast<Transform>(), b => Assert.Equal(new[] { "Go" }, b.GetComponent<Animator>().triggers));
        // The quit request comes between 4.8 s and 5.3 s after doClose.
        Run(4.8f);
        Assert.False(Application.quitRequested);
        Run(0.5f);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TheMouseLockHidesTheCursorEscapeFreesItAndQuitsAClickTakesItBack()
    {
        new GameObject("Lock").AddComponent<MouseLock>();
        Engine.Step(Frame);
        Assert.True(Screen.lockCursor && !Cursor.visible);
        Press(held => Input.SetMouseButton(0, held));
        Assert.True(Screen.lockCursor && !Cursor.visible);
        Press(held => Input.SetKey(KeyCode.Escape, held));
        // Escape frees and shows the cursor and requests a quit; the next click locks it again.
        Assert.True(!Screen.lockCursor && Cursor.visible && Application.quitRequested);
        Press(held => Input.SetMouseButton(0, held));
        Assert.True(Screen.lockCursor && !Cursor.visible);
    }

    [Fact]
    public void TheSkyFillsWithStarsAndTheAmbienceAnimates()
    {
        GameObject star = new GameObject("Star");
        StarColorRandomizer randomizer = star.AddComponent<StarColorRandomizer>();
        randomizer.sprite = star.AddComponent<SpriteRenderer>();
        randomizer.colours = new[] { Color.red, Color.blue };
        Engine.Prefab(star);
        Transform holder = new GameObject("Stars").transform;
        StarGen gen = new GameObject("StarGen").AddComponent<StarGen>();
        gen.transform.position = new Vector3(0, 10, 0);
        gen.prefab = star;
        gen.starHolder = holder;
        // Density 50 is expected to give 50 stars under the holder after one step.
        gen.density = 50;

        GameObject cam = new GameObject("Camera");
        cam.tag = "MainCamera";
        // With the looker at the origin and the camera at (10,0,10), the looker should face
        // (1,0,1) normalized, a 45° turn.
        cam.transform.position = new Vector3(10, 0, 10);
        LookAt look = new GameObject("Looker").AddComponent<LookAt>();
        Animator[] anims = Enumerable.Range(0, 3).Select(i => new GameObject("Anim").AddComponent<Animator>()).ToArray();
        Cyclone cyclone = new GameObject("Cyclone").AddComponent<Cyclone>();
        cyclone.anim = anims;
        cyclone.minStartTime = 1f;
        cyclone.maxStartTime = 2f;
        GlitchSymbol glitch = new GameObject("Glitch").AddComponent<GlitchSymbol>();
        Animator glitchAnim = glitch.gameObject.AddComponent<Animator>();
        glitch.minTimeBetweenGlitches = 1f;
        glitch.maxTimeBetweenGlitches = 2f;
        AnimateOnStart onStart = new GameObject("OnStart").AddComponent<AnimateOnStart>();
        onStart.anim = anims[0];
        onStart.toUse = "Wake";
        AnimationSpeedSetter speeds = new GameObject("Speeds").AddComponent<AnimationSpeedSetter>();
        speeds.anims = anims;
        speeds.minAnimSpeed = 0.5f;
        speeds.maxAnimSpeed = 0.8f;

        Engine.Step(Frame);
        Assert.Equal(50, holder.childCount);
        foreach (Transform s in holder)
        {
            Vector3 fromGen = s.position - gen.transform.position;
            // Every star is 180 units from the generator. Its elevation, asin(y / 180) in degrees,
            // lies between 0° and 70° with a 0.01° margin.
            Assert.Equal(180f, fromGen.magnitude, 2);
            Assert.InRange(Mathf.Rad2Deg * System.Math.Asin(fromGen.y / 180f), -0.01, 70.01);
            Assert.InRange(s.localScale.x, 0.1f, 0.3f);
        }
        // After the second step each star has taken one of the two colours and a scale between 1
        // and 2.
        Engine.Step(Frame);
        foreach (Transform s in holder)
        {
            Assert.Contains(s.GetComponent<SpriteRenderer>().color, randomizer.colours);
            Assert.InRange(s.localScale.x, 1f, 2f);
        }
        Assert.Equal(new Vector3(1, 0, 1).normalized, look.transform.forward);
        Assert.Equal(new[] { "Wake" }, anims[0].triggers);
        Assert.InRange(anims[0].speed, 0.5f, 0.8f);
        // All three animators share one speed drawn from 0.5 to 0.8.
        Assert.All(anims, a => Assert.Equal(anims[0].speed, a.speed));

        // Start times of 1 to 2 s mean that by 2.1 s each animator has started once; five more
        // seconds add no second Start.
        Run(2.1f);
        Assert.All(anims, a => Assert.Single(a.triggers, "Start"));
        Run(5f);
        Assert.All(anims, a => Assert.Single(a.triggers, "Start"));
        // Glitch gaps of 1 to 2 s over about 7.1 s give from 7.1 / 2 ≈ 3 up to 7.1 / 1 ≈ 7
        // triggers.
        Assert.InRange(glitchAnim.triggers.Count, 3, 7);
        Assert.All(glitchAnim.triggers, t => Assert.Equal("Glitch", t));
    }
}
