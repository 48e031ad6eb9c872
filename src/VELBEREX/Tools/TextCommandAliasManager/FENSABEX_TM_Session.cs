using System;
using System.Collections.Generic;
using static VELBEREX.FENSABEX_TM_Env;

namespace VELBEREX
{
    /// <summary>
    /// Session cache of command label → alias bindings, seeded on creation by scanning
    /// CommandAliasList.
    /// </summary>
    public class FENSABEX_TM_Session
    {
        private static FENSABEX_TM_Session _instance;
        public static FENSABEX_TM_Session Instance => _instance ?? (_instance = new FENSABEX_TM_Session());

        private readonly Dictionary<string, string> _currentLabels = new Dictionary<string, string>();

        private FENSABEX_TM_Session()
        {
            Refresh();
        }

        /// <summary>
        /// Walk CommandAliasList.GetNames() and build map FullName → label, using Recommended if none.
        /// </summary>
        public void Refresh()
        {
            try
            {
                _currentLabels.Clear();
                foreach (FENSABEX_TM_CommandDef cmd in FENSABEX_TM_Commands.All)
                {
                    string existing = FENSABEX_TM_AliasService.FindLabel(cmd.Macro, cmd.FullName);
                    _currentLabels[cmd.FullName] = existing ?? cmd.Recommended;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_TM_Config.Error(FENSABEX_TM_Env.ET("6c0730221c5710"), ex.Message);
            }
        }

        /// <summary>
        /// Current label for a command; empty if absent.
        /// </summary>
        public string GetLabel(string fullName)
        {
            try
            {
                string label;
                return _currentLabels.TryGetValue(fullName, out label) ? label : string.Empty;
            }
            catch (Exception ex)
            {
                FENSABEX_TM_Config.Error(FENSABEX_TM_Env.ET("6c0730221c5710"), ex.Message);
                return string.Empty;
            }
        }
    }
}
