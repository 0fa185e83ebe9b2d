/*
 * Tests the mechanism hooks, true-or-false conditions, and what they drive: object activation,
 * animator bools and speeds, ripples, and shader lighting written through lenses. Shown pairs a
 * hook with a BooleanActivator on one object and returns the target it shows, so a hook's state is
 * read from that target's activeSelf. Further tests check that Interact reaches the nearest
 * interactable part's parent hook, that ripples spawn only while the water's hooks hold, and a few
 * scene and string utilities.
 */
using System.Collections.Generic;
using drameRix;
using UnityEngine;
using Xunit;

public class MechanismTests : Scene
{
    // A hook on its own object, with a BooleanActivator showing a target while the hook holds.
    static GameObject Shown<T>(System.Action<T> setUp = null) where T : MonoBehaviour
    {
        // New objects start active, so the false results after the first step show the activator
        // hiding targets while their hook is false.
        GameObject target = new GameObject("Target");
        Make(typeof(T).Name, go =>
        {
            T hook = go.AddComponent<T>();
            if (setUp != null) setUp(hook);
            go.AddComponent<BooleanActivator>().toActivate = target;
        });
        return target;
    }

    [Fact]
    public void HooksDriveTheirMechanisms()
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        // This CharacterController supplies the velocity both PlayerVelocityBoolHook objects
        // track.
        CharacterController body = player.AddComponent<CharacterController>();

        HasCollidedBoolHook collided = null;
        GameObject collidedShown = Shown<HasCollidedBoolHook>(h => collided = h);
        InTriggerAreaBoolHook area = null;
        // Only a collider named Ball counts for this area hook.
        GameObject areaShown = Shown<InTriggerAreaBoolHook>(h => { area = h; h.objectName = "Ball"; });
        InteractionLockHook interactionLock = null;
        // interactionCancels lets a second Interact turn the lock off, and cancelCancels lets the
        // Cancel button do so.
        GameObject lockShown = Shown<InteractionLockHook>(h => { interactionLock = h; h.interactionCancels = true; h.cancelCancels = true; });
        PlayerDistanceBoolHook distance = null;
        // Holds within 5 of the player at the origin: true at z 4, false once moved to z 6.
        GameObject nearShown = Shown<PlayerDistanceBoolHook>(h => { distance = h; h.isWithinDistance = 5; });
        // Each scroll hook reads a MouseWheelScrollHook on its own object, with scrollSpeed 0.1.
        GameObject rangeShown = Shown<ScrollHookInRangeBoolHook>(h => h.gameObject.AddComponent<MouseWheelScrollHook>().scrollSpeed = 0.1f);
        GameObject maxedShown = Shown<ScrollHookMaxedBoolHook>(h => h.gameObject.AddComponent<MouseWheelScrollHook>().scrollSpeed = 0.1f);
        GameObject hidden = new GameObject("Hidden");
        Make("Moving", go =>
        {
            go.AddComponent<PlayerVelocityBoolHook>().toTrack = body;
            go.AddComponent<BooleanDeactivator>().toDeactivate = hidden;
        });
        Animator anim = new GameObject("Anim").AddComponent<Animator>();
        Make("Timer", go =>
        {
            go.AddComponent<TimerBoolHook>().timerTime = 1f;
            BooleanAnimationActivator activator = go.AddComponent<BooleanAnimationActivator>();
            activator.anim = anim;
            activator.boolName = "Open";
        });
        Animator spinner = new GameObject("Spinner").AddComponent<Animator>();
        Make("Speed", go =>
        {
            go.AddComponent<PlayerVelocityBoolHook>().toTrack = body;
            BoolAnimationSpeedController controller = go.AddComponent<BoolAnimationSpeedController>();
            controller.anim = spinner;
            controller.trueSpeed = 2f;
        });
        distance.transform.position = new Vector3(0, 0, 4);

        Engine.Step(0.1f);
        GameObject[] shown = { collidedShown, areaShown, lockShown, nearShown, rangeShown, maxedShown };
        // Only the distance hook holds after the first step; the still body leaves Hidden active,
        // and the one-second timer has not yet set Open.
        Assert.Equal(new[] { false, false, false, true, false, false }, System.Array.ConvertAll(shown, s => s.activeSelf));
        Assert.True(hidden.activeSelf);
        Assert.False(anim.GetBool("Open"));

