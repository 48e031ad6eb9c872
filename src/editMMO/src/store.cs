/*
 * Keeps the label shown for each command row, built when the shared instance is first requested
 * and rebuilt on each Refresh call. Each label comes from the alias lookup, keyed by the command's
 * macro and full name, with the recommended label as fallback.
 */
using System;
using System.Collections.Generic;

namespace VELBEREX;

/// <summary>
/// Singleton holding current per-row labels. The aliases are the single source of truth;
/// Refresh() re-reads them from the alias list.
/// </summary>
public class FENSABEX_EM_Session
{
  private static FENSABEX_EM_Session instance;
  public static FENSABEX_EM_Session Instance
  {
    get { return instance ?? ( instance = new FENSABEX_EM_Session () ); }
  }

  private readonly Dictionary<string, string> labels = new Dictionary<string, string> ();

  private FENSABEX_EM_Session ()
  {
    Refresh ();
  }

  public void Refresh ()
  {
    try
    {
      // Clearing first means that a failure partway through leaves only the rows read before the
      // exception, and the error is reported rather than thrown.
      labels.Clear ();
      foreach ( FENSABEX_EM_CommandDef cmd in FENSABEX_EM_Commands.All )
      {
        string current = FENSABEX_EM_AliasService.FindLabel ( cmd.Macro , cmd.FullName );
        labels[cmd.FullName] = current ?? cmd.Recommended;
      }
    }
    catch ( Exception ex )
    {
      FENSABEX_EM_Config.Error ( nameof ( Refresh ) , ex.Message );
    }
  }

  public string GetLabel ( string fullName )
  {
    try
    {
      string v;
      // A name that is not in the table yields an empty string rather than null.
      return labels.TryGetValue ( fullName , out v ) ? v : string.Empty;
    }
    catch ( Exception ex )
    {
      FENSABEX_EM_Config.Error ( nameof ( GetLabel ) , ex.Message );
      return string.Empty;
    }
  }
}
