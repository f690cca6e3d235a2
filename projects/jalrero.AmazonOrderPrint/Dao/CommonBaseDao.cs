/*
 * Gives derived data-access classes a MySQL session from the shared connection string, refusing to
 * connect while no tool code is set.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System;

namespace jalrero.AmazonOrderPrint.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                string toolcode = jalrero.AmazonOrderPrint.Common.CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolcode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                
                // Each read of this property creates a new Session, and the tool code is only
                // checked here, never passed to it.
                return new Session(DbTypeEnum.MYSQL, jalrero.AmazonOrderPrint.Common.CommonData.ConnString);
            }

        }
       
    }
}
