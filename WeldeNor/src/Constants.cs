/*
 * Holds a static map from UInt32 keys to byte values.
 */
using System;
using System.Collections.Generic;

namespace WeldeNor
{
    public static partial class Constants {
        /// <summary>
        /// Only Constants itself can replace the dictionary, though callers can still edit its
        /// entries.
        /// </summary>
        public static Dictionary<UInt32, byte> PropertyTypeMapping { get; private set; }
    }
}
