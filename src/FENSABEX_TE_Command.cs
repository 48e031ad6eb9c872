using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX;

// ============================================================
// 문자열 바꾸기 (Text).
//
// 흐름:
//   1. GetObject로 복수 객체 picking (filter=Annotation, sub-object off)
//   2. 다이얼로그 (찾을 문자열 + 바꿀 문자열)
//   3. 모든 TextEntity의 PlainText에서 Find → 발견 시 교체 후 Objects.Replace
// ============================================================

public class FENSABEX_TE : Command
{
    public override string EnglishName => ql.sc.pG();

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
        try
        {
            if (doc == null)
            {
                RhinoApp.WriteLine(ql.sc.pP());
                return Result.Failure;
            }

            // 1. 객체 picking — Annotation 필터
            var go = new Rhino.Input.Custom.GetObject();
            go.SetCommandPrompt(ql.sc.pp());
            go.GeometryFilter      = Rhino.DocObjects.ObjectType.Annotation;
            go.SubObjectSelect     = false;
            go.GroupSelect         = true;
            go.AcceptNothing(false);

            var gr = go.GetMultiple(1, 0);
            if (gr == Rhino.Input.GetResult.Cancel) return Result.Cancel;
            if (gr != Rhino.Input.GetResult.Object || go.ObjectCount == 0)
                return Result.Nothing;

            // 2. TextEntity 객체 수집 (Centermark·Dimension 등 비-Text 제외)
            var texts = new List<(RhinoObject obj, TextEntity te)>();
            for (int i = 0; i < go.ObjectCount; i++)
            {
                var ro = go.Object(i).Object();
                if (ro == null) continue;
                if (ro.Geometry is TextEntity te)
                    texts.Add((ro, te));
            }
            if (texts.Count == 0)
            {
                RhinoApp.WriteLine(ql.sc.pQ());
                return Result.Nothing;
            }

            // 3. 다이얼로그 — seed = 첫 객체 텍스트
            string first = texts[0].te.PlainText ?? ql.sc.J();
            var dlg = new FENSABEX_TE_FindReplaceDialog(first, first);
            if (!dlg.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow)) return Result.Cancel;

            string find    = dlg.FindText;
            string replace = dlg.ReplaceText;
            if (string.IsNullOrEmpty(find))
            {
                RhinoApp.WriteLine(ql.sc.pq());
                return Result.Cancel;
            }

            // 4. 적용 — PlainText 문자열 replace
            uint undo = doc.BeginUndoRecord(EnglishName);
            int replaced = 0, notFound = 0;
            try
            {
                foreach (var (ro, te) in texts)
                {
                    string cur = te.PlainText ?? ql.sc.J();
                    if (!cur.Contains(find)) { notFound++; continue; }

                    te.PlainText = cur.Replace(find, replace);
                    if (doc.Objects.Replace(ro.Id, te)) replaced++;
                }
            }
            finally
            {
                doc.EndUndoRecord(undo);
            }
            doc.Views.Redraw();
            return Result.Success;
        }
        catch (Exception ex)
        {
            RhinoApp.WriteLine(ql.sc.pR() + ex.Message);
            RhinoApp.WriteLine(ql.sc.pr());
            return Result.Failure;
        }
    }
}
