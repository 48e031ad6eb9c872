// Stand-in for Eto (not the real library): runs a shown window on the stand-in command line.
// It raises LoadComplete and Shown, paints each Drawable once, prints the title and a numbered list of the
// controls (labels unnumbered), then takes tokens until the window's own code closes it: N clicks control N,
// N=value sets it, _Enter clicks the default button, Esc clicks the abort button or closes the window.
// After each action it prints the lines that changed.
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Runtime;

namespace Eto.Forms
{
    internal static class DialogDriver
    {
        internal static void Run(Window window)
        {
            if (window.IsOpen) return;
            window.Opened();
            var painted = new HashSet<Drawable>();
            Paint(window, painted);
            if (!window.IsOpen) return;
            RhinoApp.WriteLine("[" + window.Title + "]");
            var listed = Print(window);
            while (window.IsOpen)
            {
                string token = CommandLine.Next(window.Title);
                if (CommandLine.IsCancel(token))
                {
                    var abort = window.Abortion;
                    if (abort != null && abort.Enabled) abort.Activate();
                    else window.Close();
                    if (window.IsOpen && CommandLine.Pending == 0 && CommandLine.ReadLine == null) window.Close();
                }
                else if (CommandLine.IsEnter(token))
                {
                    var ok = window.Default;
                    if (ok != null && ok.Enabled) ok.Activate();
                    else RhinoApp.WriteLine(ok == null ? "No default button." : "The default button is disabled.");
                }
                else Take(window, token);
                Paint(window, painted);
                if (window.IsOpen) listed = Reprint(window, listed);
            }
        }

        static void Take(Window window, string token)
        {
            var numbered = Walk(window, true).Where(c => c.control != window && c.control.IsNumbered).ToList();
            int eq = token.IndexOf('=');
            string head = eq < 0 ? token : token.Substring(0, eq);
            if (!int.TryParse(head, out int n) || n < 1 || n > numbered.Count)
            {
                RhinoApp.WriteLine("Unknown input: " + token);
                return;
            }
            var (control, enabled) = numbered[n - 1];
            if (!enabled) RhinoApp.WriteLine("Control " + n + " is disabled.");
            else if (eq < 0 ? !control.Activate() : !control.SetText(token.Substring(eq + 1)))
                RhinoApp.WriteLine("Control " + n + " does not take " + token + ".");
        }

        /// <summary>The visible controls in layout order, each with whether it and all its containers are enabled.</summary>
        static IEnumerable<(Control control, bool enabled)> Walk(Control control, bool enabled)
        {
            if (control == null || !control.Visible) yield break;
            enabled &= control.Enabled;
            yield return (control, enabled);
            foreach (var child in control.Children)
                foreach (var c in Walk(child, enabled)) yield return c;
        }

        static void Paint(Window window, HashSet<Drawable> painted)
        {
            foreach (var d in Walk(window, true).Select(c => c.control).OfType<Drawable>().ToList())
                if (painted.Add(d)) d.RaisePaint();
        }

        /// <summary>The lines that describe the window's numbered controls and its labels.</summary>
        static List<string> Lines(Window window)
        {
            var lines = new List<string>();
            int n = 0;
            foreach (var (c, enabled) in Walk(window, true))
            {
                if (c == window) continue;
                string d = c.Describe();
                if (d == null) continue;
                lines.Add(c.IsNumbered ? (++n) + " " + d + (enabled ? "" : " (disabled)") : d);
            }
            return lines;
        }

        static List<string> Print(Window window)
        {
            var lines = Lines(window);
            foreach (var l in lines) RhinoApp.WriteLine("  " + l);
            return lines;
        }

        /// <summary>After an action: prints the lines that changed, or all of them when controls came or went.</summary>
        static List<string> Reprint(Window window, List<string> listed)
        {
            var lines = Lines(window);
            if (lines.Count != listed.Count) return Print(window);
            for (int i = 0; i < lines.Count; i++)
                if (lines[i] != listed[i]) RhinoApp.WriteLine("  " + lines[i]);
            return lines;
        }
    }
}
