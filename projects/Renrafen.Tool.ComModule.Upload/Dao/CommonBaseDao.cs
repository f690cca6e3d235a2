using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    public class CommonBaseDao
    {
        public string ToolCode { get; set; }

        /// <summary>
        /// Each access opens a new session for the tool's database (its item tables are created the
        /// first time). An empty ToolCode throws.
        /// </summary>
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new System.Exception("ToolCode不可以为空");
                }
                Session session = new Session(Renrafen.CommonUtil.DbTypeEnum.SqlServer, ToolServer.GetDbConnString(ToolCode));
                lock (_itemTablesApplied)
                {
                    //首次打开工具数据库时建立商品表和上传任务表（已有的表不变）
                    if (_itemTablesApplied.Add(ToolServer.GetDbConnString(ToolCode)))
                    {
                        session.ExecuteNonQuery(System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DB", "items.sql")));
                    }
                }
                return session;
            }
        }

        private static readonly System.Collections.Generic.HashSet<string> _itemTablesApplied = new System.Collections.Generic.HashSet<string>();
    }
}
