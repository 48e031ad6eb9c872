/*
 * Lists the .3dm files in the given folder as display items sorted by name. The folder is created
 * if it does not exist, so a first run returns an empty list. Errors are logged rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VELBEREX
{
    /// <summary>
    /// ToString returns the file name without its extension for display.
    /// </summary>
    public class FENSABEX_BLOCK_WAREHOUSE_FileItem
    {
        public string FullPath = "";
        public string DisplayName = "";
        public override string ToString() { return DisplayName; }
    }

    public static class FENSABEX_BLOCK_WAREHOUSE_FileScanner
    {
        public static List<FENSABEX_BLOCK_WAREHOUSE_FileItem> Scan(string folder)
        {
            var list = new List<FENSABEX_BLOCK_WAREHOUSE_FileItem>();
            try
            {
                if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
                // Only the top level of the folder is searched; subfolders are not included.
                string[] files = Directory.GetFiles(folder, "*.3dm");
                foreach (string f in files)
                {
                    list.Add(new FENSABEX_BLOCK_WAREHOUSE_FileItem
                    {
                        FullPath = f,
                        DisplayName = Path.GetFileNameWithoutExtension(f)
                    });
                }
                // Sorting is by display name, ordinal and case-insensitive.
                list.Sort(delegate(FENSABEX_BLOCK_WAREHOUSE_FileItem a, FENSABEX_BLOCK_WAREHOUSE_FileItem b)
                {
                    return string.Compare(a.DisplayName, b.DisplayName, StringComparison.OrdinalIgnoreCase);
                });
            }
            catch (Exception ex)
            {
                // After a failure, whatever was collected is returned, which is usually an empty
                // list.
                FENSABEX_BLOCK_WAREHOUSE_Msg.Error("파일 스캔 실패: " + ex.Message);
            }
            return list;
        }
    }
}
