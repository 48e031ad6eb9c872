/*
 * Writes merge messages to the Rhino command line. Most methods put the same ql.sc.oe() prefix
 * before the message, so they differ only by name. Quiet drops its message, Error puts separators
 * before the title and the message, and Alert uses its own prefix.
 */
using Rhino;

namespace VELBEREX
{
    /// <summary>命令行输出。</summary>
    internal static class FENSABEX_MergeLog
    {
        public static void Info(string message)
        {
            RhinoApp.WriteLine(ql.sc.oe() + message);
        }

        public static void Note(string message)
        {
            RhinoApp.WriteLine(ql.sc.oe() + message);
        }

        /// <summary>
        /// The body is empty, so anything passed here never appears on the command line.
        /// </summary>
        public static void Quiet(string message)
        {
        }

        public static void Hint(string message)
        {
            RhinoApp.WriteLine(ql.sc.oe() + message);
        }

        public static void Warn(string message)
        {
            RhinoApp.WriteLine(ql.sc.oe() + message);
        }

        public static void Skipped(string message)
        {
            RhinoApp.WriteLine(ql.sc.oe() + message);
        }

        public static void Switched(string message)
        {
            RhinoApp.WriteLine(ql.sc.oe() + message);
        }

        public static void Moved(string message)
        {
            RhinoApp.WriteLine(ql.sc.oe() + message);
        }

        public static void Failed(string message)
        {
            RhinoApp.WriteLine(ql.sc.oe() + message);
        }

        public static void Deleted(string message)
        {
            RhinoApp.WriteLine(ql.sc.oe() + message);
        }

        public static void Error(string title, string message)
        {
            // Error is the only method with two arguments, and it writes the title and the message
            // on one line.
            RhinoApp.WriteLine(ql.sc.B() + title + ql.sc.b() + message);
        }

        public static void Alert(string message)
        {
            RhinoApp.WriteLine(ql.sc.oF() + message);
        }
    }
}
