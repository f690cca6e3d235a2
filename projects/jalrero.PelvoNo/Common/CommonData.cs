// CommonData: the tool's shared data (tool code, database connection) that the Daos read; no part of this tool holds it.
// Written like the other order tools' own copies (projects/jalrero.KSOrderPrint/Common/CommonData.cs).
using System.IO;
using Jalrero.OrderCommon.Common;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.PelvoNo.Common
{
    public static class CommonData
    {
        private static string _toolCode = string.Empty;
        private static ToolViewBase _toolViewBase = null;

        /// <summary>
        /// 初始化：记下工具代码、工具视图，把数据库连接字符串登记到 ToolServer，并建工具的表（DB/bkyporder.sql）；
        /// 订单模块数据库（DB/nsdata.sdf）建运单模板和发货单模板的表（Jalrero.OrderCommon.Common.CommonData 打开它时写入模板）
        /// </summary>
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            ToolServer.SetDdConnString(_toolCode, connString);
            ModuleTables.Apply(new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, connString), typeof(CommonData).Assembly, "bkyporder.sql");
            string commonDb = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ModuleTables).Assembly.Location), "DB"), "nsdata.sdf");
            Session commonSession = new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, "Data Source=" + commonDb);
            ModuleTables.Apply(commonSession, typeof(CommonData).Assembly, "logisticstmp.sql");
            ModuleTables.Apply(commonSession, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly, "deliverytmp.sql");
        }

        /// <summary>工具代码</summary>
        public static string ToolCode { get { return _toolCode; } }

        /// <summary>工具视图</summary>
        public static ToolViewBase ToolView { get { return _toolViewBase; } }

        /// <summary>数据库连接字符串（按工具代码从 ToolServer 读取）</summary>
        public static string ConnString { get { return ToolServer.GetDbConnString(_toolCode); } }
    }
}
