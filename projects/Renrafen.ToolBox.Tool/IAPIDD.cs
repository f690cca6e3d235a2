/*
 * Exposes IAPIDDOrder calls through one settable Order property and nothing else.
 */
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIDD
    {
        IAPIDDOrder Order { get; set; }


    }
}
