/*
 * Tests for side-scrolling tile layers, parallax and background movement, and the DOTween-based
 * FSM actions and components. Tile tests move the main camera frame by frame and check that a
 * layer's tiles always cover the visible rectangle, reuse pooled objects, and stop asking a
 * creator that returns nothing. Tween tests run engine time with Engine.Run and compare positions,
 * scales and alpha at mid-points and after the end. Each tween test also checks which FSM state
 * the DONE or LEAVE event reached.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class SceneryAndTweenTests : World
{
    /// <summary>
    /// The MainCamera tag is what Camera.main looks up, so the scrolling code can find this camera.
    /// </summary>
    static Camera MainCamera()
    {
        var o = new GameObject("camera") { tag = "MainCamera" };
        return o.AddComponent<Camera>();
    }

    /// <summary>
    /// Sorting by left edge makes neighbouring list entries neighbouring tiles, which the gap check
    /// in AssertCovers relies on.
    /// </summary>
    static List<Rect> Tiles(Transform layer)
    {
        var rects = new List<Rect>();
        for (int i = 0; i < layer.childCount; i++) rects.Add(layer.GetChild(i).GetComponent<_SideScrollingTile>().Rect);
        return rects.OrderBy(r => r.xMin).ToList();
    }

    /// <summary>
    /// Asserts that the tiles span the view from edge to edge with no gaps, that none lies wholly
    /// outside it, and that all share the layer's bottom y of -5 to three decimals.
    /// </summary>
    static void AssertCovers(Transform layer, Rect view)
    {
        var tiles = Tiles(layer);
        Assert.True(tiles[0].xMin <= view.xMin && tiles[tiles.Count - 1].xMax >= view.xMax);
        for (int i = 0; i < tiles.Count; i++)
        {
            Assert.True(tiles[i].xMax > view.xMin && tiles[i].xMin < view.xMax);   // none wholly off screen
            Assert.InRange(tiles[i].width, 4f, 6f);   // never narrower than the 4-wide sprite
            Assert.Equal(-5f, tiles[i].yMin, 3);
            if (i > 0) Assert.Equal(tiles[i - 1].xMax, tiles[i].xMin, 3);
        }
    }

    [Fact]
    public void ScrollingTilesCoverViewAndFollowCamera()
    {
        var camera = MainCamera();
        // Tiles come from the game pool, so tiles dropped at one edge can be handed out again at
        // the other.
        var pool = GamePool((_GamePool.Type.ScrollingTile, Prefab("tile", typeof(SpriteRenderer), typeof(_SideScrollingTile))));
        var layer = Inactive("layer", typeof(_SideScrollingLayer), typeof(_SideScrollingTileCreator), typeof(_OrnamentBuilder));
        var builder = layer.GetComponent<_OrnamentBuilder>();
        // The only sprite is 4 wide while minWidth is 2, so the 4-to-6 width check in AssertCovers
        // shows tiles never shrink below the sprite.
        builder.sprites = new[] { Engine.BlankSprite(4, 1) };
        builder.minWidth = 2;
        builder.maxWidth = 6;
        builder.orderInLayer = 3;
        layer.GetComponent<_SideScrollingTileCreator>().builder = builder;
        layer.GetComponent<_SideScrollingLayer>().creator = layer.GetComponent<_SideScrollingTileCreator>();
        layer.GetComponent<_SideScrollingLayer>().y = -5;
        layer.SetActive(true);
        var parallax = new GameObject("far").AddComponent<_ParallaxLayer>();
        parallax.scrollingRate = 0.5f;
        var background = new GameObject("background").AddComponent<_Background>();
        background.transform.position = new Vector3(1, 0, 0);
        // The background starts at x = 1 with a first tile width of 3; after the camera reaches x
        // = 60 it is expected at x = 2.5.
        background.firstTileWidth = 3;

        Engine.Frame();
        // With orthographic size 5 the view is 10 high and, at 16:9, 10 * 16 / 9 ≈ 17.78 wide,
        // centred on the origin.
        var view = new Rect(-5 * 16 / 9f, -5, 10 * 16 / 9f, 10);
        AssertCovers(layer.transform, view);
        var tile = layer.transform.GetChild(0).GetComponent<SpriteRenderer>();
        Assert.Same(builder.sprites[0], tile.sprite);
        Assert.Equal(3, tile.sortingOrder);

        var seen = new HashSet<GameObject>();
        // Moving one unit per frame for 60 frames checks coverage after every step, not just at
        // the end.
        for (int i = 1; i <= 60; i++)
        {
            camera.transform.position = new Vector3(i, 0, 0);
            Engine.Frame();
            AssertCovers(layer.transform, new Rect(view.x + i, -5, view.width, 10));
            for (int c = 0; c < layer.transform.childCount; c++) seen.Add(layer.transform.GetChild(c).gameObject);
        }
        // The camera sweeps about 60 + 17.78 ≈ 78 units. At most 6 units per tile that needs at
        // least 13 tiles, so 6 to 8 distinct objects means tiles leaving one edge were reused at
        // the other.
        Assert.InRange(seen.Count, 6, 8);   // 78 units of at most 6-wide tiles: the ones gone off screen came back
        // Shrinking the view to size 1 gives a 2-high, 32/9-wide rectangle around x = 60. Tiles no
        // longer needed should go back to the pool inactive, and at least three do.
        camera.orthographicSize = 1;
        Engine.Frame();
        AssertCovers(layer.transform, new Rect(60 - 16 / 9f, -1, 32 / 9f, 2));
        Assert.True(pool.transform.childCount >= 3);
        for (int i = 0; i < pool.transform.childCount; i++) Assert.False(pool.transform.GetChild(i).gameObject.activeSelf);
        // The parallax layer moves at half the camera's rate: 60 * 0.5 = 30.
        Assert.Equal(30f, parallax.transform.position.x, 3);
        Assert.Equal(2.5f, background.transform.position.x, 3);

        var empty = new GameObject("empty").AddComponent<_SideScrollingLayer>();
        var none = empty.gameObject.AddComponent<NoTiles>();
        empty.creator = none;
        camera.transform.position = Vector3.zero;
        Engine.Frame();
        // A layer whose creator returns null must give up after one try per edge, rather than
        // looping within the frame; NoTiles fails the test at its hundredth call.
        Assert.Equal(2, none.calls);   // one try at each edge, then the frame goes on
    }

    /// <summary>Has no tile to give; a hundred calls in a row mean the layer would ask for ever.</summary>
    class NoTiles : TileCreator
    {
        public int calls;
        public override ITile New(int index, Transform parent) { Assert.True(++calls < 100); return null; }
        public override void Delete(ITile tile) { }
    }

    static FsmEvent Done = new FsmEvent("DONE");

    /// <summary>An FSM running the actions in "Tween"; DONE leads to "Arrived", LEAVE to "Away".</summary>
    static Fsm Tween(GameObject owner, params FsmStateAction[] actions)
    {
        var fsm = owner.AddComponent<PlayMakerFSM>().Fsm;
        fsm.AddState("Tween", actions);
        fsm.AddState("Arrived");
        fsm.AddState("Away");
        fsm.AddTransition("Tween", "DONE", "Arrived");
        fsm.AddTransition("Tween", "LEAVE", "Away");
        return fsm;
    }

    [Fact]
    public void MoveReachesDestinationOverDurationThenCompletes()
    {
        var o = new GameObject("mover");
        var fsm = Tween(o, new SimpleDOtweenMove { destination = new Vector3(4, 2, 0), duration = 1f, easeType = Enum(Ease.Linear), onComplete = Done });
        Engine.Run(0.5f);
        // The move is linear from the origin to x = 4 over one second, so at half a second x
        // should be near 2.
        Assert.InRange(o.transform.position.x, 1.6f, 2.2f);
        Assert.Equal("Tween", fsm.ActiveStateName);
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(4, 2, 0), o.transform.position);
        Assert.Equal("Arrived", fsm.ActiveStateName);
    }

    [Fact]
    public void SpeedBasedAndRelativeMoves()
    {
        var a = new GameObject("a");
        a.transform.position = new Vector3(1, 0, 0);
        var b = new GameObject("b");
        // With relative set, the destination is an offset from the start x = 1, so the end is x =
        // 4. With speedBased set, the 2 acts as units per second, so the 3-unit move takes 1.5 s
        // and x ≈ 1 + 2 * 1.2 = 3.4 at 1.2 s.
        var fa = Tween(a, new SimpleDOtweenMove { destination = new Vector3(3, 0, 0), duration = 2f, easeType = Enum(Ease.Linear), relative = true, speedBased = true, onComplete = Done });
        // Only the direction of (0, 5) is used: at speed 3 for the fixed 2 s the object travels 6
        // units up, about 3.6 by 1.2 s.
        var fb = Tween(b, new LinearMove { minTime = 2, maxTime = 2, speed = 3f, direction = new FsmVector2 { Value = new Vector2(0, 5) }, onComplete = Done });
        Engine.Run(1.2f);
        Assert.InRange(a.transform.position.x, 3f, 3.5f);
        Assert.InRange(b.transform.position.y, 3f, 3.7f);
        Engine.Run(1f);
        Assert.Equal(new Vector3(4, 0, 0), a.transform.position);
        Assert.Equal(new Vector3(0, 6, 0), b.transform.position);
        Assert.Equal("Arrived", fa.ActiveStateName);
        Assert.Equal("Arrived", fb.ActiveStateName);
    }

    [Fact]
    public void FadeLoopsYoyoThenCompletes()
    {
        var o = new GameObject("sprite");
        var sr = o.AddComponent<SpriteRenderer>();
        // Yoyo with two loops fades out over the first second and back in over the second, sending
        // DONE only after both.
        var fsm = Tween(o, new SimpleDOTweenFade { endValue = 0f, duration = 1f, easeType = Enum(Ease.Linear), loopType = Enum(LoopType.Yoyo), loops = 2, onComplete = Done });
        Engine.Run(1.02f);
        Assert.InRange(sr.color.a, 0f, 0.05f);
        Assert.Equal("Tween", fsm.ActiveStateName);
        Engine.Run(1.05f);
        Assert.Equal(1f, sr.color.a);
        Assert.Equal("Arrived", fsm.ActiveStateName);
    }

    [Fact]
    public void LeavingStateKillsTweenOnlyWhenStopWhenExit()
    {
        var stop = new GameObject("stop");
        var keep = new GameObject("keep");
        var fs = Tween(stop, new SimpleDOtweenMove { destination = new Vector3(4, 0, 0), duration = 1f, easeType = Enum(Ease.Linear), onComplete = Done });
        var fk = Tween(keep, new SimpleDOtweenMove { destination = new Vector3(4, 0, 0), duration = 1f, easeType = Enum(Ease.Linear), onComplete = Done, stopWhenExit = false });
        // Both tweens are halfway when LEAVE is sent. The stopped one must freeze where it was,
        // while the one with stopWhenExit false still reaches x = 4 after its state is gone.
        Engine.Run(0.5f);
        stop.GetComponent<PlayMakerFSM>().SendEvent("LEAVE");
        keep.GetComponent<PlayMakerFSM>().SendEvent("LEAVE");
        float x = stop.transform.position.x;
        Engine.Run(1f);
        Assert.Equal(x, stop.transform.position.x);
        Assert.Equal(4f, keep.transform.position.x);
        Assert.Equal("Away", fs.ActiveStateName);
    }

    [Fact]
    public void PunchAndShakesEndWhereTheyShouldThenComplete()
    {
        var punch = new GameObject("punch");
        var shake = new GameObject("shake");
        shake.transform.position = new Vector3(2, 2, 0);
        var quake = new GameObject("quake");
        // Punch and shake displace the object only while running and must end exactly at the scale
        // or position they started from.
        var fp = Tween(punch, new SimpleDOTweenPunchScale { duration = 1f, punch = Vector3.one, vibrato = 5, elasticity = 1f, onComplete = Done });
        var fs = Tween(shake, new SimpleDOTweenShake { duration = 1f, onComplete = Done });
        // Shake starts at the origin but is expected to finish at restorePos (7, 0, 0), not at its
        // starting point.
        Tween(quake, new Shake { duration = 1f, restorePos = new Vector3(7, 0, 0) });
        Engine.Run(0.3f);
        Assert.NotEqual(Vector3.one, punch.transform.localScale);
        Assert.NotEqual(new Vector3(2, 2, 0), shake.transform.position);
        Assert.NotEqual(Vector3.zero, quake.transform.position);
        Engine.Run(0.8f);
        Assert.Equal(Vector3.one, punch.transform.localScale);
        Assert.Equal(new Vector3(2, 2, 0), shake.transform.position);
        Assert.Equal(new Vector3(7, 0, 0), quake.transform.position);
        Assert.Equal("Arrived", fp.ActiveStateName);
        Assert.Equal("Arrived", fs.ActiveStateName);
    }

    [Fact]
    public void TweenFollowChasesMovingTarget()
    {
        var follower = new GameObject("follower");
        var target = new GameObject("target");
        // The follower tweens toward the target's position plus the offset over 0.5 s, and
        // restarts when the target moves.
        Tween(follower, new TweenFollow { targetObject = Var(target), offset = new Vector3(0, 1, 0), easeType = Enum(Ease.Linear), duration = 0.5f });
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(0, 1, 0), follower.transform.position);
        target.transform.position = new Vector3(3, 0, 0);
        // 0.2 s after the target jumps to x = 3 the follower should be partway, and by 0.7 s it
        // must sit at (3, 1, 0).
        Engine.Run(0.2f);
        Assert.InRange(follower.transform.position.x, 0.5f, 2.5f);
        Engine.Run(0.5f);
        Assert.Equal(new Vector3(3, 1, 0), follower.transform.position);

        // Leaving the state mid-chase stops the follower where it is.
        target.transform.position = new Vector3(6, 0, 0);
        Engine.Run(0.2f);
        follower.GetComponent<PlayMakerFSM>().SendEvent("LEAVE");
        var left = follower.transform.position;
        Engine.Run(0.5f);
        Assert.Equal(left, follower.transform.position);
    }

    [Fact]
    public void BalloonFloatBobsForever()
    {
        // Built inactive so the float settings are in place before the component starts its
        // bobbing.
        var balloon = Inactive("balloon", typeof(_BalloonFloat));
        var bob = balloon.GetComponent<_BalloonFloat>();
        bob.floatingY = 0.5f;
        bob.floatingDuration = 1;
        bob.minDelay = bob.maxDelay = 0.5f;
        balloon.transform.position = new Vector3(0, 3, 0);
        balloon.SetActive(true);
        Engine.Run(0.45f);
        Assert.Equal(3f, balloon.transform.position.y);   // still waiting out its delay
        // At 1.52 s the 0.5 s delay plus a 1 s rise has passed, so the balloon is at 3 + 0.5.
        Engine.Run(1.07f);
        Assert.Equal(3.5f, balloon.transform.position.y, 2);
        Engine.Run(1f);
        Assert.Equal(3f, balloon.transform.position.y, 2);
        // The timings imply one rise or fall per second after the first delay: down at 2.5 s, up
        // at 3.5 s, down at 4.5 s, up again at 5.5 s.
        Engine.Run(3f);
        Assert.Equal(3.5f, balloon.transform.position.y, 2);
    }

    [Fact]
    public void IndicatorSlidesAndKidIconScalesAtSpeed()
    {
        // Both kid nodes share one group, so pressing one returns the other's icon to normal
        // scale.
        var group = new GameObject("group").AddComponent<_SimpleGroup>();
        var a = new GameObject("a").AddComponent<_KidNode>();
        var b = new GameObject("b").AddComponent<_KidNode>();
        foreach (var n in new[] { a, b })
        {
            n.group = group.gameObject;
            n.iconTransform = new GameObject("icon").transform;
        }
        b.transform.position = new Vector3(6, 0, 0);
        var indicator = new GameObject("indicator").AddComponent<_GroupIndicator>();
        indicator.indicator = new GameObject("arrow").transform;
        indicator.slidingDuration = 1;

        a.OnPointerDown(null);
        Engine.Run(0.2f);
        Assert.Equal(Vector3.one * 2, a.iconTransform.localScale);   // sqrt(3) units at 10 a second
        // Pressing b shrinks a's icon back to one and grows b's, each reaching its target within
        // 0.5 s.
        b.OnPointerDown(null);
        indicator.Select(b.gameObject);
        Engine.Run(0.5f);
        Assert.Equal(Vector3.one, a.iconTransform.localScale);
        Assert.Equal(Vector3.one * 2, b.iconTransform.localScale);
        // The arrow slides from 0 to b's x = 6 over slidingDuration 1, so it is near 3 at half a
        // second and at 6 after 1.1 s.
        Assert.InRange(indicator.indicator.position.x, 2.5f, 3.1f);
        Engine.Run(0.6f);
        Assert.Equal(6f, indicator.indicator.position.x);
        // Selecting nothing hides the indicator by deactivating its object.
        indicator.Select(null);
        Assert.False(indicator.gameObject.activeSelf);
    }
}
