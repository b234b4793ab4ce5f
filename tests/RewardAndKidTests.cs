/*
 * Tests fuses, pop actions, collectable coins, the coin bank with its saved total and purchases,
 * kid pricing and selection, and the firecracker display group, all driven through hand-built
 * PlayMaker states and components on World's helpers. Steps builds FSMs with states "0", "1" and
 * onward, whose active state counts how many times an event arrived. Note logs which pooled clones
 * reached a state, so tests observe events without real game FSMs. Bank and Displays keep their
 * objects inactive until every reference is set. Engine.Restart between phases checks what
 * survives as saved data.
 */
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ID = _KidCenter.ID;
using FT = _FirecrackerCreator.Type;

public class RewardAndKidTests : World
{
    /// <summary>Notes the owner of the FSM that enters its state.</summary>
    class Note : FsmStateAction
    {
        /// <summary>
        /// Must be assigned before the state is entered.
        /// </summary>
        public List<GameObject> log;
        public override void OnEnter() { log.Add(Owner); }
    }

    /// <summary>
    /// Points an action at whatever object the variable holds when it runs, so an action can target
    /// a fuse created earlier in the same state.
    /// </summary>
    static FsmOwnerDefault Own(FsmGameObject v) { return new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = v }; }

    /// <summary>An FSM walking 0 → 1 → 2 … on each event of that name.</summary>
    static Fsm Steps(GameObject o, params string[] events)
    {
        // Creates states "0" to "n" for n events; with a repeated name such as GET, GET, the
        // active state counts arrivals up to n.
        var f = o.AddComponent<PlayMakerFSM>().Fsm;
        for (int i = 0; i <= events.Length; i++) f.AddState(i.ToString());
        for (int i = 0; i < events.Length; i++) f.AddTransition(i.ToString(), events[i], (i + 1).ToString());
        return f;
    }

    static _CoinCenter Bank()
    {
        // Built inactive so the board's text and animator are wired before the components first
        // enable; one frame runs before the bank is returned.
        var o = Inactive("bank", typeof(_CoinCenter), typeof(_CoinBoard), typeof(Text), typeof(Animator));
        var board = o.GetComponent<_CoinBoard>();
        board.text = o.GetComponent<Text>();
        board.animator = o.GetComponent<Animator>();
        o.GetComponent<_CoinCenter>().ui = board;
        o.SetActive(true);
        Engine.Frame();
        return o.GetComponent<_CoinCenter>();
    }

    static string Shown(_CoinCenter bank) { return bank.ui.text.text; }

    /// <summary>A _KidGroup with one node per kid; Kid01 is on the free list.</summary>
    static _KidGroup Kids(_CoinCenter bank, params (ID id, int cost)[] kids)
    {
        var free = new GameObject("free").AddComponent<_FreeKidList>();
        // Only Kid01 is free. Nodes are added as children in argument order, so Child(g, i) is the
        // i-th kid.
        free.list = new[] { ID.Kid01 };
        var g = new GameObject("kids").AddComponent<_KidGroup>();
        foreach (var (id, cost) in kids)
        {
            var n = new GameObject(id.ToString(), typeof(_KidNode), typeof(_KidPrice));
            var node = n.GetComponent<_KidNode>();
            node.group = g.gameObject;
            node.iconTransform = n.transform;
            var p = n.GetComponent<_KidPrice>();
            p.kid = id; p.cost = cost; p.coinCenter = bank; p.freeKidList = free;
            n.transform.parent = g.transform;
        }
        return g;
    }

    /// <summary>
    /// Returns the i-th child of a component's or object's transform.
    /// </summary>
    static GameObject Child(Component c, int i) { return c.transform.GetChild(i).gameObject; }
    static GameObject Child(GameObject o, int i) { return Child(o.transform, i); }

    [Fact]
    public void FuseIsPooledSizedHiddenAndBurnsDown()
    {
        var prefab = Prefab("fuse", typeof(_Fuse), typeof(ParticleSystem));
        var f = prefab.GetComponent<_Fuse>();
        f.spriteRender = prefab.GetComponent<SpriteRenderer>();
        f.sparks = prefab.GetComponent<ParticleSystem>();
        GamePool((_GamePool.Type.Fuse, prefab));
        var cracker = new GameObject("cracker");
        cracker.transform.position = new Vector3(10, 0, 0);
        var fuse = new FsmGameObject();
        // NewFuse parents the pooled fuse under the cracker at local (1, 2, 0), which is world
        // (11, 2, 0), tints it red and stores it in fuse; the length action then sets the sprite
        // width to 3.
        var fsm = RunState(cracker,
            new NewFuse { type = Enum(_GamePool.Type.Fuse), parent = Var(cracker), fusePos = new Vector3(1, 2, 0), storeFuse = fuse, color = Color.red },
            new SetFirecrackerFuseLength { fuse = Own(fuse), length = 3, speed = 2 });
        // RunState's state ends in Done; HIDE and EVENT_EXPLODE extend it to check hiding and the
        // explosion that the display triggers.
        fsm.AddState("Hidden", new HideFuse { fuse = Own(fuse) });
        fsm.AddState("Boom");
        fsm.AddTransition("Done", "HIDE", "Hidden");
        fsm.AddTransition("Hidden", "EVENT_EXPLODE", "Boom");
        Engine.Frame();
        var o = fuse.Value;
        var sprite = o.GetComponent<SpriteRenderer>();
        Assert.Same(cracker.transform, o.transform.parent);
        Assert.Equal(new Vector3(11, 2, 0), o.transform.position);
        Assert.Equal(Color.red, sprite.color);
        Assert.Equal(3, sprite.size.x);
        var sparks = o.GetComponent<ParticleSystem>();
        // Sparks are started by hand so HideFuse can be seen stopping them along with the sprite.
        sparks.Play();
        fsm.Event(new FsmEvent("HIDE"));
        Assert.False(sprite.enabled);
        Assert.False(sparks.isPlaying);

        var icon = new GameObject("icon").AddComponent<Image>();
        var display = new GameObject("display").AddComponent<_FirecrackerDisplay>();
        display.image = icon;
        display.relatedFirecracker = cracker;
        // Burning down sends EVENT_EXPLODE to the related cracker's FSM, moving it to Boom; within
        // 1.1 s the icon fades to alpha 0 and grows to scale 2.
        display.gameObject.SendMessage("OnFuseBurnDown");
        Assert.Equal("Boom", fsm.ActiveStateName);
        Engine.Run(1.1f);
        Assert.Equal(0, icon.color.a, 3);
        Assert.Equal(2, icon.transform.localScale.x, 3);
    }

    GameObject Popped(string name, List<GameObject> log)
    {
        var p = Prefab(name);
        // A clone logs itself only after receiving EVENT_RESTART and then EVENT_POP, so the log
        // lists objects in the order they were popped.
        var f = Steps(p, "EVENT_RESTART", "EVENT_POP");
        f.AddState("Noted", new Note { log = log });
        f.AddTransition("2", "FINISHED", "Noted");
        return p;
    }

    [Fact]
    public void PopActionsHandOutPooledObjectsOverTime()
    {
        var log = new List<GameObject>();
        GamePool((_GamePool.Type.Coin, Popped("coin", log)), (_GamePool.Type.PopCrackerBonus, Popped("bonus", log)),
            (_GamePool.Type.Firecracker, Popped("cracker", log)));
        var owner = new GameObject("balloon");
        owner.transform.position = new Vector3(5, 5, 0);
        var pop = new FsmEvent("EVENT_POP");
        var up = new Vector2(0, 1);
        // Each action pops its first object at once and the rest one per 0.5 s: 3 coins, 2 bonuses
        // and 1 cracker.
        var fsm = RunState(owner,
            new PopCoins { coins = 3, eventCoinPop = pop, interval = 0.5f, offset = up },
            new PopBonus { count = 2, poolType = Enum(_GamePool.Type.PopCrackerBonus), eventToBonus = pop, interval = 0.5f, offset = up },
            new PopFirecracker { firecrackers = 1, eventPop = pop, interval = 0.5f, offset = up });
        Engine.Frame();
        Assert.Equal(new[] { "coin", "bonus", "cracker" }, log.Select(o => o.name.Replace("(Clone)", "")));
        Engine.Run(0.5f);
        Engine.Run(0.5f);
        // After 1 s the second coin and bonus have come at 0.5 s and the third coin at 1 s; the
        // state has not finished yet.
        Assert.Equal(new[] { "coin", "bonus", "cracker", "coin", "bonus", "coin" }, log.Select(o => o.name.Replace("(Clone)", "")));
        Assert.Equal("State", fsm.ActiveStateName);
        // The state finishes only after a further interval and a frame. That yields six distinct
        // clones, each at the owner's (5, 5, 0) plus the (0, 1) offset.
        Engine.Run(0.5f);
        Engine.Frame();
        Assert.Equal("Done", fsm.ActiveStateName);
        Assert.Equal(6, log.Distinct().Count());
        Assert.All(log, o => Assert.Equal(new Vector3(5, 6, 0), o.transform.position));
    }

    /// <summary>A pooled coin that collects for an FSM walking on "GET", and a collider of that tag and layer.</summary>
    (_GamePool pool, GameObject coin, Fsm bank) CoinWorld()
    {
        var prefab = Prefab("coin", typeof(_Coin));
        var c = prefab.GetComponent<_Coin>();
        // Mask bit 8 selects layer 8; the recipient FSM steps once per GET, so its state name
        // counts payments up to 2.
        c.layer = 1 << 8;
        c.eventGetCoin = "GET";
        c.recipient = new GameObject("bank");
        var bank = Steps(c.recipient, "GET", "GET");
        var pool = GamePool((_GamePool.Type.Coin, prefab));
        var coin = pool.New(_GamePool.Type.Coin);
        // The deleter is how a collected coin returns itself to the pool.
        coin.GetComponent<_Coin>().deleter = o => pool.Delete(_GamePool.Type.Coin, o);
        Engine.Frame();
        return (pool, coin, bank);
    }

    static Collider2D Hit(string tag, int layer)
    {
        var o = new GameObject("hit") { tag = tag, layer = layer };
        return o.AddComponent<CircleCollider2D>();
    }

    [Fact]
    public void CoinHitByExplosionPaysJumpsFadesAndReturnsToPool()
    {
        var (pool, coin, bank) = CoinWorld();
        // An Explosion-tagged hit on layer 0 still pays, so the tag collects regardless of layer.
        coin.SendMessage("OnTriggerEnter2D", Hit("Explosion", 0));
        Assert.Equal("1", bank.ActiveStateName);
        // The coin jumps to about y 10 by 0.3 s. By 0.65 s it is back at 0, partly faded, and has
        // returned inactive to the pool.
        Engine.Run(0.3f);
        Assert.Equal(10, coin.transform.position.y, 1);
        Engine.Run(0.35f);
        Assert.Equal(0, coin.transform.position.y, 3);
        Assert.InRange(coin.GetComponent<SpriteRenderer>().color.a, 0.6f, 0.75f);
        Assert.False(coin.activeSelf);
        // Reuse brings the coin back opaque, and the earlier fade must not resume on it.
        Assert.Same(coin, pool.New(_GamePool.Type.Coin));
        Assert.Equal(1, coin.GetComponent<SpriteRenderer>().color.a);
        Engine.Run(0.5f);
        Assert.Equal(1, coin.GetComponent<SpriteRenderer>().color.a);   // the last fade does not go on
    }

    [Fact]
    public void CoinIsCollectedOnlyByLayerInMaskAndOnce()
    {
        var (_, coin, bank) = CoinWorld();
        coin.layer = 8;
        // Layer 9 is outside the mask, so this untagged collider does not pay.
        coin.SendMessage("OnTriggerEnter2D", Hit("Untagged", 9));
        Assert.Equal("0", bank.ActiveStateName);
        coin.SendMessage("OnTriggerEnter2D", Hit("Untagged", 8));
        // The layer 8 hit pays; the Explosion hit after it must not pay again, so the bank stays
        // at 1.
        coin.SendMessage("OnTriggerEnter2D", Hit("Explosion", 8));
        Assert.Equal("1", bank.ActiveStateName);
    }

    [Fact]
    public void CoinsAreSavedShownAndSpent()
    {
        var bank = Bank();
        Assert.Equal("0", Shown(bank));
        bank.AddCoins(30);
        // 12.9 is cut down to 12, so 30 + 12 shows 42, not 43; the action also finishes and sets
        // Pressed on the board's animator.
        var paid = RunState(bank.gameObject, new RewardedCoins { rewardedAmount = 12.9f, coinCenter = bank });
        Engine.Frame();
        Assert.Equal("42", Shown(bank));
        Assert.Equal("Done", paid.ActiveStateName);
        Assert.True(bank.ui.animator.GetBool("Pressed"));

        // After a restart the total is read back from storage.
        Engine.Restart();
        bank = Bank();
        Assert.Equal("42", Shown(bank));
        // An unaffordable Buy leaves 42 untouched, and Buy(40) leaves 2.
        Assert.False(bank.CanAfford(43));
        Assert.False(bank.Buy(43));
        Assert.True(bank.Buy(40));
        Assert.Equal("2", Shown(bank));

        // Built inactive so its sound list is set before it enables; the purchase plays that
        // sound's source.
        var sound = Inactive("sound");
        var manager = sound.AddComponent<_SoundManager>();
        manager.sounds = new[] { new _SoundManager.Sound { id = _SoundManager.ID.CoinsPurchased } };
        sound.SetActive(true);
        var purchase = new GameObject("shop").AddComponent<_CoinPurchase>();
        purchase.coinCenter = bank;
        purchase.coins = 100;
        purchase.sfx = _SoundManager.ID.CoinsPurchased;
        // A completed purchase adds 100 coins and plays the sound; a failed one logs exactly one
        // error and leaves the total at 102.
        purchase.OnPurchaseCompleted();
        Assert.Equal("102", Shown(bank));
        Assert.True(manager.sounds[0].source.isPlaying);
        purchase.OnPurchaseFailed();
        Assert.Single(errors);
        Engine.Restart();
        // The purchased total also survives a restart.
        Assert.Equal("102", Shown(Bank()));
    }

    [Fact]
    public void CoinTotalNeverGoesNegative()
    {
        var saved = new ES2Settings { tag = "Coins" };
        // A total of -5 is saved under the key and tag the bank reads, and it is loaded back as 0.
        ES2.Save(-5, "Kids", saved);
        var bank = Bank();
        Assert.Equal("0", Shown(bank));
        Assert.False(bank.CanAfford(1));
        bank.AddCoins(3);
        // Subtracting 10 from 3 clamps at 0, and 0 is what gets saved.
        bank.SubtractCoins(10);
        Assert.Equal("0", Shown(bank));
        Assert.Equal(0, ES2.Load<int>("Kids", saved));
    }

    [Fact]
    public void TappedKidIsBoughtThenChosen()
    {
        var bank = Bank();
        bank.AddCoins(15);
        // 15 coins; Kid01 is free and Kid02 costs 10.
        var g = Kids(bank, (ID.Kid01, 0), (ID.Kid02, 10));
        Child(g, 0).GetComponent<_KidNode>().OnPointerDown(null);
        Child(g, 1).GetComponent<_KidNode>().OnPointerDown(null);
        // The last tapped node becomes the selection; over 0.5 s it grows to scale 2 while the
        // other returns to 1.
        Assert.Same(Child(g, 1), g.CurrentSelection);
        Engine.Run(0.5f);
        Assert.Equal(1, Child(g, 0).transform.localScale.x, 3);
        Assert.Equal(2, Child(g, 1).transform.localScale.x, 3);

        var btn = new GameObject("btn", typeof(Text)).AddComponent<_KidSelectionButton>();
        btn.kidGroup = g;
        btn.textObject = btn.GetComponent<Text>();
        var ui = new GameObject("dialog").AddComponent<PlayMakerFSM>().Fsm;
        ui.AddState("Idle");
        // Confirm either buys the selection and then refreshes the button, or, once the kid is
        // owned, dismisses the dialog.
        ui.AddState("Confirm", new KidSelectionConfirm { kidGroup = Var(g.gameObject), dismiss = new FsmEvent("DISMISS") });
        ui.AddState("Refresh", new RefreshSelectionButtton { button = btn });
        ui.AddState("Closed");
        ui.AddTransition("Idle", "CONFIRM", "Confirm");
        ui.AddTransition("Idle", "REFRESH", "Refresh");
        ui.AddTransition("Confirm", "FINISHED", "Refresh");
        ui.AddTransition("Confirm", "DISMISS", "Closed");
        ui.AddTransition("Refresh", "FINISHED", "Idle");
        Engine.Frame();
        // An unowned kid's button shows its price.
        ui.Event(new FsmEvent("REFRESH"));
        Assert.Equal("10", btn.textObject.text);
        // The first confirm buys Kid02: 15 - 10 = 5, the button reads Owned, and nothing is stored
        // under SELECTED yet.
        ui.Event(new FsmEvent("CONFIRM"));
        Assert.Equal("5", Shown(bank));
        Assert.Equal("Owned", btn.textObject.text);
        Assert.Equal(-1, PlayerPrefs.GetInt("SELECTED", -1));
        // The second confirm only stores Kid02 as selected and closes the dialog, charging
        // nothing.
        ui.Event(new FsmEvent("CONFIRM"));
        Assert.Equal("Closed", ui.ActiveStateName);
        Assert.Equal((int)ID.Kid02, PlayerPrefs.GetInt("SELECTED"));
        Assert.Equal("5", Shown(bank));
    }

    [Fact]
    public void KidIsPaidWhenFreeOrBoughtAndStaysPaid()
    {
        var bank = Bank();
        bank.AddCoins(5);
        var g = Kids(bank, (ID.Kid01, 50), (ID.Kid02, 10));
        // Kid01 counts as paid despite its cost of 50 because it is on the free list; Kid02 at 10
        // is not paid.
        var free = Child(g, 0).GetComponent<_KidPrice>();
        var price = Child(g, 1).GetComponent<_KidPrice>();
        Assert.True(free.Payed);
        Assert.False(price.Payed);
        // With 5 coins the purchase fails and leaves the total alone; at 10 it succeeds and spends
        // all of it.
        price.Purchase();
        Assert.False(price.Payed);
        Assert.Equal("5", Shown(bank));
        bank.AddCoins(5);
        price.Purchase();
        Assert.True(price.Payed);
        Assert.Equal("0", Shown(bank));

        Engine.Restart();
        // After a restart a new group still sees Kid02 as paid, while Kid04 was never bought.
        g = Kids(Bank(), (ID.Kid02, 10), (ID.Kid04, 10));
        Assert.True(Child(g, 0).GetComponent<_KidPrice>().Payed);
        Assert.False(Child(g, 1).GetComponent<_KidPrice>().Payed);
    }

    [Fact]
    public void SavedKidIsSelectedAndDressed()
    {
        // No bank is passed, and every kid costs 0.
        var g = Kids(null, (ID.Kid01, 0), (ID.Kid02, 0), (ID.Kid04, 0));
        var looks = new[] { new RuntimeAnimatorController(), new RuntimeAnimatorController() };
        var creator = new GameObject("creator").AddComponent<_KidCreator>();
        creator.kidPrefab = Prefab("kid", typeof(Animator));
        creator.kids = new[] { new _KidCreator.KidInfo { kid = ID.Kid01, animator = looks[0] }, new _KidCreator.KidInfo { kid = ID.Kid02, animator = looks[1] } };
        var kid = new GameObject("kid", typeof(Animator));
        var type = new FsmEnum();
        var menu = new GameObject("menu");
        // SelectKid, ReadCurKidType and ChangeKid run in order in one state, so the type read back
        // is applied to the kid's animator; AGAIN reruns all three.
        var fsm = RunState(menu, new SelectKid { kidGroup = g }, new ReadCurKidType { storeKidType = type },
            new ChangeKid { kidType = type, kid = Var(kid), kidCreator = creator });
        fsm.AddTransition("Done", "AGAIN", "State");
        Engine.Frame();
        // With nothing saved, the third node is selected, Kid01 is read back and the kid wears
        // Kid01's controller.
        Assert.Same(Child(g, 2), g.CurrentSelection);
        Assert.Equal(ID.Kid01, type.Value);
        Assert.Same(looks[0], kid.GetComponent<Animator>().runtimeAnimatorController);

        // Saving Kid02 and rerunning selects the second node and dresses the kid as Kid02.
        PlayerPrefs.SetInt("SELECTED", (int)ID.Kid02);
        fsm.Event(new FsmEvent("AGAIN"));
        Assert.Same(Child(g, 1), g.CurrentSelection);
        Assert.Same(looks[1], kid.GetComponent<Animator>().runtimeAnimatorController);
        Assert.Same(looks[1], creator.Create(ID.Kid02).GetComponent<Animator>().runtimeAnimatorController);
        // A kid with no entry in the creator's list gets no controller.
        Assert.Null(creator.Create(ID.Kid10).GetComponent<Animator>().runtimeAnimatorController);

        // _DefaultSelectKid moves the selection to the saved Kid02 after a frame; selecting an id
        // with no node leaves nothing selected.
        g.Select(ID.Kid04);
        new GameObject("default").AddComponent<_DefaultSelectKid>().kidGroup = g.gameObject;
        Engine.Frame();
        Assert.Same(Child(g, 1), g.CurrentSelection);
        g.Select(ID.Viking);
        Assert.Null(g.CurrentSelection);

        var center = new GameObject("center").AddComponent<_KidCenter>();
        center.kids = new[] { new _KidCenter.KidInfo { id = ID.Kid02, prefab = creator.kidPrefab } };
        // Looks up the prefab by id; an id absent from kids gives null.
        Assert.Same(creator.kidPrefab, center.Prefab(ID.Kid02));
        Assert.Null(center.Prefab(ID.Kid01));
    }

    /// <summary>Three display nodes at x = 0, 2, 4 under a root, each FSM walking on "GLOW"; the group with its case and indicator.</summary>
    static (_DisplayGroup group, _DisplayCase cases, GameObject root) Displays()
    {
        var root = new GameObject("displays");
        // Stays inactive until its case and indicator are wired.
        var o = Inactive("group");
        foreach (var t in new[] { FT.SimpleCracker, FT.RocketCracker, FT.BombCracker })
        {
            var n = new GameObject(t.ToString()).AddComponent<_DisplayNode>();
            n.type = t;
            n.group = o;
            n.transform.position = new Vector3(2 * (int)t, 0, 0);
            n.transform.parent = root.transform;
            Steps(n.gameObject, "GLOW");
        }
        var ind = new GameObject("indicator").AddComponent<_GroupIndicator>();
        ind.indicator = ind.transform;
        // The indicator slides to a new selection over 0.5 s.
        ind.slidingDuration = 0.5f;
        var cases = o.AddComponent<_DisplayCase>();
        cases.root = root;
        var group = o.AddComponent<_DisplayGroup>();
        group.displayCase = cases;
        group.indicator = ind;
        o.SetActive(true);
        Engine.Frame();
        return (group, cases, root);
    }

    [Fact]
    public void TappedDisplayBecomesCurrentAndIndicatorSlidesUnderIt()
    {
        var (group, _, root) = Displays();
        // The first node starts selected.
        Assert.Same(Child(root, 0), group.CurrentSelection);
        Child(root, 1).GetComponent<_DisplayNode>().OnPointerDown(null);
        var type = new FsmEnum();
        // GetCurrentFirecrackerType reads the tapped RocketCracker, and SendEventToDisplays sends
        // GLOW to all three node FSMs.
        RunState(new GameObject("fsm"), new GetCurrentFirecrackerType { displayGroup = Var(group.gameObject), storeType = type },
            new SendEventToDisplays { displayCase = Var(group.gameObject), sendEvent = new FsmEvent("GLOW") });
        Engine.Run(0.25f);
        Assert.Equal(FT.RocketCracker, type.Value);
        for (int i = 0; i < 3; i++) Assert.Equal("1", Child(root, i).GetComponent<PlayMakerFSM>().Fsm.ActiveStateName);
        // Halfway through the 0.5 s slide from x 0 to 2 the indicator is near 1; at 0.55 s it
        // rests at 2.
        Assert.InRange(group.indicator.transform.position.x, 0.8f, 1.2f);
        Engine.Run(0.3f);
        Assert.Equal(2, group.indicator.transform.position.x, 3);
        // RefreshIndicatorPosition snaps straight to the node's new x of 3 without sliding.
        Child(root, 1).transform.position = new Vector3(3, 0, 0);
        group.RefreshIndicatorPosition();
        Assert.Equal(3, group.indicator.transform.position.x, 3);
    }

    [Fact]
    public void DisplayLookupsAndEmptySelectionFallBack()
    {
        var (group, cases, root) = Displays();
        // ChildIndexOf gives -1 for an object that is not one of root's children. SafeIndex clamps
        // 9 to 2 and -3 to 0, and ChildAtIndex(3) is past the end, so it gives null.
        Assert.Equal(2, cases.ChildIndexOf(Child(root, 2)));
        Assert.Equal(-1, cases.ChildIndexOf(root));
        Assert.Same(Child(root, 2), cases.ChildAtIndex(cases.SafeIndex(9)));
        Assert.Same(Child(root, 0), cases.ChildAtIndex(cases.SafeIndex(-3)));
        Assert.Null(cases.ChildAtIndex(3));
        // Selecting PopCracker, a type with no node, keeps BombCracker selected.
        group.Select(FT.BombCracker);
        group.Select(FT.PopCracker);
        Assert.Equal(FT.BombCracker, group.CurrentType());
        // Clearing the selection makes CurrentType fall back to SimpleCracker and hides the
        // indicator.
        group.Select((GameObject)null);
        Assert.Equal(FT.SimpleCracker, group.CurrentType());
        Assert.False(group.indicator.gameObject.activeSelf);
    }
}
