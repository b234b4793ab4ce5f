// Stands in for PlayMaker's Fsm and its events: named states holding the game's actions, transitions
// taken on events, a start state and the FSM's variables.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    /// <summary>Data a sender sets before sending an event, for the receiving state to read.</summary>
    public class FsmEventData
    {
        public float FloatData;
        public Vector2 Vector2Data;
        public GameObject GameObjectData;
    }

    public class FsmEvent
    {
        public FsmEvent(string name) { Name = name; }

        public string Name { get; private set; }
    }

    public enum OwnerDefaultOption { UseOwner, SpecifyGameObject }

    /// <summary>The FSM's owner unless a GameObject is specified.</summary>
    public class FsmOwnerDefault
    {
        public OwnerDefaultOption OwnerOption { get; set; }

        public FsmGameObject GameObject { get; set; }
    }

    /// <summary>Where an event goes: this FSM, or the FSMs of a GameObject.</summary>
    public class FsmEventTarget
    {
        public enum EventTarget { Self, GameObject }

        public EventTarget target;

        public FsmOwnerDefault gameObject;
    }

    public class FsmState
    {
        internal readonly Dictionary<string, string> transitions = new Dictionary<string, string>();

        internal FsmState(string name, FsmStateAction[] actions)
        {
            Name = name;
            Actions = actions;
        }

        public string Name { get; private set; }

        public FsmStateAction[] Actions { get; private set; }
    }

    public class Fsm
    {
        const int MaxTransitionsPerFrame = 1000;
        static readonly FsmEvent finished = new FsmEvent("FINISHED");

        internal readonly PlayMakerFSM component;
        readonly List<FsmState> states = new List<FsmState>();
        FsmState active;
        bool preprocessed, running, exiting;
        int generation, transitionsThisFrame;

        internal Fsm(PlayMakerFSM component)
        {
            this.component = component;
            Variables = new FsmVariables();
        }

        public static FsmEventData EventData { get; set; } = new FsmEventData();

        public bool HandleLateUpdate { get; set; }

        public bool HandleTriggerEnter2D { get; set; }

        public bool HandleCollisionEnter2D { get; set; }

        public FsmVariables Variables { get; private set; }

        /// <summary>The state entered on start; the first state added unless set.</summary>
        public string StartState { get; set; }

        public string ActiveStateName { get { return active != null ? active.Name : null; } }

        /// <summary>Host side (the editor's part): adds a state running the actions in order.</summary>
        public FsmState AddState(string name, params FsmStateAction[] actions)
        {
            var state = new FsmState(name, actions);
            foreach (var a in actions) a.Fsm = this;
            states.Add(state);
            if (StartState == null) StartState = name;
            return state;
        }

        /// <summary>Host side (the editor's part): the event takes the FSM from one state to another.</summary>
        public void AddTransition(string fromState, string eventName, string toState)
        {
            var state = State(fromState);
            if (state == null) throw new ArgumentException("No state " + fromState);
            state.transitions[eventName] = toState;
        }

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            if (ownerDefault == null || ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner) return component.gameObject;
            return ownerDefault.GameObject != null ? ownerDefault.GameObject.Value : null;
        }

        /// <summary>Takes the active state's transition for the event at once; an unknown event does nothing.</summary>
        public void Event(FsmEvent fsmEvent)
        {
            if (fsmEvent == null || fsmEvent.Name == null || exiting || component == null
                || !component.enabled || !component.gameObject.activeInHierarchy) return;
            Start();
            string to;
            if (active == null || !active.transitions.TryGetValue(fsmEvent.Name, out to)) return;
            var target = State(to);
            if (target == null) return;
            if (++transitionsThisFrame > MaxTransitionsPerFrame)
            {
                Debug.LogError("FSM on " + component.gameObject.name + ": too many transitions in one frame, " + fsmEvent.Name + " dropped");
                return;
            }
            Exit(active);
            Enter(target);
        }

        public void Event(FsmEventTarget eventTarget, FsmEvent fsmEvent)
        {
            if (eventTarget == null || eventTarget.target == FsmEventTarget.EventTarget.Self)
            {
                Event(fsmEvent);
                return;
            }
            var go = GetOwnerDefaultTarget(eventTarget.gameObject);
            if (go == null) return;
            foreach (var fsm in go.GetComponents<PlayMakerFSM>()) fsm.Fsm.Event(fsmEvent);
        }

        /// <summary>Preprocesses the actions once, then enters the start state (again after a Stop).</summary>
        internal void Start()
        {
            if (running) return;
            if (!preprocessed)
            {
                preprocessed = true;
                foreach (var s in states) foreach (var a in s.Actions) FillVariables(a);
                foreach (var s in states) foreach (var a in s.Actions) a.OnPreprocess();
            }
            running = true;
            var start = State(StartState);
            if (start != null) Enter(start);
        }

        internal void Stop()
        {
            if (!running) return;
            running = false;
            var state = active;
            active = null;
            generation++;
            if (state != null) Exit(state);
        }

        internal void Update()
        {
            transitionsThisFrame = 0;
            Start();
            if (Run(a => a.OnUpdate()) && AllFinished()) Event(finished);
        }

        internal void LateUpdate()
        {
            if (HandleLateUpdate) Run(a => a.OnLateUpdate());
        }

        internal void TriggerEnter2D(Collider2D other)
        {
            if (HandleTriggerEnter2D) Run(a => a.DoTriggerEnter2D(other));
        }

        internal void CollisionEnter2D(Collision2D collision)
        {
            if (HandleCollisionEnter2D) Run(a => a.DoCollisionEnter2D(collision));
        }

        FsmState State(string name) { return states.Find(s => s.Name == name); }

        /// <summary>OnEnter of each action in order, until one of them makes the FSM leave the state.</summary>
        void Enter(FsmState state)
        {
            active = state;
            int entry = ++generation;
            foreach (var a in state.Actions) a.Finished = false;
            foreach (var a in state.Actions)
            {
                a.OnEnter();
                if (generation != entry) return;
            }
            if (AllFinished()) Event(finished);
        }

        /// <summary>Events sent while the state's actions exit are dropped.</summary>
        void Exit(FsmState state)
        {
            exiting = true;
            try
            {
                foreach (var a in state.Actions) a.OnExit();
            }
            finally
            {
                exiting = false;
            }
        }

        /// <summary>Calls the active state's unfinished actions; false when one of them left the state.</summary>
        bool Run(Action<FsmStateAction> call)
        {
            if (active == null) return false;
            int entry = generation;
            foreach (var a in active.Actions)
            {
                if (a.Finished) continue;
                call(a);
                if (generation != entry) return false;
            }
            return true;
        }

        bool AllFinished()
        {
            foreach (var a in active.Actions)
                if (!a.Finished) return false;
            return true;
        }

        /// <summary>As the editor saves them, variable fields left empty hold a None variable; an FsmEnum
        /// knows its enum type from the field's ObjectType.</summary>
        static void FillVariables(FsmStateAction action)
        {
            foreach (var f in action.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!typeof(NamedVariable).IsAssignableFrom(f.FieldType) || f.FieldType.IsAbstract) continue;
                var v = (NamedVariable)f.GetValue(action);
                if (v == null) f.SetValue(action, v = (NamedVariable)Activator.CreateInstance(f.FieldType));
                var e = v as FsmEnum;
                var type = f.GetCustomAttribute<ObjectTypeAttribute>();
                if (e != null && e.ObjectType == null && type != null) e.ObjectType = type.ObjectType;
            }
        }

        /// <summary>A copy for an Instantiate copy: new states, actions and variables (globals stay shared;
        /// variables shared by the original's actions are shared by the copies).</summary>
        internal Fsm Clone(PlayMakerFSM owner)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = new Fsm(owner) { StartState = StartState };
            foreach (var v in Variables.list) copy.Variables.Add((NamedVariable)Copy(v, map));
            foreach (var s in states)
            {
                var actions = new FsmStateAction[s.Actions.Length];
                for (int i = 0; i < actions.Length; i++)
                {
                    actions[i] = s.Actions[i].Clone();
                    CopyFields(actions[i], typeof(FsmStateAction), map);
                }
                var state = copy.AddState(s.Name, actions);
                foreach (var t in s.transitions) state.transitions.Add(t.Key, t.Value);
            }
            return copy;
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            object copy;
            if (map.TryGetValue(value, out copy)) return copy;
            var array = value as Array;
            if (array != null) copy = array.Clone();
            else if ((value is NamedVariable && !FsmVariables.GlobalVariables.list.Contains((NamedVariable)value))
                || value is FsmOwnerDefault || value is FsmEventTarget)
                copy = memberwiseClone.Invoke(value, null);
            else return value;
            map[value] = copy;
            if (array == null) CopyFields(copy, typeof(object), map);
            else if (!array.GetType().GetElementType().IsValueType)
                for (int i = 0; i < array.Length; i++) ((Array)copy).SetValue(Copy(array.GetValue(i), map), i);
            return copy;
        }

        static void CopyFields(object target, Type stop, Dictionary<object, object> map)
        {
            for (var t = target.GetType(); t != stop && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.FieldType.IsValueType) f.SetValue(target, Copy(f.GetValue(target), map));
        }
    }
}
