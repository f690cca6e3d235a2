/*
 * Base class of the Dao types here; it supplies the Session they query through, built from
 * CommonData.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

using jalrero.OrderSaleCount.Common;

namespace jalrero.OrderSaleCount.Dao
{
    public class CommonBaseDao
    {
        /// <summary>
        /// Every read builds a new Session on CommonData.ConnString, after first throwing if
        /// CommonData.ToolCode is null or empty.
        /// </summary>
        protected Session Session
        {
            get
            {
               string toolCode= CommonData.ToolCode;
               if (string.IsNullOrEmpty(toolCode))
               {
                   throw new System.Exception("ToolCode不可以为空");
               }
                return new Session(DbTypeEnum.MywaySqlServer, CommonData.ConnString);
            }
        }

    }
}
