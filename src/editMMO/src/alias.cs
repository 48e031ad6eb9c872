using System;
using Rhino;

namespace VELBEREX;

/// <summary>
/// Result of attempting to (re)register a command's alias.
/// </summary>
public enum FENSABEX_EM_ApplyOutcome
{
  Skipped_Empty,       // empty label and no existing alias — nothing to do
  Skipped_AlreadyOurs, // new label is already an alias to our macro
  Skipped_Conflict,    // label is taken by an alias to another macro
  Skipped_NoChange,    // alias keeps its existing label
  Registered,          // new (or updated) alias registered
  Removed              // existing alias removed by user clearing the cell
}

public class FENSABEX_EM_ApplyResult
{
  public FENSABEX_EM_ApplyOutcome Outcome           { get; set; }
  /// <summary>
  /// Set only for Skipped_Conflict; null for every other outcome.
  /// </summary>
  public string              ExistingMacro     { get; set; }   // for conflict-dialog message
}

/// <summary>
/// Non-permanent command alias service. Look up by macro so we find aliases
/// regardless of what key Rhino stored them under (with/without leading "-",
/// different case, etc.).
/// </summary>
public static class FENSABEX_EM_AliasService
{
  /// <summary>
  /// Returns the alias key currently pointing to <paramref name="macro"/>
  /// (excluding the canonical command name), or null if none.
  /// </summary>
  public static string FindLabel( string macro, string fullName )
  {
    // Errors are logged and give null, which ApplyRow reads as no existing alias.
    try
    {
      if ( string.IsNullOrEmpty ( macro ) )
        return null;

      string[] names = Rhino.ApplicationSettings.CommandAliasList.GetNames ();
      if ( names == null || names.Length == 0 )
        return null;

      // sort case-insensitive — чтобы результат не зависел от порядка в реестре
      Array.Sort ( names , StringComparer.OrdinalIgnoreCase );

      // When several keys point to the macro, the first one in this sorted order wins.
      foreach ( string key in names )
      {
        string aliasMacro = Rhino.ApplicationSettings.CommandAliasList.GetMacro ( key );
        if ( aliasMacro == null )
          continue;

        // Ordinal, case-sensitive comparison: a macro differing only in case or spacing does not
        // match.
        if ( aliasMacro == macro )
        {
          // A key equal to the command's own name is skipped, so the canonical name is never
          // returned and never deleted as an alias.
          if ( !string.IsNullOrEmpty ( fullName ) &&
                 string.Equals ( key , fullName , StringComparison.OrdinalIgnoreCase ) )
            continue;

          return key;
        }
      }
      return null;
    }
    catch ( Exception ex )
    {
      FENSABEX_EM_Config.Error ( nameof ( FindLabel ) , ex.Message );
      return null;
    }
  }

  /// <summary>
  /// Apply a new label for a single row. Handles all cases:
  ///   - label empty + no alias       : Skipped_Empty
  ///   - label empty + alias exists   : remove existing alias if it points to our macro
  ///   - label === existing alias     : Skipped_NoChange (preserve original label)
  ///   - label === other-macro alias  : Skipped_Conflict (caller must ask user)
  ///   - otherwise                    : Add / replace alias
  /// </summary>
  public static FENSABEX_EM_ApplyResult ApplyRow( string ourMacro, string newLabel, string fullName )
  {
    FENSABEX_EM_ApplyResult result = new FENSABEX_EM_ApplyResult ();
    try
    {
      // Null and whitespace-only labels both count as empty and mean removal.
      string normalized = ( newLabel ?? string.Empty ).Trim ();
      string existing = FindLabel ( ourMacro , fullName );
      bool hasExisting = !string.IsNullOrEmpty ( existing );
      bool hasNew = !string.IsNullOrEmpty ( normalized );

      // ── Removal: empty label clears any existing alias we own ──
      if ( !hasNew )
      {
        if ( hasExisting )
        {
          // Re-checks before deleting, so only a key still mapped to our macro is removed.
          if ( Rhino.ApplicationSettings.CommandAliasList.IsAlias ( existing ) &&
               ( Rhino.ApplicationSettings.CommandAliasList.GetMacro ( existing ) ?? string.Empty ) == ourMacro )
          {
            Rhino.ApplicationSettings.CommandAliasList.Delete ( existing );
            result.Outcome = FENSABEX_EM_ApplyOutcome.Removed;
          }
          else
          {
            result.Outcome = FENSABEX_EM_ApplyOutcome.Skipped_NoChange;
          }
        }
        else
        {
          result.Outcome = FENSABEX_EM_ApplyOutcome.Skipped_Empty;
        }
        return result;
      }

      // ── Preserve original label if alias already ours and label unchanged ──
      if ( hasExisting && string.Equals ( existing , normalized , StringComparison.Ordinal ) )
      {
        result.Outcome = FENSABEX_EM_ApplyOutcome.Skipped_NoChange;
        return result;
      }

      // ── Conflict: new label is an alias to a *different* macro ──
      if ( Rhino.ApplicationSettings.CommandAliasList.IsAlias ( normalized ) )
      {
        string otherMacro = Rhino.ApplicationSettings.CommandAliasList.GetMacro ( normalized ) ?? string.Empty;
        if ( otherMacro == ourMacro )
        {
          // already ours — nothing to add
          result.Outcome = FENSABEX_EM_ApplyOutcome.Skipped_AlreadyOurs;
        }
        else
        {
          // Nothing is changed here; the caller gets the other macro for its prompt.
          result.Outcome       = FENSABEX_EM_ApplyOutcome.Skipped_Conflict;
          result.ExistingMacro = otherMacro;
          return result;
        }
      }
      else
      {
        // ── Add ──
        if ( !Rhino.ApplicationSettings.CommandAliasList.Add ( normalized , ourMacro ) )
        {
          // A refused Add leaves the old alias in place.
          result.Outcome = FENSABEX_EM_ApplyOutcome.Skipped_NoChange;
          return result;
        }
        result.Outcome = FENSABEX_EM_ApplyOutcome.Registered;
      }

      // cleanup: previous label was ours and just changed — remove it now
      if ( hasExisting && !string.Equals ( existing , normalized , StringComparison.OrdinalIgnoreCase ) )
      {
        // Reached only after a successful Add or when the label already maps to our macro.
        // Conflicts and refused Adds return earlier and keep the old label. A label differing from
        // the old one only in case is not deleted here.
        if ( Rhino.ApplicationSettings.CommandAliasList.IsAlias ( existing ) )
        {
          string existingMacro = Rhino.ApplicationSettings.CommandAliasList.GetMacro ( existing ) ?? string.Empty;
          if ( existingMacro == ourMacro )
            Rhino.ApplicationSettings.CommandAliasList.Delete ( existing );
        }
      }

      return result;
    }
    catch ( Exception ex )
    {
      FENSABEX_EM_Config.Error ( nameof ( ApplyRow ) , ex.Message );
      // Errors are logged and surface as Skipped_Empty. Any alias changes made before the
      // exception stay in place.
      result.Outcome = FENSABEX_EM_ApplyOutcome.Skipped_Empty;
      return result;
    }
  }
}
