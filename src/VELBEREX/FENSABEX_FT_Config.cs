/*
 * Holds the fixed text for the FENSABEX_FT command: its name, search option names, object category
 * labels, prompts, and result, error and hint messages. The three writers print one line each to
 * the Rhino command line, each under its own fixed prefix.
 */
using Rhino;
using Rhino.Commands;
using Rhino.FileIO;
using Rhino.Geometry;
using Rhino.Input.Custom;
using Rhino.DocObjects;

namespace VELBEREX
{
    public static class FENSABEX_FT_Config
    {
        /// <summary>
        /// The writers' prefixes and HINT_FT_Retry spell this name out literally instead of using
        /// this constant, so renaming the command means editing each of those strings too.
        /// </summary>
        public const string CMD_FT = "FENSABEX_FT";

        public const string OPT_LIKE = "Like";
        public const string OPT_TYPE = "Type";
        public const string OPT_LAYER = "Layer";
        public const string OPT_PROPERTY = "Property";

        /// <summary>
        /// Several names differ from their values (CAT_CURVE_OTHER is "Curve", CAT_POINTSET is
        /// "PointCloud", CAT_IGNORE is "Other"), so what users see is the value, not the name.
        /// </summary>
        public const string CAT_GROUP = "Group";
        public const string CAT_BREP = "Brep";
        public const string CAT_LINE = "Line";
        public const string CAT_POLYLINE = "Polyline";
        public const string CAT_CIRCLE = "Circle";
        public const string CAT_ARC = "Arc";
        public const string CAT_POLYCURVE = "PolyCurve";
        public const string CAT_CURVE_OTHER = "Curve";
        public const string CAT_TEXT = "Text";
        public const string CAT_LEADER = "Leader";
        public const string CAT_DIMENSION = "Dimension";
        public const string CAT_ANNO_OTHER = "Annotation";
        public const string CAT_POINT = "Point";
        public const string CAT_MESH = "Mesh";
        public const string CAT_SUBD = "SubD";
        public const string CAT_HATCH = "Hatch";
        public const string CAT_BLOCK = "Block";
        public const string CAT_TEXTDOT = "TextDot";
        public const string CAT_POINTSET = "PointCloud";
        public const string CAT_CLIPPLANE = "ClippingPlane";
        public const string CAT_LIGHT = "Light";
        public const string CAT_IGNORE = "Other";

        public const string PROMPT = "Search by";
        public const string PROMPT_PickSample = "Select a sample object";
        public const string PROMPT_PickTarget = "Select the objects to search";
        public const string PROMPT_PickType = "Select a sample block";
        public const string PROMPT_PickLayer = "Select an object on the layer";
        public const string PROMPT_PickProperty = "Select an object of the colour";

        public const string MSG_FT_NoType = "Unknown search type.";
        public const string MSG_FT_GroupedInput = "The sample is in a group.";
        /// <summary>
        /// Head strings end with a space and tails begin with a space or ": ", so a count or name
        /// joined between them needs no padding. MSG_FT_Tail and MSG_FT_EnlargedTail hold the same
        /// text.
        /// </summary>
        public const string MSG_FT_Selected_Head = "Found ";
        public const string MSG_FT_GroupsTotal = " group(s); ";
        public const string MSG_FT_EnlargedTail = " object(s) selected.";
        public const string MSG_FT_Like_Head = "Like ";
        public const string MSG_FT_LikeTail = ": ";
        public const string MSG_FT_Tail = " object(s) selected.";
        public const string MSG_FT_TypeNotBlock = "The sample is not a block instance.";
        public const string MSG_FT_BlockNameEmpty = "The block definition has no name.";
        public const string MSG_FT_Type_Head = "Block ";
        public const string MSG_FT_TypeTail = ": ";
        public const string MSG_FT_UnknownLayer = "(unknown layer)";
        public const string MSG_FT_Layer_Head = "Layer ";
        public const string MSG_FT_LayerTail = ": ";
        public const string MSG_FT_NoDoc = "No active document.";

        public const string HINT_FT_Retry = "Run FENSABEX_FT again.";
        public const string HINT_FT_UngroupSep = " needs an ungrouped sample; ";
        public const string HINT_FT_GroupCore = " skips grouped objects. Use Like to find groups.";
        public const string HINT_FT_ExistingSearchLive = "The selection was not changed.";

        /// <summary>
        /// String concatenation turns a null msg into an empty string, so a null message prints
        /// only the prefix and does not throw.
        /// </summary>
        public static void FENSABEX_FT_Info(string msg)
        {
            RhinoApp.WriteLine("FENSABEX_FT: " + msg);
        }

        /// <summary>
        /// The where argument appears after "error in", so a caller can pass the name of the
        /// failing step.
        /// </summary>
        public static void FENSABEX_FT_Error(string where, string msg)
        {
            RhinoApp.WriteLine("FENSABEX_FT error in " + where + ": " + msg);
        }

        /// <summary>
        /// Printed under a separate prefix so suggestions read apart from info and error lines.
        /// </summary>
        public static void FENSABEX_FT_Hint(string msg)
        {
            RhinoApp.WriteLine("FENSABEX_FT hint: " + msg);
        }
    }
}
