using System;
using Eto.Forms;

namespace VELBEREX
{
  /// <summary>
  /// 囲い線の図形と倍率を選ぶダイアログ（図形ボタンを押すと閉じる）
  /// </summary>
  public class FENSABEX_TB_Dialog : Dialog
  {
    public FENSABEX_TB_Shape? SelectedShape { get; private set; }

    public FENSABEX_TB_Dialog()
    {
      Title = ql.sc.Pn();
      Resizable = false;

      var scaleBox = new TextBox { Text = FENSABEX_TB_Session.Scale.ToString(System.Globalization.CultureInfo.InvariantCulture) };
      var layout = new DynamicLayout { Padding = 10, Spacing = new Eto.Drawing.Size(6, 6) };
      layout.AddRow(new Label { Text = "倍率" }, scaleBox);

      foreach (FENSABEX_TB_Shape shape in Enum.GetValues(typeof(FENSABEX_TB_Shape)))
      {
        var button = new Button { Text = shape.ToString() };
        button.Click += (s, e) =>
        {
          FENSABEX_TB_Session.Scale = FENSABEX_TB_LocaleParse.ParseScale(scaleBox.Text, FENSABEX_TB_Session.Scale);
          SelectedShape = shape;
          Close();
        };
        layout.AddRow(button);
      }

      var cancelButton = new Button { Text = ql.sc.n() };
      cancelButton.Click += (s, e) => Close();
      AbortButton = cancelButton;
      layout.AddRow(cancelButton);

      Content = layout;
    }
  }
}
