/*
 * Marker attribute without members, placed once on classes, methods, fields or properties, never
 * inherited.
 */
using System;

namespace WeldeNor
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class CUpdatableAttribute : Attribute
    {
    }
}
