// Stand-in for Rhino (not the real RhinoCommon): the command line that the stand-in host and the tests drive.
// Input is a stream of tokens: whitespace separates them, double quotes keep spaces inside one, an empty line is _Enter.
using System;
using System.Collections.Generic;
using System.Text;
using Rhino.Commands;

namespace Rhino.Runtime
{
    public static class CommandLine
    {
        static readonly LinkedList<string> tokens = new LinkedList<string>();
        static readonly Dictionary<string, Command> commands = new Dictionary<string, Command>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Where more input comes from when the tokens run out (the host: standard input); null ends the stream.</summary>
        public static Func<string> ReadLine;

        /// <summary>Prints each token that a prompt takes after the prompt.</summary>
        public static bool Echo = true;


        /// <summary>The commands running now, the innermost on top.</summary>
        internal static readonly Stack<Command> Running = new Stack<Command>();

        public static List<string> Tokenize(string line)
        {
            var list = new List<string>();
            if (line.Trim().Length == 0) { list.Add("_Enter"); return list; }
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char ch in line)
            {
                if (ch == '"') { quoted = !quoted; any = true; continue; }
                if (!quoted && char.IsWhiteSpace(ch))
                {
                    if (any) list.Add(sb.ToString());
                    sb.Clear(); any = false;
                    continue;
                }
                sb.Append(ch); any = true;
            }
            if (any) list.Add(sb.ToString());
            return list;
        }

        /// <summary>Puts the macro's tokens in front of the stream.</summary>
        public static void Push(string macro)
        {
            var list = Tokenize(macro ?? "");
            if (list.Count == 1 && list[0] == "_Enter" && (macro ?? "").Length == 0) return;
            for (int i = list.Count - 1; i >= 0; i--) tokens.AddFirst(list[i]);
        }

        public static int Pending => tokens.Count;

        /// <summary>The next token already read, without taking it; null when none is waiting.</summary>
        public static string Peek => tokens.First?.Value;

        /// <summary>Takes the next token; false when the stream has ended.</summary>
        public static bool TryTake(out string token)
        {
            while (tokens.Count == 0)
            {
                string line = ReadLine?.Invoke();
                if (line == null) { ReadLine = null; token = null; return false; }
                foreach (var t in Tokenize(line)) tokens.AddLast(t);
            }
            token = tokens.First.Value;
            tokens.RemoveFirst();
            return true;
        }

        /// <summary>Prints the prompt and takes one token; a prompt that finds no token gets _Cancel.</summary>
        public static string Next(string prompt)
        {
            Console.Write(prompt + ": ");
            if (!TryTake(out string token)) token = "_Cancel";
            if (Echo) Console.WriteLine(token);
            return token;
        }

        public static bool IsEnter(string token) => Is(token, "Enter");
        public static bool IsCancel(string token) => Is(token, "Cancel") || Is(token, "Esc") || Is(token, "Escape");
        static bool Is(string token, string word) => string.Equals(token.TrimStart('_'), word, StringComparison.OrdinalIgnoreCase);

        public static void Register(Command command) => commands[command.EnglishName] = command;

        public static Command Find(string name) => commands.TryGetValue(name, out var c) ? c : null;

        /// <summary>Runs one command token: a command name or alias with any of the prefixes _ - ! ' ^.</summary>
        public static Result RunCommand(string token)
        {
            string name = token;
            bool scripted = false;
            while (name.Length > 0 && "_-!'^".IndexOf(name[0]) >= 0)
            {
                if (name[0] == '-') scripted = true;
                name = name.Substring(1);
            }
            if (name.Length == 0 || IsEnter(name) || IsCancel(name)) return Result.Nothing;
            string macro = ApplicationSettings.CommandAliasList.GetMacro(name);
            if (macro != null)
            {
                RunScript(macro, false);
                return Result.Success;
            }
            var command = Find(name);
            if (command == null)
            {
                RhinoApp.WriteLine("Unknown command: " + name);
                return Result.UnknownCommand;
            }
            var doc = RhinoDoc.ActiveDoc;
            Running.Push(command);
            try
            {
                var result = command.Run(doc, scripted ? RunMode.Scripted : RunMode.Interactive);
                doc?.Views.Redraw();
                return result;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(command.EnglishName + ": " + ex.GetType().Name + ": " + ex.Message);
                return Result.Failure;
            }
            finally { Running.Pop(); }
        }

        /// <summary>Pushes the macro in front of the stream and runs commands until its tokens are used up; false when
        /// one of them ends cancelled, failed or unknown.</summary>
        public static bool RunScript(string macro, bool echo)
        {
            int before = tokens.Count;
            bool ok = true;
            Push(macro);
            while (tokens.Count > before)
            {
                string t = tokens.First.Value;
                tokens.RemoveFirst();
                if (echo) Console.WriteLine("Command: " + t);
                var result = RunCommand(t);
                ok &= result != Result.Cancel && result != Result.Failure && result != Result.UnknownCommand;
            }
            return ok;
        }
    }
}
