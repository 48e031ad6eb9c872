// Stand-in for RhinoCommon's RhinoApp (not the real library): writes to the console and runs macros on the stand-in command line.
using System;
using System.Reflection;
using Rhino.Commands;
using Rhino.Runtime;

namespace Rhino
{
    public static class RhinoApp
    {
        public static void WriteLine(string message) => Console.WriteLine(message);
        public static void WriteLine(string format, object arg0, object arg1) => Console.WriteLine(format, arg0, arg1);

        /// <summary>A running command runs scripts only when its class has the ScriptRunner style, as in Rhino.</summary>
        public static bool RunScript(string script, bool echo)
        {
            if (CommandLine.Running.Count > 0 &&
                ((CommandLine.Running.Peek().GetType().GetCustomAttribute<CommandStyleAttribute>()?.Styles ?? Style.None) & Style.ScriptRunner) == 0)
            {
                WriteLine("Unable to run a script from " + CommandLine.Running.Peek().EnglishName + ": it is not a ScriptRunner command.");
                return false;
            }
            return CommandLine.RunScript(script, echo);
        }
    }
}
