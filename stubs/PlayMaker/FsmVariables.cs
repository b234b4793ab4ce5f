// Stands in for PlayMaker's FSM variables: named values that actions share by referring to the same
// variable object, an FSM's variable list and the global variables.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    /// <summary>A variable made without a value is None until a value is set.</summary>
    public abstract class NamedVariable
    {
        public string Name { get; set; }

        public bool IsNone { get; protected set; } = true;
    }

    public class FsmFloat : NamedVariable
    {
        float value;
        public float Value { get { return value; } set { this.value = value; IsNone = false; } }
        public static implicit operator FsmFloat(float value) { return new FsmFloat { Value = value }; }
    }

    public class FsmInt : NamedVariable
    {
        int value;
        public int Value { get { return value; } set { this.value = value; IsNone = false; } }
        public static implicit operator FsmInt(int value) { return new FsmInt { Value = value }; }
    }

    public class FsmBool : NamedVariable
    {
        bool value;
        public bool Value { get { return value; } set { this.value = value; IsNone = false; } }
        public static implicit operator FsmBool(bool value) { return new FsmBool { Value = value }; }
    }

    public class FsmString : NamedVariable
    {
        string value = "";
        public string Value { get { return value; } set { this.value = value; IsNone = false; } }
        public static implicit operator FsmString(string value) { return new FsmString { Value = value }; }
    }

    public class FsmVector2 : NamedVariable
    {
        Vector2 value;
        public Vector2 Value { get { return value; } set { this.value = value; IsNone = false; } }
    }

    public class FsmVector3 : NamedVariable
    {
        Vector3 value;
        public Vector3 Value { get { return value; } set { this.value = value; IsNone = false; } }
        public static implicit operator FsmVector3(Vector3 value) { return new FsmVector3 { Value = value }; }
    }

    public class FsmRect : NamedVariable
    {
        Rect value;
        public Rect Value { get { return value; } set { this.value = value; IsNone = false; } }
    }

    public class FsmColor : NamedVariable
    {
        Color value;
        public Color Value { get { return value; } set { this.value = value; IsNone = false; } }
        public static implicit operator FsmColor(Color value) { return new FsmColor { Value = value }; }
    }

    public class FsmGameObject : NamedVariable
    {
        GameObject value;
        public GameObject Value { get { return value; } set { this.value = value; IsNone = false; } }
    }

    public class FsmObject : NamedVariable
    {
        UnityEngine.Object value;
        public UnityEngine.Object Value { get { return value; } set { this.value = value; IsNone = false; } }
    }

    /// <summary>Holds a value of the enum ObjectType; unset, it reads as that enum's 0 value.</summary>
    public class FsmEnum : NamedVariable
    {
        Enum value;

        public Type ObjectType { get; set; }

        public Enum Value
        {
            get { return value ?? (ObjectType != null ? (Enum)Enum.ToObject(ObjectType, 0) : null); }
            set
            {
                this.value = value;
                IsNone = false;
                if (value != null) ObjectType = value.GetType();
            }
        }

        public override string ToString() { return Value != null ? Value.ToString() : "None"; }
    }

    /// <summary>The variables of one FSM, found by name; GlobalVariables are shared by all FSMs.</summary>
    public class FsmVariables
    {
        internal readonly List<NamedVariable> list = new List<NamedVariable>();

        static FsmVariables()
        {
            // Global values live as long as the process.
            Application.quitting += () => GlobalVariables = new FsmVariables();
        }

        public static FsmVariables GlobalVariables { get; private set; } = new FsmVariables();

        /// <summary>Adds a variable (give it a Name to find it by); returns it for the actions to share.</summary>
        public T Add<T>(T variable) where T : NamedVariable
        {
            list.Add(variable);
            return variable;
        }

        public FsmFloat FindFsmFloat(string name) { return Find<FsmFloat>(name); }

        public FsmBool FindFsmBool(string name) { return Find<FsmBool>(name); }

        T Find<T>(string name) where T : NamedVariable
        {
            foreach (var v in list)
                if (v is T && v.Name == name) return (T)v;
            return null;
        }
    }
}
