/*
 * A fixed-size, topmost Eto dialog, placed at an offset from the Rhino main window, lets the user
 * pick a preview mode and run one of two grouping actions. The constructor refreshes the session
 * before BuildUI reads labels, the stored distance and the stored preview mode from it. The GC and
 * GM icon buttons call FENSABEX_GCM_Logic.Execute with true or false, the same flags the commands
 * use; the dialog is hidden meanwhile and closes with true on success. The option button opens
 * FENSABEX_GCM_OptionDialog and reapplies the labels afterwards, and cancel closes with false.
 */
using System;
using Eto.Forms;
using Eto.Drawing;
using Rhino;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// 编组基座体对话框
    /// </summary>
    public class FENSABEX_GCM_SubDialog : Dialog<bool>
    {
        /// <summary>
        /// Offset in pixels added to the main window's location; it is also used alone as an
        /// absolute screen position when the main window is missing or the lookup throws.
        /// </summary>
        private const int DLG_MAIN_X = 90;
        private const int DLG_MAIN_Y = 210;
        private readonly FENSABEX_GCM_Session _session;
        private readonly RhinoDoc        _rdoc;
        private Label _lblDistance;
        private FENSABEX_GCM_IconButton _btnGC;
        private FENSABEX_GCM_IconButton _btnGM;
        private Label _lblGC;
        private Label _lblGM;

        public FENSABEX_GCM_SubDialog(FENSABEX_GCM_Session session, Rhino.RhinoDoc rdoc)
        {
            _session = session;
            _rdoc    = rdoc;
            // Refresh runs before BuildUI so that the labels, distance and preview mode read there
            // come from the current session state.
            _session.Refresh();
            try
            {
                Title           = ql.sc.J();
                ClientSize      = new Size(238, 224);
                Padding         = new Padding(8);

                Topmost         = true;
                Resizable       = false;

                BackgroundColor = FENSABEX_GCM_DesignTokens.DialogBg;
                Location        = GetSubDlgPos();
                BuildUI();
            }
            catch (Exception ex) { FENSABEX_GCM_Config.Error(ql.sc.Hq(), ex.Message); }
        }

        static Point GetSubDlgPos()
        {
            try
            {
                var m = RhinoEtoApp.MainWindow;
                if (m == null) return new Point(DLG_MAIN_X, DLG_MAIN_Y);
                var p = m.Location;
                // Example: a main window at (100, 50) places the dialog at (190, 260).
                return new Point(p.X + DLG_MAIN_X, p.Y + DLG_MAIN_Y);
            }
            catch (Exception ex) { FENSABEX_GCM_Config.Error(ql.sc.HR(), ex.Message); return new Point(DLG_MAIN_X, DLG_MAIN_Y); }
        }

        void BuildUI()
        {
            // The distance text is set here and rebuilt only by RefreshDistLabel, which runs after
            // a failed Execute.
            _lblDistance = new Label {
                Text = BuildDistText(),
                TextColor = FENSABEX_GCM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };

            var lblPreview = new Label  { Text = ql.sc.Hr(), TextColor = FENSABEX_GCM_DesignTokens.TextColor };
            var rdoLineOnly  = new RadioButton { Text = ql.sc.HS() };
            // Constructing with rdoLineOnly puts both buttons in one group, so checking one
            // unchecks the other.
            var rdoFullObj   = new RadioButton(rdoLineOnly) { Text = ql.sc.Hs() };
            rdoLineOnly.TextColor = FENSABEX_GCM_DesignTokens.TextColor;
            rdoFullObj.TextColor  = FENSABEX_GCM_DesignTokens.TextColor;

            // If the stored mode matches neither value, both buttons start unchecked.
            var savedMode = _session.GetStoredPreviewMode();
            rdoLineOnly.Checked = (savedMode == FENSABEX_GCM_PreviewMode.LineOnly);
            rdoFullObj.Checked  = (savedMode == FENSABEX_GCM_PreviewMode.FullObject);

            // Handlers are attached after the initial Checked values are set, so restoring the
            // stored mode does not save it again. The Checked test saves only for the button being
            // selected, since switching also fires CheckedChanged on the button being cleared.
            rdoLineOnly.CheckedChanged += (s, e) =>
            {
                if (rdoLineOnly.Checked) _session.SavePreviewMode(FENSABEX_GCM_PreviewMode.LineOnly);
            };
            rdoFullObj.CheckedChanged += (s, e) =>
            {
                if (rdoFullObj.Checked) _session.SavePreviewMode(FENSABEX_GCM_PreviewMode.FullObject);
            };

            // ---------------------------------------------------------------
            // 编组动作按钮
            // ---------------------------------------------------------------
            _btnGC = new FENSABEX_GCM_IconButton(FENSABEX_GCM_IconKind.GC);
            _btnGM = new FENSABEX_GCM_IconButton(FENSABEX_GCM_IconKind.GM);

            // true selects the GC path and false the GM path, matching the flags passed by
            // FENSABEX_GC_Cmd and FENSABEX_GM_Cmd.
            _btnGC.Clicked += (s, e) => ExecuteAndClose(true);
            _btnGM.Clicked += (s, e) => ExecuteAndClose(false);

            // GC / GM 名称标签
            _lblGC = new Label {
                Text              = _session.GcLabel,
                TextColor         = FENSABEX_GCM_DesignTokens.TextColor,
                TextAlignment     = TextAlignment.Center
            };
            _lblGM = new Label {
                Text              = _session.GmLabel,
                TextColor         = FENSABEX_GCM_DesignTokens.TextColor,
                TextAlignment     = TextAlignment.Center
            };

            // GC 列：按钮 + 标签
            var gcColumn = new StackLayout {
                Orientation             = Orientation.Vertical,
                Spacing                 = 3,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items = {
                    new StackLayoutItem(_btnGC, HorizontalAlignment.Center),
                    new StackLayoutItem(_lblGC, HorizontalAlignment.Center),
                }
            };
            // GM 列：按钮 + 标签
            var gmColumn = new StackLayout {
                Orientation             = Orientation.Vertical,
                Spacing                 = 3,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items = {
                    new StackLayoutItem(_btnGM, HorizontalAlignment.Center),
                    new StackLayoutItem(_lblGM, HorizontalAlignment.Center),
                }
            };

            var optionBtn = new Button { Text = ql.sc.bP(), Size = new Size(51, 35) };
            optionBtn.Click += (s, e) => OpenOptionDialog();

            var cancelBtn = new Button { Text = ql.sc.n(), Size = new Size(51, 35) };
            // Cancel closes with false; FENSABEX_GCM_Cmd ignores this result.
            cancelBtn.Click += (s, e) => Close(false);

            // Both cells scale, so the GC and GM columns split the row width equally.
            var buildActionLayout = new TableLayout { Spacing = new Size(6, 0) };
            buildActionLayout.Rows.Add(new TableRow(
                new TableCell(gcColumn, true),
                new TableCell(gmColumn, true)));

            var buttonRow = new StackLayout {
                Orientation             = Orientation.Horizontal,
                Spacing                 = 24,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items = {
                    new StackLayoutItem(optionBtn),
                    new StackLayoutItem(cancelBtn),
                }
            };

            var mainContent = new DynamicLayout { Spacing = new Size(6, 4) };
            mainContent.Add(_lblDistance);
            mainContent.Add(lblPreview);
            mainContent.Add(rdoLineOnly);
            mainContent.Add(rdoFullObj);
            mainContent.Add(buildActionLayout);
            mainContent.AddCentered(buttonRow);

            Content = mainContent;
        }

        string BuildDistText()
        {
            double d = _session.GetStoredDistance();
            // Zero or negative distances count as no stored distance; a positive one is appended
            // to the prefix in the document's number format.
            if (d <= 0) return ql.sc.HT();
            return ql.sc.Ht() + _rdoc.FormatNumber(d);
        }

        private void RefreshDistLabel()
        {
            try
            {
                // The null check covers a label that was never created because BuildUI threw in
                // the constructor.
                if (_lblDistance != null) _lblDistance.Text = BuildDistText();
            }
            catch (Exception ex) { FENSABEX_GCM_Config.Error(ql.sc.HU(), ex.Message); }
        }

        void ExecuteAndClose(bool isGC)
        {
            try
            {
                // The dialog is hidden while Execute runs. On false, the distance label is
                // refreshed and the dialog is shown again; an exception also reshows it but leaves
                // the label as it was.
                Visible = false;
                bool ok = FENSABEX_GCM_Logic.Execute(_session, isGC);
                if (ok) Close(true);
                else    { RefreshDistLabel(); Visible = true; }
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error(ql.sc.Hu(), ex.Message);
                Visible = true;
            }
        }

        void OpenOptionDialog()
        {
            try
            {
                using (var optDlg = new FENSABEX_GCM_OptionDialog(_session))
                {
                    // A false result from the option dialog returns early without refreshing the
                    // session or the labels.
                    if (!optDlg.ShowModal(this)) return;

                    // The GC and GM labels were copied from the session at build time, so they are
                    // reassigned after Refresh to show any changed values.
                    _session.Refresh();
                    if (_lblGC != null) _lblGC.Text = _session.GcLabel;
                    if (_lblGM != null) _lblGM.Text = _session.GmLabel;

                    var skipped = optDlg.SkippedRows;
                    // Skipped rows are reported as a count first, then one line per row with its
                    // name, attempted label and existing macro.
                    if (skipped != null && skipped.Count > 0)
                    {
                        FENSABEX_GCM_Config.Alias(skipped.Count.ToString() + ql.sc.bQ());
                        foreach (var row in skipped)
                        {
                            // PadRight(8) aligns names shorter than eight characters; longer names
                            // are printed whole.
                            RhinoApp.WriteLine(ql.sc.bq() + row.FullName.PadRight(8) + ql.sc.bR() + row.AttemptedLabel + ql.sc.br() + row.ExistingMacro + ql.sc.bS());
                        }
                        FENSABEX_GCM_Config.Hint(ql.sc.bs());
                    }
                }
            }
            catch (Exception ex) { FENSABEX_GCM_Config.Error(ql.sc.bT(), ex.Message); }
        }
    }
}
