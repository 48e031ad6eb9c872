/*
 * Reads and edits Rhino command aliases for one command macro at a time. FindLabel finds the alias
 * that currently runs a macro, and ApplyRow uses it to decide whether a typed alias is added,
 * removed, kept or refused, reporting that in a FENSABEX_BM_ApplyResult. Aliases are deleted only
 * while they still map to the caller's macro, and errors are logged and become a null label or a
 * no-change outcome.
 */
using System;
using Rhino;
using Rhino.ApplicationSettings;

namespace VELBEREX
{
  /// <summary>
  /// ExistingMacro is filled only on a conflict, holding the macro the typed alias already runs.
  /// </summary>
  public class FENSABEX_BM_ApplyResult
  {
    public FENSABEX_BM_ApplyOutcome Outcome { get; set; }
    public string ExistingMacro { get; set; }
  }

  // Wraps Rhino.ApplicationSettings.CommandAliasList for the Build-system command editor.
  public static class FENSABEX_BM_AliasService
  {
    public static string FindLabel(string macro, string fullName)
    {
      try
      {
        if (string.IsNullOrEmpty(macro)) return null;
        string[] names = CommandAliasList.GetNames();
        if (names == null || names.Length == 0) return null;
        // Sorting ignoring case makes the pick repeatable: if several aliases run the macro, the
        // alphabetically first wins, so "ab" beats "Zz".
        Array.Sort(names, StringComparer.OrdinalIgnoreCase);
        foreach (string n in names)
        {
          string m = CommandAliasList.GetMacro(n);
          // A name equal to fullName is passed over, so the command's own name never counts as its
          // alias.
          if (m != null && m == macro &&
              (string.IsNullOrEmpty(fullName) || !string.Equals(n, fullName, StringComparison.OrdinalIgnoreCase)))
            return n;
        }
        return null;
      }
      catch (Exception ex) { FENSABEX_BM_Config.Error(nameof(FindLabel), ex.Message); return null; }
    }

    public static FENSABEX_BM_ApplyResult ApplyRow(string ourMacro, string newLabel, string fullName)
    {
      var r = new FENSABEX_BM_ApplyResult();
      try
      {
        string typed = (newLabel ?? "").Trim();
        string cur = FindLabel(ourMacro, fullName);
        bool hasCurrent = !string.IsNullOrEmpty(cur);
        bool hasTyped = !string.IsNullOrEmpty(typed);

        if (!hasCurrent && !hasTyped) { r.Outcome = FENSABEX_BM_ApplyOutcome.Skipped_Empty; return r; }
        if (hasCurrent && !hasTyped)
        {
          // delete ONLY if still ours
          if (CommandAliasList.IsAlias(cur) && (CommandAliasList.GetMacro(cur) ?? "") == ourMacro)
          {
            CommandAliasList.Delete(cur);
            r.Outcome = FENSABEX_BM_ApplyOutcome.Removed;
          }
          else r.Outcome = FENSABEX_BM_ApplyOutcome.Skipped_NoChange;
          return r;
        }
        // Only an exact match is treated as unchanged; a difference in case alone goes on to the
        // checks below.
        if (hasCurrent && hasTyped && string.Equals(cur, typed, StringComparison.Ordinal))
        { r.Outcome = FENSABEX_BM_ApplyOutcome.Skipped_NoChange; return r; }

        if (CommandAliasList.IsAlias(typed))
        {
          string owner = CommandAliasList.GetMacro(typed) ?? "";
          if (owner == ourMacro) r.Outcome = FENSABEX_BM_ApplyOutcome.Skipped_AlreadyOurs;
          else { r.Outcome = FENSABEX_BM_ApplyOutcome.Skipped_Conflict; r.ExistingMacro = owner; return r; }
        }
        else
        {
          // A refused Add is reported as no change rather than as a failure.
          if (!CommandAliasList.Add(typed, ourMacro)) { r.Outcome = FENSABEX_BM_ApplyOutcome.Skipped_NoChange; return r; }
          r.Outcome = FENSABEX_BM_ApplyOutcome.Registered;
        }

        // rename-away: delete old if still ours and different
        if (hasCurrent && !string.Equals(cur, typed, StringComparison.OrdinalIgnoreCase) && CommandAliasList.IsAlias(cur))
        {
          // The old alias is removed only after the new one is in place, and only if it still runs
          // our macro.
          if ((CommandAliasList.GetMacro(cur) ?? "") == ourMacro) CommandAliasList.Delete(cur);
        }
        return r;
      }
      catch (Exception ex)
      {
        FENSABEX_BM_Config.Error(nameof(ApplyRow), ex.Message);
        r.Outcome = FENSABEX_BM_ApplyOutcome.Skipped_NoChange;
        return r;
      }
    }
  }
}
