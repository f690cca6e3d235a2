using System.Collections.Generic;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 订购提醒中一个平台的内容：平台说明、将到期的网店、群号、订购链接
    /// </summary>
    public class DisplaySysOrderEntity
    {
        public string SysName { get; set; }

        public IList<string> ShopList { get; set; }

        public string QQ { get; set; }

        public string LinkUrl { get; set; }
    }
}
