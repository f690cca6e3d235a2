/*
 * Declares a public delegate that passes the changed-to page number as an int.
 */
namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    public delegate void PageChangedHandler(int page);
}