        // A collision with a non-player object and a trigger from a collider not named Ball leave
        // both hooks false.
        collided.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Rock")));
        area.gameObject.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        Engine.Step(0.1f);
        Assert.False(collidedShown.activeSelf || areaShown.activeSelf);
        // Now the cases that count: the player collides, Ball enters, Interact locks, the distance
        // hook moves out of range, the body moves and the wheel scrolls up.
        collided.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        Collider ball = new GameObject("Ball").AddComponent<Collider>();
        area.gameObject.SendMessage("OnTriggerEnter", ball);
        interactionLock.Interact(new RaycastHit());
        distance.transform.position = new Vector3(0, 0, 6);
        body.velocity = new Vector3(1, 0, 0);
        Input.SetAxis("Mouse ScrollWheel", 1f);
        Run(0.3f, 0.1f);
        // By 0.3 s the scroll is in range but not maxed; after 5 s more it is maxed and no longer
        // in range, the timer has set Open, and the spinner runs at trueSpeed 2 while the body
        // moves.
        Assert.Equal(new[] { true, true, true, false, true, false }, System.Array.ConvertAll(shown, s => s.activeSelf));
        Assert.False(hidden.activeSelf);
        Run(5f, 0.1f);
        Assert.False(rangeShown.activeSelf);
        Assert.True(maxedShown.activeSelf);
        Assert.True(anim.GetBool("Open"));
        Assert.Equal(2f, spinner.speed, 2);

