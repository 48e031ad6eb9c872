namespace VELBEREX;

/// <summary>
/// FENSABEX_OBA メインに残す「公差・回転量」の唯一の定義。
/// </summary>
public static class FENSABEX_OBA_Defaults
{
    public static double Tolerance => 1.4901161193849998e-06;
    /// <summary>
    /// A quarter turn, so four steps make a full rotation (2π).
    /// </summary>
    public const double RotationStepRad = 1.5707963267948966;    // π/2
}
