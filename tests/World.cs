using System;
using System.Collections.Generic;
using System.IO;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the engine stand-in's restart, with its own save folder, and gathers the
/// warnings and errors the game logs.
/// </summary>
public abstract class World : IDisposable
{
    protected readonly List<string> warnings = new List<string>();
    protected readonly List<string> errors = new List<string>();
    readonly string saves = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected World()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saves);
        Engine.Restart();
        UnityEngine.Random.InitState(7);
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Engine.Restart();
        if (Directory.Exists(saves)) Directory.Delete(saves, true);
    }

    void OnLog(string text, string stackTrace, LogType type)
    {
        if (type == LogType.Warning) warnings.Add(text);
        else if (type == LogType.Error) errors.Add(text);
    }

    /// <summary>An inactive object, so the test can set fields as the inspector would before it wakes.</summary>
    protected static GameObject Inactive(string name, params Type[] components)
    {
        var o = new GameObject(name);
        o.SetActive(false);
        foreach (var t in components) o.AddComponent(t);
        return o;
    }

    /// <summary>A PlayMakerFSM with one state holding the actions; FINISHED leads to an empty "Done" state.</summary>
    protected static Fsm RunState(GameObject owner, params FsmStateAction[] actions)
    {
        var fsm = owner.AddComponent<PlayMakerFSM>().Fsm;
        fsm.AddState("State", actions);
        fsm.AddState("Done");
        fsm.AddTransition("State", "FINISHED", "Done");
        return fsm;
    }

    protected static FsmOwnerDefault Target(GameObject o)
    {
        return new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = new FsmGameObject { Value = o } };
    }

    protected static FsmGameObject Var(GameObject o) { return new FsmGameObject { Value = o }; }

    protected static FsmEnum Enum(System.Enum value) { return new FsmEnum { Value = value }; }

    /// <summary>A _GamePool whose pools hand out copies of the given prefabs, awake as the scene would have it.</summary>
    protected static _GamePool GamePool(params (_GamePool.Type type, GameObject prefab)[] pools)
    {
        var o = Inactive("_GamePool");
        var pool = o.AddComponent<_GamePool>();
        foreach (var (type, prefab) in pools)
        {
            var field = PoolField(type);
            var creator = (Component)(o.GetComponent(field.FieldType) ?? o.AddComponent(field.FieldType));
            creator.GetType().GetField("prefab").SetValue(creator, prefab);
            field.SetValue(pool, creator);
        }
        o.SetActive(true);
        return pool;
    }

    static System.Reflection.FieldInfo PoolField(_GamePool.Type type)
    {
        string name = type == _GamePool.Type.Gooose ? "Goose" : type.ToString();
        foreach (var f in typeof(_GamePool).GetFields())
            if (f.Name == name || f.Name == name + "Pool" || f.Name == name + "Creator") return f;
        throw new ArgumentException(name);
    }

    /// <summary>A prefab (outside the scene) with the given components.</summary>
    protected static GameObject Prefab(string name, params Type[] components)
    {
        return Engine.Prefab(name, components);
    }
}
