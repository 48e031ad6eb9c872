/*
 * Defines the command table the session reads labels from. Each entry pairs a key with a full
 * name, a derived macro string, a fallback label and a description. FENSABEX_LAYER_Session.Refresh
 * walks All in order. For ordinary entries it looks up a label by Macro and FullName; for pending
 * entries it takes Recommended directly.
 */
using System.Collections.Generic;

namespace VELBEREX
{
    public class FENSABEX_LAYER_CommandDef
    {
        public string Key;
        public string FullName;
        public string Macro;
        public string Recommended;
        public string Description;
        public bool IsPending;

        /// <summary>
        /// Macro is derived rather than passed in. A null or empty fullName yields ql.sc.J();
        /// otherwise ql.sc.v() is prefixed to fullName.
        /// </summary>
        public FENSABEX_LAYER_CommandDef(string key, string fullName, string recommended, string desc, bool pending = false)
        {
            Key = key;
            FullName = fullName;
            Macro = (string.IsNullOrEmpty(fullName) ? ql.sc.J() : (ql.sc.v() + fullName));
            Recommended = recommended;
            Description = desc;
            IsPending = pending;
        }
    }

    public static class FENSABEX_LAYER_Commands
    {
        /// <summary>
        /// Twelve entries. In the first eleven, Recommended is the same getter as Key, so a failed
        /// lookup falls back to the key's own text. Only the last entry is pending, so Refresh
        /// never runs a lookup for it.
        /// </summary>
        public static List<FENSABEX_LAYER_CommandDef> All = new List<FENSABEX_LAYER_CommandDef>
        {
            new FENSABEX_LAYER_CommandDef(ql.sc.mz(), ql.sc.NA(), ql.sc.mz(), ql.sc.Na(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.NB(), ql.sc.Nb(), ql.sc.NB(), ql.sc.NC(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.kg(), ql.sc.Nc(), ql.sc.kg(), ql.sc.ND(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.Nd(), ql.sc.NE(), ql.sc.Nd(), ql.sc.Ne(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.kH(), ql.sc.NF(), ql.sc.kH(), ql.sc.Nf(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.NG(), ql.sc.Ng(), ql.sc.NG(), ql.sc.NH(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.Nh(), ql.sc.NI(), ql.sc.Nh(), ql.sc.Ni(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.NJ(), ql.sc.mX(), ql.sc.NJ(), ql.sc.Nj(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.NK(), ql.sc.mI(), ql.sc.NK(), ql.sc.mM(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.Nk(), ql.sc.NL(), ql.sc.Nk(), ql.sc.Nl(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.NM(), ql.sc.Nm(), ql.sc.NM(), ql.sc.NN(), false),
            new FENSABEX_LAYER_CommandDef(ql.sc.Nn(), ql.sc.J(), ql.sc.bp(), ql.sc.J(), true)
        };
    }
}
