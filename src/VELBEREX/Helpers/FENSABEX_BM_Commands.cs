/*
 * Describes each VELBEREX command as an immutable definition and publishes them in the static list
 * All. Each definition holds a full name, a recommended alias and an icon kind, plus a macro built
 * from the full name. FENSABEX_BM_Session.Refresh walks All in list order. For each definition it
 * looks up an existing alias by Macro and FullName, and falls back to Recommended when none is
 * found.
 */
using System.Collections.Generic;

namespace VELBEREX
{
  // Catalogue of VELBEREX commands and their fixed settings-dialog rows.
  public class FENSABEX_BM_CommandDef
  {
    public string FullName { get; }      // e.g. FENSABEX_BI
    public string Recommended { get; }   // e.g. FENSABEX_BI_RE — used when no alias exists
    public string Macro { get; }         // e.g. _FENSABEX_BI
    public FENSABEX_BM_IconKind IconKind { get; }

    public FENSABEX_BM_CommandDef(string fullName, string recommended, FENSABEX_BM_IconKind iconKind)
    {
      FullName = fullName;
      Recommended = recommended;
      IconKind = iconKind;
      // Macro is always derived by prefixing an underscore, so it cannot drift from FullName. For
      // example, "FENSABEX_CLB" gives "_FENSABEX_CLB".
      Macro = "_" + fullName;
    }
  }

  public static class FENSABEX_BM_Commands
  {
    /// <summary>
    /// Eleven entries. FullName is the session dictionary key, so a duplicate name would silently
    /// overwrite the earlier entry's alias. The kind ADDBL draws the waypoint glyph.
    /// </summary>
    public static readonly List<FENSABEX_BM_CommandDef> All = new List<FENSABEX_BM_CommandDef>
    {
      new FENSABEX_BM_CommandDef("FENSABEX_C0",              "FENSABEX_C0_RE",              FENSABEX_BM_IconKind.BrickMark),
      new FENSABEX_BM_CommandDef("FENSABEX_BLOCK_WAREHOUSE", "FENSABEX_BLOCK_WAREHOUSE_RE", FENSABEX_BM_IconKind.ShippingBox),
      new FENSABEX_BM_CommandDef("FENSABEX_BI",              "FENSABEX_BI_RE",              FENSABEX_BM_IconKind.ArrowCrosshair),
      new FENSABEX_BM_CommandDef("FENSABEX_CHB",             "FENSABEX_CHB_RE",             FENSABEX_BM_IconKind.GraphMountains),
      new FENSABEX_BM_CommandDef("FENSABEX_BX",              "FENSABEX_BX_RE",              FENSABEX_BM_IconKind.ParkingBeams),
      new FENSABEX_BM_CommandDef("FENSABEX_CIB",             "FENSABEX_CIB_RE",             FENSABEX_BM_IconKind.LeafFence),
      new FENSABEX_BM_CommandDef("FENSABEX_BED",             "FENSABEX_BED_RE",             FENSABEX_BM_IconKind.Terrain),
      new FENSABEX_BM_CommandDef("FENSABEX_BNAME",           "FENSABEX_BNAME_RE",           FENSABEX_BM_IconKind.SplineDotted),
      new FENSABEX_BM_CommandDef("FENSABEX_ADDBL",           "FENSABEX_ADDBL_RE",           FENSABEX_BM_IconKind.ADDBL),
      new FENSABEX_BM_CommandDef("FENSABEX_CLB",             "FENSABEX_CLB_RE",             FENSABEX_BM_IconKind.AddblockCustom),
      new FENSABEX_BM_CommandDef("FENSABEX_FB",              "FENSABEX_FB_RE",              FENSABEX_BM_IconKind.Road),
    };
  }
}
