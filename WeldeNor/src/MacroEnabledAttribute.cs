/*
 * Marks a property or class with an EMacroControlType, fixed once by the constructor, and an
 * optional settable DisplayName. The parameterless constructor leaves MacroType at its default
 * value.
 */
using System;
using System.ComponentModel;

namespace WeldeNor
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class MacroEnabledAttribute : Attribute
    {
        #region Properties (2) 

        public string DisplayName { get; set; }

        public EMacroControlType MacroType { get; }

        #endregion Properties

        #region Constructors (2) 

        public MacroEnabledAttribute()
        {
        }

        public MacroEnabledAttribute(EMacroControlType type)
        {
            this.MacroType = type;
        }

        #endregion Constructors
    }
}
