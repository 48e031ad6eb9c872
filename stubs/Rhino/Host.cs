// Stand-in for the Rhino program (not Rhino): loads the plug-in as Rhino does, then runs the command line on standard input.
using System;
using System.Linq;
using System.Reflection;
using Rhino;
using Rhino.Commands;
using Rhino.PlugIns;
using Rhino.Runtime;

namespace RhinoHost
{
    public static class Host
    {
        public static PlugIn PlugIn { get; private set; }

        /// <summary>Creates the document, constructs the plug-in's PlugIn class, calls its load and registers the commands.</summary>
        public static void Load()
        {
            if (PlugIn != null) return;
            NewDocument();
            var assembly = Assembly.Load("VELBEREX");
            var plugInType = assembly.GetTypes().Single(t => typeof(PlugIn).IsAssignableFrom(t) && !t.IsAbstract);
            PlugIn = (PlugIn)Activator.CreateInstance(plugInType);
            string error = "";
            if (PlugIn.Load(ref error) != LoadReturnCode.Success)
                throw new InvalidOperationException("The plug-in did not load: " + error);
            Register(typeof(Host).Assembly, null);
            Register(assembly, PlugIn);
        }

        /// <summary>Every public non-abstract Command class with a parameterless constructor.</summary>
        static void Register(Assembly assembly, PlugIn plugIn)
        {
            foreach (var t in assembly.GetTypes().Where(t => t.IsPublic && !t.IsAbstract && typeof(Command).IsAssignableFrom(t)))
            {
                if (t.GetConstructor(Type.EmptyTypes) == null) continue;
                var command = (Command)Activator.CreateInstance(t);
                command.PlugIn = plugIn;
                CommandLine.Register(command);
            }
        }

        /// <summary>A new empty document, made active (as File New does).</summary>
        public static RhinoDoc NewDocument() => RhinoDoc.ActiveDoc = new RhinoDoc();

        static int Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            CommandLine.Echo = Console.IsInputRedirected;
            CommandLine.ReadLine = Console.ReadLine;
            Load();
            while (true)
            {
                Console.Write("Command: ");
                if (!CommandLine.TryTake(out string token)) { Console.WriteLine(); break; }
                if (CommandLine.Echo) Console.WriteLine(token);
                if (string.Equals(token.TrimStart('_', '-', '!'), "Exit", StringComparison.OrdinalIgnoreCase)) break;
                CommandLine.RunCommand(token);
            }
            return 0;
        }
    }
}
