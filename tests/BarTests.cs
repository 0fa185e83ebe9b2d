/*
 * Exercises the bar's drink, tray, bottle, door and decoration components in scenes built by hand.
 * The constructor puts a LiquidColourMap of three colours on a Manager-tagged object and prepares
 * a liquid mesh object that every drink made here uses as its layer mesh prefab. Helpers build
 * drinks on a two-point vertical spline, pour liquid by sending OnTriggerEnter directly, and make
 * tray targets whose fields are set by reflection. Each test then advances time with Engine.Step
 * or Run and reads component state back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BarTests : Scene
{
    /// <summary>
    /// Indexed by DrinkType, as LiquidColourMap indexes; the assertions below pair WATER_SPIRITS
    /// with index 0, FIRE_EYE_JUMPERS with 1 and SMOKE_WATER with 2.
    /// </summary>
    static readonly Color[] Colours = { Color.blue, Color.red, Color.green };
    /// <summary>
    /// Template for every drink's liquidMeshPrefab; it carries a SplinePathMeshBuilder and a
    /// MeshRenderer so each poured layer can be read back through Meshes and its material colours
    /// checked.
    /// </summary>
    readonly GameObject liquidMesh;

    public BarTests()
    {
        GameObject manager = new GameObject("Manager");
        manager.tag = "Manager";
        // Every colour assertion in this class compares against Colours, so the code under test is
        // expected to take its colours from this map.
        manager.AddComponent<LiquidColourMap>().colours = Colours;
        liquidMesh = new GameObject("LiquidMesh");
        liquidMesh.AddComponent<SplinePathMeshBuilder>();
        liquidMesh.AddComponent<MeshRenderer>();
        Engine.Prefab(liquidMesh);
    }

    /// <summary>
    /// Builds a CurvySpline under parent with one child per point; CurvySpline runs straight
    /// between its children in child order, so points[0] is tf 0 and the last point tf 1. Points
    /// are local, so the spline moves with its parent: under a drink at (0,2,0), points zero and
    /// (0,1,0) span y 2 to 3.
    /// </summary>
    static CurvySpline Spline(Transform parent, params Vector3[] points)
    {
        CurvySpline spline = new GameObject("Spline").AddComponent<CurvySpline>();
        spline.transform.parent = parent;
        spline.transform.localPosition = Vector3.zero;
        // All children are created before any is positioned; GetChild(i) then matches points[i]
        // because children keep their creation order.
        foreach (Vector3 p in points) new GameObject("Point").transform.parent = spline.transform;
        for (int i = 0; i < points.Length; i++) spline.transform.GetChild(i).localPosition = points[i];
        return spline;
    }

    /// <summary>
    /// Builds a Drink at position with the given starting fills, a spline one unit tall, a Meshes
    /// holder for layer meshes and a Top marker; ToList gives the drink its own list, apart from
    /// the fills array.
    /// </summary>
    Drink MakeDrink(Vector3 position, params DrinkPercent[] fills)
    {
        return Make("Drink", go =>
        {
            go.transform.position = position;
            Drink drink = go.AddComponent<Drink>();
            drink.myData = new DrinkData { fills = fills.ToList() };
            drink.myDrinkSpline = Spline(go.transform, Vector3.zero, new Vector3(0, 1, 0));
            drink.meshHolder = new GameObject("Meshes").transform;
            drink.meshHolder.parent = go.transform;
            drink.liquidMeshPrefab = liquidMesh;
            drink.topOfDrink = new GameObject("Top");
            drink.topOfDrink.transform.parent = go.transform;
        }).GetComponent<Drink>();
    }

    /// <summary>
    /// Shorthand for one layer of the given type and fill fraction.
    /// </summary>
    static DrinkPercent Fill(DrinkType type, float amount)
    {
        return new DrinkPercent { drinkType = type, fillPercent = amount };
    }

    /// <summary>
    /// Pours by sending OnTriggerEnter with a fresh Liquid's collider, steps once, then requires
    /// the Liquid object gone; Unity's == null is true for destroyed objects. The check holds for
    /// every pour, including one into a locked drink.
    /// </summary>
    static void Pour(GameObject into, DrinkType type, float amount)
    {
        Liquid liquid = new GameObject("Liquid").AddComponent<Liquid>();
        liquid.myType = type;
        liquid.amount = amount;
        into.SendMessage("OnTriggerEnter", liquid.gameObject.AddComponent<Collider>());
        Engine.Step(0.1f);
        Assert.True(liquid == null);
    }

    /// <summary>
    /// One builder per child of meshHolder, in child order, so index 0 is the bottom layer in the
    /// assertions below.
    /// </summary>
    static List<SplinePathMeshBuilder> Meshes(Drink drink)
    {
        return drink.meshHolder.Cast<Transform>().Select(t => t.GetComponent<SplinePathMeshBuilder>()).ToList();
    }

    [Fact]
    public void PouringFillsADrinkInLayersUpToTheBrim()
    {
        // Placed at y 2 so the brim, tf 1 of the drink's spline, lands at (0,3,0).
        Drink drink = MakeDrink(new Vector3(0, 2, 0));
        // The DrinkCollider sits under a Glass object inside the drink, and every pour goes to
        // this object rather than to the drink.
        GameObject mouth = new GameObject("Collider");
        mouth.transform.parent = new GameObject("Glass").transform;
        mouth.transform.parent.parent = drink.transform;
        mouth.AddComponent<DrinkCollider>();
        Engine.Step(0.1f);

        // 0.3 and 0.2 of the same type merge into one 0.5 layer; 0.25 of the next type fits; of
        // 0.5 smoke only 0.25 fits, since 0.5 + 0.25 + 0.25 reaches 1; the last water pour adds a
        // fourth layer of 0.
        Pour(mouth, DrinkType.WATER_SPIRITS, 0.3f);
        Pour(mouth, DrinkType.WATER_SPIRITS, 0.2f);
        Pour(mouth, DrinkType.FIRE_EYE_JUMPERS, 0.25f);
        Pour(mouth, DrinkType.SMOKE_WATER, 0.5f);
        Pour(mouth, DrinkType.WATER_SPIRITS, 0.5f);
        Assert.Equal(new[] { 0.5f, 0.25f, 0.25f, 0f }, drink.myData.fills.Select(f => f.fillPercent));
        Assert.Equal(1f, drink.getFillPercent());

        List<SplinePathMeshBuilder> meshes = Meshes(drink);
        // Layer bounds are running totals of the fills: 0 to 0.5, 0.5 to 0.75, 0.75 to 1; the zero
        // layer gets no mesh, so there are three.
        Assert.Equal(new[] { 0f, 0.5f, 0.75f }, meshes.Select(m => m.FromTF));
        Assert.Equal(new[] { 0.5f, 0.75f, 1f }, meshes.Select(m => m.ToTF));
        // Only the bottom mesh has a start cap and only the top mesh an end cap.
        Assert.Equal(new[] { true, false, false }, meshes.Select(m => m.StartCap));
        Assert.Equal(new[] { false, false, true }, meshes.Select(m => m.EndCap));
        Assert.All(meshes, m => Assert.Same(drink.myDrinkSpline, m.Spline));
        // The top layer's material runs from the layer below (Colours[1]) at its bottom to its own
        // colour (Colours[2]) at its top, while the bottom layer's bottom colour is its own.
        Material top = meshes[2].GetComponent<Renderer>().material;
        Assert.Equal(Colours[2], top.GetColor("_TopColour"));
        Assert.Equal(Colours[1], top.GetColor("_BottomColour"));
        Assert.Equal(Colours[0], meshes[0].GetComponent<Renderer>().material.GetColor("_BottomColour"));
        Assert.Equal(new Vector3(0, 3, 0), drink.topOfDrink.transform.position);

        // While locked, a pour leaves the four layers as they are yet still destroys the liquid,
        // as Pour checks.
        drink.setLock(true);
        Pour(mouth, DrinkType.WATER_SPIRITS, 0.1f);
        Assert.Equal(4, drink.myData.fills.Count);

        // After a reset and unlock, a single 0.4 pour yields one mesh capped at both ends and
        // ending at tf 0.4.
        drink.resetDrink();
        drink.setLock(false);
        Engine.Step(0.1f);
        Pour(mouth, DrinkType.SMOKE_WATER, 0.4f);
        SplinePathMeshBuilder only = Assert.Single(Meshes(drink));
        Assert.True(only.StartCap && only.EndCap);
        Assert.Equal(0.4f, only.ToTF);
    }

    /// <summary>
    /// Set by BuildTray; each tray test calls it first.
    /// </summary>
    TrayManager tray;

    /// <summary>
    /// The tray's drink prefab is a drink made at the origin; alignment and arrow are children of
    /// trayObj, so the arrow's localPosition can be compared with a tray drink's localPosition at
    /// the end of the hand-over test.
    /// </summary>
    void BuildTray()
    {
        Drink trayDrink = MakeDrink(Vector3.zero);
        Engine.Prefab(trayDrink.gameObject);
        tray = new GameObject("Tray").AddComponent<TrayManager>();
        tray.trayDrinkPrefab = trayDrink.gameObject;
        tray.trayObj = new GameObject("TrayObj").transform;
        tray.drinkAlignment = new GameObject("Alignment").transform;
        tray.drinkAlignment.parent = tray.trayObj;
        tray.arrow = new GameObject("Arrow").transform;
        tray.arrow.parent = tray.trayObj;
        tray.lookCam = new GameObject("Cam").transform;
        tray.traySounds = Sounds("TraySounds");
        tray.drinkMoveSounds = Sounds("MoveSounds");
        Engine.Step(0.1f);
    }

    /// <summary>
    /// Two sources, one on the alternator's object and one apart; SoundAlternator plays source 0 on
    /// its first push and source 1 on the next, so which sources play shows the pushes made.
    /// </summary>
    static SoundAlternator Sounds(string name)
    {
        SoundAlternator sounds = new GameObject(name).AddComponent<SoundAlternator>();
        sounds.sources = new[] { sounds.gameObject.AddComponent<AudioSource>(), new GameObject("Other").AddComponent<AudioSource>() };
        return sounds;
    }

    /// <summary>
    /// Builds a collider on the given layer at (0,0,3) under a Holder object and sets T's public
    /// myDrink and glow fields by reflection, so T must declare both. The glow starts inactive so a
    /// test can see the target switch it on.
    /// </summary>
    static T Target<T>(int layer, Drink drink) where T : Component
    {
        GameObject holder = new GameObject("Holder");
        GameObject target = new GameObject("Target");
        target.transform.parent = holder.transform;
        target.transform.position = new Vector3(0, 0, 3);
        target.layer = layer;
        target.AddComponent<Collider>();
        GameObject glow = new GameObject("Glow");
        glow.SetActive(false);
        T script = target.AddComponent<T>();
        typeof(T).GetField("myDrink").SetValue(script, drink);
        typeof(T).GetField("glow").SetValue(script, glow);
        return script;
    }

    /// <summary>
    /// Presses Interact for one step and releases it for one, giving a single press.
    /// </summary>
    static void Interact()
    {
        Input.SetButton("Interact", true);
        Engine.Step(0.1f);
        Input.SetButton("Interact", false);
        Engine.Step(0.1f);
    }

    [Fact]
    public void TheTrayCollectsDrinksAndHandsThemOver()
    {
        BuildTray();
        // In receive mode each deliverer is expected to glow after a step and, on Interact, to
        // have its whole Holder destroyed while its drink goes onto the tray.
        tray.setMode(TrayManager.TrayMode.RECIEVE);
        DrinkData[] served = new DrinkData[2];
        for (int i = 0; i < 2; i++)
        {
            // (DrinkType)i gives WATER_SPIRITS then FIRE_EYE_JUMPERS, one half-full layer each;
            // the drinks sit at (10,10,10), away from the target spot.
            DrinkDeliverer deliverer = Target<DrinkDeliverer>(9, MakeDrink(Vector3.one * 10, Fill((DrinkType)i, 0.5f)));
            served[i] = deliverer.myDrink.myData;
            Engine.Step(0.1f);
            Assert.True(deliverer.glow.activeSelf);
            GameObject holder = deliverer.transform.parent.gameObject;
            Interact();
            // Unity's == null is true once the holder has been destroyed.
            Assert.True(holder == null);
        }
        Assert.Equal(2, tray.getTotalDrinks());
        Assert.True(tray.currentSelectIsActive());

        tray.setMode(TrayManager.TrayMode.SEND);
        // Receivers go on layer 8 and deliverers on layer 9 in every test here.
        DrinkReciever reciever = Target<DrinkReciever>(8, MakeDrink(Vector3.one * 20));
        Engine.Step(0.1f);
        Assert.True(reciever.glow.activeSelf);
        Interact();
        // Assert.Same: the receiver gets the very DrinkData collected last, not an equal copy, and
        // the tray drops to one drink.
        Assert.Same(served[1], reciever.myDrink.myData);
        Assert.Equal(1, tray.getTotalDrinks());
        Assert.True(tray.drinkMoveSounds.sources.All(s => s.isPlaying));
        Run(5f);
        // Once settled, the arrow sits at the remaining drink's spot on trayObj and the yaw is
        // back near zero; DeltaAngle turns a yaw such as 359.8 into -0.2 so values on both sides
        // of zero pass.
        Assert.Equal(tray.trayObj.Cast<Transform>().Single(t => t.GetComponent<Drink>() != null).localPosition, tray.arrow.localPosition);
        Assert.InRange(Mathf.DeltaAngle(0f, tray.trayObj.localEulerAngles.y), -0.5f, 0.5f);
        // After the hand-over the receiver no longer accepts a drink.
        Assert.False(reciever.canSetDrink());
    }

    [Fact]
    public void ScrollingCyclesTheDrinksOnTheTray()
    {
        BuildTray();
        foreach (DrinkType type in new[] { DrinkType.WATER_SPIRITS, DrinkType.SMOKE_WATER, DrinkType.FIRE_EYE_JUMPERS })
        {
            tray.addDrinkToTray(new DrinkData { fills = { Fill(type, 1f) } });
        }
        // One step of upward scroll is expected to turn the tray and play the first tray sound.
        Input.SetAxis("Mouse ScrollWheel", 1f);
        Engine.Step(0.1f);
        Assert.True(tray.traySounds.sources[0].isPlaying);
        // Then two steps of downward scroll; once settled, the yaw is expected at 360 - 144 = 216
        // degrees, compared at whole-degree precision.
        Input.SetAxis("Mouse ScrollWheel", -1f);
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Input.SetAxis("Mouse ScrollWheel", 0f);
        Run(5f);
        Assert.Equal(360f - 72f * 2, tray.trayObj.localEulerAngles.y, 0);
    }

    [Fact]
    public void HoldingInteractHandsOverOneDrinkUntilReleased()
    {
        BuildTray();
        tray.addDrinkToTray(new DrinkData { fills = { Fill(DrinkType.SMOKE_WATER, 1f) } });
        tray.addDrinkToTray(new DrinkData { fills = { Fill(DrinkType.SMOKE_WATER, 1f) } });
        // A receiver with no drink of its own, in alwaysEatMode, takes drinks straight off the
        // tray.
        DrinkReciever eater = Target<DrinkReciever>(8, null);
        eater.alwaysEatMode = true;
        // Holding Interact for a second hands over only one drink; a fresh press after the release
        // hands over the second.
        Input.SetButton("Interact", true);
        Run(1f, 0.1f);
        Assert.Equal(1, tray.getTotalDrinks());
        Input.SetButton("Interact", false);
        Engine.Step(0.1f);
        Interact();
        Assert.Equal(0, tray.getTotalDrinks());
    }

    [Fact]
    public void BottlesAndMappersTakeTheirDrinksColours()
    {
        // A FIRE_EYE_JUMPERS bottle is expected to colour its particles and each material property
        // named in setColours with Colours[1].
        BarBottle bottle = Make("Bottle", go =>
        {
            BarBottle b = go.AddComponent<BarBottle>();
            b.myType = DrinkType.FIRE_EYE_JUMPERS;
            b.part = go.AddComponent<ParticleSystem>();
            b.setColours = new[] { "_Glass", "_Liquid" };
            go.AddComponent<MeshRenderer>();
        }).GetComponent<BarBottle>();
        // The mapper is expected to write SMOKE_WATER's colour, Colours[2], into _Tint of material
        // index 1 only; material 0 keeps its default colour.
        ColourMapperSetter mapper = new GameObject("Mapper").AddComponent<ColourMapperSetter>();
        mapper.gameObject.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
        mapper.materialNames = new[] { "_Tint" };
        mapper.materialIndex = 1;
        mapper.myType = DrinkType.SMOKE_WATER;
        Engine.Step(0.1f);

        Assert.Equal(Colours[1], bottle.part.startColor);
        Material glass = bottle.GetComponent<Renderer>().material;
        Assert.Equal(new[] { Colours[1], Colours[1] }, new[] { glass.GetColor("_Glass"), glass.GetColor("_Liquid") });
        Material[] materials = mapper.GetComponent<Renderer>().materials;
        Assert.Equal(Colours[2], materials[1].GetColor("_Tint"));
        Assert.Equal(default(Color), materials[0].GetColor("_Tint"));
    }

    [Fact]
    public void ATriggerOpensTheDoorForItsTime()
    {
        Door door = new GameObject("Door").AddComponent<Door>();
        door.anim = door.gameObject.AddComponent<Animator>();
        // With timerLength 2 the door stays open 1.8 s after the trigger fires and is shut by 2.2
        // s.
        door.timerLength = 2f;
        drameRix.Trigger trigger = door.gameObject.AddComponent<drameRix.Trigger>();
        Engine.Step(0.1f);
        trigger.ActivateOperations();
        Assert.True(door.anim.GetBool("Open"));
        Run(1.8f, 0.1f);
        Assert.True(door.anim.GetBool("Open"));
        Run(0.4f, 0.1f);
        Assert.False(door.anim.GetBool("Open"));
    }

    [Fact]
    public void FallingThingsGoOnTouchingWaterOrAfterTheirSafetyTime()
    {
        // Naming layer 12 WaterCollidable makes the first thing's contact count as water while the
        // rock's does not.
        LayerMask.SetLayerName(12, "WaterCollidable");
        DestroyOnContact[] things = Enumerable.Range(0, 2).Select(i => new GameObject("Thing").AddComponent<DestroyOnContact>()).ToArray();
        things[0].transform.localEulerAngles = new Vector3(10, 20, 30);
        GameObject water = new GameObject("Water");
        water.layer = 12;
        things[0].gameObject.SendMessage("OnTriggerEnter", water.AddComponent<Collider>());
        things[1].gameObject.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        Engine.Step(0.1f);
        // Touching water resets the thing's rotation to zero.
        Assert.Equal(Vector3.zero, things[0].transform.localEulerAngles);
        // Counting the first step, the water-touched thing is still there at 4.9 s and gone by 5.1
        // s; the other survives 5.1 s and is gone by 10.1 s.
        Run(4.8f, 0.1f);
        Assert.True(things[0] != null);
        Run(0.2f, 0.1f);
        Assert.True(things[0] == null);
        Assert.True(things[1] != null);
        Run(5f, 0.1f);
        Assert.True(things[1] == null);
    }

    [Fact]
    public void FeathersLineTheSplineAndItsCapsScaleWithDistance()
    {
        CurvySpline spline = Spline(null, Vector3.zero, new Vector3(10, 0, 0));
        GameObject feather = new GameObject("Feather");
        Engine.Prefab(feather);
        FeatherSpawner spawner = new GameObject("Spawner").AddComponent<FeatherSpawner>();
        spawner.spline = spline;
        spawner.prefabs = new[] { feather };
        // On this straight 10-unit spline, feathers one unit apart from tf 0.2 to tf 0.5 land at x
        // 2, 3, 4 and 5.
        spawner.percentDistance = 10;
        spawner.percentStartAt = 0.2f;
        spawner.percentEndAt = 0.5f;
        spawner.positionOffset = new Vector3(0, 1, 0);
        spawner.rotationOffset = new Vector3(0, 0, 90);

        SplinePathMeshBuilder builder = new GameObject("Path").AddComponent<SplinePathMeshBuilder>();
        CurveySplineScaler scaler = builder.gameObject.AddComponent<CurveySplineScaler>();
        scaler.cam = new GameObject("Cam").transform;
        scaler.cam.position = new Vector3(0, 0, 500);
        scaler.defaultScale = 3f;
        scaler.timeLock = 1f;
        Engine.Step(0.1f);
        Engine.Step(0.1f);

        Assert.Equal(new[] { 2f, 3f, 4f, 5f }, spawner.transform.Cast<Transform>().Select(t => (float)System.Math.Round(t.position.x, 3)));
        // The expected local angles (0,90,90) are the spline's facing toward +x, a yaw of 90, with
        // the z offset of 90 added.
        Assert.All(spawner.transform.Cast<Transform>(), t => Assert.InRange((t.localEulerAngles - new Vector3(0, 90, 90)).magnitude, 0f, 0.01f));
        // With timeLock 1 the cap width is still 0 at 0.9 s and 3 at 1.3 s for a camera 500 away;
        // moving the camera to 1000 keeps 3 for 0.5 s, then the width doubles to 6.
        Run(0.7f, 0.1f);
        Assert.Equal(0f, builder.CapWidth);
        Run(0.4f, 0.1f);
        Assert.Equal(3f, builder.CapWidth, 4);
        scaler.cam.position = new Vector3(0, 0, 1000);
        Run(0.5f, 0.1f);
        Assert.Equal(3f, builder.CapWidth, 4);
        Run(0.7f, 0.1f);
        Assert.Equal(6f, builder.CapWidth, 4);
    }

    [Fact]
    public void ADreamExpressionGeneratesAndPlaysThrough()
    {
        GameObject[] elements = { new GameObject("A"), new GameObject("B") };
        foreach (GameObject e in elements) Engine.Prefab(e);
        DreamMathExpression dream = Make("Dream", go =>
        {
            DreamMathExpression d = go.AddComponent<DreamMathExpression>();
            d.anim = go.AddComponent<Animator>();
            d.elementPrefabs = elements;
            d.elementPlacements = new[] { new GameObject("P1").transform, new GameObject("P2").transform };
            SetSprite set = new GameObject("Set").AddComponent<SetSprite>();
            set.gameObject.AddComponent<SpriteRenderer>();
            set.sprites = new[] { new Sprite { name = "x" }, new Sprite { name = "y" } };
            d.setSprites = new[] { set };
            d.minSpeed = 0.5f;
        }).GetComponent<DreamMathExpression>();
        // gen runs twice, yet after the step each placement holds a single clone, so a second gen
        // replaces what the first made.
        dream.gen();
        dream.gen();
        Engine.Step(0.1f);
        Assert.All(dream.elementPlacements, p => Assert.Contains(Assert.Single(p.Cast<Transform>()).name, new[] { "A(Clone)", "B(Clone)" }));
        Assert.Contains(dream.setSprites[0].GetComponent<SpriteRenderer>().sprite, dream.setSprites[0].sprites);
        // Speed is expected between minSpeed 0.5 and 1, the state is Basic, and the expression
        // completes within 2.6 s.
        Assert.InRange(dream.anim.speed, 0.5f, 1f);
        Assert.Equal(Animator.StringToHash("Basic"), dream.anim.GetCurrentAnimatorStateInfo(0).nameHash);
        Assert.False(dream.isComplete());
        Run(2.5f, 0.1f);
        Assert.True(dream.isComplete());
    }

    [Fact]
    public void MusicFadesUpAndDownAndAnAnimatorBoolIsForcedAtStart()
    {
        AudioFadeup fade = new GameObject("Fade").AddComponent<AudioFadeup>();
        fade.source = fade.gameObject.AddComponent<AudioSource>();
        fade.source.volume = 0f;
        // At 0.5 per second the volume is 0.5 after one second and reaches 1 by 2.5 s, with slight
        // overshoot to 1.05 allowed; fading down at 0.25 per second for 2 s brings it back to 0.5.
        fade.fadeUpRate = 0.5f;
        fade.fadeDownRate = 0.25f;
        // ForceAnimBool on the same object is expected to set Dance to true during the first run.
        ForceAnimBool force = fade.gameObject.AddComponent<ForceAnimBool>();
        force.anim = fade.gameObject.AddComponent<Animator>();
        force.boolToSet = "Dance";
        force.setTo = true;
        Run(1f, 0.1f);
        Assert.Equal(0.5f, fade.source.volume, 3);
        Assert.True(force.anim.GetBool("Dance"));
        Run(1.5f, 0.1f);
        Assert.InRange(fade.source.volume, 1f, 1.05f);
        fade.fadeDown();
        Run(2f, 0.1f);
        Assert.Equal(0.5f, fade.source.volume, 1);
    }
}
