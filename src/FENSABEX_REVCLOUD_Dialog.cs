/*
 * A modal Eto dialog edits the revision-cloud settings. The constructor seeds three radio groups,
 * a stepper and a text box from an initial Result, or from defaults when none is given. OK runs
 * the base name through NameRules (trim, then check) and closes only if it passes. Cancel closes
 * straight away. Both paths build a fresh Result from the current control state, so the caller's
 * initial object is never modified, and only OK sets Accepted.
 */
using Eto.Drawing;
using Eto.Forms;
using System;

namespace VELBEREX
{
    public static class FENSABEX_REVCLOUD_NameRules
    {
        /// <summary>
        /// One occurrence of any of these characters anywhere in the name fails validation.
        /// </summary>
        static readonly char[] BadChars = new[] { '<', '>', '/', '\\', '"', ':', ';', '?', '*', '|', ',', '=' };
        /// <summary>
        /// Returns null for a valid name, otherwise a message the dialog shows; the first offending
        /// character is reported, so "A/B" yields "cannot contain '/'".
        /// </summary>
        public static string Validate(string baseName)
        {
            if (string.IsNullOrWhiteSpace(baseName)) return "TAG basename required.";
            foreach (char c in baseName)
                for (int i = 0; i < BadChars.Length; i++)
                    if (c == BadChars[i]) return "TAG basename cannot contain '" + c + "'.";
            return null;
        }
        /// <summary>
        /// Null becomes an empty string, which Validate then rejects as missing.
        /// </summary>
        public static string Sanitize(string raw)
        {
            if (raw == null) return "";
            return raw.Trim();
        }
    }

    /// <summary>
    /// Plain fields shared by the dialog and the config reader/writer; Accepted is true only when
    /// the dialog closed through OK.
    /// </summary>
    public class FENSABEX_REVCLOUD_Result
    {
        public bool Accepted;
        public FENSABEX_REVCLOUD_Mode Mode;
        public FENSABEX_REVCLOUD_Range Range;
        public FENSABEX_REVCLOUD_Style Style;
        /// <summary>
        /// Kept within 1..20 by the stepper and by Load's clamp, not by this class.
        /// </summary>
        public int BulgePct;
        public string BaseName;
    }

    public class FENSABEX_REVCLOUD_Dialog : Dialog<FENSABEX_REVCLOUD_Result>
    {
        RadioButton rbAdd, rbChg, rbDel;
        RadioButton rbRect, rbObj;
        RadioButton rbNormal, rbCall;
        NumericStepper nsBulge;
        TextBox tbBase;
        Label lblErr;

        public FENSABEX_REVCLOUD_Dialog(FENSABEX_REVCLOUD_Result initial)
        {
            // Falls back to the same defaults Load starts from, so a null initial looks like a
            // missing config file.
            if (initial == null)
            {
                initial = new FENSABEX_REVCLOUD_Result
                {
                    Mode = FENSABEX_REVCLOUD_Mode.Add,
                    Range = FENSABEX_REVCLOUD_Range.DrawRect,
                    Style = FENSABEX_REVCLOUD_Style.Normal,
                    BulgePct = FENSABEX_REVCLOUD_Defaults.DEFAULT_BULGE_PCT,
                    BaseName = FENSABEX_REVCLOUD_Defaults.DEFAULT_BASE_NAME,
                };
            }
            Title = "FENSABEX_REVCLOUD";
            ClientSize = new Size(360, 430);
            Padding = new Padding(10);
            // Keeps the dialog above other windows while it is open.
            Topmost = true;
            Resizable = true;

            rbAdd = new RadioButton { Text = "1. 입력(Add)" };
            // Passing rbAdd as the controller puts the three buttons in one mutually exclusive
            // group; the same pattern is used for the other two groups.
            rbChg = new RadioButton(rbAdd) { Text = "2. 수정(Change)" };
            rbDel = new RadioButton(rbAdd) { Text = "3. 삭제(Delete)" };
            // Any Mode other than Change or Delete checks Add.
            switch (initial.Mode)
            {
                case FENSABEX_REVCLOUD_Mode.Change: rbChg.Checked = true; break;
                case FENSABEX_REVCLOUD_Mode.Delete: rbDel.Checked = true; break;
                default: rbAdd.Checked = true; break;
            }
            var grpMode = new GroupBox
            {
                Text = "선행 명령어",
                Padding = new Padding(8),
                Content = new StackLayout
                {
                    Orientation = Orientation.Vertical,
                    Spacing = 4,
                    Items = { rbAdd, rbChg, rbDel }
                }
            };

            rbRect = new RadioButton { Text = "사각범위" };
            rbObj = new RadioButton(rbRect) { Text = "오브젝트" };
            // Only SelectObj checks the object option; every other value checks the rectangle
            // option.
            if (initial.Range == FENSABEX_REVCLOUD_Range.SelectObj) rbObj.Checked = true; else rbRect.Checked = true;
            var grpRange = new GroupBox
            {
                Text = "그리기 방식",
                Padding = new Padding(8),
                Content = new StackLayout
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 12,
                    Items = { rbRect, rbObj }
                }
            };

