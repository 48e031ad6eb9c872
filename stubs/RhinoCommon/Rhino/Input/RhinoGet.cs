// Stand-in for RhinoCommon's Rhino.Input.RhinoGet (not the real library): one prompt on the stand-in command line,
// whose default is the value passed in (_Enter keeps it).
using Rhino.Commands;
using Rhino.Input.Custom;

namespace Rhino.Input
{
    public static class RhinoGet
    {
        public static Result GetNumber(string prompt, bool acceptNothing, ref double outputNumber, double lowerLimit, double upperLimit)
        {
            var get = new GetNumber();
            get.SetCommandPrompt(prompt);
            get.AcceptNothing(acceptNothing);
            get.SetDefaultNumber(outputNumber);
            if (RhinoMath.IsValidDouble(lowerLimit)) get.SetLowerLimit(lowerLimit, false);
            if (RhinoMath.IsValidDouble(upperLimit)) get.SetUpperLimit(upperLimit, false);
            if (get.Get() == GetResult.Number) outputNumber = get.Number();
            return get.CommandResult();
        }

        public static Result GetString(string prompt, bool acceptNothing, ref string outputString)
        {
            var get = new GetString();
            get.SetCommandPrompt(prompt);
            get.AcceptNothing(acceptNothing);
            if (!string.IsNullOrEmpty(outputString)) get.SetDefault(outputString);
            if (get.Get() == GetResult.String) outputString = get.StringResult();
            return get.CommandResult();
        }
    }
}
