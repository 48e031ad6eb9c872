using System;
using Rhino;
using Rhino.Commands;

namespace VELBEREX;

// ============================================================
//  TM 명령 - 다이얼로그 진입점
//  - 다이얼로그 본체는 FENSABEX_TM_MainDialog (Eto)
//  - 본 명령은 다이얼로그를 띄우고 사용자가 클릭한 명령에 따라
//    RhinoApp.RunScript(子명령) 을 Rhino 앱 스레드에서 호출.
//  - 사유: 다이얼로그 OnClosed에서 동기 RunScript를 호출하면 Eto Close 애니메이션
//          진행 중에 Rhino 모달(GetPoint/GetString 등) 진입 → 닫기 글리치 발생.
//          RunScript를 다이얼로그 밖으로 분리하면 닫기 애니메이션이 완전 종료 후 모달 진입 가능.
// ============================================================
[CommandStyle(Style.ScriptRunner)]
public class FENSABEX_TEXT : Command
{
    public override string EnglishName => ql.sc.Mw();

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
        if (RhinoDoc.ActiveDoc == null)
        {
            RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bu());
            RhinoApp.WriteLine(ql.sc.bV() + EnglishName + ql.sc.Bc());
            return Result.Failure;
        }

        try
        {
            using var dlg = new FENSABEX_TM_MainDialog();
            var res = dlg.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow);
            if (res == null)                                return Result.Cancel;

            switch (res.Action)
            {
                case FENSABEX_TM_MainAction.OpenChild:
                    // 다이얼로그는 이미 Close 완료 → 명령어로 실행 시작.
                    RhinoApp.RunScript(ql.sc.v() + res.ChildCommand, echo: true);
                    return Result.Success;

                default:
                    return Result.Cancel;
            }
        }
        catch (Exception ex)
        {
            RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bv() + ex.Message);
            RhinoApp.WriteLine(ql.sc.pN());
            return Result.Failure;
        }
    }
}
