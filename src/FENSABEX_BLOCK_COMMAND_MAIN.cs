/*
 * Defines the FENSABEX_BLOCK Rhino command, which opens a modal launcher grid of command icons and
 * runs the chosen command once the grid closes. The main dialog refreshes the shared session when
 * constructed, fills a fixed 5×3 grid in the order of FENSABEX_BM_Commands.All, and closes with a
 * result naming either a child command or cancel. Its Label button opens the option dialog on the
 * same session. After a confirmed edit it refreshes the session, rewrites each grid label and
 * prints any conflicting aliases to the command line. The child command is started through
 * RunScript only after the dialog has been disposed.
 */
using System;
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.Commands;
using Rhino.UI;

namespace VELBEREX
{
    #region 메인 다이얼로그 결과 / 다이얼로그

    /// <summary>
    /// Properties have private setters, so instances come only from MakeChild or MakeCancel;
    /// ChildCommand stays null for a cancel result.
    /// </summary>
    public sealed class FENSABEX_BM_MainResult
    {
        public FENSABEX_BM_MainAction Action { get; private set; }
        public string ChildCommand { get; private set; }

        public static FENSABEX_BM_MainResult MakeChild(string cmd)
        {
            return new FENSABEX_BM_MainResult { Action = FENSABEX_BM_MainAction.OpenChild, ChildCommand = cmd };
        }

        public static FENSABEX_BM_MainResult MakeCancel()
        {
            return new FENSABEX_BM_MainResult { Action = FENSABEX_BM_MainAction.Cancel };
        }
    }

    public class FENSABEX_BM_MainDialog : Dialog<FENSABEX_BM_MainResult>
    {
        #region 레이아웃 상수

        // 왼쪽 상단 모서리 기준 — 0,0 에서 90/210 만큼 우·하 이동한 위치에 메인창을 띄운다.
        private const int MAIN_WINDOW_ORIGIN_X_OFFSET = 90;
        private const int MAIN_WINDOW_ORIGIN_Y_OFFSET = 210;

        // 5행 × 3열 = 15칸 고정 격자. 컨텐츠 크기에 의존하지 않고 항상 동일한 수치로 배치된다.
        private const int GRID_COLS = 3;
        private const int GRID_ROWS = 5;

        #endregion

        #region 필드

        /// <summary>
        /// Shared singleton, so labels edited in the option dialog are read back from the same
        /// object after Refresh.
        /// </summary>
        private readonly FENSABEX_BM_Session _session;
        /// <summary>
        /// Holds only command cells, not empty ones; OnOption uses it to rewrite the captions after
        /// aliases change.
        /// </summary>
        private readonly Dictionary<string, Label> _fullNameLabels = new Dictionary<string, Label>();

        #endregion

        #region 생성자

        /// <summary>
        /// UI만 구성하고 실행은 호출한 명령에서 처리한다.
        /// </summary>
        public FENSABEX_BM_MainDialog()
        {
            // Refresh runs outside the try, so a failure there propagates to RunCommand's catch
            // instead of being swallowed here.
            _session = FENSABEX_BM_Session.Instance;
            _session.Refresh();
            try
            {
                Title = "FENSABEX";
                Padding = new Padding(6);
                Topmost = true;
                Resizable = false;
                BackgroundColor = FENSABEX_BM_DesignTokens.DialogBg;

                // 좌표계 정책: 메인 창은 왼쪽 상단 모서리를 0,0 기준으로 삼는다.
                // RhinoEtoApp.MainWindow.Location(모니터 기준 좌표) 에 90/210 px 을 더해
                // 그 위치에 창을 띄운다.
                Location = GetMainWindowOriginOffsetLocation();

                BuildLayout();
            }
            catch (Exception ex) { FENSABEX_BM_Config.Error("메인창 초기화 실패", ex.Message); }
        }

        /// <summary>
        /// 메인 창의 원점(왼쪽 상단 모서리 기준 0,0)을, 모니터 기준 좌표계로
        /// 변환해 반환한다. 변환 결과는 항상 90/210 px 우·하 오프셋을 더한 위치.
        /// </summary>
        /// <returns>창을 띄울 위치(픽셀 단위).</returns>
        private static Eto.Drawing.Point GetMainWindowOriginOffsetLocation()
        {
            // Without a Rhino main window the offsets are used as absolute coordinates, giving
            // (90, 210).
            try
            {
                Eto.Forms.Window rhinoMain = RhinoEtoApp.MainWindow;
                if (rhinoMain == null)
                {
                    return new Eto.Drawing.Point(MAIN_WINDOW_ORIGIN_X_OFFSET, MAIN_WINDOW_ORIGIN_Y_OFFSET);
                }

                // For example, a Rhino window at (100, 50) places this dialog at (190, 260).
                Eto.Drawing.Point windowLoc = rhinoMain.Location;
                return new Eto.Drawing.Point(
                    windowLoc.X + MAIN_WINDOW_ORIGIN_X_OFFSET,
                    windowLoc.Y + MAIN_WINDOW_ORIGIN_Y_OFFSET);
            }
            catch (Exception ex) { FENSABEX_BM_Config.Error("메인창 위치 계산 실패", ex.Message); return new Eto.Drawing.Point(MAIN_WINDOW_ORIGIN_X_OFFSET, MAIN_WINDOW_ORIGIN_Y_OFFSET); }
        }

