using System;
using static VELBEREX.FENSABEX_TM_Env;

namespace VELBEREX
{
    public static class FENSABEX_TM_AliasService
    {
        /// <summary>
        /// Find whichever Alias (if any) currently points at `macro`, skipping an Alias named
        /// like the command itself. Case-insensitive sort so the chosen winner is deterministic
        /// across repeated opens.
        /// </summary>
        public static string FindLabel(string macro, string fullName)
        {
            try
            {
                if (string.IsNullOrEmpty(macro)) return null;
                string[] names = Rhino.ApplicationSettings.CommandAliasList.GetNames();
                if (names == null || names.Length == 0) return null;
                // Sorting makes the first matching alias, which is the one returned, the same on
                // every call.
                Array.Sort(names,
                    System.StringComparer.OrdinalIgnoreCase);
                foreach (string aliasName in names)
                {
                    string aliasMacro = Rhino.ApplicationSettings.CommandAliasList.GetMacro(aliasName);
                    if (aliasMacro == null) continue;
                    // The macro must match exactly (ordinal, case-sensitive).
                    if (aliasMacro != macro) continue;
                    // An alias whose name equals fullName (ignoring case) is never reported as the
                    // label.
                    if (!string.IsNullOrEmpty(fullName)
                        && string.Equals(aliasName, fullName,
                                         System.StringComparison.OrdinalIgnoreCase))
                        continue;
                    return aliasName;
                }
                return null;
            }
            catch (Exception ex)
            {
                FENSABEX_TM_Config.Error(ET("6c0730221c5704"), ex.Message);
                // Any failure reads as "no current alias".
                return null;
            }
        }

        /// <summary>
        /// Apply a label change for one row. Distinguishes "user typed someone else's name"
        /// (Conflict) from "user typed a name that already points at our macro" (AlreadyOurs).
        /// </summary>
        public static FENSABEX_TM_ApplyResult ApplyRow(string ourMacro, string newLabel, string fullName)
        {
            var result = new FENSABEX_TM_ApplyResult();
            try
            {
                // A null label is treated as empty, and surrounding whitespace never counts.
                string trimmed = (newLabel ?? string.Empty).Trim();
                string currentLabel = FindLabel(ourMacro, fullName);
                bool currentExists = !string.IsNullOrEmpty(currentLabel);
                bool wantsNonEmpty = !string.IsNullOrEmpty(trimmed);

                // Not currently an Alias, field empty → nothing to do.
                if (!currentExists && !wantsNonEmpty)
                {
                    result.Outcome = FENSABEX_TM_ApplyOutcome.Skipped_Empty;
                    return result;
                }

                // Existing Alias, field empty → remove + report.
                if (currentExists && !wantsNonEmpty)
                {
                    if (Rhino.ApplicationSettings.CommandAliasList.IsAlias(currentLabel))
                    {
                        string previousMacro =
                            Rhino.ApplicationSettings.CommandAliasList.GetMacro(currentLabel) ?? string.Empty;
                        // Deletion happens only if the alias still maps to our macro, so an alias
                        // that now points elsewhere is left alone.
                        if (previousMacro == ourMacro)
                        {
                            Rhino.ApplicationSettings.CommandAliasList.Delete(currentLabel);
                            result.Outcome = FENSABEX_TM_ApplyOutcome.Removed;
                            return result;
                        }
                    }
                    // Alias doesn't currently exist, or it belongs to someone else (leave it).
                    result.Outcome = FENSABEX_TM_ApplyOutcome.Skipped_NoChange;
                    return result;
                }

                // Existing Alias, user retyped the current name → no change.
                if (currentExists && wantsNonEmpty && string.Equals(currentLabel, trimmed, StringComparison.Ordinal))
                {
                    result.Outcome = FENSABEX_TM_ApplyOutcome.Skipped_NoChange;
                    return result;
                }

                // New name or rename: check whether the new name already refers to something
                // before we drop our current registration.
                bool newAlreadyExists = Rhino.ApplicationSettings.CommandAliasList.IsAlias(trimmed);
                string existingMacro = newAlreadyExists
                    ? Rhino.ApplicationSettings.CommandAliasList.GetMacro(trimmed) ?? string.Empty
                    : string.Empty;

                if (newAlreadyExists)
                {
                    // AlreadyOurs does not return here. It falls through so the old label can
                    // still be dropped.
                    if (existingMacro == ourMacro)
                    {
                        // The new name already points at our macro.
                        result.Outcome = FENSABEX_TM_ApplyOutcome.Skipped_AlreadyOurs;
                    }
                    else
                    {
                        result.Outcome = FENSABEX_TM_ApplyOutcome.Skipped_Conflict;
                        result.ExistingMacro = existingMacro;
                        return result;
                    }
                }
                else
                {
                    // If Add fails, the method returns before the delete step, so the current
                    // alias stays in place.
                    if (!Rhino.ApplicationSettings.CommandAliasList.Add(trimmed, ourMacro))
                    {
                        result.Outcome = FENSABEX_TM_ApplyOutcome.Skipped_NoChange;
                        return result;
                    }
                    result.Outcome = FENSABEX_TM_ApplyOutcome.Registered;
                }

                // Drop our old Alias on rename — only if it still points at ourMacro.
                if (currentExists
                    && !string.Equals(currentLabel, trimmed, StringComparison.OrdinalIgnoreCase)
                    && Rhino.ApplicationSettings.CommandAliasList.IsAlias(currentLabel))
                {
                    string previousMacro =
                        Rhino.ApplicationSettings.CommandAliasList.GetMacro(currentLabel) ?? string.Empty;
                    if (previousMacro == ourMacro)
                        Rhino.ApplicationSettings.CommandAliasList.Delete(currentLabel);
                }
                return result;
            }
            catch (Exception ex)
            {
                FENSABEX_TM_Config.Error(ET("6c0730221c5710"), ex.Message);
                // Any exception reports NoChange, whatever steps already ran.
                result.Outcome = FENSABEX_TM_ApplyOutcome.Skipped_NoChange;
                return result;
            }
        }
    }
}
