using System;
using Rhino.ApplicationSettings;

namespace VELBEREX
{
    public static class FENSABEX_LAYER_Log
    {
        public static void Error(string where, string msg)
        {
            Rhino.RhinoApp.WriteLine(ql.sc.B() + where + ql.sc.b() + msg);
        }

        public static void Hint(string msg)
        {
            Rhino.RhinoApp.WriteLine(ql.sc.my() + msg);
        }

        public static void Alias(string msg)
        {
            Rhino.RhinoApp.WriteLine(ql.sc.mZ() + msg);
        }
    }

    public class FENSABEX_LAYER_ApplyResult
    {
        public FENSABEX_LAYER_ApplyOutcome Outcome;
        public string ExistingMacro;
    }

    public static class FENSABEX_LAYER_AliasService
    {
        /// <summary>
        /// Returns the first alias, in case-insensitive name order, whose macro equals the given
        /// macro exactly. An alias spelled like fullName is passed over. Returns null for an empty
        /// macro, when no aliases exist, when nothing matches, or on any exception.
        /// </summary>
        public static string FindLabel(string macro, string fullName)
        {
            try
            {
                if (string.IsNullOrEmpty(macro))
                {
                    return null;
                }
                string[] names = CommandAliasList.GetNames();
                if (names == null || names.Length == 0)
                {
                    return null;
                }
                // Sorting makes the result the same on every call when several aliases share one
                // macro: the alphabetically first one wins.
                Array.Sort(names, StringComparer.OrdinalIgnoreCase);
                foreach (string name in names)
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }
                    string m = CommandAliasList.GetMacro(name);
                    // Macros are compared ordinally and case-sensitively, while the fullName check
                    // below ignores case.
                    if (m != null && m == macro)
                    {
                        // This keeps an alias that merely repeats the command's full name from
                        // being reported as its label.
                        if (string.IsNullOrEmpty(fullName) || !string.Equals(name, fullName, StringComparison.OrdinalIgnoreCase))
                        {
                            return name;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.bf(), ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Sets or clears the alias for ourMacro. A blank newLabel removes the current one. An
        /// alias name already bound to a different macro is never overwritten.
        /// </summary>
        public static FENSABEX_LAYER_ApplyResult ApplyRow(string ourMacro, string newLabel, string fullName)
        {
            FENSABEX_LAYER_ApplyResult result = new FENSABEX_LAYER_ApplyResult();
            try
            {
                string trimmed = (newLabel ?? ql.sc.J()).Trim();
                string currentLabel = FindLabel(ourMacro, fullName);
                bool hadOrig = !string.IsNullOrEmpty(currentLabel);
                bool hasNew = !string.IsNullOrEmpty(trimmed);
                if (!hadOrig && !hasNew)
                {
                    result.Outcome = FENSABEX_LAYER_ApplyOutcome.Skipped_Empty;
                    return result;
                }
                if (hadOrig && !hasNew)
                {
                    // This checks again that the alias still points at our macro, so an alias the
                    // user has rebound is left alone.
                    if (CommandAliasList.IsAlias(currentLabel))
                    {
                        string macro = CommandAliasList.GetMacro(currentLabel) ?? ql.sc.J();
                        if (macro == ourMacro)
                        {
                            CommandAliasList.Delete(currentLabel);
                            result.Outcome = FENSABEX_LAYER_ApplyOutcome.Removed;
                            return result;
                        }
                    }
                    result.Outcome = FENSABEX_LAYER_ApplyOutcome.Skipped_NoChange;
                    return result;
                }
                // The comparison is case-sensitive, so a change in case alone goes on to
                // re-registration.
                if (hadOrig && hasNew && currentLabel == trimmed)
                {
                    result.Outcome = FENSABEX_LAYER_ApplyOutcome.Skipped_NoChange;
                    return result;
                }
                // An existing alias for our own macro is reused as is. One bound elsewhere is
                // reported with its macro, and nothing changes.
                if (CommandAliasList.IsAlias(trimmed))
                {
                    string existingMacro = CommandAliasList.GetMacro(trimmed) ?? ql.sc.J();
                    if (existingMacro != ourMacro)
                    {
                        result.Outcome = FENSABEX_LAYER_ApplyOutcome.Skipped_Conflict;
                        result.ExistingMacro = existingMacro;
                        return result;
                    }
                }
                else
                {
                    if (!CommandAliasList.Add(trimmed, ourMacro))
                    {
                        result.Outcome = FENSABEX_LAYER_ApplyOutcome.Skipped_NoChange;
                        return result;
                    }
                }
                // The old label is removed only after the new one is in place, so a failed Add
                // keeps the old one. A label that differs only in case is kept.
                if (hadOrig && !string.Equals(currentLabel, trimmed, StringComparison.OrdinalIgnoreCase) && CommandAliasList.IsAlias(currentLabel))
                {
                    string oldMacro = CommandAliasList.GetMacro(currentLabel) ?? ql.sc.J();
                    if (oldMacro == ourMacro)
                    {
                        CommandAliasList.Delete(currentLabel);
                    }
                }
                result.Outcome = FENSABEX_LAYER_ApplyOutcome.Registered;
                return result;
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.bG(), ex.Message);
                // Any exception reads as no change. Steps already done are not undone.
                result.Outcome = FENSABEX_LAYER_ApplyOutcome.Skipped_NoChange;
                return result;
            }
        }
    }
}
