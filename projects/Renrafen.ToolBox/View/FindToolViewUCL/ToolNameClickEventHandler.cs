/*
 * Declares a public delegate that passes only the tool code, unlike OpenToolClickEventHandler,
 * which also passes the name.
 */
namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    public delegate void ToolNameClickEventHandler(string toolCode);
}
