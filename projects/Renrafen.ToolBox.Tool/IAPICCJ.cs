/*
 * Exposes ICCJOrder calls through one Order property that callers may replace.
 */
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPICCJ
    {
        ICCJOrder Order { get; set; }

    }
}
