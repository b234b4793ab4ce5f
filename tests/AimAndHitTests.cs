/*
 * Drives aiming, throwing, exploding and balloon hits end to end: each test builds game objects
 * and PlayMaker machines by hand, feeds touch or mouse state through Engine.SetTouches and
 * Engine.SetMouse, advances with Engine.Frame or Engine.Run, and checks the resulting active state
 * names and physics values. Actions in one machine pass data through shared Fsm variables, such as
 * the start point and finger id from KidWaitIgnite to KidAimAction, and the direction and length
 * from KidAimAction to KidThrowAway. Hits are delivered by calling SendMessage with
 * OnCollisionEnter2D or OnTriggerEnter2D directly. The expected numbers follow from the camera's
 * pixels-per-unit scale and from the clamps the actions apply.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static PoolAndLevelTests;

public class AimAndHitTests : World
{
    /// <summary>
    /// Only x and y are compared, each rounded to two decimal places, so z is ignored.
    /// </summary>
    static void Near(float x, float y, Vector3 v)
    {
        Assert.Equal(x, v.x, 2);
        Assert.Equal(y, v.y, 2);
    }

    /// <summary>
    /// Adds a PlayMakerFSM and returns its Fsm with the named empty states in order; callers add
    /// the states that carry actions and all transitions.
    /// </summary>
    static Fsm Machine(GameObject o, params string[] states)
    {
        var fsm = o.AddComponent<PlayMakerFSM>().Fsm;
        foreach (var s in states) fsm.AddState(s);
        return fsm;
    }

    static GameObject Arrow()
    {
        // The arrow stays inactive until dotPrefab and dotCount are set, so whatever _Arrow does
        // on activation sees both; the mouse test expects four dot children.
        var o = Inactive("arrow", typeof(_Arrow));
        var a = o.GetComponent<_Arrow>();
        a.dotPrefab = Prefab("dot", typeof(SpriteRenderer));
        a.dotCount = 4;
        o.SetActive(true);
        return o;
    }

    /// <summary>The kid's touch states: wait for a touch, ignite, aim while dragging, throw.</summary>
    static (Fsm kid, Fsm cracker, _Arrow arrow, Rigidbody2D body) Kid()
    {
        new GameObject("events").AddComponent<EventSystem>();
        var cracker = new GameObject("cracker", typeof(Rigidbody2D));
        var body = cracker.GetComponent<Rigidbody2D>();
        // Gravity starts at 0 so the cracker hangs still while aiming; the first test checks that
        // the throw sets it to 1.
        body.gravityScale = 0;
        // A second machine on the cracker, which the kid's ignite step must move from Idle to Lit
        // through EVENT_IGNITE.
        var lit = Machine(cracker, "Idle", "Lit");
        lit.AddTransition("Idle", "EVENT_IGNITE", "Lit");
        var arrow = Arrow();
        // The same variable instances go to several actions so that values carry across states:
        // start and finger from Wait to Aim, and dir and mag from Aim to Throw.
        FsmVector2 start = new FsmVector2(), dir = new FsmVector2();
        var mag = new FsmFloat();
        var finger = new FsmInt();
        var c = Var(cracker);
        var kid = Machine(new GameObject("kid"));
        // KidWaitIgnite's IGNITE is the event the Wait-to-Ignite transition listens for, and
        // Ignite finishes straight into Aim, so one qualifying touch reaches Aim within a single
        // frame.
        kid.AddState("Wait", new KidWaitIgnite { storeStartPoint = start, fingerID = finger, eventIgnite = new FsmEvent("IGNITE") });
        kid.AddState("Ignite", new KidIgnite { firecracker = c });
        kid.AddState("Aim", new KidAimAction { aimStart = start, fingerID = finger, firecracker = c, arrow = Var(arrow), storeDirection = dir, storeMagnitude = mag, eventThrow = new FsmEvent("THROW") });
        kid.AddState("Throw", new KidThrowAway { firecracker = c, throwingDirection = dir, throwingMagnitude = mag });
        kid.AddTransition("Wait", "IGNITE", "Ignite");
        kid.AddTransition("Ignite", "FINISHED", "Aim");
        kid.AddTransition("Aim", "THROW", "Throw");
        // One frame starts each machine in its first state before any touch arrives.
        Engine.Frame();
        return (kid, lit, arrow.GetComponent<_Arrow>(), body);
    }

    /// <summary>
    /// Replaces the touches with a single touch for the given finger and runs one frame, so each
    /// call is one input step.
    /// </summary>
    static void Touch(float x, float y, TouchPhase phase, int finger = 0)
    {
        Engine.SetTouches(new Touch { position = new Vector2(x, y), phase = phase, fingerId = finger });
        Engine.Frame();
    }

    [Fact]
    public void LeftHalfTouchDragThrowsTheFirecracker()
    {
        // The screen is 1080 pixels high, so Cam(5) gives 108 pixels per world unit, as 1080 / (2
        // × 5), and the Cam(50) used below gives 10.8.
        Cam(5);
        var (kid, cracker, arrow, body) = Kid();
        // x = 1500 lies right of the middle at 960, so this touch does not start aiming.
        Touch(1500, 540, TouchPhase.Began);
        Assert.Equal("Wait", kid.ActiveStateName);
        // A second finger aims while the first stays down, then the first lifts.
        Engine.SetTouches(new Touch { position = new Vector2(1500, 540), phase = TouchPhase.Stationary },
            new Touch { position = new Vector2(400, 540), phase = TouchPhase.Began, fingerId = 1 });
        Engine.Frame();
        // During that one frame, finger 1's left-half touch fires IGNITE, Ignite finishes into
        // Aim, and the cracker's machine reaches Lit.
        Assert.Equal("Aim", kid.ActiveStateName);
        Assert.Equal("Lit", cracker.ActiveStateName);
        // 108 pixels make a world unit: pulled back by (3, 2) units.
        Touch(76, 324, TouchPhase.Moved, 1);
        // Finger 1 moved from (400, 540) to (76, 324), which is (-324, -216) pixels or (-3, -2)
        // units; the aim is the opposite, (3, 2), with length √13 ≈ 3.606.
        float m = Mathf.Sqrt(13);
        Near(3 / m, 2 / m, arrow.direction);
        Assert.Equal(m, arrow.magnitude, 3);
        // The cracker's up axis already follows the aim while dragging, before any throw.
        Near(3 / m, 2 / m, body.transform.up);
        Touch(76, 324, TouchPhase.Ended, 1);
        Assert.Equal("Throw", kid.ActiveStateName);
        // The throw velocity is ten times direction × length: 10 × √13 × (3, 2)/√13 = (30, 20).
        Near(30, 20, body.velocity);
        Assert.Equal(1, body.gravityScale);
        // A negative angular velocity from -720 to -90 means the thrown cracker spins clockwise.
        Assert.InRange(body.angularVelocity, -720, -90);
    }

    [Fact]
    public void TouchAimClampsAngleAndLength()
    {
        Cam(50);
        var (kid, _, arrow, body) = Kid();
        Touch(400, 540, TouchPhase.Began);
        // 10.8 pixels make a world unit: a long pull aiming up and back, then a short one aiming down.
        Touch(600, 240, TouchPhase.Moved);
        // The pull (200, -300) px is about (18.5, -27.8) units, so the aim (-18.5, 27.8) points at
        // about 124° with length about 33.4; it comes out clamped to straight up, (0, 1), and to
        // length 30.
        Near(0, 1, arrow.direction);
        Assert.Equal(30, arrow.magnitude);
        // Back at the start the pull is zero, and the arrow keeps its last direction.
        Touch(400, 540, TouchPhase.Stationary);
        Near(0, 1, arrow.direction);
        Touch(395, 550, TouchPhase.Canceled);
        // The pull (-5, 10) px is about (-0.46, 0.93) units; its opposite points at about -63.4°
        // with length about 1.04, and it comes out at -30°, (0.866, -0.5), with length 2.
        Near(0.866f, -0.5f, arrow.direction);
        Assert.Equal(2, arrow.magnitude);
        // A cancelled touch throws just as an ended one does.
        Assert.Equal("Throw", kid.ActiveStateName);
        // 10 × 2 × (0.866, -0.5) = (17.32, -10), ten times the clamped aim.
        Near(17.32f, -10, body.velocity);
    }

    [Fact]
    public void MouseDragAimsWithinLimitsColoursDotsAndThrowsOnRelease()
    {
        Cam(5);
        var arrow = Arrow();
        var cracker = new GameObject("cracker");
        // The table maps BombCracker to red, which the dots are expected to take once Lit's
        // SetArrowColor has run.
        var table = new GameObject("colors").AddComponent<_FirecrackerColorTable>();
        table.colors = new[] { new _FirecrackerColorTable.ColorInfo { type = _FirecrackerCreator.Type.BombCracker, color = Color.red } };
        EventInfo aim = new EventInfo(), thrown = new EventInfo();
        var kidObject = new GameObject("kid");
        var kid = Machine(kidObject, "Idle");
        kid.AddState("Lit", new SetArrowColor { arrow = Var(arrow), crackerType = Enum(_FirecrackerCreator.Type.BombCracker), colorTable = table });
        // Aim's actions share aim.v and aim.f: ArrowLimits clamps them to length 3 and to angles
        // from -30° to 90°, and the asserted arrow and cracker show that KidAim and UpAxisLookAt2D
        // receive the clamped values.
        kid.AddState("Aim", aim, new ArrowLimits { direction = aim.v, magnitude = aim.f, maxMagnitude = 3, minAngle = -30, maxAngle = 90 },
            new KidAim { direction = aim.v, magnitude = aim.f, arrow = Var(arrow) }, new UpAxisLookAt2D { target = Target(cracker), direction = aim.v });
        kid.AddState("Thrown", thrown);
        kid.AddTransition("Idle", "IGNITE", "Lit");
        kid.AddTransition("Lit", "AIM", "Aim");
        kid.AddTransition("Aim", "FINISHED", "Lit");
        kid.AddTransition("Lit", "THROW", "Thrown");
        var player = new FsmEventTarget { target = FsmEventTarget.EventTarget.GameObject, gameObject = Target(kidObject) };
        // AimInput runs in its own machine and sends IGNITE, AIM and THROW to the kid's machine
        // through the player event target.
        RunState(new GameObject("input"), new AimInput { player = player, igniteEvent = new FsmEvent("IGNITE"), aimEvent = new FsmEvent("AIM"), throwEvent = new FsmEvent("THROW") });
        // Pressing at the screen centre (960, 540) must be enough to send IGNITE.
        Engine.SetMouse(new Vector3(960, 540), true);
        Engine.Frame();
        Assert.Equal("Lit", kid.ActiveStateName);
        // Dragged by (-2, 4) units: aims at (2, -4), clamped to -30 degrees and length 3.
        Engine.SetMouse(new Vector3(744, 972), true);
        Engine.Run(2 / 60f);
        Near(0.866f, -0.5f, cracker.transform.up);
        // Dots 0 to 3 sit 1 unit apart along the clamped direction from (0, 0), the last at length
        // 3, which is 3 / (4 − 1).
        for (int i = 0; i < 4; i++)
        {
            var dot = arrow.transform.GetChild(i);
            Near(0.866f * i, -0.5f * i, dot.position);
            Assert.Equal(Color.red, dot.GetComponent<SpriteRenderer>().color);
        }
        // Releasing the button sends THROW, taken from Lit.
        Engine.SetMouse(new Vector3(744, 972), false);
        Engine.Frame();
        Assert.Equal("Thrown", kid.ActiveStateName);
        // Thrown receives the unclamped aim: (2, -4)/√20 ≈ (0.447, -0.894) and length √20 ≈ 4.472,
        // not length 3 at -30°.
        Near(0.447f, -0.894f, thrown.v.Value);
        Assert.Equal(Mathf.Sqrt(20), thrown.f.Value, 3);
    }

    static Fsm Cracker(GameObject o, params FsmStateAction[] boom)
    {
        var fsm = Machine(o);
        // EXPLODE moves Fly to Boom, whose actions are the boom list passed in; the tests show
        // criticalSpeed must be exceeded, not merely reached.
        fsm.AddState("Fly", new PopCracker { eventExplode = new FsmEvent("EXPLODE"), criticalSpeed = 5, balloonTag = "Balloon" });
        fsm.AddState("Boom", boom);
        fsm.AddTransition("Fly", "EXPLODE", "Boom");
        return fsm;
    }

    static Fsm BalloonMachine(GameObject o)
    {
        // One Balloon action instance is placed in both Float and Rebound, so both states carry
        // the same settings and can send BURST; the offset puts the centre one unit above the
        // balloon's position.
        var b = new Balloon { eventBurst = new FsmEvent("BURST"), reventRebound = new FsmEvent("REBOUND"), balloonCenterOffset = new Vector2(0, 1) };
        var fsm = Machine(o);
        fsm.AddState("Float", b);
        fsm.AddState("Rebound", b);
        fsm.AddState("Burst");
        fsm.AddTransition("Float", "REBOUND", "Rebound");
        fsm.AddTransition("Float", "BURST", "Burst");
        fsm.AddTransition("Rebound", "BURST", "Burst");
        return fsm;
    }

    /// <summary>
    /// Returns the collider because that is what OnTriggerEnter2D takes; its tag, position and
    /// velocity are what the receiver examines.
    /// </summary>
    static Collider2D Hitter(string tag, Vector3 at, Vector2 velocity)
    {
        var o = new GameObject(tag, typeof(Rigidbody2D), typeof(CircleCollider2D)) { tag = tag };
        o.transform.position = at;
        o.GetComponent<Rigidbody2D>().velocity = velocity;
        return o.GetComponent<Collider2D>();
    }

    [Fact]
    public void FastHitExplodesAndTheBlastBurstsBalloonsAndBlastables()
    {
        var cracker = new GameObject("cracker", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(ParticleSystem));
        var fsm = Cracker(cracker, new SetCircleCollider2DRadius { target = new FsmOwnerDefault(), radius = 3 },
            new PlayOrStopParticleSystem { target = new FsmOwnerDefault() });
        var balloon = new GameObject("balloon");
        var popped = BalloonMachine(balloon);
        var box = new GameObject("box", typeof(_Blastable));
        // The test never adds this PlayMakerFSM; the object already has one once _Blastable is
        // attached.
        var blasted = box.GetComponent<PlayMakerFSM>().Fsm;
        blasted.AddState("Idle");
        blasted.AddState("Blasted");
        blasted.AddTransition("Idle", "EVENT_BLAST", "Blasted");
        var unset = RunState(new GameObject("unset"), new SetCircleCollider2DRadius { target = Target(null), radius = 3 });
        Engine.Frame();
        // With no target object, the radius action still lets its state reach Done after one
        // frame.
        Assert.Equal("Done", unset.ActiveStateName);
        // Relative speed 5, from (3, 4), does not exceed criticalSpeed 5; (3, 4.1) gives about
        // 5.08 and explodes.
        cracker.SendMessage("OnCollisionEnter2D", new Collision2D { relativeVelocity = new Vector2(3, 4) });
        Assert.Equal("Fly", fsm.ActiveStateName);
        cracker.SendMessage("OnCollisionEnter2D", new Collision2D { relativeVelocity = new Vector2(3, 4.1f) });
        Assert.Equal("Boom", fsm.ActiveStateName);
        // Boom's actions acted on the owner: collider radius 3 and particles playing.
        Assert.Equal(3, cracker.GetComponent<CircleCollider2D>().radius);
        Assert.True(cracker.GetComponent<ParticleSystem>().isPlaying);
        var blast = Hitter("Explosion", Vector3.zero, new Vector2(0, 2));
        balloon.SendMessage("OnTriggerEnter2D", blast);
        // An Untagged hitter leaves the box in Idle; the Explosion-tagged blast that follows sends
        // EVENT_BLAST.
        box.SendMessage("OnTriggerEnter2D", Hitter("Untagged", Vector3.zero, Vector2.zero));
        Assert.Equal("Idle", blasted.ActiveStateName);
        box.SendMessage("OnTriggerEnter2D", blast);
        Assert.Equal("Burst", popped.ActiveStateName);
        Assert.Equal("Blasted", blasted.ActiveStateName);
        // The blast that burst the balloon keeps its velocity (0, 2) and is not bounced.
        Near(0, 2, blast.attachedRigidbody.velocity);
    }

    [Fact]
    public void PopCrackerTriggerNeedsTheBalloonTagAndItsOwnSpeed()
    {
        var cracker = new GameObject("cracker", typeof(Rigidbody2D));
        var fsm = Cracker(cracker);
        Engine.Frame();
        var body = cracker.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(0, 5);
        // The cracker's own speed is what counts: at 5, a Balloon-tagged hitter moving at 9 does
        // not explode it; at 6, an Untagged hitter does not either, and a Balloon-tagged one does.
        cracker.SendMessage("OnTriggerEnter2D", Hitter("Balloon", Vector3.zero, new Vector2(0, 9)));
        body.velocity = new Vector2(0, 6);
        cracker.SendMessage("OnTriggerEnter2D", Hitter("Untagged", Vector3.zero, Vector2.zero));
        Assert.Equal("Fly", fsm.ActiveStateName);
        cracker.SendMessage("OnTriggerEnter2D", Hitter("Balloon", Vector3.zero, Vector2.zero));
        Assert.Equal("Boom", fsm.ActiveStateName);
    }

    [Fact]
    public void BalloonActionReboundsShotsWithDampingAndDrifts()
    {
        var balloon = new GameObject("balloon");
        var fsm = BalloonMachine(balloon);
        Engine.Frame();
        // The shot at (-1, 1) is level with the balloon's centre (0, 1) and to its left, moving
        // right at 10.
        var shot = Hitter("Untagged", new Vector3(-1, 1), new Vector2(10, 0));
        balloon.SendMessage("OnTriggerEnter2D", shot);
        Assert.Equal("Rebound", fsm.ActiveStateName);
        // (-8, 0) matches reflecting (10, 0) off the normal (-1, 0) from centre to shot, giving
        // (-10, 0), and keeping 0.8 of it; the shot's up turns to its new heading.
        Near(-8, 0, shot.attachedRigidbody.velocity);
        Near(-1, 0, shot.transform.up);
        Engine.Run(1);
        // After one second the balloon has drifted right, away from the shot, by 1 to 10 units
        // while staying at height 0.
        Assert.InRange(balloon.transform.position.x, 1, 10);
        Assert.Equal(0, balloon.transform.position.y, 3);
        var wave = Hitter("Showwave", Vector3.zero, new Vector2(10, 0));
        balloon.SendMessage("OnTriggerEnter2D", wave);
        Assert.Equal("Burst", fsm.ActiveStateName);
        // The Showwave hitter bursts the balloon yet is still handled: from the origin the normal
        // is (0, -1), so (10, 0) is unchanged by reflection and damped to (8, 0).
        Near(8, 0, wave.attachedRigidbody.velocity);
    }

    [Fact]
    public void BalloonScriptBurstsOnExplosionsAndReboundsOthers()
    {
        var balloon = new GameObject("balloon", typeof(_Balloon));
        var shot = Hitter("Untagged", new Vector3(0, -1), new Vector2(0, 5));
        balloon.SendMessage("OnTriggerEnter2D", shot);
        // A shot from below, at (0, -1) moving up at 5, comes back at full speed, (0, -5), unlike
        // the Balloon action's 0.8, and faces down.
        Near(0, -5, shot.attachedRigidbody.velocity);
        Near(0, -1, shot.transform.up);
        Engine.Run(1);
        // The balloon drifts up, away from the shot below, by 1 to 10 units in one second.
        Assert.InRange(balloon.transform.position.y, 1, 10);
        // The test never adds this Animator; the object has one once _Balloon is attached.
        var animator = balloon.GetComponent<Animator>();
        Assert.False(animator.GetBool("Burst"));
        var rocket = Hitter("RocketCracker", Vector3.zero, new Vector2(0, 5));
        balloon.SendMessage("OnTriggerEnter2D", rocket);
        // A RocketCracker-tagged hitter sets the Animator's Burst bool and keeps its velocity (0,
        // 5).
        Assert.True(animator.GetBool("Burst"));
        Near(0, 5, rocket.attachedRigidbody.velocity);
        balloon.SendMessage("OnBursted");
        // OnBursted destroys the balloon, and comparing the destroyed object with null gives true.
        Assert.True(balloon == null);
    }

    [Fact]
    public void RocketBoostPushesAlongLocalUpScaledByMass()
    {
        var rocket = new GameObject("rocket", typeof(Rigidbody2D));
        // Forward +z with up -x makes local up (-1, 0, 0): right = up × forward = (0, 1, 0), and
        // up = forward × right = (-1, 0, 0).
        rocket.transform.rotation = Quaternion.LookRotation(Vector3.forward, -Vector3.right);
        var body = rocket.GetComponent<Rigidbody2D>();
        body.mass = 2;
        RunState(rocket, new RocketBoost { target = new FsmOwnerDefault(), force = 60 });
        Engine.Run(2 / 60f);
        // Force 60 on mass 2 over two 1/60 s frames gives 60 × (2/60) / 2 = 1 unit/s along local
        // up, hence (-1, 0).
        Near(-1, 0, body.velocity);
    }
}
