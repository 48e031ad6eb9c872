// Stand-in for Rhino's RhinoCommon (not the real library): the stand-in host reaches its loading hooks.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Rhino")]
