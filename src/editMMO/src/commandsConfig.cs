/*
 * Defines the fixed table of VELBEREX commands shown in the panel. Each row pairs a command's full
 * name with a recommended short label and an icon kind, and derives the Rhino macro that runs it.
 * The session store walks this list in order to build the current label for every row.
 */
using System.Collections.Generic;
using Rhino.Commands;

namespace VELBEREX;

/// <summary>
/// One row of the table — passive registration target.
/// </summary>
public class FENSABEX_EM_CommandDef
{
  private readonly string fullName;
  /// <summary>
  /// Short label suggested for the command; the session shows it whenever no existing alias is
  /// found for the command.
  /// </summary>
  private readonly string recommended;
  private readonly string macro;
  private readonly FENSABEX_EM_IconKind iconKind;

  public string FullName          { get { return fullName;    } }
  public string Recommended       { get { return recommended; } }
  public string Macro             { get { return macro;       } }
  public FENSABEX_EM_IconKind IconKind { get { return iconKind;    } }

  public FENSABEX_EM_CommandDef( string fullName, string recommended, FENSABEX_EM_IconKind iconKind )
  {
    this.fullName    = fullName;
    this.recommended = recommended;
    this.iconKind    = iconKind;
    // The macro is the full name prefixed with "-_", so "FENSABEX_MMO" becomes "-_FENSABEX_MMO";
    // in Rhino macros the dash selects the command-line form and the underscore the English
    // command name.
    this.macro       = "-_" + fullName;
  }
}

/// <summary>
/// Full list of VELBEREX commands displayed in the panel.
/// Order = display order in the table.
/// </summary>
public static class FENSABEX_EM_Commands
{
  /// <summary>
  /// The session uses FullName as its label dictionary key, so names here must stay unique or a
  /// later row overwrites an earlier row's label.
  /// </summary>
  public static readonly List<FENSABEX_EM_CommandDef> All = new List<FENSABEX_EM_CommandDef>
  {
    new FENSABEX_EM_CommandDef ( "FENSABEX_XLINE" , "xl"   , FENSABEX_EM_IconKind.XL   ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_MMO", "mmo"  , FENSABEX_EM_IconKind.MMO  ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_MMO3", "mmos", FENSABEX_EM_IconKind.MMO3 ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_GCM", "gcm"  , FENSABEX_EM_IconKind.GCM  ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_CSS", "css"  , FENSABEX_EM_IconKind.CSS  ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_CS" , "cs"   , FENSABEX_EM_IconKind.CS   ),

    new FENSABEX_EM_CommandDef ( "FENSABEX_SCALE1D" , "jsc" , FENSABEX_EM_IconKind.JSC  ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_REVCLOUD" , "rev" , FENSABEX_EM_IconKind.REV  ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_STRETCH"  , "st"  , FENSABEX_EM_IconKind.ST   ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_OBA" , "oba" , FENSABEX_EM_IconKind.OBA  ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_GROUP"  , "gr"  , FENSABEX_EM_IconKind.GR   ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_INVISIBLE" , "vis" , FENSABEX_EM_IconKind.VIS  ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_LOCK", "lock", FENSABEX_EM_IconKind.LOCK ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_FT"  , "ft"  , FENSABEX_EM_IconKind.FT   ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_ARROW" , "arr" , FENSABEX_EM_IconKind.ARR  ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_TANGENT" , "tan" , FENSABEX_EM_IconKind.TAN  ),
    
    new FENSABEX_EM_CommandDef ( "FENSABEX_CUT" , "jcut" , FENSABEX_EM_IconKind.JCUT  ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_Offset" , "joff" , FENSABEX_EM_IconKind.JOFF  ),

    new FENSABEX_EM_CommandDef ( "FENSABEX_PLANE_MOVE", "jpp", FENSABEX_EM_IconKind.JPP ),
    new FENSABEX_EM_CommandDef ( "FENSABEX_WPP", "wpp", FENSABEX_EM_IconKind.WPP ),

  };
}
