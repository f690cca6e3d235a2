/*
 * Runs the item check over a list of ids and stores each result on the item row, either on the
 * caller's thread or on a background thread that reports progress. The first id decides the
 * checker: its sysId and shop select one IItemCheckService by registration name, and that service
 * then checks every id. For the background path, CheckItemAndSaveMsg stores the list and total and
 * starts CheckItemList. After each item it raises ProgressChanged, and at the total it raises
 * CheckFinished, both routed through InvokeLabel when needed. StopCheck clears the flag that the
 * loop reads.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.ToolBox.ContentCheck.Model;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;



namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    /// <summary>
    /// 商品违禁词检测信息
    /// </summary>
    class ItemCheckMsgService : CommonBaseService, IItemCheckMsgService
    {
        #region 变量

        private IItemValidCheckDao _itemValidCheckDao;
        /// <summary>
        /// Set by CheckItemAndSaveMsg and handed to CheckFinished once the progress count reaches
        /// the total.
        /// </summary>
        private IList<Int32> _idList = null;
        private Int32 _totalCount = 0;
        /// <summary>
        /// Running flag that the worker reads before each item; when it is false the loop returns
        /// without raising CheckFinished.
        /// </summary>
        private Boolean _inExc = false;

        /// <summary>
        /// Chosen from the first id of the latest call and then used by the worker thread; a later
        /// call replaces it.
        /// </summary>
        private IItemCheckService _itemCheckService;


        /// <summary>
        /// Number of items processed, successful or not, incremented under _lockObj and compared
        /// with _totalCount to detect completion.
        /// </summary>
        private Int32 _curIndex;
        /// <summary>
        /// Static, so a single lock is shared by every instance of this service.
        /// </summary>
        private static Object _lockObj = new Object();
        
        #endregion



        #region 构造
        public ItemCheckMsgService(IItemValidCheckDao itemValidCheckDao)
        {
            _itemValidCheckDao = itemValidCheckDao;

            RegisterDao(_itemValidCheckDao);
        } 
        #endregion

        ///依据销售服务获得检测服务类型
        ///<param name="sysId">系统Id</param>
        ///<param name="shop">店铺实例</param>
        private IItemCheckService GetItemCheckService(Int32 sysId, Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            // Resetting here means that choosing a service also restarts the progress count.
            _curIndex = 0;

            IItemCheckService iService = null;
            // Each branch resolves the service registered under the string form of the sysId. A
            // sysId with no branch leaves iService null.
            if (sysId == 1)
            {
                // A sysId 1 shop with Istmall == 1 gets the "10" service, except when ToolCode is
                // BATCHEDIT, where it falls back to "1" like the other sysId 1 shops.
                if (shop.Istmall == 1)
                {
                    if (this.ToolCode == "BATCHEDIT")
                    {
                        iService = ToolBox.Common.ObjectGetter.GetServiceByName<IItemCheckService>(1.ToString());
                    }
                    else
                    {
                        iService = ToolBox.Common.ObjectGetter.GetServiceByName<IItemCheckService>(10.ToString());
                    }
                }
                else
                {
                    iService = ToolBox.Common.ObjectGetter.GetServiceByName<IItemCheckService>(1.ToString());
                }
            }
            else if (sysId == 2)//拍拍
            {
                iService = ToolBox.Common.ObjectGetter.GetServiceByName<IItemCheckService>(2.ToString());
            }
            else if (sysId == 7)//阿里巴巴
            {
                iService = ToolBox.Common.ObjectGetter.GetServiceByName<IItemCheckService>(7.ToString());
            }

            else if (sysId == 9)//京东
            {
                iService = ToolBox.Common.ObjectGetter.GetServiceByName<IItemCheckService>(9.ToString());
            }

            if (iService != null)
            {
                iService.ToolCode = this.ToolCode;
            }
            return iService;
        }

        public void CheckItemByIdListNoProgress(IList<Int32> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }
            // The system and shop are taken from the first id only, so every id in the list is
            // checked by the service picked for that one.
            Int32 sysId = this.GetSysIdByItemId(itemIdList[0]);
            ComModule.DbEntity.Sp_item item = _itemValidCheckDao.GetItem(itemIdList[0]);
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolBox.Tool.ToolServer.ShopData.GetShopById(item.Shopid);

            _itemCheckService = this.GetItemCheckService(sysId, shop);

            Int32 itemId = 0;
            string checkResult;
            // Runs on the caller's thread and raises no events. A failing item is logged, its
            // stored result is left unchanged, and the loop continues.
            for (Int32 i = 0; i < itemIdList.Count; i++)
            {
                itemId = itemIdList[i];
                try
                {
                    checkResult = _itemCheckService.CheckItem(itemId);
                    _itemValidCheckDao.UpdateCheckResult(itemId, checkResult);
                }
                catch (Exception e)
                {
                    Log.WriteLog("检测商品" + itemId + "失败", e);
                }
            }
        }

        public void CheckItemAndSaveMsg(IList<Int32> idList)
        {
            _curIndex = 0;
            // For a null or empty list, CheckFinished is still raised right away with that same
            // list, so listeners see completion.
            if (idList == null || idList.Count <= 0)
            {
                this.FireCheckFinishedSafe(idList);
                return;
            }
            int sysId=this.GetSysIdByItemId(idList[0]);
            ComModule.DbEntity.Sp_item item = _itemValidCheckDao.GetItem(idList[0]);
            ToolBox.DbEntity.Sys_shop shop = ToolBox.Tool.ToolServer.ShopData.GetShopById(item.Shopid);
            _itemCheckService = this.GetItemCheckService(sysId,shop);

            IList<Int32> itemIDList = new List<Int32>();
            IList<Int32> buildItemIDList = new List<Int32>();
            IList<Int32> pictureItemIDList = new List<Int32>();

            for (int i = 0; i < idList.Count; i++)
            {
             
                if (i % 3 == 0)
                {
                    itemIDList.Add(idList[i]);
                }
                else if (i % 3 == 1)
                {
                    buildItemIDList.Add(idList[i]);
                }
                else
                {
                    pictureItemIDList.Add(idList[i]);

                }

                
            }

            // Stored before the thread starts, so FireProgressChanged can compute the remaining
            // count and pass the list on when checking ends.
            this._idList = idList;
            this._totalCount = idList.Count;

            {
                // Set before Start, so the worker's first flag check sees true; a StopCheck made
                // before this point has no effect on the new run.
                this._inExc = true;
                Thread t = new Thread(new ParameterizedThreadStart(this.CheckItemList));
                // A background thread does not keep the process alive if the application exits
                // mid-check.
                t.IsBackground = true;
                t.Start(idList);

             
            }

        }

        #region 执行检测

        private void CheckItemList(Object parm)
        {
            try
            {
                // ParameterizedThreadStart delivers the list as Object; anything that is not an
                // IList<Int32> becomes null and ends in an immediate CheckFinished.
                IList<Int32> idL = parm as IList<Int32>;
                if (idL == null || idL.Count <= 0)
                {
                    this.FireCheckFinishedSafe(idL);
                    return;
                }
                Int32 itemId = 0;
                for (int i = 0; i < idL.Count; i++)
                {
                    if (this._inExc == false)
                    {
                        return;
                    }
                    itemId = idL[i];
                    try
                    {
                        string checkResult = _itemCheckService.CheckItem(itemId);
                        _itemValidCheckDao.UpdateCheckResult(itemId, checkResult);
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog("检测商品" + itemId + "失败", e);
                    }

                    // Progress counts failures too, so the count still reaches the total when
                    // items fail. For example, 5 ids with 2 failures still end at 5 of 5 and raise
                    // CheckFinished.
                    lock (_lockObj)
                    {
                        _curIndex++;
                        this.FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("检测商品失败", e);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
        #endregion

        #region 刷新进度
        delegate void FireProgressChangedDel();

        private void FireProgressChanged()
        {
            if (this.ProgressChanged != null)
            {
                // The message shows the total, the number done and the number remaining. For
                // example, _totalCount 10 and _curIndex 4 give 10, 4 and 6.
                this.ProgressChanged(_curIndex, "共 " + this._totalCount + " 条商品,已检测 " + _curIndex + " 条，剩余 " + (this._totalCount - _curIndex) + "条!");
            }

            // Completion is detected on the progress path, so CheckFinished always follows the
            // last ProgressChanged of a finished run.
            if (_curIndex >= _totalCount)
            {
                this.FireCheckFinishedSafe(_idList); //检测结束
            }
        }


        public event CheckProgressChanged ProgressChanged;//检测改变事件

        private void FireProgressChangedSafe()
        {
            // Called from the worker thread, InvokeRequired is true and Invoke runs
            // FireProgressChanged synchronously on the label's UI thread. The worker waits there
            // while still holding _lockObj.
            if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)//用于解决win弹出线程访问界面状态条异常的问题
            {
                FireProgressChangedDel pcd = new FireProgressChangedDel(this.FireProgressChanged);
                ToolBox.Tool.ToolServer.InvokeLabel.Invoke(pcd);
            }
            else
            {
                this.FireProgressChanged();
            }
        }

        #endregion

        private delegate void FireCheckFinishedDel(IList<Int32> itemIdList);

        public event Renrafen.Tool.ComModule.ItemCheck.IPresenter.CheckFinished CheckFinished;
        private void FireCheckFinished(IList<Int32> itemIdList)
        {
            if (this.CheckFinished != null)
            {
                this.CheckFinished(itemIdList);
            }
        }

        private void FireCheckFinishedSafe(IList<Int32> itemIdList)
        {
            // Same UI-thread routing as the progress event, with the id list passed as the Invoke
            // argument.
            if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)//用于解决win弹出线程访问界面状态条异常的问题
            {
                FireCheckFinishedDel pcd = new FireCheckFinishedDel(this.FireCheckFinished);
                ToolBox.Tool.ToolServer.InvokeLabel.Invoke(pcd, itemIdList);
            }
            else
            {
                this.FireCheckFinished(itemIdList);
            }
        }



        #region ICheckService成员

        public void StopCheck()
        {
            // Only clears the flag, so the worker stops at its next check, after the item it is
            // on.
            this._inExc = false;
        }

        public IList<int> GetItemIdListByTaskId(int taskId)
        {
           return _itemValidCheckDao.GetItemIdListByTaskId(taskId);
        }

        #endregion


        #region 公共方法

        //get platform id by product id
        private Int32 GetSysIdByItemId(Int32 itemId)
        {
            Int32 sysId = 0;
            // For an id with no row, GetItem yields a blank Sp_item, so the result is that blank
            // entity's Sysid.
            ComModule.DbEntity.Sp_item item = _itemValidCheckDao.GetItem(itemId);
            if (item == null)
            {
                return sysId;
            }
            else
            {
                return item.Sysid;
            }
        }

        #endregion




    }
}
