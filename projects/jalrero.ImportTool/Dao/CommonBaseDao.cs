/*
 * Gives every derived DAO a MySQL Session on the shared connection string.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
namespace jalrero.ImportTool.Dao
{
    public class CommonBaseDao
    {
        /// <summary>
        /// Each read builds a new Session, so a caller that needs one transaction must keep a
        /// single instance; it throws while ToolCode is empty.
        /// </summary>
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(jalrero.ImportTool.Common.CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.MySql5, ImportTool.Common.CommonData.ConnString);
            }
        }
    }
}
