/*
 * Converts the item details for one task on background threads and reports progress through a
 * shared progress bar. Start reads the transfer records from the detail service and saves each
 * record's category choice to the user config. It then builds a table that matches source shop
 * categories to target shop categories, and deals the records round-robin into up to five slices,
 * each run by its own worker thread. Each worker resolves one conversion service per detail type
 * and caches it, converts its records one at a time, and advances a shared counter that drives the
 * progress text. When the counter reaches the total, the completion call runs on InvokeLabel's
 * thread, updates the task state and raises AutoTransEnd. StopTrans clears the _inExc flag, after
 * which the remaining records are only counted.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.View;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using System.Threading;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    /// <summary>
    /// 转换商品详情控制器
    /// </summary>
    public class TransDetailPresenter : CommonBasePresenter, ITransDetailPresenter
    {
        /// <summary>
        /// Created in the constructor and given a back-reference to this presenter; after Dispose
        /// nulls it, the TransDetailView getter builds a new one that gets the progress bar but no
        /// presenter reference.
        /// </summary>
        private TransDetailView _transDetailView = null;
        //转换商品详情服务层
        private ICommonTransDetailService _commonTransDetailService = null;
        //商品发布前验证服务层
        private IItemCheckService _itemCheckService = null;
        //进度条通用控制器
        private IProgressBarPresenter _progressBarPresenter = null;
        //批量编辑类型(没用)
        private IList<int> _batchEditTypeList = null;
        /// <summary>
        /// 商品详情转换服务层
        /// </summary>
        private ITransDetailService _transDetailService = null;

        /// <summary>
        /// The key is the record's TransDetailType; the matching service is looked up by the enum
        /// member's name through ObjectGetter the first time a worker meets that type.
        /// </summary>
        private Dictionary<Sp_transferRecord.TransDetailTypeEnum, ICommonTransDetailService> _dicTransDetailTypeAndCommonTransDetailService = null; //商品详情描述转换类型及对应的服务层

        /// <summary>
        /// Returns the injected service when one was set; otherwise it resolves a service named by
        /// the enum's integer value, so a member with value 3 is looked up as "3". The fallback is
        /// not cached and is resolved again on each call.
        /// </summary>
        private IItemCheckService GetItemValidCheckService(ItemValidCheckTypeEnum  itemValidCheckTypeEnum)
        {
            if (_itemCheckService == null)//获得缺省的商品发布前验证服务层
            {
                return ObjectGetter.GetServiceByName<IItemCheckService>(((int)itemValidCheckTypeEnum).ToString());
            }
            else
            {
                return _itemCheckService;
            }
        }

        /// <summary>
        /// Passing null brings back the name-based fallback in GetItemValidCheckService.
        /// </summary>
        public void SetItemValidCheckService(IItemCheckService itemValidCheckService)
        {
            _itemCheckService = itemValidCheckService;            
        }

        /// <summary>
        /// 设置转换商品详情服务层
        /// </summary>
        /// <param name="transDetailService"></param>
        public void SetTransDetailService(ICommonTransDetailService transDetailService)
        {
            _commonTransDetailService = transDetailService;
        }

        /// <summary>
        /// 构造函数（设置View及View的相关属性）
        /// </summary>
        /// <param name="transDetailService"></param>
        public TransDetailPresenter(ITransDetailService transDetailService)
        {
            // The view exists from construction on. Reading ProgressBarPresenter here creates the
            // progress presenter, which takes ToolCode as it is at that moment. Registering the
            // detail service lets later ToolCode assignments reach it through the base class.
            _transDetailView = new TransDetailView();
            _transDetailView.ShowProcessBar(ProgressBarPresenter.ProgressBarView);
            _transDetailView.TransDetailPresenter = this;
            _transDetailService = transDetailService;
            RegisterService(_transDetailService);
        }

        /// <summary>
        /// Reading ProgressBarPresenter creates a progress presenter if none exists yet, and that
        /// presenter is then disposed. The view is nulled so the TransDetailView getter can build a
        /// fresh one.
        /// </summary>
        public void Dispose()
        {
            ProgressBarPresenter.Dispose();
            if (_transDetailView != null)
            {
                _transDetailView.Dispose();
                _transDetailView = null;
            }
        }

        /// <summary>
        /// 进度条通用控制器
        /// </summary>
        public IProgressBarPresenter ProgressBarPresenter
        {
            get 
            {
                // Created once on first read and given the current ToolCode only at that point.
                // The setter can replace it, and setting null makes the next read create a new
                // one.
                if (_progressBarPresenter == null)
                {
                    _progressBarPresenter = ObjectGetter.GetPresenter<IProgressBarPresenter>();    
                    _progressBarPresenter.ToolCode = ToolCode;
                }
                return _progressBarPresenter;
            }

            set { _progressBarPresenter = value; }
        }

        /// <summary>
        /// Start overwrites this with the first record's target system, so a value set earlier
        /// lasts only until the next Start.
        /// </summary>
        private int _targetSysId = 0;//目标系统Id
        /// <summary>
        /// 目标系统Id
        /// </summary>
        public int TargetSysId
        {
            get { return _targetSysId; }
            set { _targetSysId = value; }
        }

        /// <summary>
        /// 转移商品详情用户控件
        /// </summary>
        public System.Windows.Forms.UserControl TransDetailView
        {
            get
            {
                // Only reached after Dispose, because the constructor always creates the view.
                if (_transDetailView == null)
                {
                    _transDetailView = new TransDetailView();
                    _transDetailView.ShowProcessBar(ProgressBarPresenter.ProgressBarView);
                }
                return _transDetailView;
            }
        }

        //转换商品详情线程未结束标志(结束标志有两种:1.转换商品详情线程都已经结束;2.单独断点终止转换商品详情线程)
        private bool _inExc = false;
        /// <summary>
        /// 自动转换商品详情结束处理函数
        /// </summary>
        /// <param name="transferResultList"></param>
        private void transDetailService_TransEnded(IList<Sp_transferRecord> transferResultList)
        {
        }

        #region ITransDetailPresenter 成员

        /// <summary>
        /// 启动线程，自动批量转换(没用)
        /// </summary>
        /// <param name="sourceSysId"></param>
        /// <param name="targetSysId"></param>
        /// <param name="batchEditTypeList"></param>
        public void Start(int sourceSysId, int targetSysId ,IList<int> batchEditTypeList)
        {
        }

        /// <summary>
        /// Holds the record count of the current Start. Each worker compares _curValue against it
        /// to decide whether the whole run has finished.
        /// </summary>
        private int _maxValue = 0;//转换商品总数
        /// <summary>
        /// Shared by all workers and advanced with Interlocked.Increment for each record, whether
        /// it was converted, threw, lacked a service, or was passed over after StopTrans.
        /// </summary>
        private int _curValue = 0;//已经转换商品数

        /// <summary>
        /// Kept so FireAutoTransEnd can update the state of this task when the run completes.
        /// </summary>
        private int _taskId = 0;//任务Id

        /// <summary>
        /// Start returns as soon as the threads are launched and does not wait for them; completion
        /// is reported only through AutoTransEnd.
        /// </summary>
        public void Start(int taskId)//转换单个商品启动线程
        {
            _taskId = taskId;
            // The service cache is replaced on every start; worker threads fill it under its lock.
            _dicTransDetailTypeAndCommonTransDetailService = new Dictionary<Sp_transferRecord.TransDetailTypeEnum, ICommonTransDetailService>();
            //转换详情信息列表 Sp_transferRecord
            IList<Sp_transferRecord> spTransferRecordList = _transDetailService.GetSpTransferRecordList();
            // Runs before the empty check and does nothing when the list is null or empty.
            SaveUserConfigBySort(spTransferRecordList);//转换记录添加到本地配置文件
            if (spTransferRecordList == null || spTransferRecordList.Count <= 0)
            {
                // FireAutoTransEndSafe returns at once while _inExc is false. That is the case
                // here unless an earlier run is still active, so an empty task normally raises no
                // event.
                FireAutoTransEndSafe(0, 0);
                return;
            }
            // The bar runs from 0 to the record count, matching the values that workers later pass
            // as _curValue.
            ProgressBarPresenter.InitialView("正在转换商品详情...", spTransferRecordList.Count,0); 
            _transDetailView.ShowProcessBar(ProgressBarPresenter.ProgressBarView);//进度条

            // Only the first record's target system is kept, even if the records hold different
            // ones.
            _targetSysId = spTransferRecordList[0].Targetsysid;//目标系统Id
            _curValue = 0;
            _maxValue = spTransferRecordList.Count;
            // Set before any thread starts, so workers convert records and the completion check in
            // FireAutoTransEndSafe can pass.
            _inExc = true;


            #region 5线程分批提取商品详情数据
            IList<Sp_transferRecord> spTransferRecordList1 = new List<Sp_transferRecord>();
            IList<Sp_transferRecord> spTransferRecordList2 = new List<Sp_transferRecord>();
            IList<Sp_transferRecord> spTransferRecordList3 = new List<Sp_transferRecord>();
            IList<Sp_transferRecord> spTransferRecordList4 = new List<Sp_transferRecord>();
            IList<Sp_transferRecord> spTransferRecordList5 = new List<Sp_transferRecord>();
            Dictionary<int, int> dicAutoMatchIds = null;//自动匹配的类目ID
            Dictionary<int, string> dicTargetIdAndName = null;//目标系统类目Id和类目名称

            // Record i goes to slice i % 5 + 1. With 12 records, slice 1 gets indexes 0, 5 and 10,
            // slice 2 gets 1, 6 and 11, and slices 3, 4 and 5 get two records each.
            for (int i = 0; i < _maxValue; i++)
            {
                if (i % 5 == 0)
                {
                    spTransferRecordList1.Add(spTransferRecordList[i]);
                }
                else if (i % 5 == 1)
                {
                    spTransferRecordList2.Add(spTransferRecordList[i]);
                }
                else if (i % 5 == 2)
                {
                    spTransferRecordList3.Add(spTransferRecordList[i]);
                }
                else if (i % 5 == 3)
                {
                    spTransferRecordList4.Add(spTransferRecordList[i]);
                }
                else
                {
                    spTransferRecordList5.Add(spTransferRecordList[i]);
                }
            }

            // Both shop ids come from the first record. The source shop is found through the
            // source item id, and the target shop is read from the record itself.
            int fromShopId = _transDetailService.GetShopIdByItemId(spTransferRecordList[0].Sourceitemid);
            int toShopId = spTransferRecordList[0].Targetshopid;
            // The two dictionaries built here are the same instances handed to every worker and to
            // every conversion call.
            GetAutoMatchDic(fromShopId, toShopId, out dicAutoMatchIds, out dicTargetIdAndName);//自动匹配类目       

            // Each slice is wrapped with the shared category dictionaries and the task id, and the
            // wrapper becomes the thread's start argument.
            TransDetailInfo itemInfo1 = new TransDetailInfo
            {
                TransferRecordList = spTransferRecordList1,
                DicTargetIdAndName = dicTargetIdAndName,
                DicAutoMatchIds = dicAutoMatchIds,
                taskId = taskId
            };

            TransDetailInfo itemInfo2 = new TransDetailInfo
            {
                TransferRecordList = spTransferRecordList2,
                DicTargetIdAndName = dicTargetIdAndName,
                DicAutoMatchIds = dicAutoMatchIds,
                taskId = taskId,
            };

            TransDetailInfo itemInfo3 = new TransDetailInfo
            {
                TransferRecordList = spTransferRecordList3,
                DicTargetIdAndName = dicTargetIdAndName,
                DicAutoMatchIds = dicAutoMatchIds,
                taskId = taskId
            };

            TransDetailInfo itemInfo4 = new TransDetailInfo
            {
                TransferRecordList = spTransferRecordList4,
                DicTargetIdAndName = dicTargetIdAndName,
                DicAutoMatchIds = dicAutoMatchIds,
                taskId = taskId
            };

            TransDetailInfo itemInfo5 = new TransDetailInfo
            {
                TransferRecordList = spTransferRecordList5,
                DicTargetIdAndName = dicTargetIdAndName,
                DicAutoMatchIds = dicAutoMatchIds,
                taskId = taskId
            };

            #endregion

            #region 启动线程
            // A thread starts only for a non-empty slice, so 3 records start 3 threads. Background
            // threads do not keep the process alive when the application exits.
            Thread backgroundThread;
            if (spTransferRecordList1.Count > 0)
            {
                backgroundThread = new Thread(BeginTransDetailUseOtherThread);
                backgroundThread.IsBackground = true;
                backgroundThread.Start(itemInfo1);
            }
            if (spTransferRecordList2.Count > 0)
            {
                backgroundThread = new Thread(BeginTransDetailUseOtherThread);
                backgroundThread.IsBackground = true;
                backgroundThread.Start(itemInfo2);
            }
            if (spTransferRecordList3.Count > 0)
            {
                backgroundThread = new Thread(BeginTransDetailUseOtherThread);
                backgroundThread.IsBackground = true;
                backgroundThread.Start(itemInfo3);
            }
            if (spTransferRecordList4.Count > 0)
            {
                backgroundThread = new Thread(BeginTransDetailUseOtherThread);
                backgroundThread.IsBackground = true;
                backgroundThread.Start(itemInfo4);
            }
            if (spTransferRecordList5.Count > 0)
            {
                backgroundThread = new Thread(BeginTransDetailUseOtherThread);
                backgroundThread.IsBackground = true;
                backgroundThread.Start(itemInfo5);
            } 
            #endregion
        }

        /// <summary>
        /// 添加本地配置-系统与类目之间的关系
        /// </summary>
        /// <param name="spTransferRecordList"></param>
        private void SaveUserConfigBySort(IList<Sp_transferRecord> spTransferRecordList)
        {
            // Each record writes two user-config entries. The first is written only when the
            // source category name is non-empty; its third argument is "name>targetSysId" and its
            // value is the target category id, so "Shoes" with system 5 and category 12 stores
            // "Shoes>5" → "12". The second puts the target category name under a section keyed by
            // the target system id.
            if (spTransferRecordList != null && spTransferRecordList.Count > 0)
            {
                foreach (Sp_transferRecord item in spTransferRecordList)
                {
                    if (!String.IsNullOrEmpty(item.Sourcesortname))
                    {
                        ConfigData.SetUserConfig("AppConfig", "SysNameConvertOtherSort", item.Sourcesortname + ">" + item.Targetsysid, item.Targetsortid.ToString());
                    }
                    ConfigData.SetUserConfig("AppConfig", "UsedSortWithSysId=" + item.Targetsysid, item.Targetsortname, item.Targetsortid.ToString());
                }
            }
        }

        /// <summary>
        /// 获得自动匹配类目Id集合字典
        /// </summary>
        /// <param name="fromShopId"></param>
        /// <param name="toShopId"></param>
        /// <param name="dicAutoMatchIds"></param>
        /// <param name="dicTargetIdAndName"></param>
        private void GetAutoMatchDic(int fromShopId, int toShopId, out Dictionary<int, int> dicAutoMatchIds, out Dictionary<int, string> dicTargetIdAndName)
        {
            // Both outputs are always non-null. They stay empty when either shop id is zero or
            // negative, and workers then receive empty tables.
            dicAutoMatchIds = new Dictionary<int, int>();
            dicTargetIdAndName = new Dictionary<int, string>();
            if (fromShopId <= 0 || toShopId <= 0) { return; }
            IList<Sys_shopSort> fromShopSortList = ShopData.GetShopSortsByShopId(fromShopId);//获得源商家类目List
            IList<Sys_shopSort> toShopSortList = ShopData.GetShopSortsByShopId(toShopId);//获得目标商家类目List
            Dictionary<int, string> dicSourceIdAndName = new Dictionary<int, string>();//源商家类目Id和类目名称
            // Because the dictionary indexer is used, a duplicate category id keeps the name that
            // comes last in the list.
            foreach (Sys_shopSort sort in fromShopSortList)//源商家类目List
            {
                dicSourceIdAndName[sort.Id] = sort.Sortname;//源商家类目Id和类目名称
            }

            foreach (Sys_shopSort sort in toShopSortList)//目标商家类目List
            {
                dicTargetIdAndName[sort.Id] = sort.Sortname;//目标商家类目Id和类目名称
            }

            bool itemIsMatchd = false;//是否匹配过
            // For each source category, an exact match (IsSame) against all targets is tried
            // first, then the first containment match (IsMatch) in dictionary enumeration order,
            // and finally -1. With targets 7 "Shoes" and 9 "men shoes", source "Men Shoes" maps to
            // 9, because the exact pass runs before the containment pass. Source "Men Shoes Sale"
            // maps to whichever of 7 or 9 is enumerated first.
            foreach (KeyValuePair<int, string> dic in dicSourceIdAndName)
            {
                itemIsMatchd = false;//是否匹配过
                foreach (KeyValuePair<int, string> dicTargetSort in dicTargetIdAndName)//目标商家类目
                {
                    itemIsMatchd = IsSame(dic.Value, dicTargetSort.Value);//类目名称相同
                    if (itemIsMatchd)
                    {
                        dicAutoMatchIds[dic.Key] = dicTargetSort.Key;//第一次 源商家类目Id 目标商家类目Id
                        break;
                    }
                }
                if (!itemIsMatchd)//源商家类目名称未完全匹配上
                {
                    foreach (KeyValuePair<int, string> dicTargetSort in dicTargetIdAndName)//目标系统类目
                    {
                        itemIsMatchd = IsMatch(dic.Value, dicTargetSort.Value);//类目名称模糊匹配
                        if (itemIsMatchd)
                        {
                            dicAutoMatchIds[dic.Key] = dicTargetSort.Key;//第一次 源商家类目Id 目标商家类目Id
                            break;
                        }
                    }
                }
                else
                {
                    // An exact match is already stored, so the containment pass and the -1 marker
                    // are skipped.
                    continue;
                }
                if (!itemIsMatchd)//源商家类目名称一点也没有匹配上
                {
                    // Every source category id ends up in the table; -1 marks one with no
                    // counterpart in the target shop.
                    dicAutoMatchIds[dic.Key] = -1;
                }
            }
        }

        /// <summary>
        /// 类目名称是否匹配,只判断部分匹配，只要有一方完全包含另一方，则视为匹配成功
        /// </summary>
        /// <param name="sourceName">源类目名称</param>
        /// <param name="targetName">目标系统类目名称</param>
        /// <returns>是否匹配</returns>
        private bool IsMatch(string sourceName, string targetName)
        {
            // A null or empty name never matches. Containment is tested both ways with ordinal
            // case-insensitive comparison and without trimming, so "Shoes" matches "Men shoes" but
            // " Shoes " does not match "Shoes".
            if (String.IsNullOrEmpty(sourceName) || String.IsNullOrEmpty(targetName)) { return false; }
            if ((sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0)
                || (targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0))
            { return true; }
            return false;
        }

        /// <summary>
        /// 类目名称是否相同
        /// </summary>
        /// <param name="sourceName">源类目名称</param>
        /// <param name="targetName">目标系统类目名称</param>
        /// <returns>类目名称是否相同</returns>
        private bool IsSame(string sourceName, string targetName)
        {
            if (String.IsNullOrEmpty(sourceName) || String.IsNullOrEmpty(targetName)) { return false; }
            // Both sides are trimmed and lower-cased with the current culture, so "Shoes " and
            // "shoes" count as the same.
            if (sourceName.Trim().ToLower() == targetName.Trim().ToLower()) { return true; }
            return false;
        }

        /// <summary>
        /// 线程启动后调用此方法
        /// </summary>
        /// <param name="parm"></param>
        private void BeginTransDetailUseOtherThread(object parm)
        {
            try
            {
                // A start argument that is not a TransDetailInfo ends the thread without counting
                // anything, so the counter cannot reach _maxValue.
                TransDetailInfo transDetailInfo = parm as TransDetailInfo;
                if (transDetailInfo == null) { return; }
                IList<Sp_transferRecord> spTransferRecordList = transDetailInfo.TransferRecordList;//转换详情信息列表

                Dictionary<int, int> dicAutoMatchIds = transDetailInfo.DicAutoMatchIds;//自动匹配类目Id集合
                Dictionary<int, string> dicTargetIdAndName = transDetailInfo.DicTargetIdAndName;//目标系统类目Id和类目名称集合
                
                ICommonTransDetailService commonTransDetailService = null;

                TransDetailInfo newTransDetailInfo = null;
                foreach (Sp_transferRecord item in spTransferRecordList)
                {
                    // After StopTrans, records are counted without conversion or any progress
                    // update. The completion call at the end then returns early because _inExc is
                    // false, so no AutoTransEnd is raised.
                    if (!_inExc)
                    {
                        Interlocked.Increment(ref _curValue);
                        continue;
                    }
                    try
                    {
                        // Services are created once per detail type and reused; if none is found
                        // for a type, the record is skipped and counted as processed.
                        lock (_dicTransDetailTypeAndCommonTransDetailService) // 各线程共用此缓存
                        {
                            if (!_dicTransDetailTypeAndCommonTransDetailService.ContainsKey(item.TransDetailType))//转换商品详情描述转换类型及对应的服务层
                            {
                                commonTransDetailService = ObjectGetter.GetServiceByName<ICommonTransDetailService>(item.TransDetailType.ToString());
                                if (commonTransDetailService == null) { Interlocked.Increment(ref _curValue); continue; }
                                if (_dicTransDetailTypeAndCommonTransDetailService == null)
                                {
                                    _dicTransDetailTypeAndCommonTransDetailService = new Dictionary<Sp_transferRecord.TransDetailTypeEnum, ICommonTransDetailService>();
                                }
                                _dicTransDetailTypeAndCommonTransDetailService[item.TransDetailType] = commonTransDetailService;//转换商品详情描述转换类型及对应的服务层
                                // The tool code is copied only when the service is first cached,
                                // so a ToolCode change later in the run does not reach services
                                // already cached.
                                commonTransDetailService.ToolCode = ToolCode;
                            }
                            else
                            {
                                commonTransDetailService = _dicTransDetailTypeAndCommonTransDetailService[item.TransDetailType];
                            }
                        }
                        // Each record gets its own one-item wrapper, so a service converts exactly
                        // one record per call while still sharing the category tables and task id.
                        newTransDetailInfo = new TransDetailInfo
                        {
                            TransferRecordList = new List<Sp_transferRecord> { item },
                            DicTargetIdAndName = dicTargetIdAndName,
                            DicAutoMatchIds = dicAutoMatchIds,
                            taskId = transDetailInfo.taskId
                        };
                        // An exception here is logged by the catch below, and the record is still
                        // counted, so one failing item does not stop the slice.
                        commonTransDetailService.TransDetail(newTransDetailInfo);
                    }
                    catch (Exception err)
                    {
                        Log.WriteLog("转换商品" + item.Sourceitemname + "出现异常", err);
                    }
                    Interlocked.Increment(ref _curValue);
                    try
                    {
                        // With 10 records and 4 done, the text reads "共10条商品,已转换4条,剩余6条".
                        string curTaskinfo = String.Format("共{0}条商品,已转换{1}条,剩余{2}条", _maxValue, _curValue, _maxValue - _curValue);
                        // Routed through SetCurrentProgressSafe so that the bar is touched on
                        // InvokeLabel's thread rather than on the worker thread.
                        SetCurrentProgressSafe(_curValue, curTaskinfo);//设置当前进度条进度
                    }
                    catch (Exception err)
                    {
                        Log.WriteLog(err);
                    }
                }

                // Each worker checks this after finishing its own slice, and the completion call
                // is made by a worker that sees the counter at or above the total.
                if (_curValue >= _maxValue)//如果所有转换商品详情线程都结束
                {                    
                    FireAutoTransEndSafe(_maxValue, _curValue);//自动转换商品详情结束处理
                }
            }
            catch (Exception err)
            {
                // An error outside the per-record handling ends this worker's slice early, so its
                // remaining records are never counted.
                Log.WriteLog("转换商品详情时出错", err);
            }
            finally
            {
                Thread.CurrentThread.Abort();//方法结束线程结束
            }
        }

        /// <summary>
        /// 是否所有的商品都可以发布
        /// </summary>
        /// <returns>true or false</returns>
        public bool AllItemsValid()
        {
            //转换详情信息列表 Sp_transferRecord
            IList<Sp_transferRecord> spTransferRecordList = _transDetailService.GetSpTransferRecordList();
            // With no records there is nothing to publish, so the answer is true without asking
            // the service.
            if (spTransferRecordList == null || spTransferRecordList.Count <= 0)
            {
                return true;
            }
            IList<int> allItemIds = new List<int>();//所有商品Id
            foreach (Sp_transferRecord item in spTransferRecordList)
            {
                if (item.Targetitemid > 0)
                {
                    allItemIds.Add(item.Targetitemid);
                }
            }
            // For a non-empty list, the answer comes solely from the service's own AllItemsValid.
            return _transDetailService.AllItemsValid();//所有商品是否都验证成功
        }

        /// <summary>
        /// 自动转换结束
        /// </summary>
        public event TransDetailEnded AutoTransEnd;

        /// <summary>
        /// Records already being converted finish their current call. Every remaining record is
        /// counted without conversion, the progress bar stops moving, and AutoTransEnd is not
        /// raised.
        /// </summary>
        public void StopTrans()
        {
            _inExc = false;
        }

        /// <summary>
        /// 隐藏图片转移详情页移动按钮(没用)
        /// </summary>
        public void HidePicMoveButton()
        {
        }
        #endregion

        #region 多线程
        /// <summary>
        /// Its signature matches SetCurrentProgress so that the method can be handed to
        /// InvokeLabel.Invoke together with its arguments.
        /// </summary>
        private delegate void SetCurrentProgressDel(int curValue, string curTaskInfo);

        /// <summary>
        /// 设置当前处理进度
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="curTaskInfo"></param>
        private void SetCurrentProgress(int curValue, string curTaskInfo)
        {
            ProgressBarPresenter.SetCurrentProgress(curValue, curTaskInfo);
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="curTaskInfo"></param>
        private void SetCurrentProgressSafe(int curValue, string curTaskInfo)
        {
            // On a worker thread InvokeRequired is true, and the update is run through
            // InvokeLabel.Invoke with the value and text as an argument array. On InvokeLabel's
            // thread it is called directly.
            if (InvokeLabel.InvokeRequired)
            {
                SetCurrentProgressDel inv = new SetCurrentProgressDel(SetCurrentProgress);
                InvokeLabel.Invoke(inv, new object[] { curValue, curTaskInfo });
            }
            else
            {
                SetCurrentProgress(curValue, curTaskInfo);
            }
        }

        /// <summary>
        /// 定义线程安全方法
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="successCount"></param>
        private delegate void FireAutoTransEndDelegate(int totalCount, int successCount);

        /// <summary>
        /// 自动转换商品详情结束处理,线程安全
        /// </summary>
        /// <param name="totalCount">总数</param>
        /// <param name="successCount">成功数</param>
        private void FireAutoTransEndSafe(int totalCount, int successCount)
        {
            // Returns early when no run is active, which covers both the empty task in Start and
            // any run stopped by StopTrans.
            if (!_inExc) return;
            if (InvokeLabel.InvokeRequired)
            {
                object[] para = { totalCount, successCount };
                FireAutoTransEndDelegate inv = new FireAutoTransEndDelegate(FireAutoTransEnd);
                // On the off-thread path, FireAutoTransEnd clears _inExc itself. The direct path
                // below clears it once more after the call.
                InvokeLabel.Invoke(inv, para);
            }
            else
            {
                FireAutoTransEnd(totalCount, successCount);
                _inExc = false;
            }
        }

        /// <summary>
        /// 自动转换商品详情结束处理
        /// </summary>
        /// <param name="totalCount">总数</param>
        /// <param name="successCount">成功数</param>
        private void FireAutoTransEnd(int totalCount, int successCount)
        {
            try
            {
                // Two threads can both pass the check in FireAutoTransEndSafe before either call
                // runs here: only the first call ends the transfer; clearing the flag stops the rest.
                if (!_inExc) return;
                _inExc = false;
                // With no subscriber, the flag is still cleared, but the task state is not updated
                // and nothing is raised.
                if (AutoTransEnd != null)
                {
                    // The task state is updated before subscribers are told, so a handler that
                    // reads the task sees its new state.
                    _transDetailService.UpdateTaskType(_taskId);//更新任务状态

                    AutoTransEnd(totalCount, successCount);//自动转换商品详情结束处理事件
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(err);
            }
        }
        #endregion
    }
}
