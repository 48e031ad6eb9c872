using System.Collections.Generic;

namespace VELBEREX
{
    // Catalogue of the text commands shown by FENSABEX_TEXT (TS and TCO have no command).
    public class FENSABEX_TM_CommandDef
    {
        public string FullName { get; }      // e.g. FENSABEX_TTT
        public string Recommended { get; }   // e.g. FENSABEX_TTT_RE — used when no alias exists
        public string Macro { get; }         // e.g. _FENSABEX_TTT
        public FENSABEX_TM_IconKind IconKind { get; }

        public FENSABEX_TM_CommandDef(string fullName, string recommended, FENSABEX_TM_IconKind iconKind)
        {
            FullName = fullName;
            Recommended = recommended;
            IconKind = iconKind;
            Macro = "_" + fullName;
        }
    }

    public static class FENSABEX_TM_Commands
    {
        public static readonly List<FENSABEX_TM_CommandDef> All = new List<FENSABEX_TM_CommandDef>
        {
            new FENSABEX_TM_CommandDef("FENSABEX_TTT", "FENSABEX_TTT_RE", FENSABEX_TM_IconKind.TTT),
            new FENSABEX_TM_CommandDef("FENSABEX_TE",  "FENSABEX_TE_RE",  FENSABEX_TM_IconKind.TWOE),
            new FENSABEX_TM_CommandDef("FENSABEX_TSW", "FENSABEX_TSW_RE", FENSABEX_TM_IconKind.TSW),
            new FENSABEX_TM_CommandDef("FENSABEX_TA",  "FENSABEX_TA_RE",  FENSABEX_TM_IconKind.TA),
            new FENSABEX_TM_CommandDef("FENSABEX_TB",  "FENSABEX_TB_RE",  FENSABEX_TM_IconKind.TB),
            new FENSABEX_TM_CommandDef("FENSABEX_ASS", "FENSABEX_ASS_RE", FENSABEX_TM_IconKind.ASS),
            new FENSABEX_TM_CommandDef("FENSABEX_TGM", "FENSABEX_TGM_RE", FENSABEX_TM_IconKind.TGM),
            new FENSABEX_TM_CommandDef("FENSABEX_TJ",  "FENSABEX_TJ_RE",  FENSABEX_TM_IconKind.TJ),
            new FENSABEX_TM_CommandDef("FENSABEX_PI",  "FENSABEX_PI_RE",  FENSABEX_TM_IconKind.PI),
        };
    }
}
