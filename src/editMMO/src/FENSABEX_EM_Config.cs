/*
 * Static helpers write error, hint and alias messages to the Rhino command line; only hints get no
 * bracketed prefix.
 */
namespace VELBEREX;

public static class FENSABEX_EM_Config
{
  public static void Error( string where, string msg )
  {
    Rhino.RhinoApp.WriteLine( "[" + where + "] " + msg );
  }
  public static void Hint( string msg )
  {
    Rhino.RhinoApp.WriteLine( msg );
  }
  public static void Alias( string msg )
  {
    Rhino.RhinoApp.WriteLine( "[Alias] " + msg );
  }
}
