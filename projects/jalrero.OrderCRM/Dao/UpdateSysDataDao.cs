/*
 * Keeps a member table in step with orders and with group rules. UpdateData walks each shop of one
 * system, loads that shop's orders traded between two time strings, and either adds each order's
 * payment to the member with the same receiver name, mobile and shop, or inserts a new member. The
 * other methods read members by shop, grades and custom groups, save one member by key, and tag
 * members that match a group's filter with that group's name. Member reads and writes all use the
 * inherited Session, while UpdateData reads orders through the session passed to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;
using System.Data.Common;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderCRM.Dao
{
    public class UpdateSysDataDao : CommonBaseDao, IUpdateSysDataDao, IDaoBase
    {



        public void UpdateData(Session seesion, string lastUpdatetime, string updateTimeNow, int sysid)
        {
            // Work only starts when the lookup returns at least one shop; a null or empty result
            // leaves everything unchanged.
            var shoplist = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new[] { sysid });
            if (shoplist != null && shoplist.Count > 0)
            {
                foreach (var shop in shoplist)
                {
                    // Both time bounds are exclusive, so an order traded exactly at lastUpdatetime
                    // or at updateTimeNow is not picked up; deleted orders and orders with state
                    // zero or below are skipped.
                    IList<Bill_order> _list = seesion.GetEntityListByWhere<Bill_order>("isDelete = 0 and TradeTime >'" + lastUpdatetime + "' and TradeTime <'" + updateTimeNow + "' and shopid=" + shop.Id + " and state >0 order by TradeTime ASC", new object[0], new[] { "shopid", "tradeTime", "buyerNick", "payment", "receiverMobile", "orderCode", "receivername" });
                    if (_list != null && _list.Count > 0)
                    {
                        foreach (Bill_order order in _list)
                        {
                            // A failure on one order is logged and the loop goes on with the next
                            // order, so one bad row does not stop the run.
                            try
                            {
                                // Single quotes are removed from name and mobile before they go
                                // into the filter text.
                                string where = "memberName ='" + order.Receivername.Replace("'", "") + "' and mobile='" + order.Receivermobile.Replace("'", "") + "' and shopid=" + order.Shopid;
                                var member = Session.GetFristEntityByWhere<Sys_MemberInfo>(where);
                                if (member != null)
                                {
                                    // An order whose trade time equals the member's RecentlyTime
                                    // is taken as already counted and changes nothing; otherwise,
                                    // for example, count 3 and total 100 with a payment of 25
                                    // become 4 and 125.
                                    if (member.RecentlyTime != order.Tradetime)
                                    {
                                        member.PayCount++;
                                        member.PayAccount += order.Payment;
                                        // RecentlyTime only moves forward; an older order still
                                        // adds to the count and total.
                                        if (member.RecentlyTime < order.Tradetime)
                                        {
                                            member.RecentlyTime = order.Tradetime;
                                        }
                                        member.ModifyTime = DateTime.Now;
                                        Session.UpdateByKey<Sys_MemberInfo>(member);
                                    }
                                }
                                else
                                {
                                    // A new member starts with this order as its only purchase,
                                    // the LVMANYUAN grade, no blacklist flag and no MarkSendTime.
                                    member = new Sys_MemberInfo();
                                    member.MemberName = order.Receivername;
                                    member.MemberNick = order.Buyernick;
                                    member.Mobile = order.Receivermobile;
                                    member.PayAccount = order.Payment;
                                    member.PayCount = 1;
                                    member.RecentlyTime = order.Tradetime;
                                    member.ShopId = order.Shopid;
                                    member.MemberGrades = (int)MemberGrades.LVMANYUAN;
                                    member.IsBlacklist = (int)IsBlacklist.not;
                                    member.ModifyTime = DateTime.Now;
                                    member.MarkSendTime = null;
                                    Session.Insert<Sys_MemberInfo>(member);
                                }

                            }
                            catch (Exception ex)
                            {
                                Renrafen.CommonUtil.Log.WriteLog(ex);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only reads every member of the shop and changes nothing; saving goes through the
        /// overload that takes a Sys_MemberInfo.
        /// </summary>
        public IList<Sys_MemberInfo> UpdateMemberGrade(int shopid)
        {
            IList<Sys_MemberInfo> infolist = Session.GetEntityListByWhere<Sys_MemberInfo>("shopid=" + shopid);
            return infolist;
        }
        public IList<Sys_MemberGrade> GetMemberGrade()
        {
            // Returns grades with a code above 1, in ascending code order.
            IList<Sys_MemberGrade> gradelist = Session.GetEntityListByWhere<Sys_MemberGrade>("gradeCode >1 order by  gradeCode");
           
            return gradelist;

        }
        public void UpdateMemberGrade(Sys_MemberInfo memberInfo)
        {
            Session.UpdateByKey(memberInfo);
        }
        public void UpdateMemberGroupInfo(Sys_MemberGruop membergroup)
        {
            // TradeCount and TradeAccount are pasted as raw text after the column name, so each
            // must carry its own operator and value, e.g. ">= 3" gives "paycount >= 3 and ". The
            // recent-time range is always added with exclusive bounds; the grade filter only when
            // MemberGrade is above zero.
            string where = "";
            if (!string.IsNullOrEmpty(membergroup.TradeCount))
            {
                where += "paycount " + membergroup.TradeCount + " and ";
            }
            if (!string.IsNullOrEmpty(membergroup.TradeAccount))
            {
                where += "payaccount " + membergroup.TradeAccount + " and ";
            }
            where += "recentlyTime >'" + membergroup.RecentlyStartTime + "' and recentlyTime <'" + membergroup.RecentlyEndTime + "'";
            if (membergroup.MemberGrade > 0)
            {
                where += " and membergrades=" + membergroup.MemberGrade;
            }
            // The filter has no shop condition, so members of every shop can match.
            IList<Sys_MemberInfo> memberinfoList = Session.GetEntityListByWhere<Sys_MemberInfo>(where);
            if (memberinfoList != null && memberinfoList.Count > 0)
            {
                foreach (var memberinfo in memberinfoList)
                {
                    // GroupName holds semicolon-separated names and a name already present is not
                    // added twice: "A;B" plus "B" stays "A;B", plus "C" becomes "A;B;C".
                    if (!string.IsNullOrEmpty(memberinfo.GroupName))
                    {
                        if (!memberinfo.GroupName.Split(';').Contains(membergroup.GroupName))
                        {
                            memberinfo.GroupName = memberinfo.GroupName + ";" + membergroup.GroupName;
                        }
                    }
                    else
                    {
                        memberinfo.GroupName = membergroup.GroupName;
                    }

                    // Every matched member is saved, even when its group list did not change.
                    Session.UpdateByKey<Sys_MemberInfo>(memberinfo);
                }
            }
        }
        public IList<Sys_MemberGruop> GetMemberGroupList()
        {
            // Returns only groups of the GROUPTYPECUSTOM type.
            IList<Sys_MemberGruop> membergrouplist = Session.GetEntityListByWhere<Sys_MemberGruop>("groupType=" + (int)GroupType.GROUPTYPECUSTOM);
            return membergrouplist;

        }

    }
}
