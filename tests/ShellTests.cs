/*
 * Tests for the general-purpose FSM actions, the enemy and fellow creators and lists, scene
 * restart, canvas scaling and the credits button. Value actions are run together in one state and
 * then checked. Each action should write its result, and a missing target should be skipped
 * without blocking the state from finishing. Other tests drive scenes or the engine clock and read
 * back positions, names, FSM states and UI text.
 */
using System.Collections.Generic;
using System.Reflection;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShellTests : World
{
    [Fact]
    public void ValueActionsWriteTheirResultsAndFinish()
    {
        var parent = new GameObject("parent");
        parent.transform.position = new Vector3(10, 0, 0);
        var child = new GameObject("child");
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = new Vector3(1, 2, 3);
        var second = new GameObject("second");
        second.transform.SetParent(parent.transform);
        var ui = new GameObject("ui", typeof(RectTransform), typeof(SpriteRenderer), typeof(Text));
        var other = new GameObject("other");
        var sprite = Engine.BlankSprite(1, 1);
        FsmGameObject a = Var(child), b = Var(other);
        var delta = new FsmVector3();
        FsmString words = "";

        // The actions run in list order, so SetRelativePosition places other before
        // SetTrasformScale changes the parent's scale.
        var fsm = RunState(new GameObject("fsm"),
            new SetLocalPositionX { target = Target(child), x = 5f },
            new SetRectTransformAnchoredPosition { target = Target(ui), anchoredPosition = new FsmVector2 { Value = new Vector2(3, 4) } },
            new SetRelativePosition { target = Target(other), relative = Target(parent), offset = new Vector3(0, 1, 0) },
            new SetSilbingIndex { target = Target(second), index = 0 },
            new SetSprite { gameObject = Target(ui), sprite = sprite },
            new SetSpriteRendererColor { gameObject = Target(ui), color = Color.red },
            new SetText { textObject = ui.GetComponent<Text>(), text = "Hello" },
            new SetTrasformScale { target = Target(parent), scale = new Vector3(2, 3, 1) },
            new PositionSubtract { gameObject = Target(parent), targetObject = Var(ui), storeResult = delta },
            new SwapGameObjects { A = a, B = b },
            new IntToString { intVariable = 7, prefix = "x", surfix = "!", storeString = words });
        Engine.Frame();

        Assert.Equal("Done", fsm.ActiveStateName);
        // Only x changes: the local position (1, 2, 3) becomes (5, 2, 3).
        Assert.Equal(new Vector3(5, 2, 3), child.transform.localPosition);
        Assert.Equal(new Vector2(3, 4), ui.GetComponent<RectTransform>().anchoredPosition);
        // other lands at the parent's position plus the offset: (10, 0, 0) + (0, 1, 0).
        Assert.Equal(new Vector3(10, 1, 0), other.transform.position);
        Assert.Equal(0, second.transform.GetSiblingIndex());
        Assert.Same(sprite, ui.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(Color.red, ui.GetComponent<SpriteRenderer>().color);
        Assert.Equal("Hello", ui.GetComponent<Text>().text);
        Assert.Equal(new Vector3(2, 3, 1), parent.transform.localScale);
        // The result is targetObject minus gameObject: ui sits at its anchored (3, 4, 0), and the
        // parent is at (10, 0, 0), so the result is (-7, 4, 0).
        Assert.Equal(new Vector3(-7, 4, 0), delta.Value);
        Assert.Same(other, a.Value);
        Assert.Same(child, b.Value);
        // The prefix, the number and the suffix are joined in that order: "x" + 7 + "!".
        Assert.Equal("x7!", words.Value);
    }

    [Fact]
    public void ValueActionsSkipMissingTargetsAndStillFinish()
    {
        var plain = new GameObject("plain");
        plain.transform.position = new Vector3(1, 1, 0);
        var delta = new FsmVector3 { Value = Vector3.one };
        // Each action gets a target it cannot use. These are a plain object where a RectTransform
        // is needed, a null relative object, and no game objects for the subtraction. The state
        // must still reach Done with nothing changed.
        var fsm = RunState(plain,
            new SetLocalPositionX { target = Target(plain), x = 5f, rectTransform = true },
            new SetRectTransformAnchoredPosition { target = Target(plain), anchoredPosition = new FsmVector2 { Value = new Vector2(3, 4) } },
            new SetRelativePosition { target = Target(plain), relative = Target(null), offset = Vector3.zero },
            new PositionSubtract { targetObject = new FsmGameObject(), storeResult = delta });
        Engine.Frame();

        Assert.Equal("Done", fsm.ActiveStateName);
        Assert.Equal(new Vector3(1, 1, 0), plain.transform.position);
        Assert.Equal(Vector3.one, delta.Value);
    }

    [Fact]
    public void CreatorsInstantiateTheTypesPrefabAndListsReachEveryMember()
    {
        // Each creator loads the prefab for a type from the paths registered here and instantiates
        // it, so the clones are named after the prefabs.
        Engine.AddResource("Prefabs/K1", Prefab("dog"));
        Engine.AddResource("Prefabs/K2", Prefab("goose"));
        var fellowPrefab = Prefab("fellow", typeof(Animator));
        Engine.AddResource("Prefabs/Fellow", fellowPrefab);
        var enemyCreator = new GameObject("enemies").AddComponent<_EnemyCreator>();
        var fellowCreator = new GameObject("fellows").AddComponent<_FellowCreator>();

        var goose = enemyCreator.Create(_EnemyCreator.Type.Goose);
        Assert.Equal("goose(Clone)", goose.name);
        Assert.True(goose.activeInHierarchy);
        Assert.Equal("dog(Clone)", enemyCreator.Create(_EnemyCreator.Type.Dog).name);
        // Goat has no prefab of its own here and is expected to come out as the dog clone.
        Assert.Equal("dog(Clone)", enemyCreator.Create(_EnemyCreator.Type.Goat).name);
        var fellow = fellowCreator.Create(_FellowCreator.Type.K2);
        Assert.NotSame(fellowPrefab, fellow);
        // The fellow type is passed on through the Animator integer "Type", which is 1 for K2.
        Assert.Equal(1, fellow.GetComponent<Animator>().GetInteger("Type"));

        var enemies = new Enemies();
        var fellows = new Fellows();
        var fsms = new List<Fsm>();
        foreach (var o in new[] { goose, fellow })
        {
            var fsm = o.AddComponent<PlayMakerFSM>().Fsm;
            fsm.AddState("Idle");
            fsm.AddState("Hit");
            fsm.AddTransition("Idle", "EVENT_BLAST", "Hit");
            fsms.Add(fsm);
        }
        enemies.Add(goose);
        // An object without an FSM is in the list to check that sending to all members skips it
        // without failing.
        enemies.Add(new GameObject("no fsm"));
        fellows.AddFellow(fellow);
        Engine.Frame();
        enemies.SendMessageToAll(new FsmEvent("EVENT_BLAST"));
        Assert.Equal("Hit", fsms[0].ActiveStateName);
        // The enemy list's broadcast must not reach the fellow, which only changes state when the
        // fellows list sends.
        Assert.Equal("Idle", fsms[1].ActiveStateName);
        fellows.SendMessageToAll(new FsmEvent("EVENT_BLAST"));
        Assert.Equal("Hit", fsms[1].ActiveStateName);
        // The count includes the object without an FSM.
        Assert.Equal(2, enemies.Count());
    }

    [Fact]
    public void RestartRebuildsSceneAndKeptObjectSurvivesOnce()
    {
        // A new process starts with the flag clear; this is the one test that relies on it.
        typeof(_DontDestroyOnLoad).GetField("loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // The scene builder runs on each load, so every list gains one entry per load of "Game".
        var keepers = new List<GameObject>();
        var levels = new List<GameObject>();
        Button button = null;
        Engine.AddScene("Game", () =>
        {
            keepers.Add(new GameObject("music", typeof(_DontDestroyOnLoad)));
            levels.Add(new GameObject("level"));
            button = new GameObject("restart", typeof(Button), typeof(RestartGame)).GetComponent<Button>();
            button.onClick.AddListener(button.GetComponent<RestartGame>().Restart);
        });
        SceneManager.LoadScene("Game");
        Engine.Frame();
        // Clicking restart reloads "Game" in place of the current scene.
        button.onClick.Invoke();
        Engine.Frame();

        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal(2, levels.Count);
        // The first level was destroyed by the reload, so Unity's equality check treats it as
        // null.
        Assert.True(levels[0] == null);
        Assert.True(levels[1] != null);
        // The first music object is kept across the reload, and the copy made by the second load
        // is the one destroyed, so only one stays.
        Assert.True(keepers[0] != null);
        Assert.True(keepers[1] == null);
    }

    [Fact]
    public void CanvasScaleFollowsScreenHeightAndCameraSize()
    {
        var camera = new GameObject("camera").AddComponent<Camera>();
        var scaler = Inactive("canvas", typeof(Canvas), typeof(_AutoScaleCanvas)).GetComponent<_AutoScaleCanvas>();
        scaler._camera = camera;
        scaler.canvas = scaler.GetComponent<Canvas>();
        scaler.gameObject.SetActive(true);
        Engine.Frame();
        // The second check fits screen height over twice the orthographic size: 600 / (2 * 3) =
        // 100.
        Assert.Equal(108f, scaler.canvas.scaleFactor, 3);
        Screen.SetResolution(800, 600, true);
        camera.orthographicSize = 3;
        Engine.Frame();
        Assert.Equal(100f, scaler.canvas.scaleFactor, 3);
    }

    [Fact]
    public void CreditsButtonTurnsToQuitWhilePlaying()
    {
        var o = Inactive("credits", typeof(_CreditsButton), typeof(Image), typeof(Text));
        var button = o.GetComponent<_CreditsButton>();
        button.iconObject = o.GetComponent<Image>();
        button.textObject = o.GetComponent<Text>();
        button.spriteQuit = Engine.BlankSprite(1, 1);
        button.spriteCredits = Engine.BlankSprite(1, 1);
        o.SetActive(true);
        Engine.Frame();
        // Until a global IsPlaying exists, the button treats the game as not playing.
        Assert.Equal("Credits", button.textObject.text);   // no IsPlaying yet: not playing

        var playing = FsmVariables.GlobalVariables.Add(new FsmBool { Name = "IsPlaying", Value = true });
        // The text and sprite follow the global within 0.35 s of engine time, so the button keeps
        // rechecking it after start.
        Engine.Run(0.35f);
        Assert.Equal("Quit", button.textObject.text);
        Assert.Same(button.spriteQuit, button.iconObject.sprite);
        playing.Value = false;
        Engine.Run(0.35f);
        Assert.Equal("Credits", button.textObject.text);
        Assert.Same(button.spriteCredits, button.iconObject.sprite);
    }
}
