// CommonData: the tool's shared data (tool code, database connection) that its Daos read; no part of this tool holds it.
// Written like the other order tools' own copies (projects/jalrero.BELTETRAOrderPrint/Common/CommonData.cs).
using Jalrero.OrderCommon.Common;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.JGOrderPrint.Common
{
    public static class CommonData
    {
        private static string _toolCode = string.Empty;

        /// <summary>
        /// 初始化：记下工具代码，把数据库连接字符串登记到 ToolServer，并建工具的表（DB/jgorder.sql）
        /// </summary>
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            ToolServer.SetDdConnString(_toolCode, connString);
            ModuleTables.Apply(new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, connString), typeof(CommonData).Assembly, "jgorder.sql");
        }

        /// <summary>工具代码</summary>
        public static string ToolCode { get { return _toolCode; } }

        /// <summary>数据库连接字符串（按工具代码从 ToolServer 读取）</summary>
        public static string ConnString { get { return ToolServer.GetDbConnString(_toolCode); } }
    }
}
