/*
 * Gives derived DAO classes a SQL Server session built from the shared connection string. Each
 * read of Session creates a new one, and the read throws while CommonData.ToolCode is empty.
 */
using System;
using Renrafen.CommonUtil;
using jalrero.SoldaFen.Common;
using Renrafen.DataUtil;


namespace jalrero.SoldaFen.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.Sqlserver, CommonData.ConnString);
            }
        }
    }
}
