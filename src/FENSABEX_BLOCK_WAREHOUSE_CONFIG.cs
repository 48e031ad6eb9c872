/*
 * Holds shared constants and helpers for the block warehouse module: layout sizes, colors, the
 * blocks folder path, and command-line messaging. Every Msg method writes one line to the Rhino
 * command line. Errors are reported there instead of being thrown to the caller.
 */
using Eto.Drawing;
using System;
using System.Drawing;
using System.IO;

namespace VELBEREX
{
    /// <summary>
    /// These constants are compile-time values, so changing one requires rebuilding every assembly
    /// that uses it.
    /// </summary>
    public static class FENSABEX_BLOCK_WAREHOUSE_Config
    {
        public const string PRODUCT_TAG = "FENSABEX BUILD BETA 0.0.1";
        public const string MODULE_TAG = "BlockWarehouse";

        // 블록 1개 미리보기 이미지 크기 (px)
        public const int THUMB_SIZE = 96;

        // 그리드 열 수
        public const int GRID_COLUMNS = 5;

        // 그리드 셀 여백/라벨 높이
        public const int GRID_CELL_PAD = 6;
        public const int GRID_LABEL_HEIGHT = 32;

        // 좌측 폴더/파일 패널 폭 및 다이얼로그 크기
        public const int LEFT_PANEL_WIDTH = 260;
        public const int DIALOG_WIDTH = 880;
        public const int DIALOG_HEIGHT = 650;

        /// <summary>
        /// On Windows the path is taken from Config_INSTALL.BLOCK_WAREHOUSE. On other platforms it
        /// is Documents/VELBEREX/Blocks under the user profile folder.
        /// </summary>
        public static string BlocksFolder
        {
            get
            {
                if (Rhino.Runtime.HostUtils.RunningOnWindows)
                    return Config_INSTALL.BLOCK_WAREHOUSE;
                // macOS: 사용자 홈 폴더 아래 경로
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                    "Documents", "VELBEREX", "Blocks");
            }
        }
    }

    public static class FENSABEX_BLOCK_WAREHOUSE_Tokens
    {
        /// <summary>
        /// The colors are opaque RGB values used by the dialog and grid.
        /// </summary>
        public static readonly Eto.Drawing.Color DialogBg = Eto.Drawing.Color.FromArgb(255, 255, 255);
        public static readonly Eto.Drawing.Color TextColor = Eto.Drawing.Color.FromArgb(0, 0, 0);

        // 그리드 셀 배경
        public static readonly Eto.Drawing.Color GridCellBg = Eto.Drawing.Color.FromArgb(245, 245, 245);
        public static readonly Eto.Drawing.Color GridCellHover = Eto.Drawing.Color.FromArgb(224, 236, 255);
    }

    /// <summary>
    /// Info and Error prefix PRODUCT_TAG, and Error also adds " ERROR". Hint prefixes only "?".
    /// </summary>
    public static class FENSABEX_BLOCK_WAREHOUSE_Msg
    {
        public static void Info(string msg)
        {
            Rhino.RhinoApp.WriteLine(FENSABEX_BLOCK_WAREHOUSE_Config.PRODUCT_TAG + ": " + msg);
        }

        public static void Error(string msg)
        {
            Rhino.RhinoApp.WriteLine(FENSABEX_BLOCK_WAREHOUSE_Config.PRODUCT_TAG + " ERROR: " + msg);
        }

        public static void Hint(string msg)
        {
            Rhino.RhinoApp.WriteLine("?" + msg);
        }

        /// <summary>
        /// 자동 문자·치수스타일 정리 안내를 힌트로 출력한다.
        /// </summary>
        public static void PurgeReminder()
        {
            // The English and Korean texts are joined with three spaces into a single hint line.
            Hint("automatic text and dim style cleanup"+ "   " + "자동 문자·치수스타일 정리");
        }

        /// <summary>
        /// 호출 시점에 즉시 _FENSABEX_PURGE 를 스크립트로 실행하고 사용자에게 결과를 알린다.
        /// </summary>
        public static void AutoPurgeAndReport(Rhino.RhinoDoc activeDoc)
        {
            try
            {
                // The command runs with echo off. A true result is reported as Info, a false
                // result as Hint, and an exception as Error, so nothing propagates to the caller.
                if (Rhino.RhinoApp.RunScript("_FENSABEX_PURGE", false))
                {
                    Info("automatic text and dim style cleanup activated.");
                }
                else
                {
                    Hint("automatic text and dim style cleanup timeout");
                }
            }
            catch (Exception ex)
            {
                Error("Automatic text and dim style cleanup failed — " + ex.Message);
            }
        }
    }
}
