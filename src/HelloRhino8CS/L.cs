namespace VELBEREX
{
    /// <summary>Texts of FENSABEX_SCALE1D.</summary>
    internal static class L
    {
        public const string _024 = "Select the slicer (planar surface, polysurface or extrusion)";
        public const string _025 = "Select the solids to stretch and trim";
        public const string _026 = "FENSABEX_SCALE1D_FAILED";
        public const string _027 = "SCALE1D failed";
        public const string _028 = "FENSABEX_SCALE1D: skipped: ";
        public const string _029 = "the solid's centre lies in the slicer's box.";
        public const string _030 = "no face of the solid faces the slicer.";
        public const string _031 = "the facing face's centre is the solid's centre.";
        public const string _032 = "the stretch direction is parallel to the slicer plane.";
        public const string _033 = "fewer than two slicer faces cross the stretch direction.";
        public const string _034 = "the solid has no span along the stretch direction.";
        public const string _035 = "the stretched solid is not closed.";
        public const string _036 = "trimming by the slicer plane failed.";
        public const string _037 = "no trimmed piece to keep.";
        public const string _038 = "the trimmed solid could not be closed.";
        public const string _039 = "FENSABEX_SCALE1D error: ";
        public const string _040 = "Undo and check the slicer and the solids.";
        public const string _041 = "FENSABEX_SCALE1D failed: ";
        public const string _042 = "FENSABEX_SCALE1D";
    }
}
