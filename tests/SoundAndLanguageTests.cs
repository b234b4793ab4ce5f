/*
 * Tests the sound manager and the multilingual UI by running PlayMaker actions in one-state FSMs
 * built by the base class's RunState. Sounds and Src build a manager and find the AudioSource each
 * sound entry received, and Do runs one action for a single frame. Menu builds a label with a
 * child image, both multilingual, and fills the shared sprite fields that the language tests
 * compare by reference. So Menu must run before those fields are read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ID = _SoundManager.ID;
using Lan = UnityEngine.SystemLanguage;

public class SoundAndLanguageTests : World
{
    /// <summary>
    /// The sounds array is set while the object is inactive, so the manager already has it when it
    /// wakes. The first test expects one AudioSource per entry after activation.
    /// </summary>
    static _SoundManager Sounds(params _SoundManager.Sound[] sounds)
    {
        var o = Inactive("sounds");
        var m = o.AddComponent<_SoundManager>();
        m.sounds = sounds;
        o.SetActive(true);
        return m;
    }

    /// <summary>
    /// Every sound gets volume 0.5, which the first test checks on the created source.
    /// </summary>
    static _SoundManager.Sound S(ID id, bool pausable = true, bool loop = false)
    {
        return new _SoundManager.Sound { id = id, clip = new AudioClip(), pausable = pausable, loop = loop, volume = 0.5f };
    }

    /// <summary>
    /// Callers pass only ids they gave to Sounds.
    /// </summary>
    static AudioSource Src(_SoundManager m, ID id) { return Array.Find(m.sounds, s => s.id == id).source; }

    /// <summary>Runs the action in a state of its own FSM for one frame.</summary>
    static Fsm Do(FsmStateAction action)
    {
        // The returned FSM lets a test drive the state later, as the first test does to leave the
        // looping state.
        var fsm = RunState(new GameObject("fsm"), action);
        Engine.Frame();
        return fsm;
    }

    [Fact]
    public void SoundsPlayPauseStopAndMute()
    {
        var m = Sounds(S(ID.Click), S(ID.BGM, pausable: false, loop: true));
        var click = Src(m, ID.Click);
        var bgm = Src(m, ID.BGM);
        Assert.Equal(2, m.GetComponents<AudioSource>().Length);
        Assert.True(bgm.loop && !click.loop);
        Assert.Equal(0.5f, click.volume);

        // The test expects the button's onClick to play the sound whose id it is given.
        var button = new GameObject("button").AddComponent<_SoundButton>();
        button.id = ID.Click;
        Engine.Frame();
        button.GetComponent<Button>().onClick.Invoke();
        Assert.True(click.isPlaying);

        // The looping FSM is kept so that, further down, leaving its state can be checked to stop
        // the BGM.
        var loop = Do(new SoundManagerPlayLoop { soundType = Enum(ID.BGM) });
        Assert.True(bgm.isPlaying);
        // BGM was built with pausable false, so pausing stops only the click.
        Do(new PauseSounds());
        Assert.False(click.isPlaying);
        Assert.True(bgm.isPlaying);
        Do(new UnPauseSounds());
        Assert.True(click.isPlaying);
        Do(new SoundManagerStop { soundType = Enum(ID.Click) });
        Assert.False(click.isPlaying);
        // stopWhenExit is false so the click keeps playing after this state finishes.
        Do(new SoundManagerPlay { soundType = Enum(ID.Click), stopWhenExit = false });
        Assert.True(click.isPlaying);
        // Firing LEAVE moves the FSM out of "State", and the test expects exit to stop the loop.
        loop.AddTransition("State", "LEAVE", "Done");
        loop.Event(new FsmEvent("LEAVE"));
        Assert.False(bgm.isPlaying);

        var listener = new GameObject("ears").AddComponent<AudioListener>();
        Do(new MuteSounds { listener = listener, mute = true });
        Assert.False(listener.enabled);
        Do(new MuteSounds { listener = listener, mute = false });
        Assert.True(listener.enabled);
        m.MuteAll();
        Assert.True(click.mute && bgm.mute);
        m.MuteAll(false);
        Assert.False(click.mute || bgm.mute);
        Assert.Empty(warnings);
    }

    [Fact]
    public void UnknownSoundOnlyWarnsAndSecondManagerRemovesItself()
    {
        var m = Sounds(S(ID.Click));
        Do(new SoundManagerPlay { soundType = Enum(ID.Win) });
        // One unknown id is expected to log the same warning exactly twice and no error.
        Assert.Equal(new[] { "Sound: Win not found.", "Sound: Win not found." }, warnings);
        Assert.Empty(errors);

        var second = Inactive("second");
        second.AddComponent<_SoundManager>().sounds = new[] { S(ID.Win) };
        second.SetActive(true);
        // Unity's overloaded == reports a destroyed object as null, so the second manager's whole
        // object must have been destroyed, leaving the first as the singleton.
        Assert.True(second == null);
        Assert.Same(m, MonoSingleton<_SoundManager>.Instance);
        Do(new SoundManagerPlay { soundType = Enum(ID.Click), stopWhenExit = false });
        Assert.True(Src(m, ID.Click).isPlaying);
    }

    [Fact]
    public void RandomSoundIdsStayInsideFromTo()
    {
        var m = Sounds(S(ID.Laugh01), S(ID.Laugh02), S(ID.Laugh03));
        var seen = new HashSet<ID>();
        // With the random seed fixed at 7 by the base class, 40 draws are enough to hit each of
        // the three registered ids.
        for (int i = 0; i < 40; i++)
        {
            var id = new FsmEnum();
            Do(new SoundManagerRandomID { fromID = Enum(ID.Laugh01), toID = Enum(ID.Cry01), storeID = id });
            seen.Add((ID)id.Value);
        }
        // The expected set is exactly the three Laugh ids, so Cry01 itself is never stored.
        Assert.Equal(new[] { ID.Laugh01, ID.Laugh02, ID.Laugh03 }, seen.OrderBy(x => x));

        var store = new FsmEnum();
        Do(new SoundManagerRandomPlay { fromID = Enum(ID.Laugh01), toID = Enum(ID.Cry01), storeID = store, stopWhenExit = false });
        // Only the sound whose id was stored may be playing.
        Assert.All(m.sounds, s => Assert.Equal(s.id == (ID)store.Value, s.source.isPlaying));
    }

    /// <summary>
    /// Sprites are compared with Assert.Same, so they must be these exact instances.
    /// </summary>
    Sprite fallback, french, chinese;

    /// <summary>A multilingual text under the parent, with a multilingual image (inactive) under the text.</summary>
    GameObject Menu(out Text text, out Image image)
    {
        // Each sprite gets a different size, so the three are separate objects.
        fallback = Engine.BlankSprite(1, 1);
        french = Engine.BlankSprite(2, 1);
        chinese = Engine.BlankSprite(1, 2);
        var root = new GameObject("menu");
        var t = new GameObject("label").AddComponent<_MultilanUIText>();
        t.transform.parent = root.transform;
        var texts = t.GetComponent<_MultilanTexts>();
        texts.defaultText = "Play";
        texts.texts = new[] { new _MultilanTexts.LanInfo { language = Lan.French, text = "Jouer" },
            new _MultilanTexts.LanInfo { language = Lan.ChineseSimplified, text = "开始" } };
        var i = new GameObject("picture").AddComponent<_MultilanUIImage>();
        i.transform.parent = t.transform;
        // The image starts inactive, yet the first language test still expects its sprite to
        // change.
        i.gameObject.SetActive(false);
        var sprites = i.GetComponent<_MultilanSprites>();
        sprites.defaultSprite = fallback;
        sprites.sprites = new[] { new _MultilanSprites.LanInfo { language = Lan.French, sprite = french },
            new _MultilanSprites.LanInfo { language = Lan.ChineseSimplified, sprite = chinese } };
        text = t.GetComponent<Text>();
        image = i.GetComponent<Image>();
        return root;
    }

    [Fact]
    public void SavedLanguageIsRemappedAndRedrawsTheHierarchy()
    {
        // The saved choice must survive the restart, so PlayerPrefs are saved before it.
        Do(new SavePlayerPrefLanguage { language = Enum(Lan.Chinese) });
        PlayerPrefs.Save();
        Engine.Restart();

        var root = Menu(out var text, out var image);
        var logs = new List<string>();
        // Log messages are captured to check what DebugLogLanguageName prints.
        Application.LogCallback log = (m, s, t) => logs.Add(m);
        Application.logMessageReceived += log;
        var lan = new FsmEnum();
        var shown = new FsmEnum();
        // Four actions run in order: load Chinese into lan, remap it to ChineseSimplified into
        // shown, refresh the UI under root, then log the result.
        RunState(root, new LoadPlayerPrefLanguage { defaultLan = Enum(Lan.English), storeLanguage = lan },
            new RemapLanguage { language = lan, from = new[] { Enum(Lan.French), Enum(Lan.Chinese) },
                to = new[] { Enum(Lan.French), Enum(Lan.ChineseSimplified) }, storeLanguage = shown },
            new RefreshChildrenUILanguage { gameObject = new FsmOwnerDefault(), language = shown },
            new DebugLogLanguageName { language = shown });
        Engine.Frame();
        Application.logMessageReceived -= log;
        Assert.Equal(Lan.Chinese, lan.Value);
        Assert.Equal(Lan.ChineseSimplified, shown.Value);
        Assert.Equal("开始", text.text);
        Assert.Same(chinese, image.sprite);
        Assert.Contains("DebugLogLanguageName: ChineseSimplified", logs);
    }

    [Fact]
    public void UnknownLanguageFallsBackToDefault()
    {
        Menu(out var text, out var image);
        var lan = new FsmEnum();
        var shown = new FsmEnum();
        // This test saves nothing, so loading yields the German default. The remap table has no
        // German entry, so the expected value passes through unchanged.
        RunState(text.gameObject, new LoadPlayerPrefLanguage { defaultLan = Enum(Lan.German), storeLanguage = lan },
            new RemapLanguage { language = lan, from = new[] { Enum(Lan.Chinese) }, to = new[] { Enum(Lan.ChineseSimplified) }, storeLanguage = shown },
            new RefreshChildrenUILanguage { gameObject = new FsmOwnerDefault(), language = shown });
        Engine.Frame();
        Assert.Equal(Lan.German, lan.Value);
        Assert.Equal(Lan.German, shown.Value);
        Assert.Equal("Play", text.text);
        Assert.Same(fallback, image.sprite);
        image.gameObject.SetActive(true);
        // The FSM is expected to still be in "State" after one frame, so this action does not send
        // FINISHED.
        var one = RunState(image.gameObject, new RefreshUIImageLanguage { uiImage = new FsmOwnerDefault(), language = Enum(Lan.French) });
        Engine.Frame();
        Assert.Same(french, image.sprite);
        Assert.Equal("State", one.ActiveStateName);

        // The Sys methods are expected to follow the UI culture: fr-FR picks the French entries
        // and de-DE, with no entry, gets the default. The culture is restored in finally so later
        // tests are not affected.
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            Assert.Equal("Jouer", text.GetComponent<_MultilanTexts>().SysLanText());
            Assert.Same(french, image.GetComponent<_MultilanSprites>().SysLanSprite());
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            Assert.Same(fallback, image.GetComponent<_MultilanSprites>().SysLanSprite());
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }
}
