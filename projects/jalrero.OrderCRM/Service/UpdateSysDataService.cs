/*
 * Synchronises data for each database id over a time window and recalculates member grades,
 * reporting progress through events. GetData builds the id map that UpdateSysData walks. After
 * each entry _curCount rises and a progress event is raised; once it reaches _totoalCount the
 * finished event follows, and an empty map raises it at once. UpdateMemberGrade fetches members
 * from the DAO, computes a grade with MemberGrade from pay count and amount against the grade
 * table, writes each member back, then refreshes every member group.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.Service
{
    /// <summary>
    /// 更新sys数据
    /// </summary>
    public class UpdateSysDataService : IUpdateSysDataService
    {
        private bool _useProductcorrelAtion = false;//是否更新产品关联信息
        private IUpdateSysDataDao _updateSysDataDao;
        public UpdateSysDataService(IUpdateSysDataDao updateSysdDataDao)
        {
            this._updateSysDataDao = updateSysdDataDao;
        }
        /// <summary>
        /// 更新sys数据
        /// </summary>
        /// <param name="sysDt"></param>
        /// <param name="lastUpdateTime"></param>
        /// <param name="updateTimeNow"></param>
        public void UpdateSysData(Dictionary<int, int> sysDt, string lastUpdateTime, string updateTimeNow)
        {
            // Both counters are reset on every call and read by the progress and finished events
            // for their total, done and remaining figures.
            _totoalCount = sysDt.Count;
            _curCount = 0;
            if (sysDt.Count > 0)
            {
                foreach (int shopId in sysDt.Keys)
                {
                    // The loop variable is a key, but the value selects the session and is passed
                    // to the DAO; in maps from GetData both are the same database id.
                    Session session = GetSessionHelper.GetSessionBySysId(sysDt[shopId]);
                    if (session != null)
                    {
                        // A gap of one day or more is cut into one-day pieces, with a final piece
                        // shorter than two days.
                        if ((DataConvert.ToDateTime(updateTimeNow) - DataConvert.ToDateTime(lastUpdateTime)).Days >= 1)
                        {
                            DateTime begin = DataConvert.ToDateTime(lastUpdateTime);
                            DateTime end = DataConvert.ToDateTime(updateTimeNow);
                            DateTime endTime;
                            while (begin < end)
                            {
                                TimeSpan span = end - begin;
                                // For a gap of 2.5 days, span.Days is 2, so the first piece is one
                                // day; the remaining 1.5 days has Days = 1, so the second piece
                                // runs to the end. That makes two DAO calls, and begin = endTime
                                // keeps the pieces contiguous.
                                if (span.Days > 1)
                                {
                                    endTime = begin.AddDays(1);
                                }
                                else
                                {
                                    endTime = end;
                                }
                                _updateSysDataDao.UpdateData(session, begin.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"), sysDt[shopId]);
                                begin = endTime;
                            }
                        }
                        else
                        {
                            // Gaps under a day go in one call with the original time strings, not
                            // reformatted.
                            _updateSysDataDao.UpdateData(session, lastUpdateTime, updateTimeNow, sysDt[shopId]);
                        }
                        
                    }                  
                    // The entry is counted even when no session was found, so the finished event
                    // still fires after the last entry.
                    _curCount++;
                    FireProgressChangedSafe();
                }
            }
            else
            {
                // An empty map still raises the finished event so listeners are not left waiting.
                FireUpdateFinishedSafe();
            }
        }
        /// <summary>
        /// 更新会员等级
        /// </summary>
        /// <returns></returns>
        public bool UpdateMemberGrade(bool isImport,bool isGradeSet)
        {
            try
            {
                // The flags choose which passes run: (false, false) runs only the per-shop pass,
                // (true, false) only the pass with shop id 0, and isGradeSet true runs both.
                if (!isImport || isGradeSet) 
                {
                    //获取所有的店铺
                    IList<Sys_shop> shopList = ToolServer.ShopData.GetShops();
                    if (shopList != null && shopList.Count > 0)
                    {
                        foreach (Sys_shop shop in shopList)
                        {
                            // This DAO call returns the members to grade for the shop, and the
                            // grade table is read again for each shop that has members.
                            IList<Sys_MemberInfo> memberInfoList = _updateSysDataDao.UpdateMemberGrade(shop.Id);
                            if (memberInfoList != null && memberInfoList.Count > 0)
                            {
                                IList<Sys_MemberGrade> memberGrade = _updateSysDataDao.GetMemberGrade();
                                if (memberGrade != null && memberGrade.Count > 0)
                                {
                                    foreach (Sys_MemberInfo memberInfo in memberInfoList)
                                    {
                                        int memberGradeResult = MemberGrade(memberInfo.PayCount, memberInfo.PayAccount, memberGrade);
                                        memberInfo.MemberGrades = memberGradeResult;
                                        memberInfo.ModifyTime = DateTime.Now;
                                        _updateSysDataDao.UpdateMemberGrade(memberInfo);
                                    }
                                }
                            }
                        }
                    }
                }
                if (isImport || isGradeSet) 
                {
                    IList<Sys_MemberInfo> memberInfoList = _updateSysDataDao.UpdateMemberGrade(0);
                    if (memberInfoList != null && memberInfoList.Count > 0)
                    {
                        IList<Sys_MemberGrade> memberGrade = _updateSysDataDao.GetMemberGrade();
                        if (memberGrade != null && memberGrade.Count > 0)
                        {
                            foreach (Sys_MemberInfo memberInfo in memberInfoList)
                            {
                                int memberGradeResult = MemberGrade(memberInfo.PayCount, memberInfo.PayAccount, memberGrade);
                                memberInfo.MemberGrades = memberGradeResult;
                                memberInfo.ModifyTime = DateTime.Now;
                                _updateSysDataDao.UpdateMemberGrade(memberInfo);
                            }
                        }
                    }
                }
                // Member groups are refreshed on every call, whatever the flags.
                IList<Sys_MemberGruop> memyerGruopList = _updateSysDataDao.GetMemberGroupList();
                if (memyerGruopList != null && memyerGruopList.Count > 0)
                {
                    foreach (Sys_MemberGruop memberGroup in memyerGruopList)
                    {
                        _updateSysDataDao.UpdateMemberGroupInfo(memberGroup);
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure is logged and returns false; members already written before the
                // exception keep their new grades.
                Log.WriteLog(ex.Message);
                Log.WriteLog("更新会员等级信息失败");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取订单会员等级
        /// </summary>
        /// <param name="payCount"></param>
        /// <param name="payAccount"></param>
        /// <returns></returns>
        private int MemberGrade(int payCount, decimal payAccount, IList<Sys_MemberGrade> memberGardeList)
        {
            // A member who reaches no threshold, or an empty grade table, ends up with grade 1.
            int result = 1;
            Dictionary<int, int> countGrade = new Dictionary<int, int>();
            Dictionary<int, decimal> accountGrade = new Dictionary<int, decimal>();
            foreach (Sys_MemberGrade memberGrade in memberGardeList)
            {
                // Only the first entry for each GradeCode counts; later duplicates are ignored.
                if (!countGrade.ContainsKey(memberGrade.GradeCode))
                {
                    countGrade.Add(memberGrade.GradeCode, memberGrade.PayCount);
                }
                if (!accountGrade.ContainsKey(memberGrade.GradeCode))
                {
                    accountGrade.Add(memberGrade.GradeCode, memberGrade.PayAccount);
                }
            }
            if (accountGrade != null && accountGrade.Count > 0)
            {
                // Thresholds are walked in dictionary order and the walk stops at the first one
                // not reached, so the result is the last code passed before that point.
                foreach (KeyValuePair<int, decimal> dt in accountGrade)
                {
                    if (payAccount < dt.Value)
                    {
                        break;
                    }
                    result = dt.Key;
                }
                if (countGrade != null && countGrade.Count > 0)
                {
                    // The count walk can only raise the result. With codes 1, 2, 3, amounts 0,
                    // 500, 2000 and counts 0, 5, 20, a member with amount 800 and 25 payments gets
                    // 2 from the amount walk, then passes all three count thresholds and is lifted
                    // to 3.
                    foreach (KeyValuePair<int, int> dt in countGrade)
                    {
                        if (payCount < dt.Value)
                        {
                            break;
                        }
                        if (result <= dt.Key)
                        {
                            result = dt.Key;
                        }
                    }
                }
            }
            else if(countGrade!=null&&countGrade.Count>0)
            {
                if (countGrade != null && countGrade.Count > 0)
                {
                    foreach (KeyValuePair<int, int> dt in countGrade)
                    {
                        if (payCount < dt.Value)
                        {
                            break;
                        }
                        result = dt.Key;
                    }
                }
            }
            else
            {
                result = 1;
            }
            return result;
        }
        private delegate void FireProgressChangedDel();
        private int _totoalCount;//需要更新平台个数
        private int _curCount;//一更新平台个数
        public event ProgressChanged CheckProgressChanged;
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                // The handler receives the done count and a text giving the total, done and
                // remaining counts.
                CheckProgressChanged(_curCount, "共 " + _totoalCount + " 个平台需要更新会员信息,已更新 " + _curCount + " 个平台数据，剩余 " + (_totoalCount - _curCount) + "个!");
            }
            // Reaching the total also raises the finished event, so after the last entry listeners
            // get progress first and then finished.
            if (_curCount >= _totoalCount)
            {
                FireUpdateFinishedSafe();
            }
        }
        private void FireProgressChangedSafe()
        {
            // Invoke is synchronous, so UpdateSysData waits for the handler to finish on the
            // label's thread before moving on to the next entry.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel justNow = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(justNow);
                return;
            }
            FireProgressChanged();
        }
        public event UpdateCount UpdateCountMessge;
        private delegate void UpdateCountDel();
        private void UpdateDataCountMessge()
        { }
        private void UpdateDataCountMessgeSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                UpdateCountDel justNow = new UpdateCountDel(UpdateDataCountMessge);
                ToolServer.InvokeLabel.Invoke(justNow);
                return;
            }
            UpdateDataCountMessge();
        }
        public event UpdateDataFinished UpdateFiniShed;
        private delegate void FireUpdateFinishedDel();
        private void FireUpdateFinished()
        {
            if (UpdateFiniShed != null)
            {
                UpdateFiniShed(_curCount, "共 " + _totoalCount + " 个平台需要更新会员信息,已更新 " + _curCount + " 个平台数据，剩余 " + (_totoalCount - _curCount) + "个!");
            }
        }
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel justNow = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(justNow);
                return;
            }
            FireUpdateFinished();
        }
        /// <summary>
        /// 获取整体需要更新的信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, int> GetData()
        {
            IList<Sys_shop> shops = GetAllShop();
            Dictionary<int, int> dic = new Dictionary<int, int>();
            foreach (Sys_shop shop in shops)
            {
                // Shops with Sysid 2 are left out, and the ContainsValue check drops repeats so
                // each database appears once, with the same id as key and value.
                if (shop.Sysid != 2 && !dic.ContainsValue(shop.Sysid))
                {
                    dic.Add(shop.Sysid, shop.Sysid);
                }
            }
            return dic;
        }
        public void DeleteData(string updateTimeNow)
        {
        }
        /// <summary>
        /// 获取所有平台信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }
    }
}
