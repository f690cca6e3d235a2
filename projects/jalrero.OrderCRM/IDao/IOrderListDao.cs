// IOrderListDao: the interface of the SMS marketing tool's OrderListDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.ToolBox;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface IOrderListDao
    {
        Sys_UserInfo GetUserInfo();
        Sys_UserInfo GetUserInfoByUserName(string UserName);
        void UpdateOrInsertUserInfo(Sys_UserInfo userInfo);
        void UpdateDefaultUserInfo();
        void DeleteUsInfo();
    }
}
