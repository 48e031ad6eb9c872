// Stand-in for RhinoCommon's GetNumber, GetInteger and GetOption (not the real library): a number, an integer, or only
// an option on the stand-in command line; a number outside the limits is refused with a message.
using System.Globalization;

namespace Rhino.Input.Custom
{
    public class GetNumber : GetBaseClass
    {
        double lower = double.NegativeInfinity, upper = double.PositiveInfinity;
        bool lowerStrict, upperStrict;

        public void SetLowerLimit(double lowerLimit, bool strictlyGreaterThan) { lower = lowerLimit; lowerStrict = strictlyGreaterThan; }
        public void SetUpperLimit(double upperLimit, bool strictlyLessThan) { upper = upperLimit; upperStrict = strictlyLessThan; }
        public void SetDefaultNumber(double defaultNumber) => SetDefault(defaultNumber.ToString(CultureInfo.InvariantCulture));

        public GetResult Get() => Ask(token =>
        {
            if (!double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out double n)) return null;
            return Take(n);
        });

        internal GetResult Take(double n)
        {
            if (lowerStrict ? n <= lower : n < lower)
                RhinoApp.WriteLine("Number must be " + (lowerStrict ? "greater than " : "greater than or equal to ") + lower.ToString(CultureInfo.InvariantCulture));
            else if (upperStrict ? n >= upper : n > upper)
                RhinoApp.WriteLine("Number must be " + (upperStrict ? "smaller than " : "smaller than or equal to ") + upper.ToString(CultureInfo.InvariantCulture));
            else
            {
                number = n;
                return GetResult.Number;
            }
            return GetResult.NoResult;
        }
    }

    public class GetInteger : GetBaseClass
    {
        readonly GetNumber limits = new GetNumber();

        public void SetLowerLimit(int lowerLimit, bool strictlyGreaterThan) => limits.SetLowerLimit(lowerLimit, strictlyGreaterThan);
        public void SetUpperLimit(int upperLimit, bool strictlyLessThan) => limits.SetUpperLimit(upperLimit, strictlyLessThan);
        public new int Number() => (int)number;

        public GetResult Get() => Ask(token =>
        {
            if (!int.TryParse(token, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) return null;
            var r = limits.Take(n);
            number = limits.Number();
            return r;
        });
    }

    public class GetOption : GetBaseClass
    {
        public GetResult Get() => Ask(token => null);
    }
}
