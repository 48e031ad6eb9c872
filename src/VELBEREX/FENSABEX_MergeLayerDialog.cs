/*
 * A modal dialog with a bool result for choosing one target layer and a set of layers to merge
 * into it, drawn from the layer indices the caller passes in. The user works in two stages. The
 * top arrow pair moves one layer from the left list into the one-row target list. Once a target
 * exists, the bottom pair moves candidates into the merge list and back. Every action edits only
 * m_target and m_doomed, then InitData rebuilds all four row lists and grids from that state and
 * SyncButtons recomputes which controls are enabled. The caller reads TargetLayerIndex and
 * DoomedLayerIndices after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.DocObjects;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_MergeLayer专用：左侧选目标层，下方选择要并入目标层的层。
    /// </summary>
    public class FENSABEX_MergeLayerDialog : Dialog<bool>
    {
        /// <summary>
        /// Used only to look up layer indices so each row can show its full path.
        /// </summary>
        private readonly RhinoDoc m_doc;
        /// <summary>
        /// The pool of selectable layer indices; duplicates in the caller's list collapse here. The
        /// left and candidate lists are this pool minus the target and the chosen layers.
        /// </summary>
        private readonly HashSet<int> m_all;

        /// <summary>
        /// Left lists layers free to become the target, right holds the chosen target (zero or one
        /// row), candidates lists layers that can be merged, and doomed lists those already chosen.
        /// </summary>
        private GridView m_vLeft;
        private GridView m_vRight;
        private GridView m_vCandidates;
        private GridView m_vDoomed;
        /// <summary>
        /// L2R and R2L set and clear the target; M2T and M2B add and remove layers in the merge
        /// set.
        /// </summary>
        private Button m_btnL2R;
        private Button m_btnR2L;
        private Button m_btnM2T;
        private Button m_btnM2B;
        private Button m_btnOK;
        private Button m_btnCancel;

        /// <summary>合并目标层索引，-1 表示未选目标。</summary>
        private int m_target = -1;
        /// <summary>
        /// Layers chosen for merging; being a set, adding the same index twice has no effect. It is
        /// not cleared when the target is cleared.
        /// </summary>
        private readonly HashSet<int> m_doomed = new HashSet<int>();

        /// <summary>
        /// Not reset on Cancel, so it holds whatever target was set when the dialog closed.
        /// </summary>
        public int TargetLayerIndex => m_target;

        /// <summary>待并入目标层的层索引。</summary>
        public List<int> DoomedLayerIndices => m_doomed.ToList();

        /// <summary>
        /// Each row list is the DataStore of its grid in the same order, so a selected row number
        /// from a grid indexes straight into the matching list.
        /// </summary>
        private List<FENSABEX_MergeLayer_Row> m_leftRows = new List<FENSABEX_MergeLayer_Row>();

        private List<FENSABEX_MergeLayer_Row> m_targetRows = new List<FENSABEX_MergeLayer_Row>();

        private List<FENSABEX_MergeLayer_Row> m_candidateRows = new List<FENSABEX_MergeLayer_Row>();

        private List<FENSABEX_MergeLayer_Row> m_doomedRows = new List<FENSABEX_MergeLayer_Row>();

        /// <summary>
        /// The layout must be built first, because InitData assigns DataStores to the grids and
        /// SyncButtons reads their selections.
        /// </summary>
        public FENSABEX_MergeLayerDialog(RhinoDoc doc, List<int> allLayerIndices)
        {
            m_doc = doc;
            m_all = new HashSet<int>(allLayerIndices);
            Title = ql.sc.Nl();
            ClientSize = new Size(520, 520);
            Padding = new Padding(10);
            Resizable = false;
            BuildLayout();
            InitData();
            SyncButtons();
        }

        private void BuildLayout()
        {
            // The target grids allow only a single selection, because there is only ever one
            // target.
            m_vLeft = CreateGrid(multi: false);
            m_vRight = CreateGrid(multi: false);
            m_vLeft.SelectionChanged += LeftSelectionChanged;
            m_vRight.SelectionChanged += RightSelectionChanged;
            m_btnL2R = new Button { Text = ql.sc.Fe(), Width = 40 };
            m_btnR2L = new Button { Text = ql.sc.FF(), Width = 40 };
            m_btnL2R.Click += OnL2R;
            m_btnR2L.Click += OnR2L;
            StackLayout midButtons = new StackLayout
            {
                Orientation = Orientation.Vertical,
                HorizontalContentAlignment = Eto.Forms.HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center,
                Spacing = 8,
                Items = { m_btnL2R, m_btnR2L }
            };
            TableLayout middle = new TableLayout
            {
                Spacing = new Size(6, 6),
                Rows =
                {
                    new TableRow(
                        new TableCell(new Label { Text = ql.sc.Ov() }, scaleWidth: true),
                        new TableCell(new Label { Text = ql.sc.J() }, scaleWidth: false),
                        new TableCell(new Label { Text = ql.sc.OW() }, scaleWidth: true)
                    ),
                    new TableRow(
                        new TableCell(m_vLeft, scaleWidth: true),
                        new TableCell(midButtons, scaleWidth: false),
                        new TableCell(m_vRight, scaleWidth: true)
                    )
                }
            };
            // Multi-select here lets several layers move into or out of the merge set in one
            // click.
            m_vCandidates = CreateGrid(multi: true);
            m_vDoomed = CreateGrid(multi: true);
            m_vCandidates.SelectionChanged += CandidatesSelectionChanged;
            m_vDoomed.SelectionChanged += DoomedSelectionChanged;
            m_btnM2T = new Button { Text = ql.sc.Fe(), Width = 40 };
            m_btnM2B = new Button { Text = ql.sc.FF(), Width = 40 };
            m_btnM2T.Click += OnM2T;
            m_btnM2B.Click += OnM2B;
            StackLayout doomedButtons = new StackLayout
            {
                Orientation = Orientation.Vertical,
                HorizontalContentAlignment = Eto.Forms.HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center,
                Spacing = 8,
                Items = { m_btnM2T, m_btnM2B }
            };
            TableLayout doomedTable = new TableLayout
            {
                Spacing = new Size(6, 6),
                Rows =
                {
                    new TableRow(
                        new TableCell(new Label { Text = ql.sc.Ow() }, scaleWidth: true),
                        new TableCell(new Label { Text = ql.sc.J() }, scaleWidth: false),
                        new TableCell(new Label { Text = ql.sc.OX() }, scaleWidth: true)
                    ),
                    new TableRow(
                        new TableCell(m_vCandidates, scaleWidth: true),
                        new TableCell(doomedButtons, scaleWidth: false),
                        new TableCell(m_vDoomed, scaleWidth: true)
                    )
                }
            };
            m_btnOK = new Button { Text = ql.sc.bM(), Size = new Size(52, 30) };
            m_btnCancel = new Button { Text = ql.sc.n(), Size = new Size(52, 30) };
            m_btnOK.Click += OnOK;
            m_btnCancel.Click += OnCancel;
            // The empty panels on both sides take up the spare width, which centres OK and Cancel
            // between them.
            TableLayout bottomBar = new TableLayout
            {
                Padding = new Padding(0, 8, 0, 0),
                Spacing = new Size(10, 0),
                Rows =
                {
                    new TableRow(
                        new TableCell(new Panel(), scaleWidth: true),
                        new TableCell(m_btnOK, scaleWidth: false),
                        new TableCell(m_btnCancel, scaleWidth: false),
                        new TableCell(new Panel(), scaleWidth: true))
                }
            };
            // Stacks a bold heading, the target section, the merge section and the button bar;
            // only the two grid sections stretch vertically.
            Content = new StackLayout
            {
                Spacing = 10,
                Padding = new Padding(8),
                HorizontalContentAlignment = Eto.Forms.HorizontalAlignment.Stretch,
                Items =
                {
                    new StackLayoutItem(new Label
                        {
                            Text = ql.sc.Nl(),
                            Font = Eto.Drawing.SystemFonts.Bold()
                        }, false),
                    new StackLayoutItem(middle, true),
                    new StackLayoutItem(doomedTable, true),
                    new StackLayoutItem(bottomBar, false)
                }
            };
            // Enter activates OK and Escape activates Cancel.
            DefaultButton = m_btnOK;
            AbortButton = m_btnCancel;
        }

        private GridView CreateGrid(bool multi)
        {
            // Each grid has one read-only column bound to the row's FullPath. The header is
            // hidden, so the column caption is never shown.
            return new GridView
            {
                Height = 180,
                ShowHeader = false,
                AllowMultipleSelection = multi,
                GridLines = GridLines.Horizontal,
                Columns =
                {
                    new GridColumn
                    {
                        DataCell = new TextBoxCell { Binding = Binding.Property((FENSABEX_MergeLayer_Row c) => c.FullPath) },
                        AutoSize = true,
                        Resizable = false,
                        Editable = false,
                        HeaderText = ql.sc.gb()
                    }
                }
            };
        }

        /// <summary>
        /// Rebuilds every list from m_all, m_target and m_doomed. For example, with m_all
        /// {1,2,3,4}, target 2 and doomed {3}: left and candidates both become [1,4] sorted by
        /// path, right becomes [2], and doomed becomes [3].
        /// </summary>
        private void InitData()
        {
            List<int> candidates = new List<int>();
            foreach (int id in m_all)
            {
                if (id == m_target)
                {
                    continue;
                }
                if (m_doomed.Contains(id))
                {
                    continue;
                }
                candidates.Add(id);
            }
            // Sorted by the displayed full path using the default string comparer, so the list
            // order matches what the user reads.
            candidates = candidates.OrderBy((int id) => GetPath(id)).ToList();
            m_leftRows = candidates.Select((int id) => new FENSABEX_MergeLayer_Row
            {
                LayerIndex = id,
                FullPath = GetPath(id)
            }).ToList();
            // Left keeps showing the remaining layers even after a target is set, but L2R stays
            // disabled until R2L clears the target.
            m_vLeft.DataStore = m_leftRows;

            m_targetRows = new List<FENSABEX_MergeLayer_Row>();
            if (m_target >= 0)
            {
                m_targetRows.Add(new FENSABEX_MergeLayer_Row
                {
                    LayerIndex = m_target,
                    FullPath = GetPath(m_target)
                });
            }
            m_vRight.DataStore = m_targetRows;

            // Stays empty until a target exists; after that it holds the same layers as the left
            // list.
            m_candidateRows = m_target >= 0
                ? candidates.Select((int id) => new FENSABEX_MergeLayer_Row
                {
                    LayerIndex = id,
                    FullPath = GetPath(id)
                }).ToList()
                : new List<FENSABEX_MergeLayer_Row>();
            m_vCandidates.DataStore = m_candidateRows;

            // Sorted by path as well, so the row order is stable whatever order the layers were
            // added in.
            m_doomedRows = m_doomed
                .OrderBy((int id) => GetPath(id))
                .Select((int id) => new FENSABEX_MergeLayer_Row
                {
                    LayerIndex = id,
                    FullPath = GetPath(id)
                }).ToList();
            m_vDoomed.DataStore = m_doomedRows;
        }

        /// <summary>
        /// A layer index not found in the document shows a fixed fallback text instead of a path.
        /// </summary>
        private string GetPath(int layerIndex)
        {
            Layer layer = m_doc.Layers.FindIndex(layerIndex);
            if (layer == null)
            {
                return ql.sc.Ox();
            }
            return layer.FullPath;
        }

        /// <summary>
        /// Derives every enabled state from the current selections and from m_target and m_doomed,
        /// so all handlers call it after changing either of them.
        /// </summary>
        private void SyncButtons()
        {
            bool leftSelected = m_vLeft.SelectedRows.Any();
            bool rightSelected = m_vRight.SelectedRows.Any();
            bool topSelected = m_vCandidates.SelectedRows.Any();
            bool bottomSelected = m_vDoomed.SelectedRows.Any();
            bool hasTarget = m_target >= 0;
            // A target can only be replaced by first clearing it with R2L.
            m_btnL2R.Enabled = leftSelected && !hasTarget;
            m_btnR2L.Enabled = rightSelected;
            // The lower grids stay disabled until a target exists.
            m_vCandidates.Enabled = hasTarget;
            m_vDoomed.Enabled = hasTarget;
            m_btnM2T.Enabled = hasTarget && topSelected;
            m_btnM2B.Enabled = hasTarget && bottomSelected;
            // OK needs both a target and at least one layer to merge, which is the same rule OnOK
            // checks.
            m_btnOK.Enabled = hasTarget && m_doomed.Count > 0;
        }

        private void OnL2R()
        {
            try
            {
                if (m_target >= 0)
                {
                    return;
                }
                List<int> selectedRows = m_vLeft.SelectedRows.ToList();
                if (selectedRows.Count == 0)
                {
                    return;
                }
                // The left grid is single-select, so only the first selected row counts.
                int row = selectedRows[0];
                // Skips a row number that no longer falls inside the current row list.
                if (row < 0 || row >= m_leftRows.Count)
                {
                    return;
                }
                m_target = m_leftRows[row].LayerIndex;
                // The rebuild removes the new target from the left and candidate lists and fills
                // the candidate grid.
                InitData();
                SyncButtons();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the dialog stays open.
                FENSABEX_MergeLog.Error(ql.sc.OY(), ex.Message);
            }
        }

        private void LeftSelectionChanged(object sender, EventArgs e)
        {
            SyncButtons();
        }

        private void RightSelectionChanged(object sender, EventArgs e)
        {
            SyncButtons();
        }

        /// <summary>
        /// Clears only the target. Chosen layers stay in m_doomed and reappear when a new target is
        /// set; the new target cannot be one of them, because doomed layers are left out of the
        /// left list.
        /// </summary>
        private void OnR2L()
        {
            try
            {
                if (m_target < 0)
                {
                    return;
                }
                m_target = -1;
                InitData();
                SyncButtons();
            }
            catch (Exception ex)
            {
                FENSABEX_MergeLog.Error(ql.sc.Oy(), ex.Message);
            }
        }

        private void OnM2T()
        {
            try
            {
                if (m_target < 0)
                {
                    return;
                }
                List<int> rows = m_vCandidates.SelectedRows.ToList();
                if (rows.Count == 0)
                {
                    return;
                }
                // Each selected row is mapped through m_candidateRows to a layer index; rows out
                // of range are skipped.
                foreach (int row in rows)
                {
                    if (row >= 0 && row < m_candidateRows.Count)
                    {
                        m_doomed.Add(m_candidateRows[row].LayerIndex);
                    }
                }
                InitData();
                SyncButtons();
            }
            catch (Exception ex)
            {
                FENSABEX_MergeLog.Error(ql.sc.OZ(), ex.Message);
            }
        }

        private void OnM2B()
        {
            try
            {
                // Unlike the other handlers, this one does not check for a target before removing
                // the selected merge rows.
                List<int> rows = m_vDoomed.SelectedRows.ToList();
                if (rows.Count == 0)
                {
                    return;
                }
                foreach (int row in rows)
                {
                    if (row >= 0 && row < m_doomedRows.Count)
                    {
                        m_doomed.Remove(m_doomedRows[row].LayerIndex);
                    }
                }
                InitData();
                SyncButtons();
            }
            catch (Exception ex)
            {
                FENSABEX_MergeLog.Error(ql.sc.Oz(), ex.Message);
            }
        }

        /// <summary>
        /// Repeats the OK button's enable rule as a guard and closes with true only when both
        /// conditions hold.
        /// </summary>
        private void OnOK()
        {
            try
            {
                if (m_target < 0)
                {
                    FENSABEX_MergeLog.Hint(ql.sc.oA());
                    return;
                }
                if (m_doomed.Count == 0)
                {
                    FENSABEX_MergeLog.Warn(ql.sc.oa());
                    return;
                }
                Close(true);
            }
            catch (Exception ex)
            {
                FENSABEX_MergeLog.Error(ql.sc.mO(), ex.Message);
                // Any exception closes the dialog with false.
                Close(false);
            }
        }

        private void CandidatesSelectionChanged(object sender, EventArgs e)
        {
            SyncButtons();
        }

        private void DoomedSelectionChanged(object sender, EventArgs e)
        {
            SyncButtons();
        }

        /// <summary>
        /// These adapters match the Click event signature and forward to the parameterless
        /// handlers.
        /// </summary>
        private void OnL2R(object sender, EventArgs e)
        {
            OnL2R();
        }

        private void OnR2L(object sender, EventArgs e)
        {
            OnR2L();
        }

        private void OnM2T(object sender, EventArgs e)
        {
            OnM2T();
        }

        private void OnM2B(object sender, EventArgs e)
        {
            OnM2B();
        }

        private void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Closes with false without resetting m_target or m_doomed.
            Close(false);
        }
    }
}
