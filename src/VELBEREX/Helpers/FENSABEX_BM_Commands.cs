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
      Macro = "_" + fullName;
    }
  }

  public static class FENSABEX_BM_Commands
  {
    public static readonly List<FENSABEX_BM_CommandDef> All = new List<FENSABEX_BM_CommandDef>
    {
      new FENSABEX_BM_CommandDef("FENSABEX_TOOL_CR",   "FENSABEX_TOOL_CR_RE",    FENSABEX_BM_IconKind.BrickMark),
      new FENSABEX_BM_CommandDef("FENSABEX_SWATCH_CR", "FENSABEX_SWATCH_CR_RE",  FENSABEX_BM_IconKind.ShippingBox),
      new FENSABEX_BM_CommandDef("FENSABEX_BI",        "FENSABEX_BI_RE",         FENSABEX_BM_IconKind.ArrowCrosshair),
      new FENSABEX_BM_CommandDef("FENSABEX_NEIJI",     "FENSABEX_NEIJI_RE",      FENSABEX_BM_IconKind.GraphMountains),
      new FENSABEX_BM_CommandDef("FENSABEX_RO",        "FENSABEX_RO_RE",         FENSABEX_BM_IconKind.ParkingBeams),
      new FENSABEX_BM_CommandDef("FENSABEX_DG",        "FENSABEX_DG_RE",         FENSABEX_BM_IconKind.LeafFence),
      new FENSABEX_BM_CommandDef("FENSABEX_TG",        "FENSABEX_TG_RE",         FENSABEX_BM_IconKind.Terrain),
      new FENSABEX_BM_CommandDef("FENSABEX_SF",        "FENSABEX_SF_RE",         FENSABEX_BM_IconKind.SplineDotted),
      new FENSABEX_BM_CommandDef("DR",            "DR_RE",             FENSABEX_BM_IconKind.ADDBL),
      new FENSABEX_BM_CommandDef("ADDBL",         "ADDBL_RE",          FENSABEX_BM_IconKind.AddblockCustom),
      new FENSABEX_BM_CommandDef("MAKE_TERRAIN",  "MAKE_TERRAIN_RE",   FENSABEX_BM_IconKind.Road),
    };
  }
}
