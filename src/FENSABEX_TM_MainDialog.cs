using System;
using Eto.Drawing;
using Eto.Forms;
using Rhino.UI;

namespace VELBEREX;

// ============================================================
//  TM 메인 창 결과 + TM 메인 창 본체
//  - 하위 명령 실행은 다이얼로그가 직접 수행하지 않고
//    호출한 명령(FENSABEX_TEXT)에 위임 (Close → 호출 명령이 RhinoApp.RunScript로 실행)
//  - 명령 실행(RhinoApp.RunScript)을 호출처에서 수행하므로 Rhino 앱 스레드가 됨
// ============================================================
public sealed class FENSABEX_TM_MainResult
{
    public FENSABEX_TM_MainAction Action       { get; private set; }
    public string            ChildCommand { get; private set; }

    public static FENSABEX_TM_MainResult MakeChild(string cmd) =>
        new() { Action = FENSABEX_TM_MainAction.OpenChild, ChildCommand = cmd };
    public static FENSABEX_TM_MainResult MakeCancel() =>
        new() { Action = FENSABEX_TM_MainAction.Cancel };
}

public class FENSABEX_TM_MainDialog : Eto.Forms.Dialog<FENSABEX_TM_MainResult>
{
    // 메인 창 위치 기준 초기 오프셋
    private const int OFFSET_X = 90;
    private const int OFFSET_Y = 210;

    private const int COLS = 3;
    private const int ROWS = 5;

    private readonly FENSABEX_TM_Session _session;
    // 명령별 라벨 맵 (옵션 변경 후 라벨 갱신용)
    private readonly System.Collections.Generic.Dictionary<string, Eto.Forms.Label> _labels = new();

    public FENSABEX_TM_MainDialog()
    {
        _session = FENSABEX_TM_Session.Instance;
        _session.Refresh();

        try
        {
            Title      = ql.sc.MW();
            Padding    = new Eto.Drawing.Padding(6);
            Topmost    = true;
            Resizable  = false;   // 창 크기는 사용자 조정 불가
            // 다이얼로그 전면 배경색 고정 (TGM 패턴 동일).
            BackgroundColor = FENSABEX_TM_DesignTokens.DialogBg;
            // 메인창 위치 기준으로 배치 후 modal로 띄움.
            Location   = ComputeOffsetLocation();
            BuildUi();
        }
        catch (Exception ex)
        {
            FENSABEX_TM_Config.Error(ql.sc.bO(), ex.Message);
        }
    }

    // 메인창 위치에서 Offset 만큼 오른쪽·아래 배치 (메인창 없으면 Offset 자체 좌표)
    private static Eto.Drawing.Point ComputeOffsetLocation()
    {
        try
        {
            var mainWin = Rhino.UI.RhinoEtoApp.MainWindow;
            if (mainWin is null) return new Eto.Drawing.Point(OFFSET_X, OFFSET_Y);
            var mainLoc = mainWin.Location;
            return new Eto.Drawing.Point(mainLoc.X + OFFSET_X, mainLoc.Y + OFFSET_Y);
        }
        catch (Exception ex)
        {
            FENSABEX_TM_Config.Error(ql.sc.bo(), ex.Message);
            return new Eto.Drawing.Point(OFFSET_X, OFFSET_Y);
        }
    }

    private void BuildUi()
    {
        // 메인 명령 + 빈 칸을 5행 × 3열 격자로 배치.
        var grid = new Eto.Forms.TableLayout
        {
            Spacing = new Eto.Drawing.Size(4, 3),
            Padding = new Eto.Drawing.Padding(0),
        };

        int idx = 0;
        int total = FENSABEX_TM_Commands.All.Count;

        for (int row = 0; row < ROWS; row++)
        {
            var tr = new Eto.Forms.TableRow();
            for (int col = 0; col < COLS; col++)
            {
                Eto.Forms.Control cell;
                if (idx < total)
                {
                    var def = FENSABEX_TM_Commands.All[idx];
                    cell = BuildCommandCell(def);
                }
                else
                {
                    cell = BuildEmptyCell();  // TTT 비활성 아이콘 (빈 자리 채움)
                }
                tr.Cells.Add(new Eto.Forms.TableCell(cell, scaleWidth: false));
                idx++;
            }
            grid.Rows.Add(tr);
        }

        // OK Button = 옵션 열기, Cancel Button = 다이얼로그 닫기.
        var okBtn     = new Eto.Forms.Button { Text = ql.sc.bP(), Size = new Eto.Drawing.Size(52, 30) };
        okBtn.Click += OnOpenOptions;
        var cancelBtn = new Eto.Forms.Button { Text = ql.sc.n(), Size = new Eto.Drawing.Size(52, 30) };
        cancelBtn.Click += OnCancel;
        AbortButton = cancelBtn;

        // 하단 버튼 행
        var buttonBar = new Eto.Forms.StackLayout
        {
            Orientation = Eto.Forms.Orientation.Horizontal,
            Spacing = 17,
            HorizontalContentAlignment = Eto.Forms.HorizontalAlignment.Left,
            Items =
            {
                okBtn,
                cancelBtn,
            }
        };

        // 격자 아래에 버튼 행을 가운데 정렬로 배치.
        var root = new Eto.Forms.DynamicLayout
        {
            Spacing = new Eto.Drawing.Size(6, 8)
        };
        root.Add(grid);
        root.AddCentered(buttonBar);

        Content = root;
    }

