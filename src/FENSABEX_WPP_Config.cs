/*
 * Reads and writes a saved color and reports messages to the command line. GetCfgPath builds the
 * settings file path for each platform. LoadMakeColor parses R, G and B from key=value lines in
 * that file and falls back to white, while SaveMakeColor writes the three values back. Both color
 * methods catch all errors, log them with a hint, and do not throw.
 */
using Rhino;
using Rhino.Runtime;
using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace VELBEREX
{
    public static class FENSABEX_WPP_Config
    {
        public const string TagKey = "FENSABEX_WPP";
        public const string TagValue = "1";

        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine(ql.sc.B() + where + ql.sc.b() + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(ql.sc.a() + msg);
        }

        public static string GetCfgPath()
        {
            try
            {
                string baseDir;
                // On Windows the folder comes from a single fixed string; elsewhere it is built
                // below the user profile from three segments.
                if (HostUtils.RunningOnWindows)
                {
                    baseDir = ql.sc.Fr();
                }
                else
                {
                    baseDir = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                        ql.sc.bX(),
                        ql.sc.bx(),
                        ql.sc.FS());
                }
                return Path.Combine(baseDir, ql.sc.lE());
            }
            catch (Exception ex)
            {
                Error(ql.sc.le(), ex.Message);
                // Callers treat a null or empty path as no file and skip reading or writing.
                return null;
            }
        }

        public static Color LoadMakeColor()
        {
            Color white = Color.White;
            try
            {
                string path = GetCfgPath();
                if (string.IsNullOrEmpty(path)) return white;
                if (!File.Exists(path)) return white;
                // Channels missing from the file keep 255, so a file with only one key still
                // yields a valid color.
                int r = 255, g = 255, b = 255;
                foreach (string raw in File.ReadAllLines(path))
                {
                    if (string.IsNullOrWhiteSpace(raw)) continue;
                    string line = raw.Trim();
                    // Lines with the comment prefix, lines without '=', and lines starting with
                    // '=' (an empty key) are skipped.
                    if (line.StartsWith(ql.sc.FU())) continue;
                    int eq = line.IndexOf('=');
                    if (eq <= 0) continue;
                    string key = line.Substring(0, eq).Trim();
                    string value = line.Substring(eq + 1).Trim();
                    int n;
                    if (!int.TryParse(value, out n)) continue;
                    // Values are clamped into 0..255, e.g. 300 becomes 255 and -5 becomes 0.
                    // Unknown keys are ignored, and a repeated key keeps its last value.
                    if (n < 0) n = 0; if (n > 255) n = 255;
                    if (key == ql.sc.lF()) r = n;
                    else if (key == ql.sc.lf()) g = n;
                    else if (key == ql.sc.lG()) b = n;
                }
                return Color.FromArgb(r, g, b);
            }
            catch (Exception ex)
            {
                Error(ql.sc.lg(), ex.Message);
                Hint(ql.sc.lH());
                return white;
            }
        }

        public static void SaveMakeColor(Color col)
        {
            try
            {
                string path = GetCfgPath();
                if (string.IsNullOrEmpty(path)) return;

                string dir = Path.GetDirectoryName(path);
                // The settings folder may not exist on the first save, so it is created before
                // writing.
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                var sb = new StringBuilder();
                sb.Append(ql.sc.lh());
                sb.Append(ql.sc.KA());
                sb.Append(ql.sc.lI() + col.R + ql.sc.FZ());
                sb.Append(ql.sc.li() + col.G + ql.sc.FZ());
                sb.Append(ql.sc.lJ() + col.B + ql.sc.FZ());

                // The true argument writes a UTF-8 byte order mark; File.ReadAllLines recognizes
                // it, so it does not end up at the start of the first key.
                File.WriteAllText(path, sb.ToString(), new UTF8Encoding(true));
            }
            catch (Exception ex)
            {
                Error(ql.sc.lj(), ex.Message);
                Hint(ql.sc.lK());
            }
        }
    }
}