        #endregion

        #region UI 구성

        /// <summary>
        /// 5행 × 3열 TableLayout 격자에 명령 + 빈 칸을 배치한다.
        /// 빈 칸은 비활성 아이콘 버튼과 라벨로 채운다.
        /// 컨텐츠 크기와 무관하게 항상 동일한 격자로 배치된다.
        /// </summary>
        private void BuildLayout()
        {
            TableLayout grid = new TableLayout
            {
                Spacing = new Eto.Drawing.Size(4, 3),
                Padding = new Eto.Drawing.Padding(0)
            };

            // defIndex advances for every cell, including empty ones, so cell (r, c) shows
            // definition r * 3 + c. Cell (1, 2) shows the sixth definition, and with more than 15
            // definitions only the first 15 appear.
            int defIndex = 0;
            int totalDefs = FENSABEX_BM_Commands.All.Count;

            for (int r = 0; r < GRID_ROWS; r++)
            {
                TableRow row = new TableRow();
                for (int c = 0; c < GRID_COLS; c++)
                {
                    Control cellContent;
                    if (defIndex < totalDefs)
                    {
                        FENSABEX_BM_CommandDef def = FENSABEX_BM_Commands.All[defIndex];
                        cellContent = BuildCommandEntry(def);
                    }
                    else
                    {
                        cellContent = BuildEmptyEntry();
                    }
                    // The false argument keeps the cell from taking extra width, so columns stay
                    // the width of their content.
                    row.Cells.Add(new TableCell(cellContent, false));
                    defIndex++;
                }
                grid.Rows.Add(row);
            }

            Button btnOption = new Button()
            {
                Text = "Label",
                Size = new Size(52, 30)
            };
            btnOption.Click += OnOption;

            Button btnCancel = new Button()
            {
                Text = "취소",
                Size = new Size(52, 30)
            };
            btnCancel.Click += OnCancel;
            // Escape closes with a cancel result. No DefaultButton is set, so Enter does not pick
            // a command.
            AbortButton = btnCancel;

            StackLayout buttonRow = new StackLayout()
            {
                Orientation = Orientation.Horizontal,
                Spacing = 17,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items = { btnOption, btnCancel }
            };

            DynamicLayout outer = new DynamicLayout()
            {
                Spacing = new Eto.Drawing.Size(6, 8)
            };

            outer.Add(grid);
            outer.AddCentered(buttonRow);

            Content = outer;
        }

        /// <summary>
        /// 명령 진입점 하나를 [아이콘 버튼 + 라벨] 묶음으로 반환한다.
        /// TB 와 라벨 트림의 기본 시각 규칙(FENSABEX_BM_DesignTokens)을 그대로 따른다.
        /// </summary>
        /// <param name="def">명령 정의.</param>
        private Control BuildCommandEntry(FENSABEX_BM_CommandDef def)
        {
            // Command cells pass true and empty cells pass false as the first argument.
            FENSABEX_BM_IconButton iconButton = new FENSABEX_BM_IconButton(true, def.IconKind);
            // Copied into a local that the click handler captures, so each button closes with its
            // own command name.
            string fullName = def.FullName;
            // Closing here returns control to RunCommand, which starts the child only after this
            // dialog is gone.
            iconButton.Clicked += (s, e) =>
            {
                try
                {
                    // 자식 명령을 실행하도록 결과와 함께 메인창을 닫는다.
                    Close(FENSABEX_BM_MainResult.MakeChild(fullName));
                }
                catch (Exception ex) { FENSABEX_BM_Config.Error("명령 입력창 실행 실패", ex.Message); }
            };

            // Caption comes from the session label, not the command name, so it reflects the
            // user's alias.
            Label label = new Label()
            {
                Text = _session.GetLabel(def.FullName),
                TextColor = FENSABEX_BM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };

            _fullNameLabels[def.FullName] = label;

            return new StackLayout()
            {
                Orientation = Orientation.Vertical,
                Spacing = 2,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(iconButton, HorizontalAlignment.Center),
                    new StackLayoutItem(label, HorizontalAlignment.Center)
                }
            };
        }

