/*
 * Two Eto dialogs collect layer attributes (name, color, linetype, print color, print width) into
 * FENSABEX_MakeLayer_LayerItem objects, using Rhino's color and linetype pickers and
 * FENSABEX_MakeLayer_PrintWidthCodec for width. The grid dialog keeps one item per row and, on OK,
 * returns clones of the rows whose name is non-empty. The edit dialog works on a clone of the item
 * it is given and refuses OK while the name is empty. Each picker handler writes the chosen value
 * into the model item and mirrors it on the button caption. Cancel in either dialog closes with
 * Result null.
 */
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;
using static DBG;

using VELBEREX;
namespace VELBEREX
{
	/// <summary>
	/// 3レイヤー可変グリッドで一括作成。
	/// OK時に Result = List&lt;FENSABEX_MakeLayer_LayerItem&gt;（非空の行のみ）で Close() する。
	/// </summary>
	public class FENSABEX_MakeLayer_CreateGridDialog : Dialog<List<FENSABEX_MakeLayer_LayerItem>>
	{
		/// <summary>
		/// Used only to turn the index from the linetype picker into a linetype name.
		/// </summary>
		private readonly Rhino.RhinoDoc _doc;

		/// <summary>
		/// These arrays are parallel to _items: slot i in every array belongs to grid row i, for i
		/// from 0 to 2.
		/// </summary>
		private readonly TextBox[] _nameBoxes = new TextBox[3];
		private readonly Button[] _colorButtons = new Button[3];
		private readonly Button[] _linetypeButtons = new Button[3];
		private readonly Button[] _printColorButtons = new Button[3];
		private readonly Button[] _printWidthButtons = new Button[3];

		/// <summary>
		/// Model state for each row, written by the handlers and read by OnOk; the button captions
		/// are only for display.
		/// </summary>
		private readonly FENSABEX_MakeLayer_LayerItem[] _items = new FENSABEX_MakeLayer_LayerItem[3];

		public FENSABEX_MakeLayer_CreateGridDialog(Rhino.RhinoDoc doc, string slotLabel)
		{
			_doc = doc;
			Title = "FENSABEX MakeLayer: 一括作成 (" + slotLabel + ")";
			Padding = new Padding(10);
			// Result stays null unless OnOk runs, so any other way of closing yields no list.
			Result = null;

			for (int i = 0; i < 3; i++)
			{
				_items[i] = new FENSABEX_MakeLayer_LayerItem();
			}

			var grid = new TableLayout { Spacing = new Size(6, 6), Padding = new Padding(4) };

			grid.Rows.Add(new TableRow(
				new TableCell(new Label { Text = "No", VerticalAlignment = VerticalAlignment.Top }, false),
				new TableCell(new Label { Text = "Name" }, true),
				new TableCell(new Label { Text = "Color" }, false),
				new TableCell(new Label { Text = "Linetype" }, false),
				new TableCell(new Label { Text = "PrintColor" }, false),
				new TableCell(new Label { Text = "PrintWidth" }, false)
			));

			for (int i = 0; i < 3; i++)
			{
				// A per-iteration copy is needed because a for-loop variable is shared across
				// iterations; lambdas capturing i would all see 3 and index past the arrays.
				int idx = i;

				_nameBoxes[i] = new TextBox { Width = 140 };
				_colorButtons[i] = new Button { Text = "(なし)", Width = 90 };
				_linetypeButtons[i] = new Button { Text = "(なし)", Width = 110 };
				_printColorButtons[i] = new Button { Text = "(なし)", Width = 90 };
				_printWidthButtons[i] = new Button { Text = "(なし)", Width = 90 };

				// The name is stored trimmed, so a row holding only spaces counts as empty and is
				// dropped at OK.
				_nameBoxes[i].TextChanged += (s, e) => _items[idx].Name = _nameBoxes[idx].Text.Trim();
				_colorButtons[i].Click += (s, e) => OnPickHex(idx, false);
				_linetypeButtons[i].Click += (s, e) => OnPickLinetype(idx);
				_printColorButtons[i].Click += (s, e) => OnPickHex(idx, true);
				_printWidthButtons[i].Click += (s, e) => OnPickWidth(idx);

				grid.Rows.Add(new TableRow(
					new TableCell(new Label { Text = (i + 1).ToString() }, false),
					new TableCell(_nameBoxes[i], true),
					new TableCell(_colorButtons[i], false),
					new TableCell(_linetypeButtons[i], false),
					new TableCell(_printColorButtons[i], false),
					new TableCell(_printWidthButtons[i], false)
				));
			}

			// This empty row takes up the spare height, which keeps the three input rows at the
			// top.
			grid.Rows.Add(new TableRow { ScaleHeight = true });

			var btnOk = new Button { Text = "OK", Width = 90 };
			var btnCancel = new Button { Text = "キャンセル", Width = 90 };
			btnOk.Click += OnOk;
			btnCancel.Click += (s, e) => { Result = null; Close(); };

			// The null entries around the buttons act as flexible spacers, which centers OK and
			// Cancel.
			Content = new StackLayout
			{
				Orientation = Orientation.Vertical,
				Spacing = 10,
				Padding = new Padding(4),
				HorizontalContentAlignment = HorizontalAlignment.Stretch,
				Items =
				{
					new StackLayoutItem(grid, expand: false),
					new StackLayoutItem(
						new StackLayout
						{
							Orientation = Orientation.Horizontal,
							Spacing = 10,
							Items = { null, btnOk, btnCancel, null }
						},
						HorizontalAlignment.Stretch,
						expand: false
					)
				}
			};
		}

