/*
 * Reads and edits Rhino's command alias list so that each command macro can carry one user-chosen
 * alias. FindLabel scans the live list for the alias currently bound to a macro. ApplyRow calls it
 * first to decide whether a dialog row means remove, keep, register, rename or conflict, and
 * reports the result through FENSABEX_FREE_ApplyResult. WipeAllFensabexAliases removes every alias
 * whose macro begins with the configured prefix. No state is held here: each call reads the alias
 * store afresh, and failures are logged through FENSABEX_FREE_Config.Error and turned into a
 * neutral return value.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.ApplicationSettings;

namespace VELBEREX
{
    /// <summary>
    /// Outcome of one ApplyRow call; ExistingMacro is filled in only when the requested label is
    /// already taken by a different macro.
    /// </summary>
    public class FENSABEX_FREE_ApplyResult
    {
        public FENSABEX_FREE_ApplyOutcome Outcome { get; set; }
        public string ExistingMacro { get; set; }
    }

    /// <summary>
    /// Wraps Rhino's CommandAliasList, reading from the live alias store.
    /// </summary>
    public static class FENSABEX_FREE_AliasService
    {
        /// <summary>
        /// Find the alias name whose macro exactly matches <paramref name="macro"/>.
        /// An alias whose name equals <paramref name="fullName"/> is skipped.
        /// Returns null when no alias on the live list points at this macro.
        /// </summary>
        public static string FindLabel(string macro, string fullName)
        {
            try
            {
                if (string.IsNullOrEmpty(macro)) return null;

                string[] names = CommandAliasList.GetNames();
                if (names == null || names.Length == 0) return null;

                // Sorting makes the result predictable when several aliases share the macro: with
                // aliases "b" and "A" both bound to it, "A" is returned.
                System.Array.Sort(names, StringComparer.OrdinalIgnoreCase);

                foreach (string n in names)
                {
                    string m = CommandAliasList.GetMacro(n);
                    if (m == null) continue;
                    // Ordinal, case-sensitive comparison, so a macro that differs only in letter
                    // case does not count as a match.
                    if (m != macro) continue;

                    // Exact-macro hit. Skip if the alias name is the command's own full name.
                    if (!string.IsNullOrEmpty(fullName) &&
                        string.Equals(n, fullName, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    return n;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Any failure reads as 'no alias found', so ApplyRow then treats the row as having
                // no existing label.
                FENSABEX_FREE_Config.Error("AliasService.FindLabel", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Apply one dialog row to the alias list.
        /// </summary>
        public static FENSABEX_FREE_ApplyResult ApplyRow(string ourMacro, string newLabel, string fullName)
        {
            FENSABEX_FREE_ApplyResult result = new FENSABEX_FREE_ApplyResult();
            try
            {
                // A null label is treated as blank and surrounding spaces are dropped, so " LL "
                // becomes "LL".
                string target = (newLabel ?? "").Trim();
                string existingLabel = FindLabel(ourMacro, fullName);
                bool existingFound = !string.IsNullOrEmpty(existingLabel);
                bool hasTarget = !string.IsNullOrEmpty(target);

                if (!existingFound && !hasTarget)
                {
                    result.Outcome = FENSABEX_FREE_ApplyOutcome.Skipped_Empty;
                    return result;
                }

                // ── Removal branch ─────────────────────────────────────
                if (existingFound && !hasTarget)
                {
                    // The alias is read again before deleting, so only a name still bound to this
                    // exact macro is removed.
                    if (CommandAliasList.IsAlias(existingLabel))
                    {
                        string m0 = CommandAliasList.GetMacro(existingLabel) ?? "";
                        if (m0 == ourMacro)
                        {
                            CommandAliasList.Delete(existingLabel);
                            result.Outcome = FENSABEX_FREE_ApplyOutcome.Removed;
                            return result;
                        }
                    }
                    result.Outcome = FENSABEX_FREE_ApplyOutcome.Skipped_NoChange;
                    return result;
                }

                // ── Unchanged label ──────────────────────────────────────
                if (existingFound && hasTarget &&
                    string.Equals(existingLabel, target, StringComparison.Ordinal))
                {
                    result.Outcome = FENSABEX_FREE_ApplyOutcome.Skipped_NoChange;
                    return result;
                }

                // ── Register / conflict / already-ours ───────────────────
                if (CommandAliasList.IsAlias(target))
                {
                    string conflictMacro = CommandAliasList.GetMacro(target) ?? "";
                    // The label already points at this macro, so nothing is added, but execution
                    // still falls through so that an older label for the macro gets cleaned up.
                    if (conflictMacro == ourMacro)
                    {
                        result.Outcome = FENSABEX_FREE_ApplyOutcome.Skipped_AlreadyOurs;
                    }
                    else
                    {
                        // A foreign alias keeps its name, and returning here also leaves the old
                        // label untouched.
                        result.Outcome = FENSABEX_FREE_ApplyOutcome.Skipped_Conflict;
                        result.ExistingMacro = conflictMacro;
                        return result;
                    }
                }
                else
                {
                    // Worked case: existing label "L" and new text " LL " give target "LL"; if Add
                    // succeeds the outcome is Registered and the cleanup below deletes "L",
                    // leaving one alias for the macro.
                    if (!CommandAliasList.Add(target, ourMacro))
                    {
                        result.Outcome = FENSABEX_FREE_ApplyOutcome.Skipped_NoChange;
                        return result;
                    }
                    result.Outcome = FENSABEX_FREE_ApplyOutcome.Registered;
                }

                // ── Cleanup of a rename ──────────────────────────────────
                if (existingFound &&
                    !string.Equals(existingLabel, target, StringComparison.OrdinalIgnoreCase) &&
                    CommandAliasList.IsAlias(existingLabel))
                {
                    // The old label is kept when it differs from the target only by case, and is
                    // deleted only if it still maps to this macro.
                    string m1 = CommandAliasList.GetMacro(existingLabel) ?? "";
                    if (m1 == ourMacro)
                    {
                        CommandAliasList.Delete(existingLabel);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("AliasService.ApplyRow", ex.Message);
                // Exceptions report Skipped_Empty, so callers see the row as not applied.
                result.Outcome = FENSABEX_FREE_ApplyOutcome.Skipped_Empty;
                return result;
            }
        }

        /// <summary>
        /// Delete every alias whose macro starts with "! _FENSABEX". Returns the count deleted.
        /// </summary>
        public static int WipeAllFensabexAliases()
        {
            try
            {
                string[] names = CommandAliasList.GetNames();
                if (names == null || names.Length == 0) return 0;

                // All matches are gathered before any deletion, and each name is checked again
                // with IsAlias right before Delete.
                List<string> toDelete = new List<string>();
                foreach (string n in names)
                {
                    string m = CommandAliasList.GetMacro(n);
                    if (m != null && m.StartsWith(FENSABEX_FREE_Config.OUR_MACRO_PREFIX, StringComparison.Ordinal))
                    {
                        toDelete.Add(n);
                    }
                }

                foreach (string n in toDelete)
                {
                    if (CommandAliasList.IsAlias(n)) CommandAliasList.Delete(n);
                }

                // The figure is the number of names matched by the prefix, collected before
                // deletion.
                return toDelete.Count;
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("AliasService.WipeAllFensabexAliases", ex.Message);
                return 0;
            }
        }
    }
}
