/*
 * Gives derived data-access classes a SQL Server session built from shared static settings, and
 * refuses to build one while the tool code is empty.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System;

namespace jalrero.PelvoNo.Dao
{
    //公用的Dao基类
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                string ToolCode = jalrero.PelvoNo.Common.CommonData.ToolCode;
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                // Each read builds a new Session from the current connection string.
                return new Session(DbTypeEnum.DBType_SQLServer, jalrero.PelvoNo.Common.CommonData.ConnString);
            }
        }
    }
}
