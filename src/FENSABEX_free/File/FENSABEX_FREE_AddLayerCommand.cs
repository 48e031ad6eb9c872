/*
 * Collects a prefix and suffix in a small modal dialog, then runs a Rhino command that asks the
 * user to pick objects and hands them, with the two strings, to FENSABEX_AddLayerExecutor. Before
 * closing, the dialog normalizes the strings. It trims them, rejects the layer path separator
 * "::", and adds an underscore where the text would otherwise run straight into the name. The
 * command reads PrefixText and SuffixText only after ShowModal returns true. It wraps the executor
 * call in one undo record so the whole change undoes in a single step.
 */
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;
using System;
using System.Collections.Generic;

namespace VELBEREX
{
    /// <summary>
    /// Single-input dialog: two TextBoxes for prefix and suffix.
    /// Modal output: dialog returns true with PrefixText / SuffixText
    /// set; Cancel / Esc returns false.
    /// </summary>
    public class FENSABEX_AddLayerDialog : Dialog<bool>
    {
        /// <summary>
        /// Set only by OnOkClick just before Close(true), so it stays null when the dialog is
        /// cancelled.
        /// </summary>
        public string PrefixText { get; private set; }
        public string SuffixText { get; private set; }

        private TextBox _prefix;
        private TextBox _suffix;
        private Button _ok;
        private Button _cancel;

        public FENSABEX_AddLayerDialog()
        {
            Title = "접두어 / 접미어";
            ClientSize = new Size(320, 180);
            Padding = new Padding(10);
            Resizable = false;

            _prefix = new TextBox();
            _suffix = new TextBox();

            // Re-evaluating on every keystroke keeps the OK button, which is also the Enter
            // default, in step with the input.
            _prefix.TextChanged += (s, e) => UpdateOkEnabled();
            _suffix.TextChanged += (s, e) => UpdateOkEnabled();

            _ok = new Button { Text = "확인", Size = new Size(52, 30) };
            _cancel = new Button { Text = "취소", Size = new Size(52, 30) };

            _ok.Click += OnOkClick;
            _cancel.Click += OnCancelClick;

            var grid = new TableLayout
            {
                Spacing = new Size(8, 10),
                Padding = new Padding(4),
                Rows =
                {
                    new TableRow(
                        new TableCell(new Label { Text = "접두어", VerticalAlignment = VerticalAlignment.Center }, false),
                        new TableCell(_prefix, true)
                    ),
                    new TableRow(
                        new TableCell(new Label { Text = "접미어", VerticalAlignment = VerticalAlignment.Center }, false),
                        new TableCell(_suffix, true)
                    )
                }
            };

            var buttons = new TableLayout
            {
                Padding = new Padding(0, 10, 0, 0),
                Spacing = new Size(10, 0),
                Rows =
                {
                    new TableRow(
                        new TableCell(new Panel(), true),
                        new TableCell(_ok, false),
                        new TableCell(_cancel, false),
                        new TableCell(new Panel(), true)
                    )
                }
            };

            var content = new StackLayout
            {
                Spacing = 10,
                Padding = new Padding(8),
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Items =
                {
                    new StackLayoutItem(new Label
                    {
                        Text = "레이어 이름에 추가 할 접두어와 접미어를 입력하세요 :",
                        Font = SystemFonts.Bold(),
                    }, false),
                    new StackLayoutItem(grid, false),
                    new StackLayoutItem(buttons, false),
                }
            };

            Content = content;
            DefaultButton = _ok;
            AbortButton = _cancel;
            // Run once at the end so OK starts disabled, since both boxes begin empty.
            UpdateOkEnabled();
        }

