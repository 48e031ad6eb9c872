using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX;

// ============================================================
// 마스킹 음영 (TGM)
// 흐름: 객체 선택 -> ≪ 배경색 ≫ ≪ 사용자 지정 ≫ ≪ 제거 ≫ 모드 선택 -> 적용
// ============================================================
public class FENSABEX_TGM : Command
{
    public override string EnglishName => ql.sc.pK();

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
        var active = RhinoDoc.ActiveDoc;
        if (active == null)
        {
            RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.EH());
            RhinoApp.WriteLine(ql.sc.Eh());
            return Result.Failure;
        }

        try
        {
            // (1) 객체
            var go = new GetObject();
            go.SetCommandPrompt(ql.sc.pU());
            go.GeometryFilter  = ObjectType.Annotation;
            go.GroupSelect     = true;
            go.SubObjectSelect = false;
            go.EnablePreSelect(true, true);
            go.GetMultiple(1, 0);
            if (go.CommandResult() != Result.Success) return Result.Cancel;

            // (1.5) 센터마크(Centermark) 사전 필터: 지원 대상이 아니므로 목록에서 제외.
            var pickedObjects = new List<RhinoObject>();
            int skippedCenterMark = 0;
            for (int i = 0; i < go.ObjectCount; i++)
            {
                var rhObj = go.Object(i).Object();
                if (rhObj == null) continue;
                if (rhObj.Geometry is Centermark) { skippedCenterMark++; continue; }
                // 그 외 주석 객체(다이멘션·문자 등)는 적용 대상.
                if (rhObj.Geometry is AnnotationBase) pickedObjects.Add(rhObj);
            }
            if (pickedObjects.Count == 0)
            {
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Ei());
                RhinoApp.WriteLine(ql.sc.pu());
                return Result.Failure;
            }
            if (skippedCenterMark > 0)
                RhinoApp.WriteLine(ql.sc.a() + EnglishName + ql.sc.pV() + skippedCenterMark + ql.sc.pv());

            // (2) 다이얼로그
            var dlg = new FENSABEX_TGM_Dialog();
            if (!dlg.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow) || dlg.UserCancelled || dlg.ResultMode == FENSABEX_TGM_Mode.None)
                return Result.Cancel;
            var maskMode = dlg.ResultMode;

            // (3) 사용자 지정 색상 — Rhino 표준 컬러 다이얼로그.
            //     첫 객체의 현재 MaskColor 를 초기값으로 하여 사용자가 이전 색 참조 가능.
            //     취소 시 작업 중단 (명령 취소).
            var useColor = Color.White;   // 기본 흰색
            if (maskMode == FENSABEX_TGM_Mode.Custom)
            {
                if (pickedObjects[0].Geometry is AnnotationBase firstAb)
                    useColor = firstAb.MaskColor;
                if (!Rhino.UI.Dialogs.ShowColorDialog(ref useColor)) return Result.Cancel;
            }

            // (4) 적용
            uint undo = active.BeginUndoRecord(EnglishName);
            int applied = 0, failed = 0;
            try
            {
                foreach (var obj in pickedObjects)
                {
                    try
                    {
                        var ab    = obj.Geometry as AnnotationBase;
                        var objAb = obj as AnnotationObjectBase;   // CommitChanges 호출용 (다이멘션·문자)
                        if (ab == null || objAb == null) { failed++; continue; }

                        switch (maskMode)
                        {
                            case FENSABEX_TGM_Mode.Background:
                                ab.MaskEnabled = true;
                                ab.MaskColorSource = DimensionStyle.MaskType.BackgroundColor;
                                ab.MaskOffset = 0.0;
                                break;
                            case FENSABEX_TGM_Mode.Custom:
                                ab.MaskEnabled = true;
                                ab.MaskColorSource = DimensionStyle.MaskType.MaskColor;
                                ab.MaskColor = useColor;
                                ab.MaskOffset = 0.0;
                                break;
                            case FENSABEX_TGM_Mode.Remove:
                                ab.MaskEnabled = false;
                                ab.MaskOffset = 0.0;
                                ab.MaskUsesViewportColor = true;
                                ab.MaskColor = Color.FromArgb(255, 255, 255, 255);
                                ab.MaskColorSource = DimensionStyle.MaskType.BackgroundColor;
                                ab.MaskFrame = DimensionStyle.MaskFrame.NoFrame;
                                break;
                        }

                        // 변경된 마스크 설정을 문서 객체에 반영.
                        if (objAb.CommitChanges()) applied++;
                        else failed++;
                    }
                    catch (Exception ex)
                    {
                        failed++;
                        RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Ej() + ex.Message);
                    }
                }
            }
            finally
            {
                active.EndUndoRecord(undo);
            }
            active.Views.Redraw();
            if (failed > 0)
                RhinoApp.WriteLine(ql.sc.a() + EnglishName + ql.sc.b() + failed + ql.sc.EK());

            return Result.Success;
        }
        catch (Exception ex)
        {
            RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Ek() + ex.Message);
            RhinoApp.WriteLine(ql.sc.EL());
            return Result.Failure;
        }
    }
}
