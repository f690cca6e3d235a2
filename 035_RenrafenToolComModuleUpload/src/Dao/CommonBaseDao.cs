using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    public class CommonBaseDao
    {
        public string ToolCode { get; set; }

        /// <summary>
        /// Each access opens a new SQL Server session for the tool's database. An empty ToolCode
        /// throws.
        /// </summary>
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new System.Exception("ToolCode不可以为空");
                }
                return new Session(Renrafen.CommonUtil.DbTypeEnum.SqlServer, ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
