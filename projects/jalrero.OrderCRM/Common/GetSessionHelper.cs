// GetSessionHelper: the session on an order tool's database that the member update (UpdateSysDataService) and the order notices read the downloaded
// orders from; no part holds it, written from its callers: the platform's order tool folder (DirectoryGetter, part 059) and its DB/nsdata.sdf,
// the file that tool's ToolPresenter creates.
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.OrderCRM.DbEntity;

namespace jalrero.OrderCRM.Common
{
    public static class GetSessionHelper
    {
        /// <summary>
        /// 平台（sysId）的订单工具数据库会话；该工具还没有数据库时为 null
        /// </summary>
        public static Session GetSessionBySysId(int sysId)
        {
            string directory = DirectoryGetter.GetDirectoryBySysId(sysId);
            if (string.IsNullOrEmpty(directory))
                return null;
            string dbPath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tool"), directory), "DB"), "nsdata.sdf");
            if (!File.Exists(dbPath))
                return null;
            return new Session(AppConfig.DbType, "Data source=" + dbPath + ";");
        }
    }
}
