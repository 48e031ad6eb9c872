/*
 * Keeps a fixed number of CSV-backed slots of layer items in the configured Layers folder. LoadAll
 * creates the folder and, when there are too few CSVs, adds empty UTF-8 files written with a BOM.
 * It keeps the first SLOT_COUNT files by case-insensitive name and reads each one through
 * ReadFile, which decodes rows with FENSABEX_MakeLayer_CsvCodec. A slot's Items list is replaced
 * by a name-sorted copy without empty names both on load and in SaveSlot before writing. Files
 * that could not be read are reported through failedFiles, so callers can avoid saving over them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace VELBEREX
{
    // 1つの CSV スロット（ドキュメント1 … ドキュメント5）
    public class FENSABEX_MakeLayer_CsvSlot
    {
        /// <summary>
        /// Path that SaveSlot writes to; LoadAll sets it from the scanned file.
        /// </summary>
        public string FilePath = "";
        /// <summary>
        /// LoadAll fills this with the file name minus its extension, so ドキュメント2.csv gets the label
        /// ドキュメント2.
        /// </summary>
        public string Label = "";
        public List<FENSABEX_MakeLayer_LayerItem> Items = new List<FENSABEX_MakeLayer_LayerItem>();
    }

    public static class FENSABEX_MakeLayer_CsvStore
    {
        // Layers/ 配下の *.csv を名前昇順でスキャン。
        // 5本に満たない場合は「ドキュメント1.csv」～「ドキュメント5.csv」を空ファイルで自動作成する。
        public static List<FENSABEX_MakeLayer_CsvSlot> LoadAll(out System.Collections.Generic.List<string> failedFiles)
        {
            // Assigned before any work, so the out list is non-null even when no file fails.
            failedFiles = new System.Collections.Generic.List<string>();

            Directory.CreateDirectory(FENSABEX_MakeLayer_Config.LayersFolder);
            var files = Directory.GetFiles(FENSABEX_MakeLayer_Config.LayersFolder, "*.csv")
                                 .OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase)
                                 .ToList();

            // Top-up tries ドキュメント1.csv upward, skips names already present in any letter case, and
            // stops once the set reaches SLOT_COUNT. With SLOT_COUNT 5 and files a.csv and
            // ドキュメント2.csv, it creates ドキュメント1, 3 and 4, then stops before creating 5.
            if (files.Count < FENSABEX_MakeLayer_Config.SLOT_COUNT)
            {
                // デフォルト CSV を生成
                var existing = new System.Collections.Generic.HashSet<string>(
                    files.Select(Path.GetFileName), StringComparer.OrdinalIgnoreCase);
                for (int i = 1; i <= FENSABEX_MakeLayer_Config.SLOT_COUNT && existing.Count < FENSABEX_MakeLayer_Config.SLOT_COUNT; i++)
                {
                    string fname = $"ドキュメント{i}.csv";
                    if (existing.Contains(fname)) continue;
                    string path = Path.Combine(FENSABEX_MakeLayer_Config.LayersFolder, fname);
                    try
                    {
                        // A failed write is only logged, so fewer than SLOT_COUNT files can remain
                        // and LoadAll then returns fewer slots.
                        File.WriteAllText(path, "", new UTF8Encoding(true));
                        existing.Add(fname);
                    }
                    catch (Exception ex)
                    {
                        FENSABEX_MakeLayer_Config.ErrorLog("CsvStore LoadAll write failed for " + fname + ": " + ex.Message);
                    }
                }
                // Rescan so the newly created files are sorted in among the existing ones.
                files = Directory.GetFiles(FENSABEX_MakeLayer_Config.LayersFolder, "*.csv")
                                 .OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase)
                                 .ToList();
            }

            if (files.Count > FENSABEX_MakeLayer_Config.SLOT_COUNT)
            {
                FENSABEX_MakeLayer_Config.ErrorLog("CsvStore: " + files.Count.ToString() + " CSV file(s) found; ignoring " + (files.Count - FENSABEX_MakeLayer_Config.SLOT_COUNT).ToString() + " extra file(s).");
                // Taken after the sort, so the alphabetically first files win; the extra files are
                // logged and left untouched on disk.
                files = files.Take(FENSABEX_MakeLayer_Config.SLOT_COUNT).ToList();
            }

            var slots = new System.Collections.Generic.List<FENSABEX_MakeLayer_CsvSlot>();
            foreach (var path in files)
            {
                bool failed;
                var items = ReadFile(path, out failed);
                // A failed read still yields a slot with an empty list, and failedFiles lets the
                // caller tell an unreadable file from an empty one.
                if (failed) failedFiles.Add(Path.GetFileName(path));
                var slot = new FENSABEX_MakeLayer_CsvSlot
                {
                    FilePath = path,
                    Label    = Path.GetFileNameWithoutExtension(path),
                    Items    = items
                };
                slot.Items = SortItems(slot.Items);
                slots.Add(slot);
            }
            return slots;
        }

        // ファイル1本を読む（一時ロック吸収リトライ）。
        // 読めなかった場合は failed を立てる。空ファイルは failed=false（空リストが正常）。
        // 半端なデータでファイルが上書きされるリスクを避けるため、失敗時は空リストを返して failed=true にする。
        public static List<FENSABEX_MakeLayer_LayerItem> ReadFile(string path, out bool failed)
        {
            failed = false;
            var list = new System.Collections.Generic.List<FENSABEX_MakeLayer_LayerItem>();
            // A missing file counts as empty, not as failed.
            if (!File.Exists(path)) return list;

            // Three attempts: the first at once, then after sleeping 50 ms, then after 150 ms
            // more. Only IOException, such as a sharing lock, retries; any other exception stops
            // the loop at once.
            int[] delays = { 0, 50, 150 };
            Exception lastEx = null;
            for (int attempt = 0; attempt < delays.Length; attempt++)
            {
                if (delays[attempt] > 0) System.Threading.Thread.Sleep(delays[attempt]);
                try
                {
                    var lines = File.ReadAllLines(path, Encoding.UTF8);
                    foreach (var ln in lines)
                    {
                        // Rows for which DecodeRow returns null are dropped.
                        var it = FENSABEX_MakeLayer_CsvCodec.DecodeRow(ln);
                        if (it != null) list.Add(it);
                    }
                    return list;
                }
                catch (IOException ioEx)
                {
                    lastEx = ioEx;
                    continue;
                }
                catch (Exception ex)
                {
                    lastEx = ex;
                    break;
                }
            }
            // Reached only when every attempt threw or a non-IO exception broke out; lastEx holds
            // the last exception.
            failed = true;
            FENSABEX_MakeLayer_Config.ErrorLog("CSV read failed: " + Path.GetFileName(path) + " -- " + (lastEx != null ? lastEx.Message : "retry exhausted"));
            // 半端な読みは破棄して空を返す（上書きで壊さないよう failed を true に）
            list.Clear();
            return list;
        }

        /// <summary>
        /// Drops the failed flag, so callers of this overload cannot tell a read failure from an
        /// empty file.
        /// </summary>
        public static List<FENSABEX_MakeLayer_LayerItem> ReadFile(string path)
        {
            bool failed;
            return ReadFile(path, out failed);
        }

        // 保存（名前昇順で並び直してから書き込む）。失敗時は例外を再送出する。
        public static void SaveSlot(FENSABEX_MakeLayer_CsvSlot slot)
        {
            try
            {
                Directory.CreateDirectory(FENSABEX_MakeLayer_Config.LayersFolder);
                // The slot's list is replaced before writing, so after saving the slot matches
                // what is on disk.
                slot.Items = SortItems(slot.Items);
                var sb = new StringBuilder();
                var newline = Environment.NewLine;
                foreach (var it in slot.Items)
                {
                    // SortItems has already removed nameless items; this repeats that guard while
                    // writing.
                    if (string.IsNullOrEmpty(it.Name)) continue;
                    sb.Append(FENSABEX_MakeLayer_CsvCodec.EncodeRow(it)).Append(newline);
                }
                // BOM 付き UTF-8 で書く
                File.WriteAllText(slot.FilePath, sb.ToString(), new UTF8Encoding(true));
            }
            catch (Exception ex)
            {
                // The error is logged and shown to the user, then rethrown, so the caller still
                // sees the exception.
                FENSABEX_MakeLayer_Config.ErrorLog("CSV write failed: " + Path.GetFileName(slot.FilePath) + " -- " + ex.Message);
                Eto.Forms.MessageBox.Show(
                    "CSV 保存に失敗しました: " + Path.GetFileName(slot.FilePath) + "\n" + ex.Message,
                    "FENSABEX-MakeLayer", Eto.Forms.MessageBoxType.Error);
                throw;
            }
        }

        public static List<FENSABEX_MakeLayer_LayerItem> SortItems(System.Collections.Generic.List<FENSABEX_MakeLayer_LayerItem> src)
        {
            // Returns a new list without items whose Name is null or empty, ordered ordinally
            // ignoring case, so "b", "", "A" becomes "A", "b"; OrderBy is stable, so names equal
            // ignoring case keep their order.
            return src.Where(b => !string.IsNullOrEmpty(b.Name))
                      .OrderBy(b => b.Name, StringComparer.OrdinalIgnoreCase)
                      .ToList();
        }

        // 名前重複チェック（同一スロット内）
        public static bool HasName(FENSABEX_MakeLayer_CsvSlot slot, string name)
        {
            // An empty name never counts as a duplicate; matching ignores case, so "Wall" matches
            // "WALL".
            if (string.IsNullOrEmpty(name)) return false;
            foreach (var it in slot.Items)
            {
                if (string.Equals(it.Name, name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
