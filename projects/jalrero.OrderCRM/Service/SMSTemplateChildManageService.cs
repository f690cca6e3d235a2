/*
 * Manages the default SMS template kept for each template type and sends test messages.
 * GetSysDefaultTempalte reads the saved default record and its shop list. InsertOrUpdateTemplate
 * writes that record back with the full message text. SendMessageTest checks the account's
 * remaining message count before sending one message through the remote SMS service, then raises
 * UpdateUserMessageed to notify listeners.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.Common;
using Jalrero.OrderCommon.SmsTmp.IDao;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using SmsSdk.Response.Send;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;


namespace jalrero.OrderCRM.Service
{
    public class SMSTemplateChildManageService : ISMSTemplateChildManageService, IServiceBase
    {
        /// <summary>
        /// Reads and writes the per-type default record (Sys_SmsDefualtTemplate); _dao below reads
        /// the templates themselves and the user info.
        /// </summary>
        private ISMSTemplateManageDao _smstemplatemanagedao = null;
        private ISMSTemplateChildManageDao _dao = null;
        //消息更改信息
        public event UpdateUserMessage UpdateUserMessageed;

        public SMSTemplateChildManageService(ISMSTemplateManageDao smstemplatemanagedao, ISMSTemplateChildManageDao dao)
        {
            _smstemplatemanagedao = smstemplatemanagedao;
            _dao = dao;
        }

        public Sys_SmsTemplate GetSysDefaultTempalte(int templateType, out bool isWork, out IList<int> shopidList)
        {
            Sys_SmsTemplate template = null;
            // With a saved default record, isWork and the shop list come from it and the template
            // is looked up by its TemplateId. Without one, isWork is false, the shop list is empty
            // and the type's default template is used. The shop list can also be null when the
            // saved ShopId is empty.
            Sys_SmsDefualtTemplate child = _smstemplatemanagedao.GetSmsTemplateByshopid(templateType);
            if (child != null)
            {

                isWork = DataConvert.ToBoolean(child.IsWork);//是否启用

                shopidList = GetShopIdList(child.ShopId);

                template = _dao.GetTemplateById(child.TemplateId);
            }
            else
            {
                isWork = false;
                shopidList = new List<int>();
                template = _dao.GetDefaultTemplateByType(templateType);
            }
            return template;
        }

        private IList<int> GetShopIdList(string shopIdStr)
        {
            // Parses a semicolon-separated id list. "3;7;" gives [3, 7] because empty pieces are
            // skipped, "12" has no separator and gives [12], and a null or empty string gives null
            // rather than an empty list.
            if (!string.IsNullOrEmpty(shopIdStr))
            {
                IList<int> shopIdList = new List<int>();
                // A semicolon only at the very start gives IndexOf 0, so the whole string is
                // converted as one value.
                if (shopIdStr.IndexOf(';') > 0)
                {
                    string[] shopIdArray = shopIdStr.Split(new char[] {';'});
                    if (shopIdArray != null && shopIdArray.Length > 0)
                    {
                        for (int i = 0; i < shopIdArray.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(shopIdArray[i]))
                            {
                                shopIdList.Add(DataConvert.ToInt(shopIdArray[i]));
                            }
                        }
                    }
                }
                else
                {
                    shopIdList.Add(DataConvert.ToInt(shopIdStr));
                }

                return shopIdList;
            }
            return null;
        }

        //获取全部店铺
        public IList<Sys_shop> GetAllshop()
        {
            return ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// 插入或更新默认模板
        /// </summary>
        /// <param name="template"></param>
        /// <param name="isWork"></param>
        /// <param name="shopIdStr"></param>
        public void InsertOrUpdateTemplate(Sys_SmsTemplate template, bool isWork, string shopIdStr)
        {
            if (template != null)
            {
                // Nothing is written unless a template with the same type and message already
                // exists; the record then refers to template.Id, not to the id of the match that
                // was found.
                Sys_SmsTemplate template1 = _dao.GetTemplateByTypeAndMessage(template.TemplateType, template.TemplateMessage);
                
                if (template1 != null)
                {
                    if (isWork)
                    {
                        Sys_SmsDefualtTemplate smstemplateDefaultChild = new Sys_SmsDefualtTemplate();

                        smstemplateDefaultChild.TemplateId = template.Id;
                        smstemplateDefaultChild.ShopId = shopIdStr;
                        smstemplateDefaultChild.ModifyTime = DateTime.Now;
                        smstemplateDefaultChild.IsWork = isWork.ToString();

                        string templateProductId = template.TemplateProductId;
                        // The stored text is the signature in 【】 brackets, then the trimmed
                        // message, then the 退订回复T suffix unless the product id matches the one the
                        // getter returns for that enum member. For example, signature A and
                        // message " hi " give 【A】hi退订回复T.
                        string message = "【" + template.TemplateSignature + "】" + template.TemplateMessage.Trim();
                        if (templateProductId !=
                            TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.Zhutong))
                        {
                            message += "退订回复T";
                        }
                        smstemplateDefaultChild.TemplateMessage = message;
                        smstemplateDefaultChild.TemplateSkuId = template.TemplateSkuId;
                        smstemplateDefaultChild.TemplateSkuName = template.TemplateSkuName;
                        smstemplateDefaultChild.TemplateType = template.TemplateType;
                        smstemplateDefaultChild.TemplateProductId = templateProductId;

                        _smstemplatemanagedao.InsertOrUpdateSmsTemplate(smstemplateDefaultChild);
                    }
                    else
                    {
                        // Turning a default off writes a record that carries only IsWork and
                        // TemplateType.
                        Sys_SmsDefualtTemplate smstemplateDefaultChild = new Sys_SmsDefualtTemplate();
                        smstemplateDefaultChild.IsWork = isWork.ToString();
                        smstemplateDefaultChild.TemplateType = template.TemplateType;
                        _smstemplatemanagedao.InsertOrUpdateSmsTemplate(smstemplateDefaultChild);
                    }
                }
            }
        }

        public bool SendMessageTest(Sys_SmsTemplate template, string mobile)
        {
            Sys_UserInfo userInfo = _dao.GetUserInfo();

            if (userInfo != null)
            {
                string userName = userInfo.UserName;

                if (!string.IsNullOrEmpty(userName))
                {
                    // The remaining count is fetched twice: once to pass to SendUserMessageHelper
                    // with the user name, and again for the comparison below.
                    SendUserMessageHelper.SendUserMessageCount(GetUserMessageCount(userName), userName);

                    int userMessageCount = GetUserMessageCount(userName);
                    int speakMessageCount = GetMessageCount(template.TemplateMessage);
                    // A send is attempted only when the remaining count covers the parts the
                    // template text needs. Otherwise, and when no user info or user name is found,
                    // the method returns false without sending or raising the event.
                    if (userMessageCount >= speakMessageCount)
                    {
                        string templateType = TemplateTypeGetter.GetTemplateTypeNameByTemplateType(template.TemplateType);

                        string templateProductId = template.TemplateProductId;
                        // The text sent is built the same way as in InsertOrUpdateTemplate, and it
                        // goes out with the current time string and the template type name.
                        string message = "【" + template.TemplateSignature + "】" + template.TemplateMessage.Trim();
                        if (templateProductId !=
                            TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.Zhutong))
                        {
                            message += "退订回复T";
                        }

                        bool isSendSuccess = true;
                        isSendSuccess = ToolServer.SMS.Sms.SendMessage(userName,
                                                                       System.DateTime.Now.ToString(),
                                                                       message,
                                                                       template.TemplateSkuName,
                                                                       mobile,
                                                                       templateProductId,
                                                                       templateType);


                        UpdateUserMessage();
                        return isSendSuccess;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取短信条数
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        private int GetUserMessageCount(string userName)
        {
            return ToolServer.SMS.Sms.GetUserMessageCount(userName);
        }


        /// <summary>
        /// 获取短信条数
        /// </summary>
        /// <param name="sendMessage"></param>
        /// <returns></returns>
        private int GetMessageCount(string sendMessage)
        {
            // Counts 70-character parts, rounding up: 70 characters give 1, 71 give 2, 140 give 2,
            // and an empty message gives 0. The caller passes the raw template message, without
            // the signature and suffix.
            int sendMessageLength = sendMessage.Length;
            int messagecount = sendMessageLength/70;
            if ((sendMessageLength%70) > 0)
            {
                messagecount += 1;
            }
            return messagecount;
        }

        private void UpdateUserMessage()
        {
            if (UpdateUserMessageed != null)
            {
                UpdateUserMessageed();
            }
        }
    }
}
