// Stands in for PlayMaker's action field attributes (read by its editor; ObjectType also tells an
// FsmEnum its enum type).
using System;

namespace HutongGames.PlayMaker
{
    public enum UIHint { Variable }

    public sealed class RequiredFieldAttribute : Attribute
    {
    }

    public sealed class ObjectTypeAttribute : Attribute
    {
        public ObjectTypeAttribute(Type objectType) { ObjectType = objectType; }

        public Type ObjectType { get; private set; }
    }

    public sealed class UIHintAttribute : Attribute
    {
        public UIHintAttribute(UIHint hint) { }
    }

    public sealed class CompoundArrayAttribute : Attribute
    {
        public CompoundArrayAttribute(string name, string firstArrayName, string secondArrayName) { }
    }

    public sealed class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type) { }
    }

    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text) { }
    }
}
