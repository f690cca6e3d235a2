/*
 * Deletes a batch of shop items by online key on a worker thread and reports progress to
 * subscribers. Start hands the key list to DeleteItem on a new thread. For each key, DeleteItem
 * looks up the stored item, asks the platform picked by its Sysid to delete it or mark it for
 * deletion, and removes the local record on success. Each notification goes through a ThreadSafe
 * wrapper that invokes it on the thread owning ToolServer.InvokeLabel when required. The loop,
 * Stop and the end event share the _inExc flag, and deleteItemEndViewEntity carries the running
 * success and fail counts that the progress text reads.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.BatchDelete.IService;
using jalrero.BatchDelete.IDao;
using System.Runtime.CompilerServices;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Renrafen.CommonUtil;
using Top.Api.Response;
using Open.Paipai.Request;
using Open.Paipai.Response;
using jalrero.BatchDelete.Common.DbEntity;
namespace jalrero.BatchDelete.Service
{
    public class DeleteItemService : IDeleteItemService, IServiceBase
    {
        /// <summary>
        /// True while a batch loop runs. DeleteItem sets it, and Stop or the end event clears it,
        /// which makes the loop return before its next key.
        /// </summary>
        private bool _inExc = false;
        private IShopItemDao _shopItemDao;

        public DeleteItemService(IShopItemDao shopItemDao)
        {
            _shopItemDao = shopItemDao;
        }

        #region 事件处理

        private ProgressChangedEventHandler _ProgressChanged;
        // 从客户程序中订阅事件
        public event ProgressChangedEventHandler DeleteItemProgressChanged
        {
            // Synchronized on an instance accessor locks on this instance, so concurrent subscribe
            // and unsubscribe calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _ProgressChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _ProgressChanged -= value;
            }
        }

        private DeleteItemEndEventHandler _DeleteItemEnd;
        public event DeleteItemEndEventHandler DeleteItemEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _DeleteItemEnd += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _DeleteItemEnd -= value;
            }
        }

        private InitalDeleteItemEventHandler _InitalDeleteItemEventHanlder;
        public event InitalDeleteItemEventHandler InitalDeleteItemEventHanlder
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _InitalDeleteItemEventHanlder += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _InitalDeleteItemEventHanlder -= value;
            }
        }
        private DeleteItemEndSingleEventHandler _DeleteItemEndSingleEventHandler;
        public event DeleteItemEndSingleEventHandler DeleteItemEndSingleEventHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _DeleteItemEndSingleEventHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _DeleteItemEndSingleEventHandler -= value;
            }
        }
        #endregion

        /// <summary>
        /// Replaced at the start of each DeleteItem run and updated after every key, so after the
        /// end event it holds that run's final success and fail counts.
        /// </summary>
        public DeleteItemEndViewEntity deleteItemEndViewEntity
        {
            get;
            set;
        }

        private void FireDeleteItemEndSingle(string onlinekey)
        {
            if (_DeleteItemEndSingleEventHandler != null)
            {
                _DeleteItemEndSingleEventHandler(onlinekey);
            }
        }

        /// <summary>
        /// If the caller is not on the thread that owns ToolServer.InvokeLabel, the raise is
        /// marshalled there through Invoke with the key as its single argument; otherwise handlers
        /// run directly. The other ThreadSafe methods below follow the same pattern.
        /// </summary>
        private void FireDeleteItemEndSingleThreadSafe(string onlinekey)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDeleteItemEndSingle fpimDel = new FireDeleteItemEndSingle(FireDeleteItemEndSingle);
                ToolServer.InvokeLabel.Invoke(fpimDel, new object[] { onlinekey });
            }
            else
            {
                FireDeleteItemEndSingle(onlinekey);
            }
            return;
        }

        private void FireDeleteItemEnd()
        {
            if (_DeleteItemEnd != null)
            {
                _DeleteItemEnd();
            }
        }

        private void FireDeleteItemEndThreadSafe()
        {
            // Cleared before raising, so handlers of the end event already see no batch running.
            this._inExc = false;
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDeleteItemEndDel fpimDel = new FireDeleteItemEndDel(FireDeleteItemEnd);
                ToolServer.InvokeLabel.Invoke(fpimDel);
            }
            else
            {
                FireDeleteItemEnd();
            }
            return;
        }

        private void FireDeleteItemProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (_ProgressChanged != null)
            {
                _ProgressChanged(viewEntity);
            }
        }

        private void FireDeleteItemProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fpimDel = new FireProgressChangedDel(FireDeleteItemProgressChanged);
                ToolServer.InvokeLabel.Invoke(fpimDel, new object[] { viewEntity });
            }
            else
            {
                FireDeleteItemProgressChanged(viewEntity);
            }
            return;
        }

        private void InitalDeleteItemThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                InitalDeleteItemDel fpimDel = new InitalDeleteItemDel(InitalDeleteItem);
                ToolServer.InvokeLabel.Invoke(fpimDel, new object[] { viewEntity });
            }
            else
            {
                InitalDeleteItem(viewEntity);
            }
            return;
        }

        /// <summary>
        /// Public entry to the initialisation event; DeleteItem reaches it through
        /// InitalDeleteItemThreadSafe with MaxValue set to the key count and CurValue 0.
        /// </summary>
        public void InitalDeleteItem(ProgressBarViewEntity viewEntity)
        {
            if (_InitalDeleteItemEventHanlder != null)
            {
                _InitalDeleteItemEventHanlder(viewEntity);
            }
        }

        /// <summary>
        /// Only lowers the flag. The running loop notices it at its next key and returns, so the
        /// key being processed is finished first, and this path raises no end event.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        public void Start(IList<string> onlinekeys)
        {
            // DeleteItem takes an object because ParameterizedThreadStart passes its argument as
            // object; the list is handed over unchanged.
            Thread th = new Thread(new ParameterizedThreadStart(DeleteItem));
            th.Start(onlinekeys);
        }

        public void DeleteItem(object onlinekeys)
        {
            try
            {
                // The "as" cast accepts only a List<string>. Any other IList yields null, the
                // Count call then throws, and the catch logs it and raises the end event.
                IList<string> onlinekeyList = onlinekeys as List<string>;
                this._inExc = true;
                int failCount = 0;
                int succCount = 0;
                int total = 0;
                total = onlinekeyList.Count;
                // Must be created before SetTaskAndProgressInfo, which reads its counts for the
                // progress text.
                deleteItemEndViewEntity = new DeleteItemEndViewEntity();
                ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                viewEntity.MaxValue = total;
                viewEntity.CurValue = 0;
                SetTaskAndProgressInfo(ref viewEntity);
                InitalDeleteItemThreadSafe(viewEntity);
                Thread.Sleep(1000);
                FireDeleteItemProgressChangedThreadSafe(viewEntity);
                for (int i = 0; i < onlinekeyList.Count; i++)
                {
                    if (!_inExc)
                    {
                        return;
                    }
                    // If the lookup yields null, the Sysid read throws and the catch ends the
                    // batch.
                    var item = _shopItemDao.GetShopItemByOnlinekey(onlinekeyList[i].ToString());
                    // Sysid picks the platform: 1 sends a delete to Taobao, and 2 sets the Paipai
                    // item state to IS_PRE_DELETE. Any other value is counted as neither success
                    // nor failure, yet still advances the progress.
                    if (item.Sysid == 1)
                    {
                        ItemDeleteRequest deleteItem = new ItemDeleteRequest();
                        // The online key is converted to the numeric NumIid the Taobao request
                        // needs.
                        deleteItem.NumIid = DataConvert.ToLong(onlinekeyList[i].ToString());
                        var response = ToolServer.Taobao.Item.Delete(deleteItem, item.Shopid);
                        // A null response or any non-empty SubErrMsg counts as a failure.
                        if (response == null || !string.IsNullOrEmpty(response.SubErrMsg))
                        {
                            failCount++;
                            string errMsg = response == null ? null : response.SubErrMsg;
                            string msg = errMsg + "，NumIid为" + onlinekeyList[i].ToString();
                            // For this one error text the item is treated as gone on the platform,
                            // so its local record is still removed and the single-item event
                            // raised, though it stays counted as a failure.
                            if (errMsg == "该商品已被删除")
                            {
                                _shopItemDao.DeleteItem(onlinekeyList[i].ToString());
                                // 触发事件
                                FireDeleteItemEndSingleThreadSafe(onlinekeyList[i].ToString());
                            }
                            Log.WriteLog(msg);
                        }
                        else
                        {
                            succCount++;
                            _shopItemDao.DeleteItem(onlinekeyList[i].ToString());
                            // 触发事件
                            FireDeleteItemEndSingleThreadSafe(onlinekeyList[i].ToString());
                        }
                    }
                    else if (item.Sysid == 2)
                    {
                        EditItemStateDTO edit = new EditItemStateDTO();
                        edit.ItemCode = onlinekeyList[i].ToString();
                        edit.ItemState = "IS_PRE_DELETE";

                        UploadEditItemStateRequest request = new UploadEditItemStateRequest(edit);
                        var response = ToolServer.Paipai.Item.UploadEditItemState(request, item.Shopid);
                        // Unlike the Taobao branch, every Paipai error leaves the local record in
                        // place.
                        if (response == null || !string.IsNullOrEmpty(response.ErrMsg))
                        {
                            failCount++;
                            string errMsg = response == null ? null : response.ErrMsg;
                            string msg = errMsg + "，ItemCode为" + onlinekeyList[i].ToString();
                            Log.WriteLog(msg);
                        }
                        else
                        {
                            succCount++;
                            _shopItemDao.DeleteItem(onlinekeyList[i].ToString());
                            // 触发事件
                            FireDeleteItemEndSingleThreadSafe(onlinekeyList[i].ToString());
                        }
                    }
                    // A fresh entity per step keeps the one already passed to handlers unchanged.
                    // CurValue is i + 1, so after the last key it equals total.
                    viewEntity = new ProgressBarViewEntity();
                    viewEntity.MaxValue = total;
                    viewEntity.CurValue = i + 1;
                    // Counts are stored before SetTaskAndProgressInfo so the text shows this
                    // step's result.
                    deleteItemEndViewEntity.SuccessCount = succCount;
                    deleteItemEndViewEntity.FailCount = failCount;
                    SetTaskAndProgressInfo(ref viewEntity);
                    FireDeleteItemProgressChangedThreadSafe(viewEntity);
                }
                // Reached only when every key was processed; a return on Stop skips it.
                FireDeleteItemEndThreadSafe();
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                // Clears the flag so that a later Stop or Start is not left believing a batch is
                // running, then raises the end event so subscribers leave the running state.
                _inExc = false;
                FireDeleteItemEndThreadSafe();
            }
            finally
            {
                // When the method runs on the worker thread started by Start, InvokeRequired is
                // true and the thread aborts itself here, even after a normal finish. When it runs
                // on the label's own thread, nothing is aborted.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Builds the task and progress text from the entity and deleteItemEndViewEntity. For
        /// MaxValue 5, CurValue 2, 1 success and 1 failure, the remaining count reads 3, computed
        /// as 5 minus 2.
        /// </summary>
        private void SetTaskAndProgressInfo(ref ProgressBarViewEntity pBarViewEntity)
        {
            pBarViewEntity.TaskInfo = "正在删除商品,请稍候......";
            // A CurValue above MaxValue leaves the progress text empty rather than showing a
            // negative remainder.
            if (pBarViewEntity.MaxValue < pBarViewEntity.CurValue)
            {
                pBarViewEntity.ProgressInfo = "";
                return;
            }
            pBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(pBarViewEntity.MaxValue) + "条商品需删除,";
            pBarViewEntity.ProgressInfo += "已成功删除" + DataConvert.ToString(deleteItemEndViewEntity.SuccessCount) + "条,";
            pBarViewEntity.ProgressInfo += "失败" + DataConvert.ToString(deleteItemEndViewEntity.FailCount) + "条,";
            pBarViewEntity.ProgressInfo += "剩余" + DataConvert.ToString(pBarViewEntity.MaxValue - pBarViewEntity.CurValue) + "条待删除";
        }
    }
}
