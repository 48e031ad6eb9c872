using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;

namespace VELBEREX
{
  // Session-only map FullName → assigned alias. Bootstrap = scan current aliases;
  // rows with no scanned alias default to editable Recommended.
  public class FENSABEX_BM_Session
  {
    private static FENSABEX_BM_Session _instance;
    public static FENSABEX_BM_Session Instance => _instance ?? (_instance = new FENSABEX_BM_Session());

    private readonly Dictionary<string, string> _map = new Dictionary<string, string>();

    private FENSABEX_BM_Session() { Refresh(); }

    public void Refresh()
    {
      try
      {
        _map.Clear();
        foreach (var def in FENSABEX_BM_Commands.All)
        {
          string found = FENSABEX_BM_AliasService.FindLabel(def.Macro, def.FullName);
          _map[def.FullName] = found ?? def.Recommended;
        }
      }
      catch (Exception ex) { FENSABEX_BM_Config.Error(nameof(Refresh), ex.Message); }
    }

    // Returns the current alias for fullName, or "" if none.
    public string GetLabel(string fullName)
    {
      try { return _map.TryGetValue(fullName, out var v) ? v : ""; }
      catch (Exception ex) { FENSABEX_BM_Config.Error(nameof(GetLabel), ex.Message); return ""; }
    }
  }
}
