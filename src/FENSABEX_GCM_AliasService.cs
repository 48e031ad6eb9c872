/*
 * Manages one command alias that maps a user label to a fixed macro through Rhino's
 * CommandAliasList. FindLabel finds the alias that currently points at the macro. ApplyRow uses it
 * to decide whether to add, rename, remove or leave the alias, and reports the decision as a
 * FENSABEX_GCM_ApplyResult outcome for the caller to word.
 */
using System;
using Rhino;
using Rhino.ApplicationSettings;

namespace VELBEREX
{
    // 한 행 적용 결과.
    // 호출부가 결과 종류에 따라 문구를 갈라야 한다.
    public class FENSABEX_GCM_ApplyResult
    {
        public FENSABEX_GCM_ApplyOutcome Outcome { get; set; }
        /// <summary>
        /// Set only when the outcome is Skipped_Conflict, holding the macro that the requested
        /// label already runs.
        /// </summary>
        public string ExistingMacro { get; set; }
    }

    public static class FENSABEX_GCM_AliasService
    {
        // Label 경로. 앱 내장 별칭 포함 전 별칭을 훑어 매크로가 같은 첫 항목을 돌려준다.
        public static string FindLabel(string macro, string fullName)
        {
            try
            {
                if (string.IsNullOrEmpty(macro)) return null;

                string[] names = CommandAliasList.GetNames();
                if (names == null || names.Length == 0) return null;

                // Sorting without regard to case makes the returned label the alphabetically first
                // of several aliases that share the macro.
                Array.Sort(names, StringComparer.OrdinalIgnoreCase);

                foreach (string n in names)
                {
                    string m = CommandAliasList.GetMacro(n);
                    // Macros must match exactly. An alias equal to fullName, ignoring case, is
                    // skipped so the command's own name is not reported as a label.
                    if (m == null || m != macro) continue;
                    if (!string.IsNullOrEmpty(fullName) && string.Equals(n, fullName, StringComparison.OrdinalIgnoreCase)) continue;
                    return n;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Errors are logged and yield null, which ApplyRow treats as having no existing
                // label.
                FENSABEX_GCM_Config.Error("FindLabel", ex.Message);
                return null;
            }
        }

        // 한 행 적용. 표가 비었으면 지우고 차 있으면 그 라벨을 등록한다.
        public static FENSABEX_GCM_ApplyResult ApplyRow(string ourMacro, string newLabel, string fullName)
        {
            var result = new FENSABEX_GCM_ApplyResult();
            try
            {
                // Null becomes empty and surrounding whitespace is dropped, so a blank cell means
                // the alias should be removed.
                string label = (newLabel ?? "").Trim();
                string existing = FindLabel(ourMacro, fullName);
                bool labelWas = !string.IsNullOrEmpty(existing);
                bool labelNow = !string.IsNullOrEmpty(label);

                if (!labelWas && !labelNow)
                {
                    result.Outcome = FENSABEX_GCM_ApplyOutcome.Skipped_Empty;
                    return result;
                }

                // 비우기.
                if (labelWas && !labelNow)
                {
                    // The old alias is deleted only if it still maps to our macro; otherwise
                    // nothing changes.
                    if (CommandAliasList.IsAlias(existing))
                    {
                        string m = CommandAliasList.GetMacro(existing) ?? "";
                        if (m == ourMacro)
                        {
                            CommandAliasList.Delete(existing);
                            result.Outcome = FENSABEX_GCM_ApplyOutcome.Removed;
                            return result;
                        }
                    }
                    result.Outcome = FENSABEX_GCM_ApplyOutcome.Skipped_NoChange;
                    return result;
                }

                // 원상태 잡기.
                if (labelWas && labelNow && string.Equals(existing, label, StringComparison.Ordinal))
                {
                    result.Outcome = FENSABEX_GCM_ApplyOutcome.Skipped_NoChange;
                    return result;
                }

                // 그 라벨을 등록한다.
                if (CommandAliasList.IsAlias(label))
                {
                    // If the requested label already exists and runs our macro, the outcome is
                    // AlreadyOurs and the old label is still cleaned up below. If it runs another
                    // macro, this is a conflict that returns at once and leaves the old label in
                    // place.
                    string m = CommandAliasList.GetMacro(label) ?? "";
                    if (m == ourMacro)
                    {
                        result.Outcome = FENSABEX_GCM_ApplyOutcome.Skipped_AlreadyOurs;
                    }
                    else
                    {
                        result.Outcome = FENSABEX_GCM_ApplyOutcome.Skipped_Conflict;
                        result.ExistingMacro = m;
                        return result;
                    }
                }
                else
                {
                    // A failed Add reports no change and keeps the old label.
                    if (!CommandAliasList.Add(label, ourMacro))
                    {
                        result.Outcome = FENSABEX_GCM_ApplyOutcome.Skipped_NoChange;
                        return result;
                    }
                    result.Outcome = FENSABEX_GCM_ApplyOutcome.Registered;
                }

                // 라벨이 바뀌었던 경우만 원래 라벨을 지운다.
                if (labelWas && !string.Equals(existing, label, StringComparison.OrdinalIgnoreCase)
                    && CommandAliasList.IsAlias(existing))
                {
                    // Deletion is skipped when the old and new labels differ only in case, because
                    // they compare equal when case is ignored. An old label is deleted only while
                    // it still maps to our macro.
                    string m = CommandAliasList.GetMacro(existing) ?? "";
                    if (m == ourMacro) CommandAliasList.Delete(existing);
                }
                return result;
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error("ApplyRow", ex.Message);
                // After an exception is logged, the outcome is reported as Skipped_Empty.
                result.Outcome = FENSABEX_GCM_ApplyOutcome.Skipped_Empty;
                return result;
            }
        }
    }
}
