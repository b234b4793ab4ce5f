// The host's part: builds one gameplay scene in code as the editor's scene would hold it, runs
// frames, feeds a touch drag and the hits a physics engine would report, and prints what happened.
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// These are static so that Main can read what BuildScene made, since BuildScene runs only when
    /// the scene loads.
    /// </summary>
    static GameObject level, kid, cracker;
    static _CoinBoard board;
    static FsmRect area;
    static FsmVector2 direction;
    static FsmFloat magnitude;

    /// <summary>
    /// The object starts inactive so that its components are added and filled in before Unity wakes
    /// them; Awake waits until SetActive(true) is called.
    /// </summary>
    static GameObject Inactive(string name, params Type[] components)
    {
        var o = new GameObject(name, components);
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// This points an action at the given object instead of at the object that owns the FSM.
    /// </summary>
    static FsmOwnerDefault Target(GameObject o)
    {
        return new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = new FsmGameObject { Value = o } };
    }

    /// <summary>
    /// The tag is set on the prefab itself. The Balloon tag here is the one the firecracker's Lit
    /// action compares against.
    /// </summary>
    static GameObject Prefab(string name, string tag, params Type[] components)
    {
        var o = Engine.Prefab(name, components);
        o.tag = tag;
        return o;
    }

    static void Main()
    {
        // A fixed seed makes the random spawn counts, positions and balloon colours repeat on
        // every run.
        UnityEngine.Random.InitState(2024);
        // BuildScene is registered as the scene's builder and is run by the load. The frame after
        // it lets the new objects start before the level is read.
        Engine.AddScene("Game", BuildScene);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        Engine.Frame();

        var objects = level.GetComponent<_LevelObjects>();
        var kidFsm = kid.GetComponent<PlayMakerFSM>().Fsm;
        Console.WriteLine("== level");
        Console.WriteLine("area: " + area.Value);
        foreach (var o in objects.items) Console.WriteLine("item:   " + o.name + " at " + o.transform.position);
        foreach (var o in objects.targets) Console.WriteLine("target: " + o.name + " at " + o.transform.position);
        Console.WriteLine("coins before: " + board.text.text);

        Console.WriteLine("== aim and throw (touch on the left half)");
        // The Wait state's action watches for this Began touch. The next print shows which states
        // the kid's and the firecracker's FSMs reached after one frame.
        Engine.SetTouches(new Touch { position = new Vector2(400, 400), phase = TouchPhase.Began });
        Engine.Frame();
        Console.WriteLine("kid state: " + kidFsm.ActiveStateName + ", firecracker state: " + cracker.GetComponent<PlayMakerFSM>().Fsm.ActiveStateName);
        // From where it began, the finger moves 150 left and 100 down here. By the Ended touch it
        // has moved 300 left and 250 down, about 390.5 pixels in all.
        Engine.SetTouches(new Touch { position = new Vector2(250, 300), phase = TouchPhase.Moved });
        Engine.Frame();
        Engine.SetTouches(new Touch { position = new Vector2(100, 150), phase = TouchPhase.Ended });
        Engine.Frame();
        Console.WriteLine("aim direction: " + direction.Value + ", magnitude: " + magnitude.Value);
        // The velocity is read after the Throw state has run, so it shows what the throw gave the
        // body.
        var body = cracker.GetComponent<Rigidbody2D>();
        Console.WriteLine("throw velocity: " + body.velocity + ", spin: " + body.angularVelocity + ", kid state: " + kidFsm.ActiveStateName);

        Console.WriteLine("== hits");
        // The physics engine would carry the firecracker to a balloon and report the touch.
        var balloon = objects.targets[0];
        var coin = objects.items[0];
        // The firecracker is moved by hand because nothing here simulates physics. Its velocity
        // from the throw is kept, and that speed is what the hit is judged by.
        cracker.transform.position = balloon.transform.position;
        // SendMessage calls OnTriggerEnter2D on every component of the firecracker, with the
        // balloon's collider as the argument, as a trigger contact would.
        cracker.SendMessage("OnTriggerEnter2D", balloon.GetComponent<Collider2D>());
        Console.WriteLine("firecracker touched " + balloon.name + " at speed " + body.velocity.magnitude + ": " + cracker.GetComponent<PlayMakerFSM>().Fsm.ActiveStateName);
        // Instantiate adds "(Clone)" to the name, so this finds the copy of the Explosion prefab
        // that was handed out when the firecracker exploded.
        var explosion = GameObject.Find("Explosion(Clone)");
        Console.WriteLine("explosion at " + explosion.transform.position + ", reaching the balloon and " + coin.name + " at " + coin.transform.position);
        // The balloon gets the explosion's collider, and its Animator's Burst flag is then read
        // back.
        balloon.SendMessage("OnTriggerEnter2D", explosion.GetComponent<Collider2D>());
        Console.WriteLine(balloon.name + " burst: " + balloon.GetComponent<Animator>().GetBool("Burst"));
        // This message is delivered by hand, like the hits above.
        balloon.SendMessage("OnBursted");
        coin.SendMessage("OnTriggerEnter2D", explosion.GetComponent<Collider2D>());
        // A second of frames lets the coin reward and the removals play out before anything is
        // checked.
        Engine.Run(1f);
        // Unity's == treats a destroyed object as null, so these print true once the objects are
        // gone.
        Console.WriteLine("balloon gone: " + (balloon == null) + ", coin collected and gone: " + (coin == null));
        Console.WriteLine("coins after: " + board.text.text + " (saved under " + Application.persistentDataPath + ")");
    }

    static void BuildScene()
    {
        // The MainCamera tag is what Camera.main looks up. An orthographic size of 10 gives a view
        // 20 world units high.
        var camera = new GameObject("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.GetComponent<Camera>().orthographicSize = 10;
        new GameObject("EventSystem", typeof(EventSystem));

        // The sounds array is filled in before activation. Its one entry is the Explosion01 sound
        // that the firecracker's Explode state plays.
        var sound = Inactive("_SoundManager");
        sound.AddComponent<_SoundManager>().sounds = new[] {
            new _SoundManager.Sound { id = _SoundManager.ID.Explosion01, clip = new AudioClip() }
        };
        sound.SetActive(true);

        // The Balloon tag must match balloonTag on the firecracker's Lit action.
        var balloon = Prefab("Balloon", "Balloon", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(_Balloon));
        var coin = Prefab("Coin", "Untagged", typeof(CircleCollider2D), typeof(_Coin));
        var explosion = Prefab("Explosion", "Explosion", typeof(CircleCollider2D), typeof(Rigidbody2D));
        var pool = Inactive("_GamePool");
        var gamePool = pool.AddComponent<_GamePool>();
        // Both the red and the blue pool copy the same Balloon prefab, so the two target types
        // differ only in which pool they come from.
        gamePool.RedBalloonPool = pool.AddComponent<_RedBalloonPool>();
        gamePool.RedBalloonPool.prefab = balloon;
        gamePool.BlueBalloonPool = pool.AddComponent<_BlueBalloonPool>();
        gamePool.BlueBalloonPool.prefab = balloon;
        gamePool.CoinPool = pool.GetComponent<_CoinPool>();
        gamePool.CoinPool.prefab = coin;
        gamePool.ExplosionPool = pool.AddComponent<_ExplosionPool>();
        gamePool.ExplosionPool.prefab = explosion;
        // The pool object wakes only after every pool has its prefab.
        pool.SetActive(true);

        // The coin centre's FSM adds a coin for each coin collected.
        var coinCenter = Inactive("_CoinCenter");
        board = new GameObject("_CoinBoard", typeof(Text), typeof(Animator)).AddComponent<_CoinBoard>();
        board.text = board.GetComponent<Text>();
        board.animator = board.GetComponent<Animator>();
        var center = coinCenter.AddComponent<_CoinCenter>();
        center.ui = board;
        // Each EVENT_GET_COIN enters Reward, and Reward's action adds rewardedAmount, which is 1,
        // through the coin centre.
        var rewards = coinCenter.AddComponent<PlayMakerFSM>().Fsm;
        rewards.AddState("Idle");
        rewards.AddState("Reward", new RewardedCoins { rewardedAmount = 1, coinCenter = center });
        rewards.AddTransition("Idle", "EVENT_GET_COIN", "Reward");
        // This self-transition lets a second coin reward again while the FSM is still in Reward.
        rewards.AddTransition("Reward", "EVENT_GET_COIN", "Reward");
        coinCenter.SetActive(true);
        // These are set on the prefab so that every copy made from it reports to this coin centre,
        // with the event name the transitions above expect.
        coin.GetComponent<_Coin>().recipient = coinCenter;
        coin.GetComponent<_Coin>().eventGetCoin = "EVENT_GET_COIN";

        // The level: coins are items, balloons are targets.
        level = Inactive("Level");
        var objects = level.AddComponent<_LevelObjects>();
        var generator = level.AddComponent<_SimpleLevelGenerator>();
        generator.objectManager = objects;
        // The item spawner makes coins only, with counts bounded by 2 and 4 and a bottom gap of 1.
        generator.itemSpawners = new _Spawner[] { Spawner(level, 2, 4, new _LevelLayout.Gaps { leftGap = 2, rightGap = 2, topGap = 2, bottomGap = 1 },
            new _RandomGamePoolTypeCreator.BalloonProportion { type = _GamePool.Type.Coin, proportion = 1 }) };
        // The target spawner draws red and blue balloons half and half, with counts bounded by 3
        // and 6 and a bottom gap of 4.
        generator.targetSpawners = new _Spawner[] { Spawner(level, 3, 6, new _LevelLayout.Gaps { leftGap = 2, rightGap = 2, topGap = 2, bottomGap = 4 },
            new _RandomGamePoolTypeCreator.BalloonProportion { type = _GamePool.Type.RedBalloon, proportion = 0.5f },
            new _RandomGamePoolTypeCreator.BalloonProportion { type = _GamePool.Type.BlueBalloon, proportion = 0.5f }) };
        level.SetActive(true);

        // The firecracker hangs still until thrown; it explodes when it hits fast enough.
        cracker = new GameObject("Firecracker", typeof(Rigidbody2D), typeof(CircleCollider2D));
        // With zero gravity, the throw's velocity is the body's only motion.
        cracker.GetComponent<Rigidbody2D>().gravityScale = 0;
        var crackerFsm = cracker.AddComponent<PlayMakerFSM>().Fsm;
        crackerFsm.AddState("Idle");
        // The Lit state fires EVENT_EXPLODE, and criticalSpeed 5 is the speed threshold it judges
        // hits by.
        crackerFsm.AddState("Lit", new PopCracker { eventExplode = new FsmEvent("EVENT_EXPLODE"), criticalSpeed = 5, balloonTag = "Balloon" });
        // The Explode state pops one Explosion from the pool and plays Explosion01. Because
        // stopWhenExit is false, the sound is not stopped when the state is left.
        crackerFsm.AddState("Explode",
            new PopBonus { count = 1, poolType = new FsmEnum { Value = _GamePool.Type.Explosion }, eventToBonus = new FsmEvent("EVENT_BLAST") },
            new SoundManagerPlay { soundType = new FsmEnum { Value = _SoundManager.ID.Explosion01 }, stopWhenExit = false });
        // The firecracker has no event of its own that lights it, so EVENT_IGNITE has to come from
        // outside. Explode has no way out.
        crackerFsm.AddTransition("Idle", "EVENT_IGNITE", "Lit");
        crackerFsm.AddTransition("Lit", "EVENT_EXPLODE", "Explode");

        var dot = Engine.Prefab("Dot", typeof(SpriteRenderer));
        var arrow = Inactive("Arrow");
        arrow.AddComponent<_Arrow>().dotPrefab = dot;
        arrow.SetActive(true);

        // The kid: build the next level, wait for a touch, ignite, aim, throw.
        kid = new GameObject("Kid");
        // This position is the same point passed as playerStartPos to NextLevelArea below.
        kid.transform.position = new Vector3(-14, -6, 0);
        var fsm = kid.AddComponent<PlayMakerFSM>().Fsm;
        // These variables are shared by several actions to pass values between states. Build
        // writes area for BuildLevel, Wait writes start and finger for Aim, and Aim writes
        // direction and magnitude for Throw. Main also reads direction and magnitude.
        area = new FsmRect();
        var start = new FsmVector2();
        var finger = new FsmInt();
        direction = new FsmVector2();
        magnitude = new FsmFloat();
        var crackerVar = new FsmGameObject { Value = cracker };
        // NextLevelArea is listed first so that area is filled before BuildLevel reads it.
        fsm.AddState("Build",
            new NextLevelArea { player = new FsmGameObject { Value = kid }, playerStartPos = new FsmVector2 { Value = new Vector2(-14, -6) }, storeDest = new FsmVector3(), storeArea = area, distance = 20 },
            new BuildLevel { builder = Target(level), level = 1, levelArea = area });
        // This action stores where the touch began and which finger made it, and it sends
        // EVENT_IGNITE.
        fsm.AddState("Wait", new KidWaitIgnite { storeStartPoint = start, fingerID = finger, eventIgnite = new FsmEvent("EVENT_IGNITE") });
        fsm.AddState("Ignite", new KidIgnite { firecracker = crackerVar });
        fsm.AddState("Aim", new KidAimAction { aimStart = start, fingerID = finger, firecracker = crackerVar, arrow = new FsmGameObject { Value = arrow },
            storeDirection = direction, storeMagnitude = magnitude, eventThrow = new FsmEvent("EVENT_THROW_AWAY") });
        fsm.AddState("Throw", new KidThrowAway { firecracker = crackerVar, throwingDirection = direction, throwingMagnitude = magnitude });
        // Thrown is an empty end state. No transition leaves it.
        fsm.AddState("Thrown");
        fsm.AddTransition("Build", "FINISHED", "Wait");
        fsm.AddTransition("Wait", "EVENT_IGNITE", "Ignite");
        fsm.AddTransition("Ignite", "FINISHED", "Aim");
        fsm.AddTransition("Aim", "EVENT_THROW_AWAY", "Throw");
        fsm.AddTransition("Throw", "FINISHED", "Thrown");
    }

    /// <summary>
    /// The spawner's type creator, counter and layout all sit on one child object of the level and
    /// are wired into the _SimpleSpawner.
    /// </summary>
    static _Spawner Spawner(GameObject level, int min, int max, _LevelLayout.Gaps gaps, params _RandomGamePoolTypeCreator.BalloonProportion[] proportions)
    {
        var o = new GameObject("Spawner");
        // The object is parented before any components are added. Because the level is still
        // inactive, the components do not wake until the level is activated, by which time their
        // fields are set.
        o.transform.parent = level.transform;
        var spawner = o.AddComponent<_SimpleSpawner>();
        var types = o.AddComponent<_RandomGamePoolTypeCreator>();
        types.proportions = proportions;
        spawner.typeCreator = types;
        var counter = o.AddComponent<_RandomCounter>();
        counter.min = min;
        counter.max = max;
        spawner.counter = counter;
        var layout = o.AddComponent<_RandomlyLayout>();
        layout.gaps = gaps;
        spawner.layout = layout;
        return spawner;
    }
}
