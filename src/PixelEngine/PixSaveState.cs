/*
 * Named boolean flags kept in a static in-memory dictionary, shared by every caller for the life
 * of the process.
 */
using System;
using System.Collections.Generic;

namespace PixelEngine
{
    // named flags kept while the game runs
    public static class PixSaveState
    {
        private static Dictionary<String, bool> _flags = new Dictionary<String, bool>();

        public static bool HasKey(String name) { return _flags.ContainsKey(name); }
        /// <summary>
        /// A name that was never set throws KeyNotFoundException, so check HasKey first.
        /// </summary>
        public static bool GetBool(String name) { return _flags[name]; }
        public static void SetBool(String name, bool value) { _flags[name] = value; }
    }
}
