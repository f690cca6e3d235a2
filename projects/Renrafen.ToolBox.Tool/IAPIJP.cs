/*
 * Exposes IJPOrder calls through a single settable Order property.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIJP
    {
        IJPOrder Order { get; set; }

    }
}
