/*
 * Runs a modal Eto dialog in which the user picks one dimension style as the merge target and a
 * set of other styles to merge into it. All state lives in two fields: the target Guid and a Guid
 * set of styles to merge. Every change to them is followed by RefreshAll, which rebuilds the row
 * snapshots behind the four grids, and then UpdateButtons, which enables controls from the new
 * state. Button handlers turn selected row indices back into Guids through those snapshots, and
 * after a true result the caller reads TargetId and DoomedIds.
 */
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.DocObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELBEREX
{
    /// <summary>
    /// 尺寸样式合并对话框（列表版）。
    /// VM 层仅持 Guid，与文档对象解耦。
    /// </summary>
    public class FENSABEX_MergeDimStyleDialog : Eto.Forms.Dialog<bool>
    {
        // ============================================================
        // 文档引用
        // ============================================================
        private readonly RhinoDoc _doc;
        /// <summary>
        /// RefreshAll walks this list in order, so both candidate grids follow the caller's order,
        /// while the merge list is sorted by display name.
        /// </summary>
        private readonly List<DimensionStyle> _allStyles;
        /// <summary>
        /// Built once in the constructor and used for every row build and protection check, so
        /// styles added to the document afterwards never appear.
        /// </summary>
        private readonly Dictionary<Guid, DimensionStyle> _styleMap;

        // ============================================================
        // VM 字段（只存 Guid）
        // ============================================================
        private Guid _targetId = Guid.Empty;
        /// <summary>确认后返回的目标样式 Id。</summary>
        public Guid TargetId { get { return _targetId; } }

        /// <summary>
        /// Being a set, moving the same style in twice keeps one entry; it survives clearing the
        /// target, and RefreshAll keeps its members out of the candidate grids.
        /// </summary>
        private readonly HashSet<Guid> _doomedSet = new HashSet<Guid>();
        /// <summary>确认后返回的待合并源 Id 列表。</summary>
        public List<Guid> DoomedIds { get { return _doomedSet.ToList(); } }

        // ============================================================
        // 控件
        // ============================================================
        private GridView _gvSrcAvail;
        private GridView _gvTargetLeft;
        private GridView _gvDoomedAvail;
        private GridView _gvDoomedList;
        private Button _btnSrcMoveRight;
        private Button _btnSrcMoveLeft;
        private Button _btnDoomedMoveRight;
        private Button _btnDoomedMoveLeft;
        private Button _btnOk;
        private Button _btnCancel;

        // 当前展示行快照（点击 = 反查 Id）
        // 每行始终带 StyleId（快照生成时填充），GridView 只绑 DisplayName 列
        private List<FENSABEX_MergeDimStyle_Row> _srcAvailRows = new List<FENSABEX_MergeDimStyle_Row>();
        /// <summary>
        /// Each snapshot is the exact list given to its grid as DataStore, so a selected index from
        /// that grid indexes this list; all four are replaced on every RefreshAll.
        /// </summary>
        private List<FENSABEX_MergeDimStyle_Row> _targetLeftRows = new List<FENSABEX_MergeDimStyle_Row>();
        private List<FENSABEX_MergeDimStyle_Row> _doomedAvailRows = new List<FENSABEX_MergeDimStyle_Row>();
        private List<FENSABEX_MergeDimStyle_Row> _doomedListRows = new List<FENSABEX_MergeDimStyle_Row>();

        // ============================================================
        // 构造
        // ============================================================
        public FENSABEX_MergeDimStyleDialog(RhinoDoc doc, List<DimensionStyle> allStyles)
        {
            _doc = doc;
            _allStyles = allStyles;
            // ToDictionary throws if two styles in the list share an Id, so each style must be
            // passed once.
            _styleMap = allStyles.ToDictionary(s => s.Id, s => s);

            Title = FENSABEX_MergeDimStyle_Resource.MergeDimStyleDialog_Title;
            ClientSize = new Size(560, 600);
            Padding = new Padding(10);
            Resizable = false;

            // BuildUI must run first because RefreshAll assigns DataStore to the grids it creates;
            // on a fresh dialog the target is empty, so the merge grids start empty and disabled.
            BuildUI();
            RefreshAll();
            UpdateButtons();
        }

        // ============================================================
        // UI 构建（全部 Eto 控件，无 DevEx）
        // ============================================================
        private void BuildUI()
        {
            // ----- 表1：左候选 ⇄ 右目标左侧列表 -----
            _gvSrcAvail = CreateSimpleGrid(allowMultiple: false);
            // This grid never holds more than one row, since RefreshAll adds at most the current
            // target.
            _gvTargetLeft = CreateSimpleGrid(allowMultiple: false);
            _gvSrcAvail.SelectionChanged += OnSrcAvail_SelectionChanged;
            _gvTargetLeft.SelectionChanged += OnTargetLeft_SelectionChanged;

            _btnSrcMoveRight = new Button { Text = FENSABEX_MergeDimStyle_Resource.Common_MoveRight, Width = 40 };
            _btnSrcMoveLeft = new Button { Text = FENSABEX_MergeDimStyle_Resource.Common_MoveLeft, Width = 40 };
            _btnSrcMoveRight.Click += OnSrcMoveRight_Click;
            _btnSrcMoveLeft.Click += OnSrcMoveLeft_Click;

            var middle1 = new StackLayout
            {
                Orientation = Orientation.Vertical,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center,
                Spacing = 8,
                Items = { _btnSrcMoveRight, _btnSrcMoveLeft }
            };

            var table1 = new TableLayout
            {
                Spacing = new Size(6, 6),
                Rows =
                {
                    new TableRow(
                        new TableCell(new Label { Text = FENSABEX_MergeDimStyle_Resource.SrcAvail_Header }, true),
                        new TableCell(new Label { Text = FENSABEX_MergeDimStyle_Resource.Target_Header_ThinSpace }, false),
                        new TableCell(new Label { Text = FENSABEX_MergeDimStyle_Resource.TargetLeft_Header }, true)
                    ),
                    new TableRow(
                        new TableCell(_gvSrcAvail, true),
                        new TableCell(middle1, false),
                        new TableCell(_gvTargetLeft, true)
                    )
                }
            };

            // ----- 表2：待合并候选 ⇄ 待合并清单 -----
            _gvDoomedAvail = CreateSimpleGrid(allowMultiple: true);
            // Both merge grids allow multiple selection, so one click of a move button transfers
            // every selected row.
            _gvDoomedList = CreateSimpleGrid(allowMultiple: true);
            _gvDoomedAvail.SelectionChanged += OnDoomedAvail_SelectionChanged;
            _gvDoomedList.SelectionChanged += OnDoomedList_SelectionChanged;

            _btnDoomedMoveRight = new Button { Text = FENSABEX_MergeDimStyle_Resource.Common_MoveRight, Width = 40 };
            _btnDoomedMoveLeft = new Button { Text = FENSABEX_MergeDimStyle_Resource.Common_MoveLeft, Width = 40 };
            _btnDoomedMoveRight.Click += OnDoomedMoveRight_Click;
            _btnDoomedMoveLeft.Click += OnDoomedMoveLeft_Click;

            var middle2 = new StackLayout
            {
                Orientation = Orientation.Vertical,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center,
                Spacing = 8,
                Items = { _btnDoomedMoveRight, _btnDoomedMoveLeft }
            };

            var table2 = new TableLayout
            {
                Spacing = new Size(6, 6),
                Rows =
                {
                    new TableRow(
                        new TableCell(new Label { Text = FENSABEX_MergeDimStyle_Resource.DoomedAvail_Header }, true),
                        new TableCell(new Label { Text = FENSABEX_MergeDimStyle_Resource.Target_Header_ThinSpace }, false),
                        new TableCell(new Label { Text = FENSABEX_MergeDimStyle_Resource.DoomedList_Header }, true)
                    ),
                    new TableRow(
                        new TableCell(_gvDoomedAvail, true),
                        new TableCell(middle2, false),
                        new TableCell(_gvDoomedList, true)
                    )
                }
            };

            // ----- 底部：状态栏 + OK/取消 -----
            var statusLabel = new Label
            {
                Text = FENSABEX_MergeDimStyle_Resource.MergeDim_Help,
                TextColor = Colors.Black,
                TextAlignment = TextAlignment.Center,
            };

            _btnOk = new Button { Text = FENSABEX_MergeDimStyle_Resource.Common_OK, Size = new Size(52, 30) };
            _btnCancel = new Button { Text = FENSABEX_MergeDimStyle_Resource.Common_Cancel, Size = new Size(52, 30) };
            _btnOk.Click += OnOk_Click;
            _btnCancel.Click += OnCancel_Click;

            var bottom = new TableLayout
            {
                Padding = new Padding(0, 8, 0, 0),
                Spacing = new Size(10, 0),
                Rows =
                {
                    new TableRow(
                        new TableCell(new Panel(), true),
                        new TableCell(_btnOk, false),
                        new TableCell(_btnCancel, false),
                        new TableCell(new Panel(), true)
                    )
                }
            };

            Content = new StackLayout
            {
                Spacing = 10,
                Padding = new Padding(8),
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Items =
                {
                    new StackLayoutItem(table1, expand: true),
                    new StackLayoutItem(table2, expand: true),
                    new StackLayoutItem(statusLabel, expand: false),
                    new StackLayoutItem(bottom, expand: false),
                }
            };

            // Enter triggers OK and Esc triggers Cancel; OnOk_Click repeats its own checks rather
            // than relying on the button being disabled.
            DefaultButton = _btnOk;
            AbortButton = _btnCancel;
        }

        // ============================================================
        // Grid 辅助
        // ============================================================
        private GridView CreateSimpleGrid(bool allowMultiple)
        {
            // One read-only column bound to DisplayName; StyleId stays on the row object and is
            // read back through the snapshot lists.
            var gv = new GridView
            {
                Height = 200,
                ShowHeader = false,
                AllowMultipleSelection = allowMultiple,
                GridLines = GridLines.Horizontal,
            };
            gv.Columns.Add(new GridColumn
            {
                DataCell = new TextBoxCell { Binding = Binding.Property<FENSABEX_MergeDimStyle_Row, string>(r => r.DisplayName) },
                AutoSize = true,
                Resizable = false,
                Editable = false,
                HeaderText = "Name",
            });
            return gv;
        }

        // ============================================================
        // VM 同步（从 Id 维度刷新 Grid）
        //
        // 设计要点：
        //   - 所有行快照在 VM 层生成，每行必带 StyleId（真源）
        //   - GridView 只绑 DisplayName 列；点击时用选中行索引从快照反查 Id
        //   - SelectionChanged 由 Grid 控件触发，handler 只刷新按钮状态
        // ============================================================
        private void RefreshAll()
        {
            // ---- Grid1：左候选（全量 - 目标 - 已在待合并清单）----
            var srcCandidate = new List<Guid>();
            // Candidates are every style except the target and those already in the merge set.
            // Example: with styles A, B, C and B as target, both candidate grids show A and C;
            // after moving A to the merge list they show only C and the merge list shows A.
            foreach (var s in _allStyles)
            {
                if (s.Id == _targetId) continue;
                if (_doomedSet.Contains(s.Id)) continue;
                srcCandidate.Add(s.Id);
            }
            // These Ids come from _allStyles, the same list the map was built from, so each lookup
            // finds its key.
            _srcAvailRows = srcCandidate.Select(BuildRow).ToList();
            _gvSrcAvail.DataStore = _srcAvailRows;

            // Grid2：目标左侧占位（0 或 1 行）
            _targetLeftRows = new List<FENSABEX_MergeDimStyle_Row>();
            // The ContainsKey check leaves the grid empty rather than throwing if the target Id is
            // not among the given styles.
            if (_targetId != Guid.Empty && _styleMap.ContainsKey(_targetId))
                _targetLeftRows.Add(BuildRow(_styleMap[_targetId]));
            _gvTargetLeft.DataStore = _targetLeftRows;

            // Grid3：待合并候选（仅在已选目标时）
            _doomedAvailRows = _targetId != Guid.Empty ? srcCandidate.Select(BuildFreshRow).ToList() : new List<FENSABEX_MergeDimStyle_Row>();
            // Merge candidates use the same Id list as the left grid but stay empty until a target
            // exists, so no source can be added before a target.
            _gvDoomedAvail.DataStore = _doomedAvailRows;

            // Grid4：待合并清单
            _doomedListRows = _doomedSet
                .Where(id => _styleMap.ContainsKey(id))
                .Select(BuildFreshRow)
                .OrderBy(r => r.DisplayName)
                .ToList();
            // Ids missing from _styleMap are skipped and rows are sorted by display name, so
            // indices in this grid follow that order, not the set's enumeration order.
            _gvDoomedList.DataStore = _doomedListRows;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an Id outside the map; callers pass only Ids taken from
        /// the map's own styles.
        /// </summary>
        private FENSABEX_MergeDimStyle_Row BuildRow(Guid id) => BuildRow(_styleMap[id]);

        /// <summary>
        /// The row is given only the Id, the helper's display text and its protected flag.
        /// </summary>
        private FENSABEX_MergeDimStyle_Row BuildRow(DimensionStyle s)
        {
            return new FENSABEX_MergeDimStyle_Row
            {
                StyleId = s.Id,
                DisplayName = FENSABEX_MergeDimStyleHelper.BuildDisplay(s),
                IsProtected = FENSABEX_MergeDimStyleHelper.IsProtected(s),
            };
        }

        private FENSABEX_MergeDimStyle_Row BuildFreshRow(Guid id) => BuildRow(_styleMap[id]);

        // ============================================================
        // 按钮置灰
        // 默认按钮绑定 OK；Esc=Cancel
        // ============================================================
        private void UpdateButtons()
        {
            // Every click handler calls this after RefreshAll, so these flags are read from the
            // grids as rebuilt.
            bool hasSrcSel = _gvSrcAvail.SelectedRows.Any();
            bool hasTgtSel = _gvTargetLeft.SelectedRows.Any();
            bool hasDoomedListSel = _gvDoomedList.SelectedRows.Any();
            bool hasDoomedAvailSel = _gvDoomedAvail.SelectedRows.Any();
            bool hasTarget = _targetId != Guid.Empty;

            // Only one target: move right works only while none is set, move left only while the
            // target row is selected.
            _btnSrcMoveRight.Enabled = hasSrcSel && !hasTarget;
            _btnSrcMoveLeft.Enabled = hasTgtSel;

            // Without a target both merge grids are disabled outright, not just their buttons.
            _gvDoomedList.Enabled = hasTarget;
            _gvDoomedAvail.Enabled = hasTarget;
            _btnDoomedMoveRight.Enabled = hasTarget && hasDoomedAvailSel;
            _btnDoomedMoveLeft.Enabled = hasTarget && hasDoomedListSel;

            // A protected style can still enter the merge set, but it keeps OK disabled until
            // moved back; IsLocked treats Ids absent from the map as unlocked. Example: target B
            // with merge set {A, P}, P protected, leaves OK disabled; removing P enables it.
            bool hasLockedInDoomed = _doomedSet.Any(id => IsLocked(id));
            _btnOk.Enabled = hasTarget && _doomedSet.Count > 0 && !hasLockedInDoomed;
        }

        // ============================================================
        // 事件（一律反查 Id，不直接操作 DimensionStyle）
        // ============================================================
        private void OnSrcAvail_SelectionChanged(object sender, EventArgs e) => UpdateButtons();
        private void OnTargetLeft_SelectionChanged(object sender, EventArgs e) => UpdateButtons();
        private void OnDoomedList_SelectionChanged(object sender, EventArgs e) => UpdateButtons();
        private void OnDoomedAvail_SelectionChanged(object sender, EventArgs e) => UpdateButtons();

        /// <summary>
        /// GridView 的 SelectedRows 返回被选中行的 0-based 索引列表。
        /// 用它从快照列表中取出对应行，再取 StyleId（快照中每行都带着 Id）。
        /// </summary>
        private void OnSrcMoveRight_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the button state: once a target exists, no second one can be set.
                if (_targetId != Guid.Empty) return;
                var selected = _gvSrcAvail.SelectedRows.ToList();
                if (selected.Count == 0) return;
                // The grid is single-select, so the first index is the only one; the range check
                // rejects an index outside the current snapshot.
                var idx = selected[0];
                if (idx < 0 || idx >= _srcAvailRows.Count) return;
                _targetId = _srcAvailRows[idx].StyleId;
                RefreshAll();
                UpdateButtons();
            }
            catch (Exception ex) { RhinoApp.WriteLine("[FENSABEX_MergeDimStyleDialog] OnSrcMoveRight_Click failed: " + ex.Message); }
        }

        private void OnSrcMoveLeft_Click(object sender, EventArgs e)
        {
            try
            {
                if (_targetId == Guid.Empty) return;
                // The merge set is kept, so those styles stay out of the candidate grids and OK
                // stays disabled until a target is chosen again; the old target returns to the
                // left candidates.
                _targetId = Guid.Empty;
                RefreshAll();
                UpdateButtons();
            }
            catch (Exception ex) { RhinoApp.WriteLine("[FENSABEX_MergeDimStyleDialog] OnSrcMoveLeft_Click failed: " + ex.Message); }
        }

        private void OnDoomedMoveRight_Click(object sender, EventArgs e)
        {
            try
            {
                if (_targetId == Guid.Empty) return;
                var selectedIndices = _gvDoomedAvail.SelectedRows.ToList();
                if (selectedIndices.Count == 0) return;
                // Every selected index is mapped through the snapshot before RefreshAll rebuilds
                // the list those indices refer to.
                foreach (var i in selectedIndices)
                {
                    if (i >= 0 && i < _doomedAvailRows.Count)
                        _doomedSet.Add(_doomedAvailRows[i].StyleId);
                }
                RefreshAll();
                UpdateButtons();
            }
            catch (Exception ex) { RhinoApp.WriteLine("[FENSABEX_MergeDimStyleDialog] OnDoomedMoveRight_Click failed: " + ex.Message); }
        }

        private void OnDoomedMoveLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // There is no target check here, but without a target this grid is disabled;
                // removed styles reappear in both candidate grids on refresh.
                var selectedIndices = _gvDoomedList.SelectedRows.ToList();
                if (selectedIndices.Count == 0) return;
                foreach (var i in selectedIndices)
                {
                    if (i >= 0 && i < _doomedListRows.Count)
                        _doomedSet.Remove(_doomedListRows[i].StyleId);
                }
                RefreshAll();
                UpdateButtons();
            }
            catch (Exception ex) { RhinoApp.WriteLine("[FENSABEX_MergeDimStyleDialog] OnDoomedMoveLeft_Click failed: " + ex.Message); }
        }

        private void OnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Repeats the enabling rules of UpdateButtons; failing any of them returns and
                // leaves the dialog open.
                if (_targetId == Guid.Empty) return;
                if (_doomedSet.Count == 0) return;
                if (_doomedSet.Any(id => IsLocked(id))) return;
                // Makes the dialog result true; an exception here closes it with false instead.
                Close(true);
            }
            catch (Exception ex) { RhinoApp.WriteLine("[FENSABEX_MergeDimStyleDialog] OnOk_Click failed: " + ex.Message); Close(false); }
        }

        /// <summary>
        /// Cancel, and Esc through AbortButton, close with false.
        /// </summary>
        private void OnCancel_Click(object sender, EventArgs e) => Close(false);

        // ============================================================
        // 内部辅助
        // ============================================================
        private bool IsLocked(Guid id) => _styleMap.ContainsKey(id) && FENSABEX_MergeDimStyleHelper.IsProtected(_styleMap[id]);
    }
}
