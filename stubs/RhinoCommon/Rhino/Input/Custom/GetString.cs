// Stand-in for RhinoCommon's GetString (not the real library): takes one token on the stand-in command line.
namespace Rhino.Input.Custom
{
    public class GetString : GetBaseClass
    {
        string text;

        public string StringResult() => text;

        public GetResult Get() => Ask(token =>
        {
            text = token;
            return GetResult.String;
        });
    }
}
