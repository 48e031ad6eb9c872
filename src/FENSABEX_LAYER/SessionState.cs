/*
 * Keeps one lazily created session whose Labels map command keys to display text. The map is built
 * from FENSABEX_LAYER_Commands.All when Instance is first read and is rebuilt on each Refresh
 * call.
 */
using System.Collections.Generic;

namespace VELBEREX
{
    public class FENSABEX_LAYER_Session
    {
        private static FENSABEX_LAYER_Session s_instance;

        public static FENSABEX_LAYER_Session Instance => s_instance ?? (s_instance = new FENSABEX_LAYER_Session());

        public Dictionary<string, string> Labels = new Dictionary<string, string>();

        private FENSABEX_LAYER_Session()
        {
            Refresh();
        }

        public void Refresh()
        {
            try
            {
                // Clearing first drops labels from any earlier build. If a lookup throws, the
                // catch logs it, and Labels keeps only the entries filled before the failure.
                Labels.Clear();
                foreach (FENSABEX_LAYER_CommandDef cmd in FENSABEX_LAYER_Commands.All)
                {
                    if (cmd.IsPending)
                    {
                        Labels[cmd.Key] = cmd.Recommended;
                        continue;
                    }
                    string actual = FENSABEX_LAYER_AliasService.FindLabel(cmd.Macro, cmd.FullName);
                    // A null or empty lookup result falls back to Recommended. The indexer
                    // overwrites, so a duplicate key keeps the last entry's label.
                    Labels[cmd.Key] = (!string.IsNullOrEmpty(actual) ? actual : cmd.Recommended);
                }
            }
            catch (System.Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.bg(), ex.Message);
            }
        }

        /// <summary>
        /// An unknown key returns the key itself instead of throwing.
        /// </summary>
        public string LabelFor(string key)
        {
            if (Labels.TryGetValue(key, out var label))
            {
                return label;
            }
            return key;
        }
    }
}
