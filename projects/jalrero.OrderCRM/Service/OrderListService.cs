/*
 * Wraps SMS account queries and user-info storage for the order CRM. GetSMSUser and
 * CheckSmsBuyReCord call the static Sms client and turn its responses into a result, while the
 * user-info methods hand straight through to the order list data access object. No state is kept
 * beyond that object, so the calls can be made in any order.
 */
using System;

using Renrafen;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ExceptionHelper;
using Renrafen.CommonUtil;
using Renrafen.DataUtil.ToolBox.Entity;
using Renrafen.DataUtil.ToolBox.Common;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.DbEntity;
using jalrero.OrderCommon.SmsTmp;
using jalrero.Tool;
using jalrero.Tool.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.DataUtil.ToolBox.Dao;
using Renrafen.ToolBox.ApiClient.SoaApi;
using SmsSdk.Response.User;

namespace jalrero.OrderCRM.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private IOrderListDao _orderListDao;

        public OrderListService(IOrderListDao orderlistdao)
        {
            this._orderListDao = orderlistdao;
        }
        #region IOrderListService 成员

        /// <summary>
        /// Returns null when the name is empty or the lookup yields no usable account; message is
        /// filled only for an error reply whose code is not "002", and stays empty otherwise.
        /// </summary>
        public SmsUserMessage GetSMSUser(string userName, out string message)
        {
            message = string.Empty;

            SmsUserMessage userMessage = null;
            if (!string.IsNullOrEmpty(userName))
            {
                var userinfo = Sms.GetUserMessage(userName);

                if (userinfo != null)
                {
                    // A returned account takes precedence over any status in the same reply.
                    if (userinfo.SmsUser != null)
                    {
                        userMessage = new SmsUserMessage();
                        userMessage.Account = userinfo.SmsUser.Account;
                        userMessage.LeftCount = userinfo.SmsUser.LeftCount;
                        userMessage.SendCount = userinfo.SmsUser.SendCount;
                        userMessage.ServiceStatus = userinfo.SmsUser.ServiceStatus;
                        userMessage.TotalCount = userinfo.SmsUser.TotalCount;
                        userMessage.IsGet = userinfo.SmsUser.IsGet;
                    }
                    else if (userinfo.status != null)
                    {
                        // Code "002" still produces a result, carrying the account name and the
                        // error text as its service status while the counts keep their defaults.
                        if (userinfo.status.ErrCode == "002")
                        {
                            userMessage = new SmsUserMessage();
                            userMessage.Account = userName;
                            userMessage.ServiceStatus = userinfo.status.ErrMsg;
                        }
                        else
                        {
                            message = userinfo.status.ErrMsg;
                            Log.WriteLog(message);
                        }
                    }
                    else
                    {
                        // With neither account nor status, the raw reply body is logged and null
                        // is returned.
                        Log.WriteLog(userinfo.Body);
                    }
                }
                else
                {                    
                    Log.WriteLog("获取用户信息失败!");
                }
            }
            return userMessage;
        }

        public string OnBatchTurnSMSC(string userName)
        {
            return Sms.SmscAdapter(userName);
        }


        public Sys_UserInfo GetUserInfo()
        {
            return _orderListDao.GetUserInfo();
        }

        public Sys_UserInfo GetUserInfoByUserName(string UserName)
        {
            return _orderListDao.GetUserInfoByUserName(UserName);
        }

        public void UpdateOrInsertUserInfo(Sys_UserInfo userInfo)
        {
            _orderListDao.UpdateOrInsertUserInfo(userInfo);
        }
    
        public void UpdateDefaultUserInfo()
        {
            _orderListDao.UpdateDefaultUserInfo();
        }

        public void DeleteUsInfo()
        {
            _orderListDao.DeleteUsInfo();
        }

        /// <summary>
        /// True only when the buy-record reply has Code "1" and its modify time plus date days has
        /// not yet passed. Example: modified ten days ago with date 30 gives true; forty days ago
        /// gives false. A null reply or any other code gives false.
        /// </summary>
        public bool CheckSmsBuyReCord(string userName, int date)
        {
            SmsBuyRecordResponse user = Sms.GetSmsBuyRecord(userName);
            if (user != null && user.Code == "1")
            {
                if (DataConvert.ToDateTime(user.Modifytime).AddDays(date) >= System.DateTime.Now)
                {
                    return true;
                }                
            }
            return false;
        }
   
        #endregion
    }
}
