// CommonData: the tool's shared data (tool code, tool view, database connection) that ToolPresenter.OnInitialTool sets and the Daos read; (copied from projects/jalrero.OrderPrint/Common/CommonData.cs and fitted to this tool)
// no part of this tool holds it. Written like the other order tools' own copies (e.g. jalrero.XPOrderPrint.Common.CommonData, part 196).
using Jalrero.OrderCommon.Common;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.Common
{
    public static class CommonData
    {
        private static string _toolCode = string.Empty;
        private static ToolViewBase _toolViewBase = null;

        /// <summary>
        /// 初始化：记下工具代码、工具视图，并把数据库连接字符串登记到 ToolServer
        /// </summary>
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            ToolServer.SetDdConnString(_toolCode, connString);
            // The express-slip template, delivery-note template and e-waybill modules shipped with the tool keep their tables in this database.
            Session session = new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, connString);
            ModuleTables.Apply(session, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
            ModuleTables.Apply(session, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly, "dzmdinfo.sql");
            ModuleTables.Apply(session, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly, "deliverytmp.sql");
        }

        /// <summary>共用的数据库会话（未设置时 CommonBaseDao 按 ConnString 每次新建）</summary>
        public static Session Session { get; set; }

        /// <summary>工具代码</summary>
        public static string ToolCode { get { return _toolCode; } }

        /// <summary>工具视图</summary>
        public static ToolViewBase ToolView { get { return _toolViewBase; } }

        /// <summary>数据库连接字符串（按工具代码从 ToolServer 读取）</summary>
        public static string ConnString { get { return ToolServer.GetDbConnString(_toolCode); } }
    }
}
