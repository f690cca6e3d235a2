/*
 * Holds one settable Order property leading to IAPIJGOrder calls.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIJG
    {
        IAPIJGOrder Order { get; set; }

    }
}
