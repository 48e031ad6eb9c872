// Stand-in for Rhino.UI's Rhino.UI.Controls namespace (not the real library): a caller imports it; no viewport control is shown.
namespace Rhino.UI.Controls
{
    public class ViewportControl { }
}
