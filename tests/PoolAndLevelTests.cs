/*
 * Tests the game's object pools, level counters, spawners and level-building PlayMaker actions on
 * top of World's helpers. Time is driven with Engine.Run and Engine.Frame, and results are read
 * from pool parents, the level object lists and the errors log. Add builds and configures
 * components inline, Cam places an orthographic main camera and In checks positions. Mark records
 * every object enabled during a test, so pooled clones can be found and counted in the order they
 * were activated. The constructor empties Mark's list before each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;
using T = _GamePool.Type;

public class PoolAndLevelTests : World
{
    /// <summary>Notes every object it is enabled on, so a test can find what pools hand out.</summary>
    internal class Mark : MonoBehaviour
    {
        /// <summary>
        /// Static, so it outlives each test instance; objects are appended in the order they are
        /// enabled, and tests index into it by that order.
        /// </summary>
        internal static readonly List<GameObject> on = new List<GameObject>();
        void OnEnable() { on.Add(gameObject); }
    }

    /// <summary>Stores the event data the state was entered with, as PlayMaker's event info action does.</summary>
    internal class EventInfo : FsmStateAction
    {
        /// <summary>
        /// Filled on enter from the event data of the transition; ArrowIndicate reads go as its
        /// target.
        /// </summary>
        public FsmGameObject go = new FsmGameObject();
        public FsmVector2 v = new FsmVector2();
        public FsmFloat f = new FsmFloat();

        public override void OnEnter()
        {
            go.Value = Fsm.EventData.GameObjectData;
            v.Value = Fsm.EventData.Vector2Data;
            f.Value = Fsm.EventData.FloatData;
            // Marks the action done so the state can send FINISHED once its other actions are done
            // too.
            Finish();
        }
    }

    /// <summary>
    /// Creates a fresh GameObject named after the component type, adds C and applies set to it
    /// before returning; set may be null.
    /// </summary>
    internal static C Add<C>(Action<C> set = null) where C : Component
    {
        var c = new GameObject(typeof(C).Name).AddComponent<C>();
        set?.Invoke(c);
        return c;
    }

    internal static void Cam(float size)
    {
        // Tagged MainCamera so Camera.main finds it; size is the orthographic half height, so
        // Cam(50) gives a view 100 units tall.
        new GameObject("cam") { tag = "MainCamera" }.AddComponent<Camera>().orthographicSize = size;
    }

    /// <summary>
    /// Inclusive bounds check on x and y only; z is ignored, and a zero-height rect such as
    /// Rect(11, 0, 18, 0) demands an exact y.
    /// </summary>
    internal static void In(Rect r, Vector3 p)
    {
        Assert.InRange(p.x, r.xMin, r.xMax);
        Assert.InRange(p.y, r.yMin, r.yMax);
    }

    /// <summary>
    /// xUnit builds a new instance for every test, so the static list is emptied before each one.
    /// </summary>
    public PoolAndLevelTests() { Mark.on.Clear(); }

    [Fact]
    public void PooledObjectGoesBackWhenInvisibleAndIsReused()
    {
        var prefab = Prefab("coin", typeof(_GamePoolDeleteOnInvisible));
        prefab.GetComponent<_GamePoolDeleteOnInvisible>().type = T.Coin;
        var pool = GamePool((T.Coin, prefab));
        var a = pool.New(T.Coin);
        // Parenting the clone elsewhere lets the test see that returning it moves it back under
        // the pool.
        a.transform.parent = new GameObject("holder").transform;
        // Simulates the renderer leaving view, which should hand the coin back to the pool.
        a.SendMessage("OnBecameInvisible");
        Assert.False(a.activeSelf);
        Assert.Same(pool.transform, a.transform.parent);
        // The same instance comes back active and detached from the pool; a third request while it
        // is in use must create a new clone.
        Assert.Same(a, pool.New(T.Coin));
        Assert.True(a.activeInHierarchy);
        Assert.Null(a.transform.parent);
        Assert.NotSame(a, pool.New(T.Coin));
    }

    [Fact]
    public void CreatorsDestroyOnDeleteAndMissingPoolsLogErrors()
    {
        var pool = GamePool((T.Snowman, Prefab("snowman")), (T.ScrollingTile, Prefab("tile")));
        var s = pool.New(T.Snowman);
        // A deleted snowman is destroyed rather than kept, and Unity's overloaded == reports a
        // destroyed object as null.
        pool.Delete(T.Snowman, s);
        Assert.True(s == null);
        Assert.True(pool.New(T.Snowman) != null);
        var tile = pool.New(T.ScrollingTile);
        pool.Delete(T.ScrollingTile, tile);
        // Tiles, by contrast, are kept and handed out again.
        Assert.Same(tile, pool.New(T.ScrollingTile));
        // Any exception is swallowed; only the logged error for the unknown type 99 is checked.
        Record.Exception(() => pool.New((T)99));
        Assert.Contains("can't find pool: 99", errors);
        // New on a _SimplePool whose object stays inactive is expected to return null and log that
        // its pool is null.
        Assert.Null(Inactive("early", typeof(_SimplePool)).GetComponent<_SimplePool>().New());
        Assert.Contains("pool cannot be null!", errors);
    }

    [Fact]
    public void FootprintFadesBackIntoThePoolAndComesBackOpaque()
    {
        var prefab = Prefab("step", typeof(_Footprints));
        prefab.GetComponent<_Footprints>().duration = 1;
        var pool = GamePool((T.Footprints, prefab));
        var creator = Add<_FootprintsCreator>();
        var f = creator.Create();
        var sr = f.GetComponent<SpriteRenderer>();
        // With duration 1, alpha is partly faded after 0.5 s, and after 1.1 s in total the
        // footprint is back in the pool.
        Engine.Run(0.5f);
        Assert.InRange(sr.color.a, 0.05f, 0.95f);
        Engine.Run(0.6f);
        Assert.False(f.activeSelf);
        Assert.Same(pool.transform, f.transform.parent);
        // Reuse resets alpha to fully opaque.
        Assert.Same(f, creator.Create());
        Assert.Equal(1, sr.color.a);
    }

    /// <summary>
    /// Builds a spawner whose type creator always yields type, wired to the given counter and
    /// layout.
    /// </summary>
    static _SimpleSpawner Spawner(T type, _LevelCounter counter, _LevelLayout layout)
    {
        return Add<_SimpleSpawner>(s =>
        {
            s.typeCreator = Add<_SimpleGamePoolTypeCreator>(c => c.type = type);
            s.counter = counter;
            s.layout = layout;
        });
    }

    /// <summary>
    /// Max is exclusive, so Count(3, 4) always gives 3.
    /// </summary>
    static _RandomCounter Count(int min, int max) { return Add<_RandomCounter>(c => { c.min = min; c.max = max; }); }

    [Fact]
    public void BuildLevelSpawnsCountedPoolObjectsInsideTheArea()
    {
        GamePool((T.Coin, Prefab("coin", typeof(SpriteRenderer))), (T.Balloon, Prefab("balloon")));
        var sprites = new[] { Engine.BlankSprite(1, 1) };
        // Area Rect(10, 0, 20, 10) spans x 10..30 and y 0..10; with gaps 1, 2, 3 and 4, items must
        // land in x 11..28, y 4..7, that is Rect(11, 4, 17, 3).
        var items = Spawner(T.Coin, Count(3, 4), Add<_RandomlyLayout>(l =>
            l.gaps = new _LevelLayout.Gaps { leftGap = 1, rightGap = 2, topGap = 3, bottomGap = 4 }));
        items.handler = Add<_RandomSpriteSpawnHandler>(h => h.sprites = sprites);
        // The land layout trims one unit from each side and keeps y at the bottom edge: x 11..29,
        // y 0. Count(2, 3) gives 2 targets, the second after the 0.5 s interval.
        var targets = Spawner(T.Balloon, Count(2, 3), Add<_LandItemRandomlyLayout>(l => { l.leftGap = 1; l.rightGap = 1; }));
        targets.spawnInterval = 0.5f;
        var lo = Add<_LevelObjects>();
        var gen = Add<_SimpleLevelGenerator>(g =>
        {
            g.objectManager = lo;
            // The null first entry must be logged with its index and skipped without stopping the
            // build.
            g.itemSpawners = new _Spawner[] { null, items };
            g.targetSpawners = new _Spawner[] { targets };
        });
        RunState(new GameObject("game"), new BuildLevel { builder = Target(gen.gameObject), level = 1, levelArea = new FsmRect { Value = new Rect(10, 0, 20, 10) } });
        Engine.Frame();
        Assert.Contains("_Spawner cannot be null. index: 0", errors);
        // Exactly 3 coins, each given the one sprite from the handler.
        Assert.Equal(3, lo.items.Count);
        foreach (var o in lo.items)
        {
            Assert.Equal("coin(Clone)", o.name);
            In(new Rect(11, 4, 17, 3), o.transform.position);
            Assert.Same(sprites[0], o.GetComponent<SpriteRenderer>().sprite);
        }
        // Only the first target exists right after the build; the second arrives once 0.5 s has
        // passed.
        Assert.Single(lo.targets);
        Engine.Run(0.55f);
        Assert.Equal(2, lo.targets.Count);
        foreach (var o in lo.targets) In(new Rect(11, 0, 18, 0), o.transform.position);
    }

    [Fact]
    public void CountersExcludeMaxTruncateCurvesAndPreferOverrides()
    {
        var random = Count(1, 3);
        // Samples 60 counts and returns the distinct values sorted, so a random counter can be
        // checked by its range.
        Func<_LevelCounter, int, IEnumerable<int>> counts = (c, level) =>
            Enumerable.Range(0, 60).Select(i => c.Count(level)).Distinct().OrderBy(i => i);
        // Max is exclusive: Count(1, 3) never yields 3.
        Assert.Equal(new[] { 1, 2 }, counts(random, 0));
        var curve = Add<_CurveCounter>(c => c.countCurve = new AnimationCurve(new Keyframe(0, -0.5f), new Keyframe(10, 9.5f)));
        // Curve values are truncated. The value -0.5 at level 0 becomes 0, and at level 4 the
        // curve lies between 3 and 4, which gives 3.
        Assert.Equal(0, curve.Count(0));
        Assert.Equal(3, curve.Count(4));
        var two = Add<_TwoCurvesCounter>(c =>
        {
            c.minCurve = new AnimationCurve(new Keyframe(0, 1.7f));
            c.maxCurve = new AnimationCurve(new Keyframe(0, 3.2f));
        });
        // A min of 1.7 and a max of 3.2 are expected to give counts 1 through 3.
        Assert.Equal(new[] { 1, 2, 3 }, counts(two, 5));
        var over = Add<_OverrideCounter>(c => c.overrides = new[]
        {
            new _OverrideCounter.CountInfo { level = 2, minCount = 5, maxCount = 5 },
            new _OverrideCounter.CountInfo { level = 2, minCount = 7, maxCount = 8 },
        });
        // Two entries share level 2 and the first one wins; a level with no override and no base
        // counter counts 0.
        Assert.Equal(5, over.Count(2));
        Assert.Equal(0, over.Count(1));
        // With a base counter set, levels without an override fall through to it, while level 2
        // stays fixed at 5.
        over.baseCounter = random;
        Assert.Equal(new[] { 5 }, counts(over, 2));
        Assert.Equal(new[] { 1, 2 }, counts(over, 1));
    }

    [Fact]
    public void RandomTypesFollowProportionsAndFallBackToDefault()
    {
        var creator = Add<_AttackerPoolTypeCreator>(c => c.proportions = new[]
        {
            new _RandomGamePoolTypeCreator.BalloonProportion { type = T.RedBalloon, proportion = 0.5f },
            new _RandomGamePoolTypeCreator.BalloonProportion { type = T.BlueBalloon, proportion = 0.3f },
        });
        // 2000 draws: red at 0.5 and blue at 0.3 expect about 1000 and 600. The remaining 0.2 goes
        // to YellowBalloon, about 400, and no fourth type appears.
        var n = Enumerable.Range(0, 2000).GroupBy(i => creator.Create(1)).ToDictionary(g => g.Key, g => g.Count());
        Assert.Equal(3, n.Count);
        Assert.InRange(n[T.RedBalloon], 900, 1100);
        Assert.InRange(n[T.BlueBalloon], 500, 700);
        Assert.InRange(n[T.YellowBalloon], 300, 500);
        var store = new FsmEnum();
        // A single proportion of 1 must always pick Rocket, never the Coin default.
        RunState(new GameObject("kid"), new ProportionalRandomPoolType
        {
            storePoolType = store, defaultType = T.Coin,
            proportions = new[] { new ProportionalRandomPoolType.PoolProportion { type = T.Rocket, proportion = 1 } }
        });
        Engine.Frame();
        Assert.Equal(T.Rocket, store.Value);
    }

    [Fact]
    public void ArbitaryGeneratorSpawnsEveryKindOnePerInterval()
    {
        GamePool((T.RedBalloon, Prefab("red", typeof(Mark))), (T.Coin, Prefab("coin", typeof(Mark))));
        var gaps = new _ArbitaryLevelGenerator.Gaps { leftGap = 1, rightGap = 2, topGap = 3, bottomGap = 4 };
        var gen = Add<_ArbitaryLevelGenerator>(g =>
        {
            g.interval = 0.5f;
            // Red count 2..3 gives 2 balloons within x 1..8, y 4..7 of the 10 by 10 area; coin
            // count 1..2 gives 1 coin anywhere in the area.
            g.redBallonInfo = new _ArbitaryLevelGenerator.ConstructionInfo { countRange = { min = 2, max = 3 }, gaps = gaps, poolType = T.RedBalloon };
            g.coinInfo = new _ArbitaryLevelGenerator.ConstructionInfo { countRange = { min = 1, max = 2 }, poolType = T.Coin };
        });
        gen.Generate(1, new Rect(0, 0, 10, 10));
        // The first call spawns one of each kind at once, red before coin.
        Assert.Equal(new[] { "red(Clone)", "coin(Clone)" }, Mark.on.Select(o => o.name));
        Engine.Run(0.55f);
        Engine.Run(1);
        // Later intervals add only the second red, because the coin's single count is already
        // spent, leaving 3 in all.
        Assert.Equal(3, Mark.on.Count);
        In(new Rect(1, 4, 7, 3), Mark.on[0].transform.position);
        In(new Rect(1, 4, 7, 3), Mark.on[2].transform.position);
        In(new Rect(0, 0, 10, 10), Mark.on[1].transform.position);
    }

    [Fact]
    public void NewLevelFillsTheStretchAheadWithBalloons()
    {
        // Orthographic size 50 with a 16:9 view gives a half width of 50 * 16 / 9, about 88.9.
        Cam(50);
        var balloon = Prefab("balloon", typeof(PlayMakerFSM), typeof(Mark));
        balloon.GetComponent<PlayMakerFSM>().FsmVariables.Add(new FsmFloat { Name = "type" });
        GamePool((T.Balloon, balloon));
        var kid = new GameObject("kid");
        kid.transform.position = new Vector3(5, 1);
        var start = new FsmVector2 { Value = new Vector2(-5, -20) };
        FsmVector3 dest = new FsmVector3(), dest2 = new FsmVector3();
        var area = new FsmRect();
        var enemies = new FsmObject();
        GameObject left = new GameObject("l"), right = new GameObject("r"), ground = new GameObject("g");
        RunState(kid,
            new NextLevelArea { player = Var(kid), playerStartPos = start, storeDest = dest, storeArea = area },
            new NewLevel { levelNum = 1, player = Var(kid), playerStartPos = start, castPointOffset = new FsmVector2(), storeLevel = new FsmGameObject(), storeDestination = dest2, storeEnemies = enemies },
            new SetWorldBorders { playerStartPos = start, leftBorder = left, rightBorder = right, ground = ground });
        Engine.Frame();
        float half = 50 * 16 / 9f;
        // With the kid at (5, 1) and start (-5, -20), both actions store destination (105, 1). The
        // area runs from x 105 to 110 + half and from y -20 up to the camera's 50.
        Assert.Equal(new Vector3(105, 1), dest.Value);
        Assert.Equal(new Vector3(105, 1), dest2.Value);
        Assert.Equal(105, area.Value.xMin, 3);
        Assert.Equal(110 + half, area.Value.xMax, 3);
        Assert.Equal(-20, area.Value.yMin, 3);
        Assert.Equal(50, area.Value.yMax, 3);
        Assert.IsType<Enemies>(enemies.Value);
        // Between 10 and 19 balloons lie inside x 125..115 + half, y 20..30, and each FSM's type
        // variable holds one of 0 to 3, with at least two distinct values.
        Assert.InRange(Mark.on.Count, 10, 19);
        foreach (var b in Mark.on) In(new Rect(125, 20, half - 10, 10), b.transform.position);
        var types = Mark.on.Select(b => b.GetComponent<PlayMakerFSM>().FsmVariables.FindFsmFloat("type").Value).Distinct().ToList();
        Assert.True(types.Count > 1 && types.All(t => t == 0 || t == 1 || t == 2 || t == 3));
        // The borders sit one half width either side of the camera, and the ground sits at x 0
        // with y equal to the start y of -20.
        Assert.Equal(-half, left.transform.position.x, 3);
        Assert.Equal(half, right.transform.position.x, 3);
        Assert.Equal(0, ground.transform.position.x, 3);
        Assert.Equal(-20, ground.transform.position.y);
        // Moving the camera and running a frame shows that the left border follows it, to 10 -
        // half.
        GameObject.Find("cam").transform.position = new Vector3(10, 0);
        Engine.Frame();
        Assert.Equal(10 - half, left.transform.position.x, 3);
    }

    /// <summary>
    /// Puts fsms PlayMaker FSMs on one object, each moving from Idle to Got on EVENT_GO; Got
    /// requires all of them to have moved, so reaching only one FSM is not enough.
    /// </summary>
    static GameObject Listener(int fsms)
    {
        var o = new GameObject("listener");
        for (int i = 0; i < fsms; i++)
        {
            var fsm = o.AddComponent<PlayMakerFSM>().Fsm;
            fsm.AddState("Idle");
            fsm.AddState("Got");
            fsm.AddTransition("Idle", "EVENT_GO", "Got");
        }
        return o;
    }

    static bool Got(GameObject o) { return o.GetComponents<PlayMakerFSM>().All(f => f.Fsm.ActiveStateName == "Got"); }

    [Fact]
    public void EventsReachLevelObjectsAndLastTargetDownWins()
    {
        var lo = Add<_LevelObjects>();
        GameObject item = Listener(2), t1 = Listener(2), t2 = Listener(1);
        lo.items.Add(item);
        lo.targets.AddRange(new[] { t1, t2 });
        var hit = new FsmGameObject { Value = t1 };
        var go = new FsmEvent("EVENT_GO");
        var fsm = new GameObject("game").AddComponent<PlayMakerFSM>().Fsm;
        fsm.AddState("Idle");
        fsm.AddState("Items", new SendEventToLevelItems { level = Target(lo.gameObject), sendEvent = go });
        fsm.AddState("Targets", new SendEventToLevelTargets { level = Target(lo.gameObject), sendEvent = go });
        fsm.AddState("Hit", new LevelTargetDestroyed { level = Target(lo.gameObject), target = hit, eventWin = new FsmEvent("WIN") });
        fsm.AddState("Won");
        // Each action state is entered by the event of its own name and returns to Idle when it
        // finishes.
        foreach (var s in new[] { "Items", "Targets", "Hit" })
        {
            fsm.AddTransition("Idle", s, s);
            fsm.AddTransition(s, "FINISHED", "Idle");
        }
        fsm.AddTransition("Hit", "WIN", "Won");
        Engine.Frame();
        fsm.Event(new FsmEvent("Items"));
        // Item events reach only the level items.
        Assert.True(Got(item) && !Got(t1) && !Got(t2));
        fsm.Event(new FsmEvent("Targets"));
        // Target events reach every FSM on every target.
        Assert.True(Got(t1) && Got(t2));
        // Destroying t1 removes it from the targets list; one target remains, so the state
        // finishes back to Idle.
        fsm.Event(new FsmEvent("Hit"));
        Assert.Equal("Idle", fsm.ActiveStateName);
        Assert.Equal(new[] { t2 }, lo.targets);
        hit.Value = t2;
        // Removing the last target sends WIN instead.
        fsm.Event(new FsmEvent("Hit"));
        Assert.Equal("Won", fsm.ActiveStateName);
    }

    [Fact]
    public void EachTargetGetsAPooledArrowIndicatingIt()
    {
        var arrow = Prefab("arrow", typeof(PlayMakerFSM), typeof(Mark));
        var info = new EventInfo();
        var fsm = arrow.GetComponent<PlayMakerFSM>().Fsm;
        fsm.AddState("Idle");
        // EventInfo runs first and copies the event's GameObject into info.go, and ArrowIndicate
        // then reads it as its target, so each arrow points at the target it was sent for.
        fsm.AddState("Show", info, new ArrowIndicate { arrow = new FsmOwnerDefault(), target = info.go, offset = new Vector2(0, 1) });
        fsm.AddState("Done");
        fsm.AddTransition("Idle", "EVENT_INDICATE", "Show");
        fsm.AddTransition("Show", "FINISHED", "Done");
        GamePool((T.Arrow, arrow));
        var lo = Add<_LevelObjects>();
        lo.targets.AddRange(new[] { new GameObject("t1"), new GameObject("t2") });
        // Two targets give two pooled arrows, each placed about one unit above its target at the
        // origin by the (0, 1) offset.
        RunState(lo.gameObject, new ShowLevelTargetArrows { level = new FsmOwnerDefault(), eventIndicate = new FsmEvent("EVENT_INDICATE") });
        Engine.Run(1);
        Assert.Equal(2, Mark.on.Count);
        Assert.All(Mark.on, a => Assert.InRange(a.transform.position.y, 0.8f, 1.01f));
        // Deactivating the first target finishes its arrow's indicate action while the second
        // arrow keeps indicating; the finished arrow no longer moves.
        lo.targets[0].SetActive(false);
        Engine.Frame();
        Assert.Equal(new[] { "Done", "Show" }, Mark.on.Select(a => a.GetComponent<PlayMakerFSM>().Fsm.ActiveStateName));
        var left = Mark.on[0].transform.position;
        Engine.Run(0.3f);
        Assert.Equal(left, Mark.on[0].transform.position);
    }
}
