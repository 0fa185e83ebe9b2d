/*
 * Checks that each manager follows its configuration of highest priority and falls back to the
 * next when that one is disabled or destroyed, covering camera placement, overlay colour, drag,
 * movement, chasing, looking, cursor lock, the character lens and transparency. Config builds one
 * configuration component on its own object, optionally placed. Most tests run a few seconds so
 * smoothed values settle before Near compares them.
 */
using System;
using drameRix;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class LensTests : Scene
{
    /// <summary>
    /// Names the object after T, places it and hands the new component to setUp to fill its fields.
    /// </summary>
    static T Config<T>(Action<T> setUp, Vector3 position = default(Vector3)) where T : MonoBehaviour
    {
        return Make(typeof(T).Name, go =>
        {
            go.transform.position = position;
            setUp(go.AddComponent<T>());
        }).GetComponent<T>();
    }

    [Fact]
    public void TheCameraGoesToItsHighestConfig()
    {
        GameObject cam = new GameObject("Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<CameraManager>();
        Transform low = new GameObject("Low").transform, high = new GameObject("High").transform;
        low.position = new Vector3(10, 0, 0);
        high.position = new Vector3(0, 5, 0);
        high.eulerAngles = new Vector3(0, 90, 0);
        // Left at the default priority, this config loses to the priority 2 one until that is
        // disabled.
        Config<CameraConfig>(c => c.config = new CameraConfigurable { locationalInfo = low, speed = 1 });
        CameraConfig top = Config<CameraConfig>(c => { c.priority = 2; c.config = new CameraConfigurable { locationalInfo = high, speed = 1 }; });
        Run(3f);
        Near(high.position, cam.transform.position);
        Near(new Vector3(0, 90, 0), cam.transform.eulerAngles);
        top.enabled = false;
        Run(3f);
        Near(low.position, cam.transform.position);
        // Compares forward vectors rather than Euler angles, since an identity rotation may read
        // as 0 or 360 on an axis.
        Near(Vector3.zero, cam.transform.rotation * Vector3.forward - Vector3.forward);
    }

    [Fact]
    public void TheOverlayTakesTheHighestColour()
    {
        GameObject overlay = new GameObject("Overlay");
        overlay.tag = "ColourOverlay";
        ColourOverlayManager manager = overlay.AddComponent<ColourOverlayManager>();
        manager.overlay = overlay.AddComponent<Image>();
        // Priority 3 red wins over priority 1 blue; disabling it lets blue through.
        OverlayConfig top = Config<OverlayConfig>(c => { c.priority = 3; c.color = Color.red; c.dampSpeed = 5; });
        Config<OverlayConfig>(c => { c.priority = 1; c.color = Color.blue; c.dampSpeed = 5; });
        Run(3f);
        Near(Color.red, manager.overlay.color);
        top.enabled = false;
        Run(3f);
        Near(Color.blue, manager.overlay.color);
    }

    [Fact]
    public void DragFollowsTheHighestOrLatestOfEqualConfigs()
    {
        GameObject player = new GameObject("FPSController");
        FirstPersonController controller = player.AddComponent<FirstPersonController>();
        // first and second share priority 1; the later one, second, wins once top is gone,
        // bringing its double jump with it.
        DragConfig first = Config<DragConfig>(c => { c.priority = 1; c.gravityModifier = 1; c.drag = 0.1f; });
        DragConfig second = Config<DragConfig>(c => { c.priority = 1; c.gravityModifier = 0.5f; c.drag = 2f; c.doubleJumpEnabled = true; });
        DragConfig top = Config<DragConfig>(c => { c.priority = 5; c.gravityModifier = 3f; c.drag = 4f; });
        // The manager is added after all three configs exist and still picks top on the first
        // step.
        player.AddComponent<DragManager>();
        Engine.Step(0.1f);
        Assert.Equal(new object[] { 3f, 4f, false }, new object[] { controller.Gravity, controller.Drag, controller.DoubleJump });
        top.enabled = false;
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Assert.Equal(new object[] { 0.5f, 2f, true }, new object[] { controller.Gravity, controller.Drag, controller.DoubleJump });
        second.enabled = false;
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Assert.Equal(0.1f, controller.Drag);
        // With no config left, drag stays at the last value applied rather than resetting.
        first.enabled = false;
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Assert.Equal(0.1f, controller.Drag);
    }

    [Fact]
    public void MovementFollowsTheHighestLensAndIsFreeWithoutOne()
    {
        GameObject player = new GameObject("FPSController");
        FirstPersonController controller = player.AddComponent<FirstPersonController>();
        // The manager exists before any config, and each enable or disable below takes effect at
        // once, without a step.
        player.AddComponent<FPSControllerManager>();
        MovementConfig low = Config<MovementConfig>(c => { c.priority = 1; c.canLook = true; });
        // canLook alone leaves movement off and the controller's look speed at 2,2; canMove alone
        // on the higher lens turns movement on and look speed to zero.
        Assert.False(controller.MovementEnabled);
        Assert.Equal(new Vector2(2, 2), controller.GetLookSpeed());
        MovementConfig high = Config<MovementConfig>(c => { c.priority = 2; c.canMove = true; });
        Assert.True(controller.MovementEnabled);
        Assert.Equal(Vector2.zero, controller.GetLookSpeed());
        high.enabled = false;
        Assert.False(controller.MovementEnabled);
        Assert.Equal(new Vector2(2, 2), controller.GetLookSpeed());
        // Re-enabling high, then disabling both, leaves no lens: movement is free and look speed
        // is 2,2.
        high.enabled = true;
        low.enabled = false;
        high.enabled = false;
        Assert.True(controller.MovementEnabled);
        Assert.Equal(new Vector2(2, 2), controller.GetLookSpeed());
    }

    [Fact]
    public void TheChaserFollowsTheHighestProvider()
    {
        TransformChaseManager chaser = new GameObject("Chaser").AddComponent<TransformChaseManager>();
        // The priority 1 provider sits at (5,0,0) with offset (0,1,0), so the fallback spot is
        // (5,1,0).
        Config<ITransformChaseConfig>(c => { c.priority = 1; c.offset = new Vector3(0, 1, 0); c.smoothTime = 0.1f; }, new Vector3(5, 0, 0));
        ChaseConfig top = Make("Target", go =>
        {
            go.transform.position = new Vector3(0, 0, 10);
            // This provider is disabled, yet the chaser is still expected at its position plus
            // offset, (0,2,10), while the priority 2 ChaseConfig on the same object is enabled.
            ITransformChaseConfig provider = go.AddComponent<ITransformChaseConfig>();
            provider.offset = new Vector3(0, 2, 0);
            provider.enabled = false;
            ChaseConfig c = go.AddComponent<ChaseConfig>();
            c.priority = 2;
            c.smoothTime = 0.1f;
        }).GetComponent<ChaseConfig>();
        Run(3f);
        Near(new Vector3(0, 2, 10), chaser.transform.position);
        top.enabled = false;
        Run(3f);
        Near(new Vector3(5, 1, 0), chaser.transform.position);
    }

    [Fact]
    public void TheLookerTurnsToTheHighestProvider()
    {
        LookAtManager looker = new GameObject("Looker").AddComponent<LookAtManager>();
        // From the origin, the target at (0,10,10) gives forward (0,1,1) normalised, and the
        // fallback at (10,0,0) gives (1,0,0).
        Config<ITransformProviderLookAtConfig>(c => { c.priority = 1; c.smoothTime = 0.1f; }, new Vector3(10, 0, 0));
        LookAtConfig top = Make("Target", go =>
        {
            go.transform.position = new Vector3(0, 10, 10);
            go.AddComponent<ITransformProviderLookAtConfig>().enabled = false;
            LookAtConfig c = go.AddComponent<LookAtConfig>();
            c.priority = 2;
            c.smoothTime = 0.1f;
        }).GetComponent<LookAtConfig>();
        Run(3f);
        Near(new Vector3(0, 1, 1).normalized, looker.transform.forward);
        top.enabled = false;
        Run(3f);
        Near(new Vector3(1, 0, 0), looker.transform.forward);
    }

    [Fact]
    public void TheCursorLocksAsTheHighestLensSays()
    {
        new GameObject("MouseLock").AddComponent<MouseLockManager>();
        // The priority 2 config leaves isLocked at its default false, so it first unlocks and
        // shows the cursor; once it is disabled the priority 1 lock applies.
        Config<MouseLockConfig>(c => { c.priority = 1; c.isLocked = true; });
        MouseLockConfig top = Config<MouseLockConfig>(c => c.priority = 2);
        Engine.Step(0.1f);
        Assert.True(!Screen.lockCursor && Cursor.visible);
        top.enabled = false;
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Assert.True(Screen.lockCursor && !Cursor.visible);
    }

    [Fact]
    public void ACharacterConfigPutsItsLensOnThePlayerWhileEnabled()
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        // Enabling the config puts exactly one CharacterMovementLens on the Player-tagged object,
        // with its priority and active flag, without a step; disabling removes it by the next
        // step.
        CharacterConfig config = Config<CharacterConfig>(c => { c.priority = 4; c.isActive = true; });
        CharacterMovementLens lens = Assert.Single(player.GetComponents<CharacterMovementLens>());
        Assert.True(lens.Priority == 4 && lens.IsActive);
        config.enabled = false;
        Engine.Step(0.1f);
        Assert.Empty(player.GetComponents<CharacterMovementLens>());
    }

    [Fact]
    public void OpacityFollowsTheHighestTransparencyLens()
    {
        TransparencyManager manager = new GameObject("Ghost").AddComponent<TransparencyManager>();
        manager.renderers = new Renderer[] { new GameObject("A").AddComponent<MeshRenderer>(), new GameObject("B").AddComponent<MeshRenderer>() };
        manager.renderers[1].materials = new[] { new Material(), new Material() };
        // Both lenses sit on the manager's object: the default priority 0 lens wants 0.25, the
        // priority 1 lens wants 1.
        TransparencyLens low = manager.gameObject.AddComponent<TransparencyLens>();
        low.alpha = 0.25f;
        low.smoothdamp = 0.1f;
        TransparencyLens high = manager.gameObject.AddComponent<TransparencyLens>();
        high.priority = 1;
        high.alpha = 1f;
        high.smoothdamp = 0.1f;
        Run(3f);
        // Every material of the renderer with two materials is written, checked to two decimals.
        Assert.All(manager.renderers[1].materials, m => Assert.Equal(1f, m.GetFloat("_Opacity"), 2));
        // Here the top lens is destroyed rather than disabled; opacity then settles at the low
        // lens's 0.25.
        UnityEngine.Object.Destroy(high);
        Run(3f);
        Assert.Equal(0.25f, manager.renderers[0].material.GetFloat("_Opacity"), 2);
    }
}
