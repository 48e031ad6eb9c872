namespace VELBEREX
{
    /// <summary>
    /// 도형(TB=Text Box) 단축키 메뉴의 공통 enum.
    /// </summary>
    public enum FENSABEX_TB_Shape
    {
        /// <summary>
        /// Numbering starts at 1, so Ellipse is 2 and DoubleRect is 14. 0 is not a named shape,
        /// which means default(FENSABEX_TB_Shape) matches no member.
        /// </summary>
        Rectangle = 1,
        Ellipse,
        RoundedRect,
        Diamond,
        BothArrow,
        RightArrow,
        LeftArrow,
        Circle,
        Pentagon,
        Hexagon,
        HexRotated,
        Triangle,
        Ribbon,
        DoubleRect,
    }

    /// <summary>XLINE 대화상자 결과.</summary>
    public enum FENSABEX_XLINE_DialogResult { Cancel, Draw, Erase }
    public enum FENSABEX_EM_MainAction { OpenChild, Cancel }
    public enum FENSABEX_EM_IconKind
    {
        XL, MMO, MMO3, GCM, CSS, CS, JSC, REV, ST, OBA, GR, VIS, LOCK,
        FT, ARR, TAN, JCUT, JOFF, JPP, WPP
    }

    /// <summary>
    /// CUT 대화상자 결과.
    /// </summary>
    public enum FENSABEX_CUT_DialogResult
    {
        Cancel,
        Through,
        Depth,
    }

    /// <summary>
    /// MMO 가 호출할 파라미터 기본값 (스마트 `1=3 2=-90 3=FENSABEX_MMO_TEMP` 에서 추출).
    /// </summary>
    public static class FENSABEX_MMO_Defaults
    {
        /// <summary>
        /// Public consts are copied into calling assemblies at compile time, so those assemblies
        /// must be rebuilt after a change.
        /// </summary>
        public const int CopyCount = 3;
        public const double StepDegrees = -90.0;
        public const string TempGroupName = "FENSABEX_MMO_TEMP";
    }

    /// <summary>
    /// MMO3 가 호출할 파라미터 기본값 (스마트 `1=2 2=1.3 3=FENSABEX_MMO3_TEMP` 에서 추출).
    /// ASM_VAR1=복제횟수 / ASM_VAR2=스텝배율 (d 배로 누적) / ASM_VAR3=임시그룹명.
    /// </summary>
    public static class FENSABEX_MMO3_Defaults
    {
        /// <summary>
        /// Per the summary the factor accumulates, so two copies give 1.3 and then 1.69.
        /// </summary>
        public const int FENSABEX_MMO3_VAR1_CopyCount = 2;
        public const double FENSABEX_MMO3_VAR2_StepFactor = 1.3;
        public const string FENSABEX_MMO3_VAR3_TempGroupName = "FENSABEX_MMO3_TEMP";
    }
    
        /// <summary>G / GC / GM 출력 모드.</summary>
    public enum FENSABEX_GCM_PreviewMode { LineOnly, FullObject }

    /// <summary>GC / GM 적용 결과.</summary>
    public enum FENSABEX_GCM_ApplyOutcome
    {
        /// <summary>
        /// The GCM, DM, FREE, BM and TM outcome enums use the same names in the same order, so
        /// Registered is 4 and Removed is 5 in each.
        /// </summary>
        Skipped_Empty,
        Skipped_NoChange,
        Skipped_AlreadyOurs,
        Skipped_Conflict,
        Registered,
        Removed
    }

    /// <summary>외형 버튼(GC/GM).</summary>
    public enum FENSABEX_GCM_IconKind { GC, GM }

    /// <summary>GU / GRA 결과 처리 방식.</summary>
    public enum FENSABEX_GROUP_UngroupMode { Partial, All }
    
        /// <summary>
    /// JD 명령 종료 결과.
    /// </summary>
    public enum FENSABEX_DM_MainAction
    {
        OpenChild,
        Cancel,
    }

    /// <summary>치수 생성(DPT) 적용 결과.</summary>
    public enum FENSABEX_DM_ApplyOutcome
    {
        Skipped_Empty,
        Skipped_NoChange,
        Skipped_AlreadyOurs,
        Skipped_Conflict,
        Registered,
        Removed
    }

    /// <summary>외형 버튼(DPT/DPT2/DPT3/DCOL/DSET/JDS/JMS/REDIM).</summary>
    public enum FENSABEX_DM_IconKind
    {
        DPT, DPT2, DPT3, DCOL, DSET, JDS, JMS, REDIM
    }

    /// <summary>
    /// FENSABEX_FREE 명령 종료 결과.
    /// </summary>
    public enum FENSABEX_FREE_MainAction
    {
        /// <summary>
        /// Cancel comes first here, so an unset value means Cancel. In the DM, BM, TM and EM
        /// MainAction enums, OpenChild comes first instead.
        /// </summary>
        Cancel,
        OpenCategory,
    }

    /// <summary>공용 변경 폼 적용 결과(FENSABEX_FREE).</summary>
    public enum FENSABEX_FREE_ApplyOutcome
    {
        Skipped_Empty,
        Skipped_NoChange,
        Skipped_AlreadyOurs,
        Skipped_Conflict,
        Registered,
        Removed
    }

    /// <summary>
    /// FENSABEX_LAYER (JL) 단축키 메뉴 결과.
    /// </summary>
    public enum FENSABEX_LAYER_MainAction
    {
        Cancel,
        OpenChild,
    }

    /// <summary>
    /// Make Layer 설정 폼의 룰 행 값.
    /// </summary>
    public enum FENSABEX_MakeLayer_RuleValue
    {
        /// <summary>왼쪽(분류층) 이름으로 새 레이어 생성 후 객체를 옮김.</summary>
        NewLayer,

        /// <summary>객체의 기존 레이어를 유지하고 이름만 왼쪽으로 변경.</summary>
        Keep,
    }

    /// <summary>
    /// LA 메뉴의 적용 결과.
    /// </summary>
    public enum FENSABEX_LAYER_ApplyOutcome
    {
        Skipped_Empty,
        Skipped_NoChange,
        /// <summary>
        /// This enum has no Skipped_AlreadyOurs member, so from here on its values are one lower
        /// than in the other ApplyOutcome enums: Registered is 3 here but 4 elsewhere. A cast
        /// between them would therefore pick the wrong member.
        /// </summary>
        Skipped_Conflict,
        Registered,
        Removed,
    }
    
    /// <summary>
    /// FENSABEX_BM (JB) 단축키 메뉴 결과.
    /// </summary>
    public enum FENSABEX_BM_MainAction
    {
        OpenChild,
        Cancel,
    }

    /// <summary>블록 정의 설정(BX) 적용 결과.</summary>
    public enum FENSABEX_BM_ApplyOutcome
    {
        Skipped_Empty,
        Skipped_NoChange,
        Skipped_AlreadyOurs,
        Skipped_Conflict,
        Registered,
        Removed
    }

    /// <summary>외형 버튼(BWH/BIT/B3/BI/CHB/FB/CIB/BED/BX/ADDBL/CLB/C0).</summary>
    public enum FENSABEX_BM_IconKind
    {
        C0, B3, BI, CHB, FB, CIB, BED, BX, ADDBL, BWH, CLB,
        /// <summary>
        /// These members continue the count after CLB, so BrickMark is 11. Inserting or reordering
        /// members shifts every stored or cast value.
        /// </summary>
        BrickMark, ShippingBox, ArrowCrosshair, GraphMountains, ParkingBeams, LeafFence, Terrain, SplineDotted, AddblockCustom, Road, EmptyCell
    }

    /// <summary>
    /// FENSABEX_TM (JT) 단축키 메뉴의 공통 enum.
    /// </summary>
    public enum FENSABEX_TM_MainAction
    {
        OpenChild,
        Cancel,
    }
    
    public enum FENSABEX_TM_ApplyOutcome
    {
        Skipped_Empty,
        Skipped_NoChange,
        Skipped_AlreadyOurs,
        Skipped_Conflict,
        Registered,
        Removed
    }

    public enum FENSABEX_TM_IconKind
    {
        TTT, TS, TWOE, TCO, TSW, TA, TB, ASS, TGM, TJ, PI
    }
    /// <summary>TGM 종료 결과.</summary>
public enum FENSABEX_TGM_Mode { None, Background, Custom, Remove }

    /// <summary>
    /// Make, Del and Front have the values 0, 1 and 2 here and in WPP_IconKind, so a cast between
    /// the two keeps the same name.
    /// </summary>
    public enum FENSABEX_WPP_Mode { Make, Del, Front }
    public enum FENSABEX_WPP_IconKind { Make, Del, Front }
    
    /// <summary>
    /// XS (Scale Along X Axis) 가 사용하는 면 정보 (중심과 법선).
    /// </summary>
    public struct FENSABEX_SCALE1D_FaceInfo
    {
        public Rhino.Geometry.Point3d Center;
        /// <summary>
        /// A default struct holds a zero vector here, which has no direction.
        /// </summary>
        public Rhino.Geometry.Vector3d Normal;
    }

    /// <summary>Unhide Partial / All 분기.</summary>
    public enum FENSABEX_INVISIBLE_UnhideMode { Partial, All }

    /// <summary>Unlock Partial / All 분기.</summary>
    public enum FENSABEX_LOCK_UnlockMode { Partial, All }

    /// <summary>화살표 위치: 시작 / 끝 / 양쪽.</summary>
    public enum FENSABEX_ARROW_Mode { End, Both, Start }

    /// <summary>TAN 의 단축키. External / Internal 두 부류.</summary>
    public enum FENSABEX_TANGENT_Mode { External, Internal }

    /// <summary>TAN 의 아이콘. TAN(External) / TAN-1(Internal).</summary>
    public enum FENSABEX_TANGENT_IconKind { External, Internal }

    public enum FENSABEX_REVCLOUD_Mode { Add, Change, Delete }

    public enum FENSABEX_REVCLOUD_Range { DrawRect, SelectObj }

    public enum FENSABEX_REVCLOUD_Style { Normal, Calligraphy }

    public enum FENSABEX_REVCLOUD_FlatAxis { X, Y, Z }

    internal enum FENSABEX_InternalToggle
    {
        Off,
        On,
    }

    internal enum FENSABEX_InternalStage
    {
        Stage0,
        Stage1,
        Stage2,
        Stage3,
        Stage4,
    }
}
