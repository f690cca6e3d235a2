/*
 * Holds a settable Trade property, not Order, typed as IAPIMGJTrade.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIMGJ
    {
        IAPIMGJTrade Trade { get; set; }
    }
}
