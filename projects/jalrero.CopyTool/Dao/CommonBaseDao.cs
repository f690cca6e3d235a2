/*
 * Gives every DAO a Session property. Reading it throws until CommonData.ToolCode is set;
 * otherwise it opens a new SQL Server session on CommonData.ConnString on every read.
 */
using jalrero.CopyTool.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System;

namespace jalrero.CopyTool.Dao
{
    /// <summary>
    /// 基本的操作类
    /// </summary>
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.SqlServer, CommonData.ConnString);
            }
        }
    }
}