            rbNormal = new RadioButton { Text = "1. 보통" };
            rbCall = new RadioButton(rbNormal) { Text = "2. 서식" };
            if (initial.Style == FENSABEX_REVCLOUD_Style.Calligraphy) rbCall.Checked = true; else rbNormal.Checked = true;
            var grpStyle = new GroupBox
            {
                Text = "서식 스타일",
                Padding = new Padding(8),
                Content = new StackLayout
                {
                    Orientation = Orientation.Vertical,
                    Spacing = 4,
                    Items = { rbNormal, rbCall }
                }
            };

            nsBulge = new NumericStepper
            {
                MinValue = 1,
                MaxValue = 20,
                Increment = 1,
                Value = initial.BulgePct,
            };
            var grpBulge = new GroupBox
            {
                Text = "버블 %",
                Padding = new Padding(8),
                Content = nsBulge
            };

            // A blank stored name is shown as the default name instead of an empty box.
            tbBase = new TextBox { Text = string.IsNullOrWhiteSpace(initial.BaseName) ? FENSABEX_REVCLOUD_Defaults.DEFAULT_BASE_NAME : initial.BaseName, Width = 200 };
            // Hidden until OK fails validation.
            lblErr = new Label { Text = "", TextColor = Colors.Red, Visible = false };
            var grpBase = new GroupBox
            {
                Text = "TAG 베이스네임 (_볘번)",
                Padding = new Padding(8),
                Content = new StackLayout
                {
                    Orientation = Orientation.Vertical,
                    Spacing = 4,
                    Items = { tbBase, lblErr }
                }
            };

            var btnOk = new Button { Text = "확인", Width = 90 };
            var btnCancel = new Button { Text = "취소", Width = 90 };
            // On an invalid name the message is shown, focus returns to the box and the dialog
            // stays open; otherwise the trimmed text is written back before Result reads it.
            btnOk.Click += delegate (object s, EventArgs e)
            {
                string v = FENSABEX_REVCLOUD_NameRules.Sanitize(tbBase.Text);
                string err = FENSABEX_REVCLOUD_NameRules.Validate(v);
                if (err != null)
                {
                    lblErr.Text = err;
                    lblErr.Visible = true;
                    tbBase.Focus();
                    return;
                }
                tbBase.Text = v;
                lblErr.Visible = false;
                Close(Result(true));
            };
            btnCancel.Click += delegate (object s, EventArgs e) { Close(Result(false)); };
            // Enter goes through the OK handler, so validation also applies to it; Esc goes
            // through Cancel.
            DefaultButton = btnOk;
            AbortButton = btnCancel;

            var buttons = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 20,
                Items =
                {
                    new StackLayoutItem(new Panel(), expand: true),
                    new StackLayoutItem(btnOk, false),
                    new StackLayoutItem(btnCancel, false),
                    new StackLayoutItem(new Panel(), expand: true)
                }
            };

            Content = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 8,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Items =
                {
                    grpMode,
                    grpRange,
                    grpStyle,
                    grpBulge,
                    grpBase,
                    buttons
                }
            };
        }

        /// <summary>
        /// Radio buttons are checked in the order Change, Delete, then Add as the fallback; Cancel
        /// also returns the current control state, only with Accepted false.
        /// </summary>
        FENSABEX_REVCLOUD_Result Result(bool accept)
        {
            return new FENSABEX_REVCLOUD_Result
            {
                Accepted = accept,
                Mode = rbChg.Checked ? FENSABEX_REVCLOUD_Mode.Change : rbDel.Checked ? FENSABEX_REVCLOUD_Mode.Delete : FENSABEX_REVCLOUD_Mode.Add,
                Range = rbObj.Checked ? FENSABEX_REVCLOUD_Range.SelectObj : FENSABEX_REVCLOUD_Range.DrawRect,
                Style = rbCall.Checked ? FENSABEX_REVCLOUD_Style.Calligraphy : FENSABEX_REVCLOUD_Style.Normal,
                BulgePct = (int)nsBulge.Value,
                BaseName = string.IsNullOrWhiteSpace(tbBase.Text) ? FENSABEX_REVCLOUD_Defaults.DEFAULT_BASE_NAME : tbBase.Text.Trim(),
            };
        }
    }
}
