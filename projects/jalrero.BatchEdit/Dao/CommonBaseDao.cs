/*
 * Supplies data-access classes with a Session property that opens a new Access session from the
 * shared connection string on every read, and fails while the tool code is empty.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using jalrero.BatchEdit.Common;

namespace jalrero.BatchEdit.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode)) {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.Access, CommonData.ConnString);
            }
        }
    }
}
