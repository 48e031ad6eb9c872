// ============================================================================
// FENSABEX_CLB_shared.cs
// Shared constants / message helpers / name validator & auto-namer
// Consumed by FENSABEX_CLB.cs (command) and CLB_Dialog.cs (dialog)
// Target: Rhino 8 / .NET 8 / C#
// ============================================================================

using System;
using System.Linq;
using Rhino.DocObjects;


namespace VELBEREX
{
    // ------------------------------------------------------------------------
    // Constants
    // ------------------------------------------------------------------------
    public static class FENSABEX_CLB_VAR
    {
        /// Suffix appended to the original name on auto-namer collision
        public const string SUFFIX = "-";

        /// Max attempts when the auto-namer grows the suffix
        public const int MAX_SUFFIX_ITERATIONS = 100;

        /// Windows forbidden filename characters (same spirit as existing FENSABEX tools)
        public static readonly char[] FORBIDDEN = new char[]
        {
            '<', '>', '/', '\\', '"', ':', ';', '?', '*', '|', ',', '=', '`'
        };
    }

    // ------------------------------------------------------------------------
    // Message helpers
    // ------------------------------------------------------------------------
    public static class FENSABEX_CLB_Msg
    {
        public static void Info(string m)
        {
            Rhino.RhinoApp.WriteLine(ql.sc.dC() + m);
        }

        public static void Error(string where, string m)
        {
            Rhino.RhinoApp.WriteLine(ql.sc.dc() + where + ql.sc.dD() + m);
        }

        public static void Hint(string m)
        {
            Rhino.RhinoApp.WriteLine(ql.sc.dd() + m);
        }
    }

    // ------------------------------------------------------------------------
    // Name validator
    // ------------------------------------------------------------------------
    public static class FENSABEX_CLB_NameValidator
    {
        public enum Reason
        {
            OK,
            Empty,
            SameAsOld,
            Forbidden,
            Duplicate,
        }

        /// <summary>
        /// Validate a block name candidate.
        /// - Empty/whitespace
        /// - Same as the old name
        /// - Contains forbidden characters
        /// - Already exists in the document (excluding the block itself)
        /// </summary>
        public static Reason Validate(string candidate, string oldName, Rhino.RhinoDoc rdoc)
        {
            // Checks run in a fixed order, and the first failure is the reason returned. A
            // whitespace-only name therefore reports Empty, not Forbidden.
            if (string.IsNullOrWhiteSpace(candidate))
                return Reason.Empty;

            // The comparison is ordinal, so a name that differs only in letter case does not count
            // as SameAsOld.
            if (string.Equals(candidate, oldName, StringComparison.Ordinal))
                return Reason.SameAsOld;

            foreach (char ch in candidate)
            {
                // A single forbidden character anywhere in the name rejects it.
                if (Array.IndexOf(FENSABEX_CLB_VAR.FORBIDDEN, ch) >= 0)
                    return Reason.Forbidden;
            }

            // Duplicate check (ignore deleted definitions)
            InstanceDefinition existing = rdoc.InstanceDefinitions.Find(candidate);
            // A definition that has been deleted does not block reuse of its name.
            if (existing != null && !existing.IsDeleted)
                return Reason.Duplicate;

            return Reason.OK;
        }
    }

    // ------------------------------------------------------------------------
    // Auto-namer
    // ------------------------------------------------------------------------
    public static class FENSABEX_CLB_NameResolver
    {
        /// <summary>
        /// Start from origName + SUFFIX and keep appending SUFFIX until availability is confirmed.
        /// Returns null when the attempt limit is exceeded.
        /// </summary>
        public static string FindAvailable(string origName, Rhino.RhinoDoc rdoc)
        {
            // Example: for "Door", the candidates tried are "Door-", "Door--" and so on. The limit
            // of 100 attempts means the last candidate tried ends with 100 dashes.
            string candidate = origName + FENSABEX_CLB_VAR.SUFFIX;

            for (int i = 0; i < FENSABEX_CLB_VAR.MAX_SUFFIX_ITERATIONS; i++)
            {
                InstanceDefinition existing = rdoc.InstanceDefinitions.Find(candidate);
                // Deleted definitions count as available, which matches the validator's duplicate
                // rule.
                if (existing == null || existing.IsDeleted)
                    return candidate;

                candidate += FENSABEX_CLB_VAR.SUFFIX;
            }

            // Null means all 100 candidates were taken, so callers must handle a null result.
            return null;
        }
    }
}