		private void OnPickHex(int idx, bool isPrintColor)
		{
			try
			{
				// The picker always opens on black here, because the grid rows do not seed it from
				// an existing value.
				var color = System.Drawing.Color.Black;
				// If the user cancels the picker, it returns false and both the item and the
				// caption stay unchanged.
				if (Rhino.UI.Dialogs.ShowColorDialog(ref color))
				{
					string hex = FENSABEX_MakeLayer_ColorCodec.ToHex(color);
					if (isPrintColor)
					{
						_items[idx].PrintHex = hex;
						_printColorButtons[idx].Text = "色 " + hex;
					}
					else
					{
						_items[idx].ColorHex = hex;
						_colorButtons[idx].Text = "色 " + hex;
					}
				}
			}
			catch (System.Exception ex)
			{
				FENSABEX_MakeLayer_Config.ErrorLog("色の選択に失敗: " + ex.Message);
			}
		}

		private void OnPickLinetype(int idx)
		{
			try
			{
				int index = -1;
				bool isOk = Rhino.UI.Dialogs.ShowSelectLinetypeDialog(ref index, false);
				if (isOk)
				{
					// If the picker reports -1, the item gets KeyWord.未選択 instead of a document
					// linetype name. Otherwise the index is looked up in _doc.Linetypes.
					string name = (index == -1) ? KeyWord.未選択 : _doc.Linetypes[index].Name;
					_items[idx].Linetype = name;
					_linetypeButtons[idx].Text = name;
				}
			}
			catch (System.Exception ex)
			{
				// Failures are logged and not rethrown, so the dialog stays open with the row
				// unchanged.
				FENSABEX_MakeLayer_Config.ErrorLog("線種の選択に失敗: " + ex.Message);
			}
		}

		private void OnPickWidth(int idx)
		{
			string width;
			// There is no try/catch here, unlike the color and linetype pickers. If it returns
			// false, the row is left unchanged.
			if (FENSABEX_MakeLayer_PrintWidthCodec.TryShowDialog(out width))
			{
				_items[idx].PrintWidth = width;
				_printWidthButtons[idx].Text = width;
			}
		}

		private void OnOk()
		{
			var result = new List<FENSABEX_MakeLayer_LayerItem>();
			for (int i = 0; i < 3; i++)
			{
				// 名前未入力の行は除外。
				if (string.IsNullOrEmpty(_items[i].Name))
				{
					continue;
				}
				// The list gets each kept row's Clone() result, not the _items entry itself. For
				// example, names "A", "", "B" give two items in row order, A then B.
				result.Add(_items[i].Clone());
			}
			// If every name is empty, Result is an empty list rather than null, so callers can
			// tell OK from Cancel.
			Result = result;
			Close();
		}

		/// <summary>
		/// Adapter with the EventHandler signature that Click requires; it forwards to the
		/// parameterless OnOk.
		/// </summary>
		private void OnOk(object s, System.EventArgs e)
		{
			OnOk();
		}
	}

	/// <summary>
	/// 1レイヤーの修正（編集）フォーム。
	/// OK時に Result = 編集後の FENSABEX_MakeLayer_LayerItem で Close() する。
	/// </summary>
	public class FENSABEX_MakeLayer_EditFormDialog : Dialog<FENSABEX_MakeLayer_LayerItem>
	{
		private readonly Rhino.RhinoDoc _doc;
		/// <summary>
		/// All edits go to this clone of the source item, and this dialog's code never writes to
		/// the source passed in.
		/// </summary>
		private readonly FENSABEX_MakeLayer_LayerItem _edited;

		private readonly TextBox _nameBox;
		private readonly Button _colorButton;
		private readonly Button _linetypeButton;
		private readonly Button _printColorButton;
		private readonly Button _printWidthButton;

