// jalrero.Tool.ToolServer: the shell's ToolServer (Renrafen.ToolBox.Tool.ToolServer) under the old name that OrderListService writes (Tool.ToolServer.X);
// it hands on the members that file reads.
using Renrafen.ToolBox.Tool;

namespace jalrero.Tool
{
    /// <summary>
    /// 外壳程序提供给工具的服务（转至 Renrafen.ToolBox.Tool.ToolServer）
    /// </summary>
    public static class ToolServer
    {
        public static IBaseData BaseData { get { return Renrafen.ToolBox.Tool.ToolServer.BaseData; } }

        public static IShopData ShopData { get { return Renrafen.ToolBox.Tool.ToolServer.ShopData; } }

        public static IConfigData ConfigData { get { return Renrafen.ToolBox.Tool.ToolServer.ConfigData; } }

        public static IAPITaobao Taobao { get { return Renrafen.ToolBox.Tool.ToolServer.Taobao; } }
    }
}
