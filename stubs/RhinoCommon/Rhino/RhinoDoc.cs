// Stand-in for RhinoCommon's RhinoDoc (not the real library): a document whose tables hold what is added.
// Undo records are counted, not replayed.
using System;
using System.Globalization;
using Rhino.DocObjects.Tables;

namespace Rhino
{
    public class RhinoDoc : IDisposable
    {
        uint undoSerial;

        internal RhinoDoc()
        {
            Layers = new LayerTable(this);
            Objects = new ObjectTable(this);
            Views = new ViewTable(this);
            Groups = new GroupTable(this);
            InstanceDefinitions = new InstanceDefinitionTable(this);
            DimStyles = new DimStyleTable(this);
        }

        public static RhinoDoc ActiveDoc { get; set; }

        public LayerTable Layers { get; }
        public ObjectTable Objects { get; }
        public ViewTable Views { get; }
        public GroupTable Groups { get; }
        public InstanceDefinitionTable InstanceDefinitions { get; }
        public DimStyleTable DimStyles { get; }
        public LinetypeTable Linetypes { get; } = new LinetypeTable();
        public HatchPatternTable HatchPatterns { get; } = new HatchPatternTable();
        public StringTable Strings { get; } = new StringTable();

        public UnitSystem ModelUnitSystem { get; set; } = UnitSystem.Millimeters;
        public double ModelAbsoluteTolerance { get; set; } = 0.001;

        /// <summary>Undo records begun and ended; an undo record open while another is open is not a new one.</summary>
        internal int UndoRecordCount { get; private set; }
        internal bool UndoRecordOpen => undoSerial != 0;

        public uint BeginUndoRecord(string description)
        {
            if (UndoRecordOpen) return 0;
            undoSerial = (uint)UndoRecordCount + 1;
            return undoSerial;
        }

        public bool EndUndoRecord(uint undoRecordSerialNumber)
        {
            if (undoRecordSerialNumber == 0 || undoRecordSerialNumber != undoSerial) return false;
            undoSerial = 0;
            UndoRecordCount++;
            return true;
        }

        /// <summary>The stand-in cannot read .3dm files: it reads the plain document file that the host's Save writes,
        /// and gives null, as Rhino does, for a file it cannot open.</summary>
        public static RhinoDoc OpenHeadless(string file3dmPath) => DocumentFile.Read(file3dmPath);

        public string FormatNumber(double value) => FormatLength(value);
        internal static string FormatLength(double value) => (Math.Round(value, 2) + 0.0).ToString("0.##", CultureInfo.InvariantCulture);

        public void Dispose() { }
    }
}
