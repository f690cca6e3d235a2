// IOrderListService: the interface of the SMS marketing tool's OrderListService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil.ToolBox.Common;
using Renrafen.DataUtil.ToolBox.Dao;
using Renrafen.DataUtil.ToolBox.Entity;
using Renrafen.ToolBox.ApiClient.SoaApi;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ExceptionHelper;
using Renrafen;
using SmsSdk.Response.User;
using System;
using jalrero.DbEntity;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;
using jalrero.OrderCommon.SmsTmp;
using jalrero.Tool.Tool;
using jalrero.Tool;

namespace jalrero.OrderCRM.IService
{
    public interface IOrderListService
    {
        SmsUserMessage GetSMSUser(string userName, out string message);
        string OnBatchTurnSMSC(string userName);
        Sys_UserInfo GetUserInfo();
        Sys_UserInfo GetUserInfoByUserName(string UserName);
        void UpdateOrInsertUserInfo(Sys_UserInfo userInfo);
        void UpdateDefaultUserInfo();
        void DeleteUsInfo();
        bool CheckSmsBuyReCord(string userName, int date);
    }
}