    private Eto.Forms.Control BuildCommandCell(FENSABEX_TM_CommandDef def)
    {
        // 아이콘 버튼 클릭 → 해당 명령 이름으로 다이얼로그 종료.
        var iconBtn = new FENSABEX_TM_IconButton(isActive: true, kind: def.IconKind);
        var capturedName = def.FullName;
        iconBtn.Clicked += (s, e) =>
        {
            try { Close(FENSABEX_TM_MainResult.MakeChild(capturedName)); }
            catch (Exception ex) { FENSABEX_TM_Config.Error(ql.sc.QZ(), ex.Message); }
        };

        var label = new Eto.Forms.Label
        {
            Text = _session.GetLabel(def.FullName),
            TextColor = FENSABEX_TM_DesignTokens.TextColor,
            TextAlignment = Eto.Forms.TextAlignment.Center,
        };
        _labels[def.FullName] = label;

        // 하위 명령 셀 (아이콘 + 라벨, 세로 배치)
        return new Eto.Forms.StackLayout
        {
            Orientation = Eto.Forms.Orientation.Vertical,
            Spacing = 2,
            HorizontalContentAlignment = Eto.Forms.HorizontalAlignment.Left,
            Items =
            {
                new Eto.Forms.StackLayoutItem(iconBtn, Eto.Forms.HorizontalAlignment.Left, expand: false),
                new Eto.Forms.StackLayoutItem(label, Eto.Forms.HorizontalAlignment.Left, expand: false),
            }
        };
    }

    private Eto.Forms.Control BuildEmptyCell()
    {
        // 비활성 아이콘으로 자리 보존.
        var iconBtn = new FENSABEX_TM_IconButton(isActive: false, kind: FENSABEX_TM_IconKind.TTT);
        var label = new Eto.Forms.Label
        {
            Text = ql.sc.bp(),
            TextColor = FENSABEX_TM_DesignTokens.TextColor,
            TextAlignment = Eto.Forms.TextAlignment.Center,
        };
        return new Eto.Forms.StackLayout
        {
            Orientation = Eto.Forms.Orientation.Vertical,
            Spacing = 2,
            HorizontalContentAlignment = Eto.Forms.HorizontalAlignment.Left,
            Items =
            {
                new Eto.Forms.StackLayoutItem(iconBtn, Eto.Forms.HorizontalAlignment.Left, expand: false),
                new Eto.Forms.StackLayoutItem(label, Eto.Forms.HorizontalAlignment.Left, expand: false),
            }
        };
    }

    private void OnOpenOptions(object sender, EventArgs e)
    {
        try
        {
            using var dlg = new FENSABEX_TM_OptionDialog(_session);
            if (dlg.ShowModal(this))
            {
                // OK 후 라벨 갱신
                _session.Refresh();
                foreach (var def in FENSABEX_TM_Commands.All)
                {
                    if (_labels.TryGetValue(def.FullName, out var lbl))
                        lbl.Text = _session.GetLabel(def.FullName);
                }
                // 건너뛴 행이 있으면 Alias 출력으로 안내.
                var skipped = dlg.SkippedRows;
                if (skipped is { Count: > 0 } list)
                {
                    FENSABEX_TM_Config.Alias(
                        list.Count + ql.sc.bQ());
                    foreach (var row in list)
                    {
                        Rhino.RhinoApp.WriteLine(
                            ql.sc.bq() + row.FullName.PadRight(13) +
                            ql.sc.bR() + row.AttemptedLabel + ql.sc.br() + row.ExistingMacro + ql.sc.bS());
                    }
                    FENSABEX_TM_Config.Hint(ql.sc.bs());
                }
            }
        }
        catch (Exception ex)
        {
            FENSABEX_TM_Config.Error(ql.sc.bT(), ex.Message);
        }
    }

    private void OnCancel(object sender, EventArgs e)
    {
        try   { Close(FENSABEX_TM_MainResult.MakeCancel()); }
        catch (Exception ex) { FENSABEX_TM_Config.Error(ql.sc.bt(), ex.Message); }
    }
}
