// Stand-in for Eto (not the real library): runs a shown window on the stand-in command line.
// It prints the title and a numbered list of the controls (labels unnumbered), then takes tokens until the
// window's own code closes it: N clicks control N, N=value sets it, _Enter clicks the default button,
// Esc clicks the abort button or closes the window.
using System;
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
            window.IsOpen = true;
            RhinoApp.WriteLine("[" + window.Title + "]");
            var listed = Print(window);
            while (window.IsOpen)
            {
                string token = CommandLine.Next(window.Title);
                if (CommandLine.IsCancel(token))
                {
                    var abort = window.Abortion;
                    if (abort != null && abort.Enabled) abort.Activate();
                    if (window.IsOpen) window.Abort();
                    continue;
                }
                if (CommandLine.IsEnter(token))
                {
                    var ok = window.Default;
                    if (ok != null && ok.Enabled) ok.Activate();
                    else RhinoApp.WriteLine("No default button.");
                    continue;
                }
                var numbered = Numbered(window);
                int eq = token.IndexOf('=');
                string head = eq < 0 ? token : token.Substring(0, eq);
                if (!int.TryParse(head, out int n) || n < 1 || n > numbered.Count)
                {
                    RhinoApp.WriteLine("Unknown input: " + token);
                    continue;
                }
                var control = numbered[n - 1];
                if (!control.Enabled) RhinoApp.WriteLine("Control " + n + " is disabled.");
                else if (eq < 0 ? !control.Activate() : !control.SetText(token.Substring(eq + 1)))
                    RhinoApp.WriteLine("Control " + n + " does not take " + token + ".");
                if (window.IsOpen)
                {
                    var now = Lines(window);
                    if (!now.SequenceEqual(listed)) listed = Print(window);
                }
            }
        }

        static IEnumerable<Control> Walk(Control control)
        {
            if (control == null || !control.Visible) yield break;
            yield return control;
            foreach (var child in control.Children)
                foreach (var c in Walk(child)) yield return c;
        }

        static List<Control> Numbered(Window window) => Walk(window).Where(c => c != window && c.IsNumbered).ToList();

        /// <summary>The lines that describe the window's numbered controls and its labels.</summary>
        static List<string> Lines(Window window)
        {
            var lines = new List<string>();
            int n = 0;
            foreach (var c in Walk(window))
            {
                if (c == window) continue;
                string d = c.Describe();
                if (d == null) continue;
                lines.Add(c.IsNumbered ? (++n) + " " + d + (c.Enabled ? "" : " (disabled)") : d);
            }
            return lines;
        }

        static List<string> Print(Window window)
        {
            var lines = Lines(window);
            foreach (var l in lines) RhinoApp.WriteLine("  " + l);
            return lines;
        }
    }
}
