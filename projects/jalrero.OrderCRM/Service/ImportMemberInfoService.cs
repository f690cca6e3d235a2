/*
 * Keeps member records in step with a batch of orders. Each order's receiver is looked up by name,
 * mobile and shop; an existing record gets its purchase count, total payment and latest trade time
 * updated, and an unknown receiver gets a new record. After the orders, every member group
 * returned by the sync data access object is passed back to it for update. That group refresh
 * happens once per call, even when no orders were given.
 */
using System;
using System.Collections.Generic;

using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

using Renrafen;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ExceptionHelper;
using Renrafen.CommonUtil;
using Renrafen.DataUtil.ToolBox.Entity;
using Renrafen.DataUtil.ToolBox.Common;
using jalrero.Tool;
using jalrero.Tool.Tool;
using jalrero.DbEntity;
using Renrafen.DataUtil.ToolBox.Dao;
using Renrafen.ToolBox.ApiClient.SoaApi;


namespace jalrero.OrderCRM.Service
{
    public class ImportMemberInfoService : IImportMemberInfoService, IServiceBase
    {
        private IImportMemberInfoDao _dao;
        private IUpdateSysDataDao _updatesysdatadao;
        public ImportMemberInfoService(IImportMemberInfoDao dao, IUpdateSysDataDao updatesysdatadao)
        {
            this._dao = dao;
            this._updatesysdatadao = updatesysdatadao;
        }

        #region IImportMemberInfoService 成员

        /// <summary>
        /// Only the dictionary values are read; the keys play no part.
        /// </summary>
        public void UpdateMemberInfo(Dictionary<string, Bill_order> billOrderDic)
        {
            if (billOrderDic != null && billOrderDic.Count > 0)
            {
                Sys_MemberInfo memberInfo;
                foreach (var item in billOrderDic)
                {
                    memberInfo = _dao.GetMemberInfo(item.Value.Receivername, item.Value.Receivermobile, item.Value.Shopid);
                    if (memberInfo != null)
                    {
                        // A trade time whose text contains "0001" is treated as having no usable
                        // time, so the order is counted without touching RecentlyTime.
                        if (!(DataConvert.ToString(item.Value.Tradetime).Contains("0001")))
                        {
                            // An order whose trade time equals the stored latest time is skipped
                            // entirely, which keeps a re-imported latest order from being counted
                            // twice; orders at any other time are counted.
                            if (memberInfo.RecentlyTime != item.Value.Tradetime)
                            {
                                memberInfo.PayCount += 1;
                                memberInfo.PayAccount += item.Value.Payment;
                                // Older orders still add to the count and total. Example: with
                                // RecentlyTime 10:00 and PayCount 3, an order at 09:00 makes
                                // PayCount 4 and leaves RecentlyTime at 10:00, while an order at
                                // 11:00 also moves RecentlyTime to 11:00.
                                if (memberInfo.RecentlyTime < item.Value.Tradetime)  // 新的时间大于旧的
                                {
                                    memberInfo.RecentlyTime = item.Value.Tradetime;
                                }
                                memberInfo.ModifyTime = DateTime.Now;
                                _dao.UpdateMemberInfo(memberInfo);
                            }
                        }
                        else
                        {
                            memberInfo.PayCount += 1;
                            memberInfo.PayAccount += item.Value.Payment;
                            memberInfo.ModifyTime = DateTime.Now;
                            _dao.UpdateMemberInfo(memberInfo);
                        }
                    }
                    else
                    {
                        memberInfo = new Sys_MemberInfo();
                        memberInfo.MemberName = item.Value.Receivername;
                        memberInfo.MemberNick = item.Value.Buyernick;
                        memberInfo.Mobile = item.Value.Receivermobile;
                        memberInfo.PayAccount = item.Value.Payment;
                        memberInfo.PayCount = 1;
                        // Without a usable trade time, the new record leaves RecentlyTime at its
                        // default.
                        if (!(DataConvert.ToString(item.Value.Tradetime).Contains("0001")))
                        {
                            memberInfo.RecentlyTime = item.Value.Tradetime;
                        }
                        memberInfo.ShopId = 0;  // 不再按店铺区分粉丝 2015-05-26
                        memberInfo.MemberGrades = 1;
                        memberInfo.IsBlacklist = 1;
                        memberInfo.ModifyTime = DateTime.Now;
                        _dao.InsertMemberInfo(memberInfo);
                    }
                }
            }


            IList<Sys_MemberGruop> memberGroupList = _updatesysdatadao.GetMemberGroupList();
            if (memberGroupList != null && memberGroupList.Count > 0)
            {
                foreach (var memberGroup in memberGroupList)
                {
                    _updatesysdatadao.UpdateMemberGroupInfo(memberGroup);
                }
            }
        }

        #endregion
    }
}
