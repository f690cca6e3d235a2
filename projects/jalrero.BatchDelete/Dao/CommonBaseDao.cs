/*
 * Gives each derived dao a Sqlite database session built from the shared CommonData settings.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.Common;
using jalrero.BatchDelete.Common;
using System;

namespace jalrero.BatchDelete.Dao
{
    /// <summary>
    /// Dao操作的基类 一个实体可以定义多种操作对应多个dao
    /// </summary>
    public class CommonBaseDao
    {
        /// <summary>
        /// Each read constructs a new Session from CommonData.ConnString, so callers never share
        /// one instance.
        /// </summary>
        protected Session Session
        {
            get
            {
                // Throws before connecting when CommonData.ToolCode is empty.
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                return session;
            }
        }
    }


}
