/*
 * Gives derived data-access classes a MySQL session built from shared settings.
 */
using System;
using Renrafen.CommonUtil;

namespace jalrero.YHDOrderPrint.Dao
{
    public class CommonBaseDao
    {
        protected Renrafen.DataUtil.Session Session
        {
            get
            {
                string code = jalrero.YHDOrderPrint.Common.CommonData.ToolCode;
                // A null or empty tool code throws before any session is created.
                if (string.IsNullOrEmpty(code))
                {
                    throw new Exception("ToolCode不可以为空");
                }

                // Every read returns a new session; none is cached.
                return new Renrafen.DataUtil.Session(DbTypeEnum.MySql, jalrero.YHDOrderPrint.Common.CommonData.ConnString);
            }
        }
    }
}
