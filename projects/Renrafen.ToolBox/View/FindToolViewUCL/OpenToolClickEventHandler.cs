/*
 * Declares a public delegate that carries the tool code and tool name of the tool to open.
 */
using System;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    public delegate void OpenToolClickEventHandler(string toolCode,String toolName);
}
