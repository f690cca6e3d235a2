/*
 * Gives DAOs a database session: the shared one in CommonData when set, or else a SQL Server 2005
 * session built from the stored connection string.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                // Without a shared session a non-empty ToolCode is required. The session built
                // here is not stored, so each access creates a new one.
                if (CommonData.Session == null)
                {
                    string toolCode = CommonData.ToolCode;
                    if (string.IsNullOrEmpty(toolCode))
                    {
                        throw new System.Exception("ToolCode不可以为空");
                    }
                    return new Session(DbTypeEnum.SqlServer2005, CommonData.ConnString);
                }

                return CommonData.Session;
            }
        }
    }
}
