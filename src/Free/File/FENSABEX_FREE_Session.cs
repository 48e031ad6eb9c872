using System;
using System.Collections.Generic;

namespace VELBEREX
{
    /// <summary>
    /// Caches the current alias label of each category. Every Refresh() call
    /// reads the labels through FENSABEX_FREE_AliasService; a category without a
    /// label falls back to its recommended label.
    /// </summary>
    public class FENSABEX_FREE_Session
    {
        private static FENSABEX_FREE_Session _instance;
        public static FENSABEX_FREE_Session Instance => _instance ??= new FENSABEX_FREE_Session();

        private readonly Dictionary<string, string> _current = new(StringComparer.Ordinal);

        private FENSABEX_FREE_Session()
        {
            Refresh();
        }

        public void Refresh()
        {
            try
            {
                _current.Clear();
                foreach (var cat in FENSABEX_FREE_Categories.All)
                {
                    var label = FENSABEX_FREE_AliasService.FindLabel(cat.Macro, cat.FullName);
                    _current[cat.FullName] = label ?? cat.Recommended;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("세션 새로고침 오류", ex.Message);
            }
        }

        public string GetLabel(string fullName)
        {
            try
            {
                return _current.TryGetValue(fullName, out var v) ? v : string.Empty;
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("레이블 조회 오류", ex.Message);
                return string.Empty;
            }
        }
    }
}
