/*
 * Gives subclasses a MySQL database session built from the shared connection string, and refuses
 * to build one until a tool code is set.
 */
using System;
using Renrafen.DataUtil;
using jalrero.CCJOrderPrint.Common;
using Renrafen.CommonUtil;

namespace jalrero.CCJOrderPrint.Dao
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
                // Each read of this property creates a new session; none is cached or reused.
                return new Session(DbTypeEnum.MySql, CommonData.ConnString);
            }
        }
    }
}
