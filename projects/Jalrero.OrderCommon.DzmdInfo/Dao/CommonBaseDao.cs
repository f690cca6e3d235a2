/*
 * Each read of the protected Session property opens a new database session from the configured
 * database type and the shared connection string, but first throws when the shared tool code is
 * null or empty.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(CommonData.CommonToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }

                return new Session(AppConfig.DbType, CommonData.CommonConnString);
            }
        }
    }
}
