/*
 * Shows a modal picker for blocks stored in .3dm files in one folder. The folder comes from the
 * config and can be changed with Browse. RefreshFiles scans it into _files and fills the list with
 * display names in the same order. Selecting a file loads its blocks and lays them out as a
 * thumbnail grid. Clicking a thumbnail records the block's name and source file and closes with
 * true. The dialog inserts nothing itself; the caller reads BlockToInsert and SourceFileForInsert
 * after a true result.
 */
using System;
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_BLOCK_WAREHOUSE_MainDialog : Dialog<bool>
    {
        private readonly RhinoDoc _doc;
        /// <summary>
        /// Index-aligned with fileList items: list row i is _files[i].
        /// </summary>
        private List<FENSABEX_BLOCK_WAREHOUSE_FileItem> _files = new List<FENSABEX_BLOCK_WAREHOUSE_FileItem>();
        /// <summary>
        /// The folder currently shown. Browse changes it only for this dialog; it is only read from
        /// the config here.
        /// </summary>
        private string _blocksFolder;

        private Label pathLabel;
        private Button browseBtn;
        private ListBox fileList;
        private Scrollable thumbnailScroll;
        private Panel thumbnailPanel;
        private Button cancelBtn;

        /// <summary>
        /// Set to false on a thumbnail click, and Cancel closes with its value.
        /// </summary>
        public bool InsertedFlag { get; private set; }
        /// <summary>
        /// Set, together with SourceFileForInsert, only in OnThumbClick.
        /// </summary>
        public string BlockToInsert { get; private set; }
        public string SourceFileForInsert { get; private set; }

        public FENSABEX_BLOCK_WAREHOUSE_MainDialog(RhinoDoc activeDoc)
        {
            _doc = activeDoc;
            _blocksFolder = FENSABEX_BLOCK_WAREHOUSE_Config.BlocksFolder;
            // The UI must be built before RefreshFiles, which fills fileList.
            BuildUI();
            RefreshFiles();
        }

        private void BuildUI()
        {
            Title = "Block Warehouse";
            ClientSize = new Size(FENSABEX_BLOCK_WAREHOUSE_Config.DIALOG_WIDTH, FENSABEX_BLOCK_WAREHOUSE_Config.DIALOG_HEIGHT);
            Padding = new Padding(10);
            Resizable = true;
            BackgroundColor = FENSABEX_BLOCK_WAREHOUSE_Tokens.DialogBg;

            var folderLabel = new Label
            {
                Text = "Folder:",
                Font = new Font(SystemFont.Bold),
                VerticalAlignment = VerticalAlignment.Center,
                TextColor = FENSABEX_BLOCK_WAREHOUSE_Tokens.TextColor
            };
            pathLabel = new Label
            {
                Text = _blocksFolder,
                VerticalAlignment = VerticalAlignment.Center,
                TextColor = FENSABEX_BLOCK_WAREHOUSE_Tokens.TextColor
            };
            browseBtn = new Button { Text = "..", Size = new Size(72, 26) };
            browseBtn.Click += OnBrowse;

            var folderRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                VerticalContentAlignment = VerticalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Stretch
            };
            folderRow.Items.Add(folderLabel);
            folderRow.Items.Add(new StackLayoutItem(pathLabel, expand: true));
            folderRow.Items.Add(browseBtn);

            // A fixed width with a non-scaling cell keeps the list narrow, so extra width goes to
            // the thumbnails.
            fileList = new ListBox { Width = FENSABEX_BLOCK_WAREHOUSE_Config.LEFT_PANEL_WIDTH };
            fileList.SelectedIndexChanged += OnFileSelected;

            thumbnailPanel = new Panel();
            // The width follows the view while the height does not, so a tall grid scrolls
            // vertically.
            thumbnailScroll = new Scrollable
            {
                Content = thumbnailPanel,
                ExpandContentWidth = true,
                ExpandContentHeight = false,
                Border = BorderType.Line
            };

            var mainSplit = new TableLayout { Spacing = new Size(8, 0) };
            // ScaleHeight lets this row take the dialog's spare vertical space.
            mainSplit.Rows.Add(new TableRow(
                new TableCell(fileList, false),
                new TableCell(thumbnailScroll, true)
            ) { ScaleHeight = true });

            cancelBtn = new Button { Text = "Cancel", Size = new Size(80, 28) };
            cancelBtn.Click += OnCancel;

            var hintLabel = new Label
            {
                Text = "Insert blocks at Origin | Double-click to insert",
                TextColor = FENSABEX_BLOCK_WAREHOUSE_Tokens.TextColor,
                Font = new Font(SystemFont.Bold),
                VerticalAlignment = VerticalAlignment.Center
            };

            var bottomRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 0,
                Padding = new Padding(0, 6, 0, 0),
                VerticalContentAlignment = VerticalAlignment.Center
            };
            bottomRow.Items.Add(new StackLayoutItem(hintLabel, false));
            // Two expanding spacers split the space left after the hint, which centres Cancel
            // between the hint and the right edge.
            bottomRow.Items.Add(new StackLayoutItem(null, expand: true));
            bottomRow.Items.Add(cancelBtn);
            bottomRow.Items.Add(new StackLayoutItem(null, expand: true));

            // Escape triggers the Cancel button.
            AbortButton = cancelBtn;

            Content = new StackLayout
            {
                Spacing = 6,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Items =
                {
                    new StackLayoutItem(folderRow, false),
                    new StackLayoutItem(mainSplit, expand: true),
                    new StackLayoutItem(bottomRow, false)
                }
            };
        }

        private void OnBrowse()
        {
            try
            {
                var dlg = new SelectFolderDialog
                {
                    Title = "Select Block Warehouse Folder",
                    Directory = _blocksFolder
                };
                // A cancelled folder dialog leaves the folder, list and thumbnails unchanged.
                if (dlg.ShowDialog(this) != DialogResult.Ok)
                    return;

                _blocksFolder = dlg.Directory;
                pathLabel.Text = _blocksFolder;
                RefreshFiles();
                // The previous file's grid no longer matches the new list, so it is removed.
                ClearThumbnails();
            }
            catch (Exception ex)
            {
                // Errors are reported rather than thrown out of the click handler.
                FENSABEX_BLOCK_WAREHOUSE_Msg.Error("Folder browse failed: " + ex.Message);
            }
        }

        private void RefreshFiles()
        {
            // Replaces _files before the list is rebuilt in the same order, which keeps index
            // alignment.
            _files = FENSABEX_BLOCK_WAREHOUSE_FileScanner.Scan(_blocksFolder);
            fileList.Items.Clear();
            foreach (var f in _files)
            {
                fileList.Items.Add(f.DisplayName);
            }
            // No file is selected after a refresh, so no grid is shown until the user picks one.
            fileList.SelectedIndex = -1;
        }

        private void OnFileSelected()
        {
            int idx = fileList.SelectedIndex;
            // Covers -1 (no selection) as well as an index past the end.
            if (idx < 0 || idx >= _files.Count)
            {
                ClearThumbnails();
                return;
            }
            var file = _files[idx];
            // The placeholder is replaced either by the empty-file message or by the grid.
            ShowMessage("Loading...");
            // Loads on the UI thread, so the dialog waits until every block's preview is read.
            var blocks = FENSABEX_BLOCK_WAREHOUSE_BlockLoader.LoadFromFile(file.FullPath);
            if (blocks.Count == 0)
            {
                ShowMessage("No blocks found in this file.");
                return;
            }
            ShowThumbnails(blocks);
        }

        private void ClearThumbnails()
        {
            thumbnailPanel.Content = null;
        }

        private void ShowMessage(string text)
        {
            var lbl = new Label
            {
                Text = text,
                TextColor = FENSABEX_BLOCK_WAREHOUSE_Tokens.TextColor,
                TextAlignment = TextAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            // A single scaling cell lets the centred label fill the panel.
            thumbnailPanel.Content = new TableLayout(
                new TableRow(new TableCell(lbl, true))
            );
        }

        /// <summary>
        /// Fills the grid row-major. For example, with 4 columns and 10 blocks, new rows start at i
        /// = 0, 4 and 8, giving rows of 4, 4 and 2. Because i = 0 always starts a row, row is set
        /// before its first use.
        /// </summary>
        private void ShowThumbnails(List<FENSABEX_BLOCK_WAREHOUSE_BlockItem> blocks)
        {
            int cols = FENSABEX_BLOCK_WAREHOUSE_Config.GRID_COLUMNS;
            var outer = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 6,
                Padding = new Padding(4),
                HorizontalContentAlignment = HorizontalAlignment.Left
            };

            StackLayout row = null;
            for (int i = 0; i < blocks.Count; i++)
            {
                if (i % cols == 0)
                {
                    row = new StackLayout
                    {
                        Orientation = Orientation.Horizontal,
                        Spacing = 6
                    };
                    outer.Items.Add(row);
                }
                row.Items.Add(BuildThumbCell(blocks[i]));
            }

            thumbnailPanel.Content = outer;
        }

        private Control BuildThumbCell(FENSABEX_BLOCK_WAREHOUSE_BlockItem block)
        {
            int thumbSize = FENSABEX_BLOCK_WAREHOUSE_Config.THUMB_SIZE;
            var iv = new ImageView
            {
                Image = block.Preview,
                Size = new Size(thumbSize, thumbSize)
            };
            var nameLabel = new Label
            {
                Text = block.Name,
                TextAlignment = TextAlignment.Center,
                TextColor = FENSABEX_BLOCK_WAREHOUSE_Tokens.TextColor,
                Width = thumbSize,
                Height = FENSABEX_BLOCK_WAREHOUSE_Config.GRID_LABEL_HEIGHT,
                Wrap = WrapMode.Character,
                ToolTip = block.Name
            };
            var innerPanel = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 2,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Padding = new Padding(FENSABEX_BLOCK_WAREHOUSE_Config.GRID_CELL_PAD)
            };
            innerPanel.Items.Add(new StackLayoutItem(iv, false));
            innerPanel.Items.Add(new StackLayoutItem(nameLabel, false));

            var panel = new Panel
            {
                Content = innerPanel,
                BackgroundColor = FENSABEX_BLOCK_WAREHOUSE_Tokens.GridCellBg,
                Size = new Size(thumbSize + 12, thumbSize + 32 + 12 + 4)
            };

            // Mouse events go to the control under the pointer, so the same handler is attached to
            // the panel and every child. A click anywhere in the cell then selects it. The lambda
            // captures this cell's block.
            EventHandler<MouseEventArgs> clickHandler = (s, ev) => OnThumbClick(block);
            panel.MouseDown += clickHandler;
            iv.MouseDown += clickHandler;
            nameLabel.MouseDown += clickHandler;
            innerPanel.MouseDown += clickHandler;

            return panel;
        }

        /// <summary>
        /// Closes right away with true. InsertedFlag stays false because the insert happens after
        /// the dialog.
        /// </summary>
        private void OnThumbClick(FENSABEX_BLOCK_WAREHOUSE_BlockItem block)
        {
            BlockToInsert = block.Name;
            SourceFileForInsert = block.SourceFile;
            InsertedFlag = false;
            Close(true);
        }

        /// <summary>
        /// Adapts the event signature to the parameterless worker.
        /// </summary>
        private void OnBrowse(object sender, EventArgs e)
        {
            OnBrowse();
        }

        private void OnFileSelected(object sender, EventArgs e)
        {
            OnFileSelected();
        }

        /// <summary>
        /// Closes with the current InsertedFlag value.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            Close(InsertedFlag);
        }
    }
}