		public FENSABEX_MakeLayer_EditFormDialog(Rhino.RhinoDoc doc, FENSABEX_MakeLayer_LayerItem source)
		{
			_doc = doc;
			_edited = source.Clone();

			Title = "FENSABEX MakeLayer: 修正";
			Padding = new Padding(12);
			Result = null;

			// Empty attribute values are shown as the placeholder caption. Otherwise the caption
			// uses the same format the pickers write.
			_nameBox = new TextBox { Text = _edited.Name, Width = 220 };
			_colorButton = new Button
			{
				Text = string.IsNullOrEmpty(_edited.ColorHex) ? "(なし)" : ("色 " + _edited.ColorHex),
				Width = 220
			};
			_linetypeButton = new Button { Text = string.IsNullOrEmpty(_edited.Linetype) ? "(なし)" : _edited.Linetype, Width = 220 };
			_printColorButton = new Button
			{
				Text = string.IsNullOrEmpty(_edited.PrintHex) ? "(なし)" : ("色 " + _edited.PrintHex),
				Width = 220
			};
			_printWidthButton = new Button { Text = string.IsNullOrEmpty(_edited.PrintWidth) ? "(なし)" : _edited.PrintWidth, Width = 220 };

			// The name is trimmed as it is typed, so OnOk's empty check rejects names made only of
			// whitespace.
			_nameBox.TextChanged += (s, e) => _edited.Name = _nameBox.Text.Trim();
			_colorButton.Click += (s, e) => OnPickHex(false);
			_printColorButton.Click += (s, e) => OnPickHex(true);
			_linetypeButton.Click += (s, e) => OnPickLinetype();
			_printWidthButton.Click += (s, e) => OnPickWidth();

			var btnOk = new Button { Text = "OK", Width = 90 };
			var btnCancel = new Button { Text = "キャンセル", Width = 90 };
			btnOk.Click += OnOk;
			btnCancel.Click += (s, e) => { Result = null; Close(); };

			var grid = new TableLayout
			{
				Spacing = new Size(8, 8),
				Rows =
				{
					new TableRow(
						new TableCell(new Label { Text = "名前" }, false),
						new TableCell(_nameBox)
					),
					new TableRow(
						new TableCell(new Label { Text = "Color" }, false),
						new TableCell(_colorButton)
					),
					new TableRow(
						new TableCell(new Label { Text = "Linetype" }, false),
						new TableCell(_linetypeButton)
					),
					new TableRow(
						new TableCell(new Label { Text = "PrintColor" }, false),
						new TableCell(_printColorButton)
					),
					new TableRow(
						new TableCell(new Label { Text = "PrintWidth" }, false),
						new TableCell(_printWidthButton)
					)
				}
			};

			Content = new StackLayout
			{
				Orientation = Orientation.Vertical,
				Spacing = 12,
				HorizontalContentAlignment = HorizontalAlignment.Stretch,
				Items =
				{
					grid,
					new StackLayout
					{
						Orientation = Orientation.Horizontal,
						Spacing = 10,
						Items = { null, btnOk, btnCancel, null }
					}
				}
			};
		}

		private void OnPickHex(bool isPrintColor)
		{
			try
			{
				var current = System.Drawing.Color.Black;
				// The picker is seeded with the stored hex when TryParse accepts it. An empty or
				// unparsable value leaves the starting color at black.
				var srcHex = isPrintColor ? _edited.PrintHex : _edited.ColorHex;
				if (!string.IsNullOrEmpty(srcHex))
				{
					System.Drawing.Color parsed;
					if (FENSABEX_MakeLayer_ColorCodec.TryParse(srcHex, out parsed))
					{
						current = parsed;
					}
				}

				var color = current;
				if (Rhino.UI.Dialogs.ShowColorDialog(ref color))
				{
					string hex = FENSABEX_MakeLayer_ColorCodec.ToHex(color);
					if (isPrintColor)
					{
						_edited.PrintHex = hex;
						_printColorButton.Text = "色 " + hex;
					}
					else
					{
						_edited.ColorHex = hex;
						_colorButton.Text = "色 " + hex;
					}
				}
			}
			catch (System.Exception ex)
			{
				FENSABEX_MakeLayer_Config.ErrorLog("色の選択に失敗: " + ex.Message);
			}
		}

		private void OnPickLinetype()
		{
			try
			{
				int index = -1;
				bool isOk = Rhino.UI.Dialogs.ShowSelectLinetypeDialog(ref index, false);
				if (isOk)
				{
					// Same mapping as the grid dialog: -1 becomes KeyWord.未选択 and any other index
					// is looked up in the document's linetypes.
					string name = (index == -1) ? KeyWord.未選択 : _doc.Linetypes[index].Name;
					_edited.Linetype = name;
					_linetypeButton.Text = name;
				}
			}
			catch (System.Exception ex)
			{
				FENSABEX_MakeLayer_Config.ErrorLog("線種の選択に失敗: " + ex.Message);
			}
		}

		private void OnPickWidth()
		{
			string width;
			// A cancelled width dialog leaves the previous width and caption as they were.
			if (FENSABEX_MakeLayer_PrintWidthCodec.TryShowDialog(out width))
			{
				_edited.PrintWidth = width;
				_printWidthButton.Text = width;
			}
		}

		private void OnOk()
		{
			// With an empty name, OK shows a warning and returns without closing, so the user can
			// correct it and Result is still null.
			if (string.IsNullOrEmpty(_edited.Name))
			{
				MessageBox.Show("名前を入力してください。", "FENSABEX MakeLayer", MessageBoxType.Warning);
				return;
			}
			// Result is the _edited instance itself, which already holds every change made through
			// the handlers.
			Result = _edited;
			Close();
		}

		private void OnOk(object s, System.EventArgs e)
		{
			OnOk();
		}
	}
}
