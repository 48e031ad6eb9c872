// Stand-in for RhinoCommon's Rhino.ApplicationSettings.CommandAliasList (not the real library): the alias list, held in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.ApplicationSettings
{
    public static class CommandAliasList
    {
        static readonly Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static string[] GetNames() => aliases.Keys.ToArray();
        public static string GetMacro(string alias) => alias != null && aliases.TryGetValue(alias, out var m) ? m : null;
        public static bool IsAlias(string alias) => alias != null && aliases.ContainsKey(alias);

        public static bool Add(string alias, string macro)
        {
            if (string.IsNullOrWhiteSpace(alias) || alias.Any(char.IsWhiteSpace) || IsAlias(alias)) return false;
            aliases[alias] = macro ?? "";
            return true;
        }

        public static bool Delete(string alias) => alias != null && aliases.Remove(alias);
    }
}