        /// <summary>
        /// Checks the raw, untrimmed text, so a box holding only spaces still enables OK; OnOkClick
        /// catches that case after trimming.
        /// </summary>
        private void UpdateOkEnabled()
        {
            var p = _prefix.Text ?? string.Empty;
            var s = _suffix.Text ?? string.Empty;
            var bothEmpty = string.IsNullOrEmpty(p) && string.IsNullOrEmpty(s);
            var hasForbiddenChar = p.Contains("::") || s.Contains("::");
            _ok.Enabled = !bothEmpty && !hasForbiddenChar;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                var p = _prefix.Text ?? string.Empty;
                var s = _suffix.Text ?? string.Empty;

                p = p.Trim();
                s = s.Trim();

                // Whitespace-only input reaches this point, and logging then returning leaves the
                // dialog open for correction instead of closing it.
                if (string.IsNullOrEmpty(p) && string.IsNullOrEmpty(s))
                {
                    FENSABEX_AddLayer_Log.Created("접두어와 접미어가 모두 비어있습니다.");
                    return;
                }

                if (p.Contains("::") || s.Contains("::"))
                {
                    FENSABEX_AddLayer_Log.Populated("레이어 구분자 '::' 는 사용할 수 없습니다.");
                    return;
                }

                // Adds a separating underscore only after a letter or digit, so "A" becomes "A_"
                // while "A-" or "A_" is kept as typed. The suffix is handled the same way at its
                // first character, so "B" becomes "_B".
                if (!string.IsNullOrEmpty(p) && char.IsLetterOrDigit(p[p.Length - 1])) {
                    p += "_";
                }
                if (!string.IsNullOrEmpty(s) && char.IsLetterOrDigit(s[0])) {
                    s = "_" + s;
                }

                PrefixText = p;
                SuffixText = s;
                // Close(true) is what makes ShowModal return true in the command.
                Close(true);
            }
            catch (Exception ex)
            {
                FENSABEX_AddLayer_Log.Warn("확인 버튼 처리 오류", ex.Message);
                // Any failure closes as a cancel, so the command sees false and stops.
                Close(false);
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            Close(false);
        }
    }

    /// <summary>
    /// Asks for a prefix and suffix, lets the user pick objects, then applies
    /// them through FENSABEX_AddLayerExecutor inside one undo record.
    /// </summary>
    public class FENSABEX_ADDLAYER : Command
    {
        public override string EnglishName => "FENSABEX_AddLayer";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var dialog = new FENSABEX_AddLayerDialog();
                // Blocks until the dialog closes; false covers Cancel, Esc and the error path in
                // OnOkClick alike.
                var ok = dialog.ShowModal(RhinoEtoApp.MainWindow);
                if (!ok) return Result.Cancel;

                var p = dialog.PrefixText ?? string.Empty;
                var s = dialog.SuffixText ?? string.Empty;

                var getObject = new GetObject();
                getObject.SetCommandPrompt("접두어/접미어를 부여할 객체 선택");
                getObject.GroupSelect = true;
                getObject.SubObjectSelect = false;
                // Requires at least one object, and a maximum of 0 lets the user pick any number.
                // GroupSelect picks whole groups, and turning SubObjectSelect off keeps picks at
                // the object level.
                getObject.GetMultiple(1, 0);

                // Cancel and other non-success results are returned unchanged so Rhino reports
                // them as they are.
                if (getObject.CommandResult() != Result.Success) {
                    FENSABEX_AddLayer_Log.Alias("＊ 종료됨");
                    return getObject.CommandResult();
                }

                var rhinoObjects = new List<RhinoObject>();
                for (var i = 0; i < getObject.ObjectCount; i++)
                {
                    var obj = getObject.Object(i).Object();
                    // Entries whose reference yields no object are dropped, so the executor only
                    // receives non-null objects.
                    if (obj != null) rhinoObjects.Add(obj);
                }

                if (rhinoObjects.Count == 0)
                {
                    FENSABEX_AddLayer_Log.Error("＊ 객체가 선택되지 않았습니다.");
                    return Result.Nothing;
                }

                // Everything the executor changes between Begin and End forms a single undo step
                // named after the command.
                var undoRecord = doc.BeginUndoRecord("FENSABEX_AddLayer");
                try
                {
                    FENSABEX_AddLayerExecutor.Execute(doc, rhinoObjects, p, s);
                }
                finally
                {
                    // Placed in finally so the undo record is always closed, even when Execute
                    // throws. The exception then reaches the outer catch, and the command returns
                    // Failure without redrawing.
                    doc.EndUndoRecord(undoRecord);
                }

                doc.Views.Redraw();
                FENSABEX_AddLayer_Log.Source("【레이어 접두어/접미어 추가 완료】");
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_AddLayer_Log.Warn("FENSABEX_AddLayer", ex.Message);
                FENSABEX_AddLayer_Log.Log("【오류로 인해 실행을 중단 합니다】");
                return Result.Failure;
            }
        }
    }
}
