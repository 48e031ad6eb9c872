/*
 * Holds the shared constants for text preview, dialog layout and axis matching, plus two helpers.
 * One converts the 100 mm default text height into the document's model units. The other names a
 * plane by comparing its normal with the six world axis directions within AXIS_TOL.
 */
using Rhino;

namespace VELBEREX
{
  /// <summary>一致化所有既有行為的常數。</summary>
  public static class FENSABEX_TTT_Config
  {
    /// <summary>預覽文字顏色。</summary>
    public static readonly System.Drawing.Color PREVIEW_COLOR = System.Drawing.Color.FromArgb(140, 140, 140);

    /// <summary>預設文字高度（公釐）。</summary>
    public const double DEFAULT_HEIGHT = 100.0;

    /// <summary>文字寬深比（1.0 = 不變形）。</summary>
    public const double TEXT_WIDTH_FACTOR = 1.0;

    /// <summary>文字斜體角度（0 = 不傾斜）。</summary>
    public const double TEXT_OBLIQUE_RAD = 0.0;

    /// <summary>對話框邊距。</summary>
    public const int DIALOG_PADDING = 20;

    /// <summary>輸入框寬（TTT）。</summary>
    public const int TEXTBOX_WIDTH = 360;

    /// <summary>按鈕寬。</summary>
    public const int BUTTON_WIDTH = 52;

    /// <summary>按鈕高。</summary>
    public const int BUTTON_HEIGHT = 30;

    /// <summary>按鈕間距。</summary>
    public const int BUTTON_SPACING = 17;

    /// <summary>列間距。</summary>
    public const int ROW_SPACING = 20;

    /// <summary>軸向判定容差。</summary>
    public const double AXIS_TOL = 0.001;

    /// <summary>預設文字高度換算成模型單位；無法換算時用 fallback。</summary>
    public static double GetDefaultTextHeight(RhinoDoc doc, double fallback)
    {
      // A null document gives scale 0, so the fallback is used. In a meter document UnitScale
      // gives 0.001 and the height becomes 0.1; in inches it is about 3.937.
      double scale = doc == null ? 0.0 : RhinoMath.UnitScale(UnitSystem.Millimeters, doc.ModelUnitSystem);
      return scale > 0.0 ? DEFAULT_HEIGHT * scale : fallback;
    }

    /// <summary>把基準平面依法向量描述成中文方向名稱。標準軸向會改用對應名稱。</summary>
    public static string DescribePlane(Rhino.Geometry.Plane p)
    {
      var n = p.ZAxis;
      // The order cannot change the outcome, since a normal within 0.001 of one axis is far from
      // the other five. For example (0.0004, 0, 0.9995) matches +Z.
      if (IsAxis(n, 0.0, 0.0, 1.0)) return ql.sc.Ql();
      if (IsAxis(n, 0.0, 0.0, -1.0)) return ql.sc.QM();
      if (IsAxis(n, 0.0, -1.0, 0.0)) return ql.sc.Qm();
      if (IsAxis(n, 0.0, 1.0, 0.0)) return ql.sc.QN();
      if (IsAxis(n, 1.0, 0.0, 0.0)) return ql.sc.Qn();
      if (IsAxis(n, -1.0, 0.0, 0.0)) return ql.sc.QO();
      // Any other normal is written out by components with the invariant culture, so the decimal
      // separator does not depend on the user's locale.
      return System.String.Format(System.Globalization.CultureInfo.InvariantCulture, ql.sc.Qo(), n.X, n.Y, n.Z);
    }

    private static bool IsNear(double value, double target) => System.Math.Abs(value - target) < AXIS_TOL;
    private static bool IsAxis(Rhino.Geometry.Vector3d v, double x, double y, double z) => IsNear(v.X, x) && IsNear(v.Y, y) && IsNear(v.Z, z);
  }
}
