/*
 * Manages command-line aliases for the plugin's commands in Rhino's global alias list. A fixed
 * registry lists each command with a recommended alias and an icon kind, and derives from the full
 * name the macro that an alias must point to. The alias service finds a command's current alias by
 * scanning every alias for that macro. It applies one edited row of the options dialog by adding,
 * replacing or removing an alias, and it refuses names that already point elsewhere. A lazily
 * created session snapshots, per command, the found alias or the recommended one for display, and
 * must be refreshed to see later changes.
 */
using System;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.UI;
using Eto.Forms;
using Eto.Drawing;

namespace VELBEREX
{
    // Вивід службових повідомлень у командний рядок.
    public static class FENSABEX_DM_Config
    {
        // Виводить помилку.
        public static void Error(string where, string msg)
        {
            // The output is the localized prefix, the location name, a localized separator and the
            // message, all on one line.
            RhinoApp.WriteLine(VELBEREX_Localization.L("ErrorCore") + where + VELBEREX_Localization.L("ErrorSeparator") + msg);
        }

        // Виводить підказку.
        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(VELBEREX_Localization.L("HintCore") + msg);
        }

        // Виводить повідомлення про псевдонім.
        public static void Alias(string msg)
        {
            RhinoApp.WriteLine(VELBEREX_Localization.L("AliasCore") + msg);
        }
    }
    
    // Опис однієї команди для налаштування псевдонімів.
    // Визначає повну назву команди, рекомендований псевдонім і макрос.
    public class FENSABEX_DM_CommandDef
    {
        // Повна назва команди.
        private readonly string _fullName;
        // Рекомендований псевдонім, що пропонується, якщо власного псевдоніма немає.
        private readonly string _recommended;
        // Макрос, що викликає команду.
        private readonly string _macro;
        // Тип іконки команди.
        private readonly FENSABEX_DM_IconKind _iconKind;

        // Повертає повну назву команди.
        public string FullName { get { return _fullName; } }
        // Повертає рекомендований псевдонім.
        public string Recommended { get { return _recommended; } }
        // Повертає повний макрос, що передається до реєстру псевдонімів.
        public string Macro { get { return _macro; } }
        // Повертає тип іконки команди.
        public FENSABEX_DM_IconKind IconKind { get { return _iconKind; } }

        // Зберігає назву, рекомендований псевдонім, тип іконки і будує макрос із повної назви.
        public FENSABEX_DM_CommandDef(string fullName, string recommended, FENSABEX_DM_IconKind iconKind)
        {
            _fullName = fullName;
            _recommended = recommended;
            _iconKind = iconKind;
            // The macro is the full name with a fixed prefix, and alias lookups compare against
            // this exact string; for FENSABEX_DIMSTY it is "_^FENSABEX_DIMSTY".
            _macro = "_^" + fullName;
        }
    }
    
    // Реєстр усіх команд, які можуть мати псевдоніми.
    public static class FENSABEX_DM_Commands
    {
        /// <summary>
        /// Each entry's full name keys the session snapshot, so a repeated name would overwrite the
        /// earlier entry there. Recommended aliases are only defaults, shown when no alias already
        /// points to the command.
        /// </summary>
        public static readonly List<FENSABEX_DM_CommandDef> All = new List<FENSABEX_DM_CommandDef>
        {
            new FENSABEX_DM_CommandDef("FENSABEX_DPT",  "p",    FENSABEX_DM_IconKind.DPT),
            new FENSABEX_DM_CommandDef("D_PT2",        "-p",   FENSABEX_DM_IconKind.DPT2),
            new FENSABEX_DM_CommandDef("JKKENGT",      "p-",   FENSABEX_DM_IconKind.DPT3),
            new FENSABEX_DM_CommandDef("FENSABEX_DCOL", "l",    FENSABEX_DM_IconKind.DCOL),
            new FENSABEX_DM_CommandDef("FENSABEX_DIMSET", "ph",   FENSABEX_DM_IconKind.DSET),
            new FENSABEX_DM_CommandDef("FENSABEX_DIMSTY", "stm", FENSABEX_DM_IconKind.JDS),
            new FENSABEX_DM_CommandDef("FENSABEX_MERGEDIMSTYLE", "dm",    FENSABEX_DM_IconKind.JMS),
            new FENSABEX_DM_CommandDef("FENSABEX_REDIM", "red", FENSABEX_DM_IconKind.REDIM),
        };
    }

    // Результат застосування рядка діалогу OPTIONS до CommandAliasList.
    public class FENSABEX_DM_ApplyResult
    {
        // Підсумок застосування рядка.
        public FENSABEX_DM_ApplyOutcome Outcome { get; set; }
        // Макрос, на який уже вказує зайнятий псевдонім у разі конфлікту.
        public string ExistingMacro { get; set; }
    }

    // Тонкий шар над CommandAliasList для операцій із псевдонімами.
    public static class FENSABEX_DM_AliasService
    {
        // Повертає псевдонім команди, якщо він є; псевдонім, що збігається з повною назвою, не враховується.
        public static string FindLabel(string macro, string fullName)
        {
            try
            {
                // Without a macro there is nothing to match, so the scan is skipped.
                if (string.IsNullOrEmpty(macro))
                {
                    return null;
                }
                string[] names = Rhino.ApplicationSettings.CommandAliasList.GetNames();
                if (names == null || names.Length == 0)
                {
                    return null;
                }

                // Sorting case-insensitively makes the result repeatable when several aliases
                // point to the same macro: the alphabetically first wins, so "dm" is returned
                // before "merge".
                Array.Sort(names, StringComparer.OrdinalIgnoreCase);
                foreach (string n in names)
                {
                    string m = Rhino.ApplicationSettings.CommandAliasList.GetMacro(n);
                    if (m == null)
                    {
                        continue;
                    }
                    // The macro is compared ordinally, so its case must match exactly.
                    if (string.Equals(m, macro, StringComparison.Ordinal))
                    {
                        // An alias spelled like the command itself, ignoring case, is passed over
                        // and never reported as the command's alias. When fullName is empty, every
                        // match counts.
                        if (string.IsNullOrEmpty(fullName) || !string.Equals(n, fullName, StringComparison.OrdinalIgnoreCase))
                        {
                            return n;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error("AliasService.FindLabel", ex.Message);
                return null;
            }
        }

        // Застосовує один рядок діалогу OPTIONS до глобального реєстру.
        public static FENSABEX_DM_ApplyResult ApplyRow(string ourMacro, string newLabel, string fullName)
        {
            // The outcome depends on whether the command already had an alias and whether the new
            // text is empty. Both empty skips the row, clearing deletes the old alias, and an
            // unchanged name skips. Any other name is added or checked for conflict before the old
            // alias is dropped.
            FENSABEX_DM_ApplyResult res = new FENSABEX_DM_ApplyResult();
            try
            {
                // Null input counts as empty and surrounding spaces are ignored, so "  stm " is
                // applied as "stm".
                string trimmed = (newLabel ?? "").Trim();
                string existingLabel = FindLabel(ourMacro, fullName);
                bool hadPrev = !string.IsNullOrEmpty(existingLabel);
                bool nowNonEmpty = !string.IsNullOrEmpty(trimmed);
                
                if (!hadPrev && !nowNonEmpty)
                {
                    res.Outcome = FENSABEX_DM_ApplyOutcome.Skipped_Empty;
                    return res;
                }
                
                if (hadPrev && !nowNonEmpty)
                {
                    // The alias is deleted only if it still points to this command's macro when
                    // the row is applied; otherwise the row is reported as unchanged.
                    if (Rhino.ApplicationSettings.CommandAliasList.IsAlias(existingLabel))
                    {
                        string m = Rhino.ApplicationSettings.CommandAliasList.GetMacro(existingLabel) ?? "";
                        if (m == ourMacro)
                        {
                            Rhino.ApplicationSettings.CommandAliasList.Delete(existingLabel);
                            res.Outcome = FENSABEX_DM_ApplyOutcome.Removed;
                            return res;
                        }
                    }
                    res.Outcome = FENSABEX_DM_ApplyOutcome.Skipped_NoChange;
                    return res;
                }
                
                // Only an exact, case-sensitive match with the current alias counts as no change
                // here.
                if (hadPrev && nowNonEmpty && string.Equals(existingLabel, trimmed, StringComparison.Ordinal))
                {
                    res.Outcome = FENSABEX_DM_ApplyOutcome.Skipped_NoChange;
                    return res;
                }
                
                // Перевіряємо, чи новий псевдонім уже вказує на іншу команду.
                if (Rhino.ApplicationSettings.CommandAliasList.IsAlias(trimmed))
                {
                    // A name already pointing to this command's macro adds nothing, but the old
                    // alias may still be dropped below. A name held by another macro stops here,
                    // and the caller receives that macro for its message.
                    string existingMacro = Rhino.ApplicationSettings.CommandAliasList.GetMacro(trimmed) ?? "";
                    if (existingMacro == ourMacro)
                    {
                        res.Outcome = FENSABEX_DM_ApplyOutcome.Skipped_AlreadyOurs;
                    }
                    else
                    {
                        res.Outcome = FENSABEX_DM_ApplyOutcome.Skipped_Conflict;
                        res.ExistingMacro = existingMacro;
                        return res;
                    }
                }
                else
                {
                    // A refused add leaves the registry as it was, including the old alias.
                    if (!Rhino.ApplicationSettings.CommandAliasList.Add(trimmed, ourMacro))
                    {
                        res.Outcome = FENSABEX_DM_ApplyOutcome.Skipped_NoChange;
                        return res;
                    }
                    res.Outcome = FENSABEX_DM_ApplyOutcome.Registered;
                }
                
                // The old alias is removed only after the new one is in place, so a failed add
                // never leaves the command without an alias. A new name that differs only by case
                // keeps the old entry, and an old alias that no longer points to this macro is
                // left alone.
                if (hadPrev && !string.Equals(existingLabel, trimmed, StringComparison.OrdinalIgnoreCase))
                {
                    if (Rhino.ApplicationSettings.CommandAliasList.IsAlias(existingLabel))
                    {
                        if ((Rhino.ApplicationSettings.CommandAliasList.GetMacro(existingLabel) ?? "") == ourMacro)
                        {
                            Rhino.ApplicationSettings.CommandAliasList.Delete(existingLabel);
                        }
                    }
                }
                return res;
            }
            catch (Exception ex)
            {
                // Any exception is logged and the row is reported as unchanged.
                FENSABEX_DM_Config.Error("AliasService.ApplyRow", ex.Message);
                res.Outcome = FENSABEX_DM_ApplyOutcome.Skipped_NoChange;
                return res;
            }
        }
    }
    
    // Проміжний об'єкт діалогу OPTIONS: для кожної команди бере поточний псевдонім або рекомендований.
    public class FENSABEX_DM_Session
    {
        /// <summary>
        /// The instance is created on first access and then reused, and its snapshot reflects the
        /// alias list only as of creation or the last Refresh.
        /// </summary>
        private static FENSABEX_DM_Session _instance;
        public static FENSABEX_DM_Session Instance
        {
            get { return _instance ?? (_instance = new FENSABEX_DM_Session()); }
        }

        // Знімок системного реєстру псевдонімів, фіксується при створенні сесії або Refresh.
        private readonly Dictionary<string, string> _labels = new Dictionary<string, string>();

        // Приватний конструктор знімка.
        private FENSABEX_DM_Session()
        {
            Refresh();
        }

        // Перечитує системний реєстр і оновлює внутрішній знімок псевдонімів.
        public void Refresh()
        {
            try
            {
                // The snapshot is cleared first, so an exception partway through leaves only the
                // commands read before it.
                _labels.Clear();
                foreach (FENSABEX_DM_CommandDef def in FENSABEX_DM_Commands.All)
                {
                    string dsp = FENSABEX_DM_AliasService.FindLabel(def.Macro, def.FullName);
                    // If no alias points to "_^FENSABEX_DIMSTY", its entry becomes the recommended
                    // "stm"; if the alias "ds" points to it, the entry becomes "ds".
                    _labels[def.FullName] = dsp != null ? dsp : def.Recommended;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error("Session.Refresh", ex.Message);
            }
        }

        // Повертає назву псевдоніма для поля діалогу; порожній рядок, якщо команди немає у знімку.
        public string GetLabel(string fullName)
        {
            try
            {
                string result;
                // The lookup uses the dictionary's default case-sensitive comparer. A null name
                // throws inside TryGetValue and is caught below, so it also yields an empty
                // string.
                return _labels.TryGetValue(fullName, out result) ? result : "";
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error("Session.GetLabel", ex.Message);
                return "";
            }
        }
    }
}
