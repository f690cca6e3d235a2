// CommonData: the tool's shared data (tool code, database connection) that the Daos read; no part of this tool holds it.
// Written like the other order tools' own copies (projects/jalrero.KSOrderPrint/Common/CommonData.cs).
using System.IO;
using Jalrero.OrderCommon.Common;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.Common
{
    public static class CommonData
    {
        private static string _toolCode = string.Empty;
        private static ToolViewBase _toolViewBase = null;

        /// <summary>
        /// 初始化：记下工具代码、工具视图，把数据库连接字符串登记到 ToolServer，并建工具的表（DB/ccjorder.sql）；
        /// 随工具带的快递单模板、电子面单、发货单模块的表建在工具数据库和订单模块的数据库（它们旁边的 DB/nsdata.sdf）里（同折800工具）
        /// </summary>
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            ToolServer.SetDdConnString(_toolCode, connString);
            Session session = new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, connString);
            ModuleTables.Apply(session, typeof(CommonData).Assembly, "ccjorder.sql");
            string commonDb = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ModuleTables).Assembly.Location), "DB"), "nsdata.sdf");
            foreach (Session moduleSession in new[] { session, new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, "Data Source=" + commonDb) })
            {
                ModuleTables.Apply(moduleSession, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
                ModuleTables.Apply(moduleSession, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly, "dzmdinfo.sql");
                ModuleTables.Apply(moduleSession, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly, "deliverytmp.sql");
            }
        }

        /// <summary>工具代码</summary>
        public static string ToolCode { get { return _toolCode; } }

        /// <summary>工具视图</summary>
        public static ToolViewBase ToolView { get { return _toolViewBase; } }

        /// <summary>数据库连接字符串（按工具代码从 ToolServer 读取）</summary>
        public static string ConnString { get { return ToolServer.GetDbConnString(_toolCode); } }
    }
}
