/*
 * Base for the DAOs: every read of Session builds a new SQL Server session from the shared
 * connection string, and throws instead while the tool code is empty.
 */
using jalrero.IxvonexOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System;

namespace jalrero.IxvonexOrderPrint.Dao
{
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