        // Ball leaving, a second Interact and a still body turn the area, the lock and the spinner
        // speed off.
        area.gameObject.SendMessage("OnTriggerExit", ball);
        interactionLock.Interact(new RaycastHit());
        body.velocity = Vector3.zero;
        Run(3f, 0.1f);
        Assert.False(areaShown.activeSelf || lockShown.activeSelf);
        Assert.Equal(0f, spinner.speed, 2);
        // Locked once more, the lock is cleared by Cancel within two steps.
        interactionLock.Interact(new RaycastHit());
        Input.SetButton("Cancel", true);
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Assert.False(lockShown.activeSelf);
    }

    [Fact]
    public void InteractReachesTheNearestInteractionUpTheParents()
    {
        LayerMask.SetLayerName(10, "Interactable");
        // The Interact component goes on the camera object at the origin.
        new GameObject("Camera").AddComponent<Camera>().gameObject.AddComponent<Interact>();
        // The layer 3 part at z 1 is nearest but not Interactable, so only the layer 10 part at z
        // 2 reaches its hook, while the one at z 4 lies behind it.
        InteractionLockHook near = Lockable(2f, 10), far = Lockable(4f, 10), other = Lockable(1f, 3);
        Engine.Step(0.1f);
        Input.SetButton("Interact", true);
        Engine.Step(0.1f);
        Assert.Equal(new[] { true, false, false }, new[] { near.QueryHook(), far.QueryHook(), other.QueryHook() });
    }

    /// <summary>
    /// The hook is on the parent and the collider on a child, so a hit on the part has to reach the
    /// hook through its parent.
    /// </summary>
    static InteractionLockHook Lockable(float z, int layer)
    {
        InteractionLockHook hook = new GameObject("Lock").AddComponent<InteractionLockHook>();
        GameObject part = new GameObject("Part");
        part.layer = layer;
        part.AddComponent<Collider>();
        part.transform.parent = hook.transform;
        part.transform.position = new Vector3(0, 0, z);
        return hook;
    }

    /// <summary>
    /// Records each spawned ripple's position in Start; the list is static and outlives a test, so
    /// the ripple test clears it first.
    /// </summary>
    class Ripple : MonoBehaviour
    {
        public static readonly List<Vector3> Made = new List<Vector3>();
        void Start() { Made.Add(transform.position); }
    }

    [Fact]
    public void RipplesSpawnWhileAllHooksHold()
    {
        Ripple.Made.Clear();
        GameObject ripple = new GameObject("Ripple");
        ripple.AddComponent<Ripple>();
        Engine.Prefab(ripple);
        Transform swimmer = new GameObject("Swimmer").transform;
        swimmer.position = new Vector3(3, 7, 4);
        InTriggerAreaBoolHook area = null;
        Make("Water", go =>
        {
            go.transform.position = new Vector3(0, 1, 0);
            area = go.AddComponent<InTriggerAreaBoolHook>();
            // objectName is empty here, and the swimmer's collider is still expected to count for
            // the area hook.
            area.objectName = string.Empty;
            go.AddComponent<TimerBoolHook>().timerTime = 0.5f;
            RippleManager manager = go.AddComponent<RippleManager>();
            manager.ripplePrefab = ripple;
            manager.position = swimmer;
        });
        Collider swimmerCollider = swimmer.gameObject.AddComponent<Collider>();
        area.gameObject.SendMessage("OnTriggerEnter", swimmerCollider);
        // With the 0.5 s timer nothing spawns in the first 0.4 s; by 3.5 s two or three ripples
        // have appeared, each at the swimmer's x and z with the water's y, (3,1,4).
        Run(0.4f, 0.1f);
        Assert.Empty(Ripple.Made);
        Run(3.1f, 0.1f);
        Assert.InRange(Ripple.Made.Count, 2, 3);
        Assert.All(Ripple.Made, p => Assert.Equal(new Vector3(3, 1, 4), p));
        // Once the swimmer leaves, the count stops growing.
        area.gameObject.SendMessage("OnTriggerExit", swimmerCollider);
        Engine.Step(0.1f);
        int made = Ripple.Made.Count;
        Run(3f, 0.1f);
        Assert.Equal(made, Ripple.Made.Count);
    }

    /// <summary>
    /// Drops w so shader vectors compare as Vector3 with Near.
    /// </summary>
    static Vector3 Xyz(Vector4 v)
    {
        return new Vector3(v.x, v.y, v.z);
    }

    [Fact]
    public void ShaderLightingWritesTheLensToEveryMaterialAndFollowsItsCollector()
    {
        ShaderLightingManagerCollector first = new GameObject("First").AddComponent<ShaderLightingManagerCollector>();
        ShaderLightingManagerCollector second = new GameObject("Second").AddComponent<ShaderLightingManagerCollector>();
        ShaderLightingManager manager = Make("Lit", go =>
        {
            go.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
            go.AddComponent<ShaderLightingManager>();
            // Material updates follow only light moves of at least 1 since the last write: a 0.5
            // move is ignored, a move to 2 is applied.
            go.AddComponent<ForceUpdateShaderLightingManager>().movementThreshold = 1f;
        }, first.transform).GetComponent<ShaderLightingManager>();
        Transform light = new GameObject("Light").transform;
        light.position = new Vector3(0, 10, 0);
        Engine.Step(0.1f);
        // A priority 1 lens; FlagAsModified writes its values into every material on the renderer
        // at once, with no step between.
        ShaderLightingLens lens = manager.RequestLens(1);
        lens.MinLight = new Color(0.1f, 0.2f, 0.3f);
        lens.MaxLight = new Color(0.9f, 0.8f, 0.7f);
        lens.LightLocation = light;
        lens.Steps = 4;
        lens.FlagAsModified();
        Assert.All(manager.GetComponent<Renderer>().materials, m =>
        {
            Near(lens.MinLight, m.GetColor("_MinLight"));
            Near(lens.MaxLight, m.GetColor("_MaxLight"));
            Near(new Vector3(0, 10, 0), Xyz(m.GetVector("_LightDirection")));
            Assert.Equal(4, m.GetInt("_Steps"));
            Assert.Equal(0f, m.GetFloat("_Flicker"));
        });
        // The collector lists the manager placed under it through LensLocations.
        Assert.Equal(new[] { manager }, first.LensLocations());

        Material material = manager.GetComponent<Renderer>().material;
        light.position = new Vector3(0, 10, 0.5f);
        Engine.Step(0.1f);
        Near(new Vector3(0, 10, 0), Xyz(material.GetVector("_LightDirection")));
        light.position = new Vector3(0, 10, 2f);
        Engine.Step(0.1f);
        Near(new Vector3(0, 10, 2), Xyz(material.GetVector("_LightDirection")));

        // Moving the manager under the second collector and refreshing both hands it across;
        // second.Refresh also writes the MaxLight changed without FlagAsModified.
        manager.transform.parent = second.transform;
        first.Refresh();
        Assert.Empty(first.Managers);
        Assert.Equal(new[] { manager }, second.Managers);
        lens.MaxLight = Color.white;
        second.Refresh();
        Near(Color.white, material.GetColor("_MaxLight"));

        // A lens asked for before its manager's Start.
        ShaderLightingManager early = Make("Early", go =>
        {
            go.AddComponent<MeshRenderer>().materials = new[] { new Material() };
            go.AddComponent<ShaderLightingManager>();
        }, second.transform).GetComponent<ShaderLightingManager>();
        // The later FlagAsModified on this lens, after the step, still reaches the material.
        ShaderLightingLens earlyLens = early.RequestLens(1);
        earlyLens.LightLocation = light;
        Engine.Step(0.1f);
        earlyLens.Steps = 8;
        earlyLens.FlagAsModified();
        Assert.Equal(8, early.GetComponent<Renderer>().material.GetInt("_Steps"));
    }

    [Fact]
    public void LayersAreSetDownTheTreeAndStringsAreTrimmedAndEscaped()
    {
        LayerMask.SetLayerName(13, "Glow");
        GameObject root = new GameObject("Root");
        GameObject child = new GameObject("Child");
        child.transform.parent = root.transform;
        new GameObject("Grandchild").transform.parent = child.transform;
        // Layer 13 is named Glow so the recursive set can reach all three levels by name.
        root.SetLayerRecursively("Glow");
        Assert.Equal(new[] { 13, 13, 13 }, new[] { root.layer, child.layer, child.transform.GetChild(0).gameObject.layer });

        // TrimSpace turns null into an empty string and strips spaces and tabs at both ends;
        // ReplaceUnsafeChars escapes &, ' and " as XML entities.
        Assert.Equal(string.Empty, UtilStrings.TrimSpace(null));
        Assert.Equal("a b", UtilStrings.TrimSpace("  a b \t"));
        Assert.Equal("Tom &amp; Jo&apos;s &quot;Bar&quot;", UtilStrings.ReplaceUnsafeChars("Tom & Jo's \"Bar\""));
    }
}
