using System;
using System.IO;
using Rhino;
using Rhino.Commands;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
	/// <summary>
	/// CSV スロットを選び、項目を作成・修正するか、選んだオブジェクトへ項目のレイヤを適用する。
	/// </summary>
	public class FENSABEX_MakeLayer : Command
	{
		public override string EnglishName => ql.sc.Nm();

		protected override Result RunCommand(RhinoDoc doc, RunMode mode)
		{
			try
			{
				var go = new GetOption();
				go.SetCommandPrompt("FENSABEX-MakeLayer");
				int create = go.AddOption("Create");
				int edit = go.AddOption("Edit");
				go.AddOption("Apply");
				if (go.Get() != GetResult.Option) return Result.Cancel;
				string caption = go.Option().EnglishName;

				var slots = FENSABEX_MakeLayer_CsvStore.LoadAll(out var failedFiles);
				var slot = new FENSABEX_MakeLayer_FileSelectDialog(caption, slots).ShowModal(RhinoEtoApp.MainWindow);
				if (slot == null) return Result.Cancel;
				// 読めなかったスロットは上書きで壊さないよう使わない。
				if (failedFiles.Contains(Path.GetFileName(slot.FilePath)))
				{
					FENSABEX_MakeLayer_Config.ErrorLog("読み込めなかったスロットは使えません: " + slot.Label);
					return Result.Failure;
				}

				if (go.OptionIndex() == create)
				{
					var items = new FENSABEX_MakeLayer_CreateGridDialog(doc, slot.Label).ShowModal(RhinoEtoApp.MainWindow);
					if (items == null) return Result.Cancel;
					foreach (var it in items)
					{
						if (FENSABEX_MakeLayer_CsvStore.HasName(slot, it.Name))
							FENSABEX_MakeLayer_Config.ErrorLog("同名の項目があるため追加しません: " + it.Name);
						else
							slot.Items.Add(it);
					}
					FENSABEX_MakeLayer_CsvStore.SaveSlot(slot);
					return Result.Success;
				}

				var item = new FENSABEX_MakeLayer_ItemListDialog(caption, slot).ShowModal(RhinoEtoApp.MainWindow);
				if (item == null) return Result.Cancel;
				if (go.OptionIndex() == edit)
				{
					var edited = new FENSABEX_MakeLayer_EditFormDialog(doc, item).ShowModal(RhinoEtoApp.MainWindow);
					if (edited == null) return Result.Cancel;
					FENSABEX_MakeLayer_RhinoApply.RenameAndSync(doc, item.Name, edited);
					slot.Items[slot.Items.IndexOf(item)] = edited;
					FENSABEX_MakeLayer_CsvStore.SaveSlot(slot);
					return Result.Success;
				}

				FENSABEX_MakeLayer_RhinoApply.RunConvert(doc, item, FENSABEX_MakeLayer_OptionsFile.Read());
				return Result.Success;
			}
			catch (Exception ex)
			{
				FENSABEX_MakeLayer_Config.ErrorLog(ex.Message);
				return Result.Failure;
			}
		}
	}
}