        /// <summary>
        /// 빈 칸 하나를 [비활성 아이콘 버튼 + 라벨] 묶음으로 반환한다.
        /// </summary>
        private Control BuildEmptyEntry()
        {
            // Empty cells get no click handler and are not added to _fullNameLabels.
            FENSABEX_BM_IconButton iconButton = new FENSABEX_BM_IconButton(false, FENSABEX_BM_IconKind.EmptyCell);

            Label label = new Label()
            {
                Text = "-",
                TextColor = FENSABEX_BM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };

            return new StackLayout()
            {
                Orientation = Orientation.Vertical,
                Spacing = 2,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(iconButton, HorizontalAlignment.Center),
                    new StackLayoutItem(label, HorizontalAlignment.Center)
                }
            };
        }

        #endregion

        #region 옵션 / 취소 처리

        private void OnOption(object sender, EventArgs e)
        {
            try
            {
                // SkippedRows is read inside the using block, before the option dialog is
                // disposed.
                using (FENSABEX_BM_OptionDialog opt = new FENSABEX_BM_OptionDialog(_session))
                {
                    // True only when the option dialog's ApplyChanges finished and called
                    // Close(true); false on cancel or close.
                    bool ok = opt.ShowModal(this);
                    if (ok)
                    {
                        // Must run before the label loop, otherwise GetLabel would still return
                        // the labels from before the edit.
                        _session.Refresh();

                        // 각 칸의 라벨 텍스트를 갱신한다.
                        foreach (FENSABEX_BM_CommandDef def in FENSABEX_BM_Commands.All)
                        {
                            if (_fullNameLabels.TryGetValue(def.FullName, out Label lbl))
                            {
                                lbl.Text = _session.GetLabel(def.FullName);
                            }
                        }

                        // 충돌로 등록하지 못한 행은 콘솔로 사용자 고지.
                        System.Collections.Generic.IReadOnlyList<FENSABEX_BM_OptionDialog.FENSABEX_BM_SkippedRow> skipped = opt.SkippedRows;
                        if (skipped != null && skipped.Count > 0)
                        {
                            FENSABEX_BM_Config.Alias(skipped.Count + "개 별칭은 다른 명령의 별칭과 같아서 서브레이블로 등록하지 못했습니다.");
                            foreach (FENSABEX_BM_OptionDialog.FENSABEX_BM_SkippedRow r in skipped)
                            {
                                // Names shorter than 22 characters are padded so the arrows line
                                // up; a 25-character name is left as is and pushes its line right.
                                Rhino.RhinoApp.WriteLine("     " + r.FullName.PadRight(22) + "라벨 \"" + r.AttemptedLabel + "\" → 이미 \"" + r.ExistingMacro + "\" 가 등록되어 있습니다.");
                            }
                            FENSABEX_BM_Config.Hint("다른 별칭을 입력하거나 비워둔 뒤 다시 저장해 주세요.");
                        }
                    }
                }
            }
            catch (Exception ex) { FENSABEX_BM_Config.Error("옵션창 실행 실패", ex.Message); }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            try
            {
                Close(FENSABEX_BM_MainResult.MakeCancel());
            }
            catch (Exception ex) { FENSABEX_BM_Config.Error("메인창 취소 실패", ex.Message); }
        }

        #endregion
    }

    #endregion

    #region _FENSABEX_BLOCK 커맨드

    /// <summary>
    /// ScriptRunner style is what lets this command call RhinoApp.RunScript on the chosen child
    /// command.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FENSABEX_BLOCK : Command
    {
        public override string EnglishName { get { return "FENSABEX_BLOCK"; } }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // Checks the application's active document rather than the doc argument, and stops
                // before any dialog opens.
                if (RhinoDoc.ActiveDoc == null)
                {
                    Rhino.RhinoApp.WriteLine(Config_INSTALL.TAG + ": [" + EnglishName + "] No document found.");
                    Rhino.RhinoApp.WriteLine(Config_INSTALL.TAG + ": Please create or open a document first, then use [" + EnglishName + "].");
                    return Result.Failure;
                }

                using (FENSABEX_BM_MainDialog dlg = new FENSABEX_BM_MainDialog())
                {
                    // ShowModal gives null when the dialog is closed without a result, for example
                    // by the window's close box.
                    FENSABEX_BM_MainResult res = dlg.ShowModal(RhinoEtoApp.MainWindow);
                    if (res == null) return Result.Cancel;

                    switch (res.Action)
                    {
                        case FENSABEX_BM_MainAction.OpenChild:
                            // The "_-" prefix runs the English command name in its scripted form,
                            // so "Foo" becomes "_-Foo"; true echoes it to the command line.
                            Rhino.RhinoApp.RunScript("_-" + res.ChildCommand, true);
                            return Result.Success;

                        // Cancel results and any unknown action both end the command without
                        // running anything.
                        case FENSABEX_BM_MainAction.Cancel:
                        default:
                            return Result.Cancel;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from dialog construction, session refresh and ShowModal alike,
                // and reports them as a failed command.
                Rhino.RhinoApp.WriteLine(Config_INSTALL.TAG + ": [" + EnglishName + "] " + ex.Message);
                Rhino.RhinoApp.WriteLine(Config_INSTALL.TAG + ": Please try again, or if the problem persists [" + Config_INSTALL.REPORT_COMMAND + "].");
                return Result.Failure;
            }
        }
    }

    #endregion
}
