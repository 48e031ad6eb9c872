/*
 * Runs a Rhino command that merges dimension styles. It collects the document's named, non-deleted
 * styles, shows a modal dialog where the user picks one target and the styles to remove, and
 * passes those ids to FENSABEX_MergeDimStyleExecutor.Execute before redrawing. Helper methods sort
 * the styles for the dialog, flag protected ones by exact name, build list labels, and gather the
 * style ids that annotation objects reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// 合併 DimensionStyle：於對話框選擇要保留的目標樣式與要刪除的樣式後執行合併。
    /// </summary>
    public class FENSABEX_MERGEDIMSTYLE : Command
    {
        public override string EnglishName => "FENSABEX_MERGEDIMSTYLE";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var items = FENSABEX_MergeDimStyleHelper.CollectNamed(doc);
                // A merge needs at least two named styles, so with fewer the dialog is never
                // shown.
                if (items.Count < 2)
                    return Result.Nothing;

                var dlg = new FENSABEX_MergeDimStyleDialog(doc, items);
                // A false result from the modal dialog means the user dismissed it, so nothing is
                // changed.
                if (!dlg.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow))
                    return Result.Cancel;

                Guid target = dlg.TargetId;
                var doomed  = dlg.DoomedIds;
                // With no target or an empty removal set the executor is skipped and Nothing is
                // returned.
                if (target == Guid.Empty || doomed.Count == 0)
                    return Result.Nothing;

                FENSABEX_MergeDimStyleExecutor.Execute(doc, target, doomed);
                doc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                // Any exception from collecting, the dialog or the executor ends up here, is
                // written to the command line and returns Failure.
                RhinoApp.WriteLine($"FENSABEX_MERGEDIMSTYLE \u8003\u6E96\u5005\u7684\u8A00\u5C0F\u6A19\u5F0F\u611A\u969C\u5931\u6709\u65E5\u3000\u7531\u3001\u5FC4\u6D60\u611F\u3001\u3000\u56C8\u3001\u81C2\u6590\u6B64\u65E0\u5DF3\u55AB\u7D66\u793A\u708E\u5EB9\u88D4\u630F\u6388\u83E4\u555F\u672B : {ex.Message}");
                RhinoApp.WriteLine("\u905E\u963E\u6B0F\u5F0F\u8A08\u8FEA");
                return Result.Failure;
            }
        }
    }

    public static class FENSABEX_MergeDimStyleProtected
    {
        public const string NoticeText = "Note: Rhino default DimStyles are protected.\nDoomed DimStyles will be permanently deleted (cannot be undone).\nUnnamed unused DimStyles are auto-cleaned on OK.";
        /// <summary>
        /// Matching is exact and case-sensitive, so "rhino_inches" would not count as protected.
        /// </summary>
        public static readonly HashSet<string> Names = new HashSet<string>
        {
            "Rhino_EngineeringStandard",
            "Rhino_inches",
            "Rhino_meters",
            "Rhino_feet_inch",
            "Rhino_feet_feet"
        };
    }

    /// <summary>
    /// 一筆 DimensionStyle 在對話框清單中的呈現資料。
    /// </summary>
    public class FENSABEX_MergeDimStyle_Row
    {
        public Guid StyleId { get; set; }
        public string DisplayName { get; set; }
        public bool IsProtected { get; set; }
    }

    public static class FENSABEX_MergeDimStyleHelper
    {
        public static string BuildDisplay(Rhino.DocObjects.DimensionStyle ds)
        {
            // A style named Default whose font quartet is Arial gives "Default (Arial)". A null
            // font uses a fixed fallback label.
            string font = ds.Font != null ? ds.Font.QuartetName : "\u75A1\u7F3A";
            return $"{ds.Name} ({font})";
        }

        public static bool IsProtected(Rhino.DocObjects.DimensionStyle ds)
        {
            return ds != null && FENSABEX_MergeDimStyleProtected.Names.Contains(ds.Name);
        }

        public static List<Rhino.DocObjects.DimensionStyle> CollectNamed(RhinoDoc doc)
        {
            var list = new List<Rhino.DocObjects.DimensionStyle>();

            for (int i = 0; i < doc.DimStyles.Count; i++)
            {
                var ds = doc.DimStyles[i];
                // Deleted table entries are skipped, and unnamed ones are too, so neither can be
                // picked as target or removed.
                if (ds == null || ds.IsDeleted)
                    continue;
                if (string.IsNullOrEmpty(ds.Name))
                    continue;
                list.Add(ds);
            }

            // The list is sorted by name so the dialog shows it in a stable order.
            return list.OrderBy(ds => ds.Name).ToList();
        }

        public static HashSet<Guid> CollectUsedStyleIds(RhinoDoc doc)
        {
            var used = new HashSet<Guid>();

            foreach (var obj in doc.Objects)
            {
                // The set removes duplicates, so a style used by many annotations is listed once.
                // With no annotations the set is empty.
                if (obj.Geometry is Rhino.Geometry.AnnotationBase ab)
                    used.Add(ab.DimensionStyleId);
            }

            return used;
        }
    }
}
