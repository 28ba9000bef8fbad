/*
 * Pairs a type with the arguments to initialize it with. Both values are get-only, and equality
 * and hashing defer to the runtime's field-based struct comparison.
 */
using System;
using System.Collections.Generic;

namespace Common.Helpers
{
    public struct ActionBundle : IEquatable<ActionBundle>
    {
        public ActionBundle(Type actionInstanceType, params object[] initArgs)
        {
            this.ActionInstanceType = actionInstanceType;
            // The params array is stored as it is, so InitArgs is the caller's own array. When no
            // extra arguments are given, it is an empty array.
            this.InitArgs = initArgs;
        }

        public Type ActionInstanceType { get; }

        public IList<object> InitArgs { get; }

        public override bool Equals(object obj)
        {
            // ValueType.Equals compares the fields, so two bundles match only with the same Type
            // and the same InitArgs instance.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool Equals(ActionBundle other)
        {
            // Boxes other and uses the same field comparison as Equals(object).
            return base.Equals(other);
        }

        public static bool operator ==(ActionBundle left, ActionBundle right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ActionBundle left, ActionBundle right)
        {
            return !(left == right);
        }
        
    }
}
