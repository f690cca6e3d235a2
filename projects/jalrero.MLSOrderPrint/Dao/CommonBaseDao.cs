/*
 * Gives data-access subclasses a MySQL session from the shared connection string, refusing when
 * the shared tool code is empty.
 */
using System;

using Renrafen.DataUtil;

namespace jalrero.MLSOrderPrint.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                if (String.IsNullOrEmpty(Common.CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                // Each property read constructs a new Session.
                return new Session(Renrafen.CommonUtil.DbTypeEnum.MySql, Common.CommonData.ConnString);
            }
        }
    }
}
