/*
 * Base of the DAO classes. Each read of Session throws when CommonData.ToolCode is empty, and
 * otherwise builds a new SQL Server Session from CommonData.ConnString.
 */
using jalrero.WeldeNo.Common;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System;

namespace jalrero.WeldeNo.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                if(string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return  new Renrafen.DataUtil.Session(DbTypeEnum.sqlserver, CommonData.ConnString);
            }
        }
    }
}
