/*
 * Refreshes downloaded order data for each platform sys id in the map built by GetData. For every
 * entry it gets a Session and has the dao update data between lastUpdateTime and updateTimeNow,
 * splitting spans of a day or more into per-day windows. A progress event follows each entry, and
 * the finished event fires when the count reaches the total. An empty map fires the finished event
 * at once. All events pass through ToolServer.InvokeLabel to its owning thread.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.OrderSaleCount.Common;

namespace jalrero.OrderSaleCount.Service
{
    public class UpdateSysDataService :  IUpdateSysDataService, Renrafen.ToolBox.Common.IServiceBase
    {
        private bool _useProductcorrelAtion;
        private IUpdateSysDataDao _updateSysDataDao;
        public UpdateSysDataService(IUpdateSysDataDao updateSysdDataDao)
        {
            _updateSysDataDao = updateSysdDataDao;
        }
        /// <summary>
        /// 更新订单数据
        /// </summary>
        /// <param name="sysDt"></param>
        /// <param name="lastUpdateTime"></param>
        /// <param name="updateTimeNow"></param>
        public void UpdateSysData(Dictionary<int, int> sysDt, string lastUpdateTime, string updateTimeNow)
        {
            // The UseProductCode user setting, defaulting to false, is read again on every run, so
            // a config change applies to the next run.
            _useProductcorrelAtion = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UseProductCode", "Scales", "false"));
            _totoalCount = sysDt.Count;
            _curCount = 0;
            if (sysDt.Count > 0)
            {
                foreach (int shopId in sysDt.Keys)
                {
                    // The value for each key is passed as the sys id. When no Session is found,
                    // the update is skipped but the entry is still counted toward progress.
                    Session session = GetSessionHelper.GetSessionBySysId(sysDt[shopId]);
                    if (session != null)
                    {
                        //时间跨度超过1天的按天分段更新
                        if ((DataConvert.ToDateTime(updateTimeNow) - DataConvert.ToDateTime(lastUpdateTime)).Days >= 1)
                        {
                            DateTime last, now;
                            last = DataConvert.ToDateTime(lastUpdateTime);
                            now = DataConvert.ToDateTime(updateTimeNow);
                            // Example: last is day D at 08:00 and now is D+2 at 10:00. The first
                            // pass has ts.Days 2, so timeEnd is D+1 at 08:00. The second pass has
                            // ts.Days 1, so timeEnd is now, and the loop ends. That makes two
                            // calls, D to D+1 and D+1 to D+2.
                            for (; last < now; )
                            {
                                TimeSpan ts = now - last;
                                DateTime timeEnd;
                                if (ts.Days > 1)
                                {
                                    timeEnd = last.AddDays(1);
                                }
                                else
                                {
                                    timeEnd = now;
                                }
                                // The window strings are cut to midnight, so each call covers
                                // whole days regardless of the time part of last and timeEnd.
                                _updateSysDataDao.UpdateData(session, last.ToString("yyyy-MM-dd") + " 00:00:00", timeEnd.ToString("yyyy-MM-dd") + " 00:00:00", sysDt[shopId], _useProductcorrelAtion);
                                last = timeEnd;
                            }
                        }
                        else
                        {
                            // Spans under a day use the caller's time strings exactly as given.
                            _updateSysDataDao.UpdateData(session, lastUpdateTime, updateTimeNow, sysDt[shopId], _useProductcorrelAtion);
                        }
                    }
                    _curCount++;
                    FireProgressChangedSafe();
                }
            }
            else
            {
                // An empty map reports finished with 0 of 0, so callers still get their completion
                // callback.
                FireUpdateFinishedSafe();
            }
        }

        private int _totoalCount;
        private int _curCount;

        public event ProgressChanged CheckProgressChanged;
        public event UpdateDataFinished UpdateFiniShed;
        public event UpdateCount UpdateCountMessge;

        /// <summary>
        /// 监察进度变化
        /// </summary>
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                CheckProgressChanged(this._curCount, "共 " + this._totoalCount + " 个平台需要同步已下载订单的数据,已同步 " + this._curCount + " 个平台数据，剩余 " + (this._totoalCount - _curCount) + "个!");
            }
            // The finished event is raised from here after the last entry's progress event, and it
            // uses the same message text.
            if (_curCount >= _totoalCount)
            {
                FireUpdateFinishedSafe();
            }

        }
        private delegate void FireProgressChangedDel();
        /// <summary>
        /// 引用进度改变的事件（安全）
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(del, null);
            }
            else
            {
                FireProgressChanged();
            }
        }
        /// <summary>
        /// 更新订单数量信息
        /// </summary>
        private void UpdateDataCountMessge()
        {
        }
        private delegate void UpdateCountDel();
        /// <summary>
        /// 更新订单数量（安全）
        /// </summary>
        private void UpdateDataCountMessgeSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                UpdateCountDel del = new UpdateCountDel(UpdateDataCountMessge);
                ToolServer.InvokeLabel.Invoke(del, null);
            }
            else
            {
                UpdateDataCountMessge();
            }
        }
        /// <summary>
        /// 引用更新完成事件
        /// </summary>
        private void FireUpdateFinished()
        {
            if (UpdateFiniShed != null)
            {
                UpdateFiniShed(this._curCount, "共 " + this._totoalCount + " 个平台需要同步已下载订单的数据,已同步 " + this._curCount + " 个平台数据，剩余 " + (this._totoalCount - _curCount) + "个!");
            }
        }
        private delegate void FireUpdateFinishedDel();
        /// <summary>
        /// 引发更新完成事件（安全）
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel del = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(del, null);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, int> GetData()
        {
            IList<Sys_shop> listShop = GetAllShop();
            Dictionary<int, int> dicSys = new Dictionary<int, int>();
            foreach (Sys_shop shop in listShop)
            {
                // Key and value are both the sys id, so ContainsValue skips duplicate platforms.
                // Sysid 2 is always left out of the map.
                if (shop.Sysid != 2 && !dicSys.ContainsValue(shop.Sysid))
                {
                    dicSys.Add(shop.Sysid, shop.Sysid);
                }
            }
            return dicSys;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="updateTimeNow"></param>
        public void DeleteData(string updateTimeNow)
        {
            // Deletion goes through the dao with updateTimeNow before the ship-template update
            // runs.
            _updateSysDataDao.DeleteData(updateTimeNow);
            //淘宝物流模板到shiptemplate
            _updateSysDataDao.UpdateSysshipTempLate();
        }

        /// <summary>
        /// 获得网店信息列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }
    }
}
