// Stand-in for Eto.Forms' MessageBox, ColorDialog and SelectFolderDialog (not the real library): each takes one answer
// from the stand-in command line. Esc (or the end of input) cancels.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Eto.Drawing;
using Rhino;
using Rhino.Runtime;

namespace Eto.Forms
{
    public enum MessageBoxButtons { OK, OKCancel }
    public enum MessageBoxType { Information, Warning, Error }
    public enum MessageBoxDefaultButton { Default }

    /// <summary>Prints caption and text, then takes ok (or cancel, when it has a Cancel button); _Enter answers ok,
    /// Esc answers cancel (ok when it has only OK).</summary>
    public static class MessageBox
    {
        public static DialogResult Show(string text, MessageBoxType type = MessageBoxType.Information) =>
            Show(null, text, null, MessageBoxButtons.OK, type);
        public static DialogResult Show(string text, string caption, MessageBoxType type = MessageBoxType.Information) =>
            Show(null, text, caption, MessageBoxButtons.OK, type);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxType type = MessageBoxType.Information, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Default) =>
            Show(null, text, caption, buttons, type, defaultButton);

        public static DialogResult Show(Control parent, string text, string caption, MessageBoxButtons buttons, MessageBoxType type = MessageBoxType.Information, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Default)
        {
            RhinoApp.WriteLine(string.IsNullOrEmpty(caption) ? text : "[" + caption + "] " + text);
            bool cancel = buttons == MessageBoxButtons.OKCancel;
            while (true)
            {
                string token = CommandLine.Next(cancel ? "ok/cancel" : "ok");
                if (CommandLine.IsEnter(token) || token.Equals("ok", StringComparison.OrdinalIgnoreCase)) return DialogResult.Ok;
                if (CommandLine.IsCancel(token)) return cancel ? DialogResult.Cancel : DialogResult.Ok;
                RhinoApp.WriteLine("Unknown input: " + token);
            }
        }
    }

    public abstract class CommonDialog
    {
        public string Title { get; set; }
        public abstract DialogResult ShowDialog(Control parent);

        /// <summary>Takes tokens until one is accepted; Esc or the end of input gives null.</summary>
        internal static T Ask<T>(string prompt, Func<string, T> parse) where T : class
        {
            while (true)
            {
                string token = CommandLine.Next(prompt);
                if (CommandLine.IsCancel(token)) return null;
                var v = parse(token);
                if (v != null) return v;
                RhinoApp.WriteLine("Unknown input: " + token);
            }
        }

        /// <summary>r,g,b (0-255 each) or #RRGGBB.</summary>
        internal static Color? AskColor(string title, Color current)
        {
            RhinoApp.WriteLine("[" + (title ?? "Select Color") + "] current " + current.ToHex(false));
            var boxed = Ask<object>("Color (r,g,b or #RRGGBB)", ParseColor);
            return boxed == null ? null : (Color)boxed;
        }

        static object ParseColor(string token)
        {
            var parts = token.Split(',');
            if (parts.Length == 3)
            {
                var v = parts.Select(p => int.TryParse(p.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) && n >= 0 && n <= 255 ? n : -1).ToArray();
                return v.Any(n => n < 0) ? null : Color.FromArgb(v[0], v[1], v[2]);
            }
            return token.StartsWith("#") && token.Length == 7 && Color.TryParse(token, out var c) ? c : null;
        }
    }

    public class ColorDialog : CommonDialog
    {
        public Color Color { get; set; }

        public override DialogResult ShowDialog(Control parent)
        {
            var c = AskColor(Title, Color);
            if (c == null) return DialogResult.Cancel;
            Color = c.Value;
            return DialogResult.Ok;
        }
    }

    /// <summary>Takes the path of an existing folder.</summary>
    public class SelectFolderDialog : CommonDialog
    {
        public string Directory { get; set; }

        public override DialogResult ShowDialog(Control parent)
        {
            RhinoApp.WriteLine("[" + (Title ?? "Select Folder") + "] current " + Directory);
            string path = Ask("Folder", t => System.IO.Directory.Exists(t) ? Path.GetFullPath(t) : null);
            if (path == null) return DialogResult.Cancel;
            Directory = path;
            return DialogResult.Ok;
        }
    }
}
