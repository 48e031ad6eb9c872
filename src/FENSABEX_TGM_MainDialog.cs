using Eto.Drawing;
using Eto.Forms;
using Rhino.UI;

namespace VELBEREX;

// ============================================================
//  TGM 공용 색상 + TGM 모드 선택 다이얼로그
// ============================================================
public static class FENSABEX_TGM_Tokens
{
    // DialogBg 흰색 — 두번째 호출에서 검정 배경이 잠깐 노출되는 현상 방지.
    // BackgroundColor = DialogBg 대입으로 다이얼로그 자체 배경 흰색 고정.
    public static readonly Color DialogBg = Color.FromArgb(255, 255, 255, 255);
    public static readonly Color TextColor = Color.FromArgb(0, 0, 0, 255);
}

/// <summary>TGM 다이얼로그 - 배경색 / 사용자 지정 / 제거 중 마스크 모드 선택.</summary>
public class FENSABEX_TGM_Dialog : Eto.Forms.Dialog<bool>
{
    private bool _userCancelled;
    private FENSABEX_TGM_Mode _resultMode;
    public  FENSABEX_TGM_Mode ResultMode => _resultMode;

    public FENSABEX_TGM_Dialog()
    {
        _userCancelled = true;

        Title          = ql.sc.pS();
        Resizable      = false;
        Padding        = new Eto.Drawing.Padding(12);
        ClientSize     = new Eto.Drawing.Size(480, 130);
        MinimumSize    = new Eto.Drawing.Size(480, 130);
        // 흰색 고정 + 첫/후 일관 표시 보장.
        BackgroundColor = FENSABEX_TGM_Tokens.DialogBg;

        var btnBg  = new Eto.Forms.Button { Text = ql.sc.ps(),   Height = 45 };
        var btnCus = new Eto.Forms.Button { Text = ql.sc.pT(),Height = 45 };
        var btnRem = new Eto.Forms.Button { Text = ql.sc.pt(),    Height = 45 };
        var btnCan = new Eto.Forms.Button { Text = ql.sc.n(),  Height = 40, Width = 140 };

        btnBg.Click  += (_, __) => Done(FENSABEX_TGM_Mode.Background);
        btnCus.Click += (_, __) => Done(FENSABEX_TGM_Mode.Custom);
        btnRem.Click += (_, __) => Done(FENSABEX_TGM_Mode.Remove);
        btnCan.Click += (_, __) =>
        {
            _userCancelled = true;
            _resultMode    = FENSABEX_TGM_Mode.None;
            Close(false);
        };
        AbortButton = btnCan;

        var barTable = new Eto.Forms.TableLayout
        {
            Spacing = new Eto.Drawing.Size(8, 0),
            Rows =
            {
                new Eto.Forms.TableRow(new Eto.Forms.TableCell(btnBg,  true), new Eto.Forms.TableCell(btnCus,  true), new Eto.Forms.TableCell(btnRem,  true))
            }
        };

        var cancelTable = new Eto.Forms.TableLayout
        {
            Spacing = new Eto.Drawing.Size(8, 0),
            Rows =
            {
                new Eto.Forms.TableRow(new Eto.Forms.TableCell(null, true), new Eto.Forms.TableCell(btnCan, false), new Eto.Forms.TableCell(null, true))
            }
        };

        Content = new Eto.Forms.StackLayout
        {
            Orientation = Eto.Forms.Orientation.Vertical,
            Spacing     = 16,
            HorizontalContentAlignment = Eto.Forms.HorizontalAlignment.Stretch,
            Items =
            {
                new Eto.Forms.StackLayoutItem(barTable,    alignment: Eto.Forms.HorizontalAlignment.Stretch, expand: false),
                new Eto.Forms.StackLayoutItem(cancelTable, alignment: Eto.Forms.HorizontalAlignment.Stretch, expand: false),
            }
        };
    }

    public bool UserCancelled => _userCancelled;

    private void Done(FENSABEX_TGM_Mode mode)
    {
        _userCancelled = false;
        _resultMode = mode;
        Close(true);
    }
}
