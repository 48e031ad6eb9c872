// Stand-in for RhinoCommon's Rhino.Input.Custom.GetBaseClass (not the real library): prompts on the stand-in command line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Rhino.Commands;
using Rhino.Runtime;

namespace Rhino.Input.Custom
{
    public abstract class GetBaseClass : IDisposable
    {
        internal readonly List<CommandLineOption> options = new List<CommandLineOption>();
        string prompt = "";
        string defaultToken;
        bool acceptNothing;
        internal GetResult result = GetResult.NoResult;
        CommandLineOption chosen;
        internal double number = RhinoMath.UnsetValue;

        public void SetCommandPrompt(string prompt) { this.prompt = prompt ?? ""; }

        /// <summary>Shows the default in the prompt; _Enter gives it where the prompt takes a number.</summary>
        public void SetDefaultInteger(int defaultValue) => SetDefault(defaultValue.ToString(CultureInfo.InvariantCulture));
        internal void SetDefault(string token) { defaultToken = token; }
        public void AcceptNothing(bool enable) { acceptNothing = enable; }

        public int AddOption(string englishOption) => AddOption(englishOption, null);

        public int AddOption(string englishOption, string englishOptionValue)
        {
            options.Add(new CommandLineOption(options.Count + 1, englishOption) { Value = englishOptionValue });
            return options.Count;
        }

        public int AddOptionToggle(string englishName, ref OptionToggle toggleValue)
        {
            options.Add(new ToggleOption(options.Count + 1, englishName, toggleValue));
            return options.Count;
        }

        public CommandLineOption Option() => chosen;
        public int OptionIndex() => chosen?.Index ?? -1;
        public double Number() => number;

        public Result CommandResult()
        {
            switch (result)
            {
                case GetResult.Cancel: return Commands.Result.Cancel;
                case GetResult.Nothing: return Commands.Result.Nothing;
                case GetResult.NoResult: return Commands.Result.Failure;
                default: return Commands.Result.Success;
            }
        }

        public void Dispose() { }

        string PromptText()
        {
            var sb = new StringBuilder(prompt);
            if (!string.IsNullOrEmpty(defaultToken)) sb.Append(" <" + defaultToken + ">");
            if (options.Count > 0)
                sb.Append(" ( " + string.Join("  ", options.Select(o => o.Describe())) + " )");
            return sb.ToString();
        }

        /// <summary>
        /// Prints the prompt and takes tokens until one is an answer: _Enter, _Cancel/Esc, an option, or what <paramref name="take"/> accepts (it returns null for a token it does not know,
        /// NoResult for one it refused with its own message). _Enter gives the default, if one is set and taken, or else
        /// nothing where that is accepted, or else the default number.
        /// </summary>
        internal GetResult Ask(Func<string, GetResult?> take)
        {
            chosen = null;
            while (true)
            {
                string token = CommandLine.Next(PromptText());
                if (CommandLine.IsCancel(token)) return result = GetResult.Cancel;
                if (CommandLine.IsEnter(token))
                {
                    var byDefault = defaultToken == null ? null : take(defaultToken);
                    if (byDefault.HasValue && byDefault != GetResult.NoResult) return result = byDefault.Value;
                    return result = acceptNothing ? GetResult.Nothing :
                        defaultToken != null && double.TryParse(defaultToken, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? GetResult.Number : GetResult.Cancel;
                }
                var option = FindOption(token, out string value);
                if (option != null)
                {
                    if (value == null) option.Choose();
                    else if (!option.SetValue(value))
                    {
                        RhinoApp.WriteLine("Invalid value for " + option.EnglishName + ": " + value);
                        continue;
                    }
                    chosen = option;
                    return result = GetResult.Option;
                }
                var taken = take(token);
                if (taken == GetResult.NoResult) continue;
                if (taken.HasValue) return result = taken.Value;
                RhinoApp.WriteLine("Unknown input: " + token);
            }
        }

        CommandLineOption FindOption(string token, out string value)
        {
            value = null;
            string name = token.TrimStart('_');
            int eq = name.IndexOf('=');
            if (eq > 0) { value = name.Substring(eq + 1).TrimStart('_'); name = name.Substring(0, eq); }
            return options.FirstOrDefault(o => string.Equals(o.EnglishName, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class CommandLineOption
    {
        internal CommandLineOption(int index, string englishName) { Index = index; EnglishName = englishName; }
        public int Index { get; }
        public string EnglishName { get; }
        internal string Value;

        internal virtual string Describe() => Value == null ? EnglishName : EnglishName + "=" + Value;
        internal virtual bool SetValue(string value) => string.Equals(value, Value, StringComparison.OrdinalIgnoreCase);
        internal virtual void Choose() { }
    }

    public class OptionToggle
    {
        internal readonly string Off, On;

        public OptionToggle(bool initialValue, string offValue, string onValue)
        {
            CurrentValue = initialValue; Off = offValue; On = onValue;
        }

        public bool CurrentValue { get; set; }
    }

    /// <summary>A toggle option: its name flips it, Name=OnValue or Name=OffValue sets it.</summary>
    class ToggleOption : CommandLineOption
    {
        readonly OptionToggle toggle;
        internal ToggleOption(int index, string englishName, OptionToggle toggle) : base(index, englishName) { this.toggle = toggle; }

        internal override string Describe() => EnglishName + "=" + (toggle.CurrentValue ? toggle.On : toggle.Off);
        internal override void Choose() => toggle.CurrentValue = !toggle.CurrentValue;

        internal override bool SetValue(string value)
        {
            bool on = string.Equals(value, toggle.On, StringComparison.OrdinalIgnoreCase);
            if (!on && !string.Equals(value, toggle.Off, StringComparison.OrdinalIgnoreCase)) return false;
            toggle.CurrentValue = on;
            return true;
        }
    }
}
