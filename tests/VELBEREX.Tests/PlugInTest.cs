using System;
using System.IO;
using Rhino;
using Rhino.ApplicationSettings;
using Rhino.DocObjects;
using RhinoHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELBEREX.Tests
{
    /// <summary>
    /// Each test gets a new document and an empty alias list, on the plug-in that the host loaded once;
    /// config files go to a temporary HOME.
    /// </summary>
    public abstract class PlugInTest : IDisposable
    {
        static PlugInTest()
        {
            string home = Path.Combine(Path.GetTempPath(), "velberex-tests-" + Environment.ProcessId);
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Host.Load();
        }

        readonly TextWriter console = Console.Out;
        readonly StringWriter output = new StringWriter();
        protected readonly RhinoDoc Doc;

        protected PlugInTest()
        {
            Doc = Host.NewDocument();
            foreach (string alias in CommandAliasList.GetNames()) CommandAliasList.Delete(alias);
            Console.SetOut(output);
        }

        /// <summary>Runs the macro as RhinoApp.RunScript does and returns what it printed.</summary>
        protected string Run(string macro)
        {
            output.GetStringBuilder().Clear();
            RhinoApp.RunScript(macro, false);
            return output.ToString();
        }

        protected RhinoObject Obj(uint number) => Doc.Objects.FindBySerialNumber(number);
        protected string LayerOf(RhinoObject o) => Doc.Layers[o.Attributes.LayerIndex].FullPath;

        public void Dispose() => Console.SetOut(console);
    }
}
