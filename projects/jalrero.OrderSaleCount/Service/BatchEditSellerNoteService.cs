/*
 * Loads orders with a product-name summary per order, and runs a background batch update that
 * writes orders through the DAO and reports progress through two events. Update splits the list by
 * index parity and starts up to two background threads running UpdateRemark. Each thread
 * increments a shared counter under a static lock and raises progress, and the progress raiser
 * also raises the finished event once the counter reaches the total. Stop clears a flag that the
 * workers check before each order. When called from a worker, events are raised through
 * ToolServer.InvokeLabel so handlers run on the thread owning that object.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// ÅúÁ¿ÐÞ¸Ä¶©µ¥ÈÏ¸öÅúÄ£¿éµÄ·þÎñ²ã
    /// </summary>
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService
    {
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        /// <summary>
        /// Counts the orders processed by all workers together. It is only incremented inside the
        /// lock on _lockobj.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Run flag: Update sets it, Stop clears it, and each worker reads it before every order.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Number of orders in the current Update call. The progress text and the finish check
        /// compare _curIndex against it.
        /// </summary>
        private int _totalCount;
        private IList<Bill_orderProduct> billOrderProductsList;
        private string productName = "";

        /// <summary>
        /// ÅúÁ¿ÐÞ¸Ä¶©µ¥ÈÏ¸öÅúÄ£¿éµÄ·þÎñ²ãµÄ¹¹Ôìº¯Êý
        /// </summary>
        /// <param name="batchEditSellerNoteDao">ÅúÁ¿ÐÞ¸Ä¶©µ¥ÈÏ¸öÅúÄ£¿éµÄ·ÃÎÊ²ã</param>
        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            this._batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        /// <summary>
        /// »ñÈ¡¶©µ¥±í
        /// </summary>
        /// <param name="orderCode">¶©µ¥id</param>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }
            // A null or an empty order list returns null and leaves dicInfo empty.
            if (billOrders == null || billOrders.Count < 1)
            {
                return null;
            }
            foreach (Bill_order item in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(item.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (Bill_orderProduct insideItem in billOrderProductsList)
                        {
                            productName += insideItem.Productname + " ;";
                        }
                    }
                    // For a single product the name is used as it is, except that TrimEnd strips
                    // any semicolons it ends with.
                    dicInfo[item.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[item.Id] = "";
                }
            }
            return billOrders;
        }
        /// <summary>
        /// »ñÈ¡¶©µ¥±í
        /// </summary>
        /// <param name="orderCode">¶©µ¥id</param>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // Plain pass-through, without the logging and summaries of the overload above, so DAO
            // exceptions reach the caller.
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }
        /// <summary>
        /// ÐÞ¸Ä
        /// </summary>
        /// <param name="billOrdersList">ÐèÒªÐÞ¸ÄµÄ¶©µ¥</param>
        public void Update(IList<Bill_order> billOrdersList)
        {
            // The counter is reset before the empty check, so even an empty call starts from zero.
            this._curIndex = 0;
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                // Nothing to update: the finished event is raised at once and no thread starts.
                FireUpdateFinishedSafe();
                return;
            }
            IList<Bill_order> singleOrders = new List<Bill_order>();
            IList<Bill_order> doubleOrders = new List<Bill_order>();
            // Example: 5 orders put indices 0, 2 and 4 in singleOrders and indices 1 and 3 in
            // doubleOrders, giving two workers with 3 and 2 orders.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    singleOrders.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    doubleOrders.Add(billOrdersList[i]);
                }
            }
            // Set before the threads start, so the first progress report already sees the right
            // total.
            this._totalCount = billOrdersList.Count;
            this._inExc = true;
            if (singleOrders.Count > 0)
            {
                // Background threads do not keep the process alive. Each thread receives its own
                // list as the start parameter.
                new Thread(UpdateRemark) { IsBackground = true }.Start(singleOrders);
            }
            if (doubleOrders.Count > 0)
            {
                new Thread(UpdateRemark) { IsBackground = true }.Start(doubleOrders);
            }
        }
        /// <summary>
        /// Í£Ö¹
        /// </summary>
        public void Stop()
        {
            // Workers see this before their next order, so the order being written still
            // completes. The worker loop then returns without raising UpdateFinished.
            this._inExc = false;
        }

        #region -- Event --

        private CheckProgressChanged _checkProgressChanged;

        /// <summary>
        /// ½ø¶ÈÐÞ¸Ä
        /// </summary>
        public event CheckProgressChanged CheckProgressChanged
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // don't lose handlers while the delegate is being recombined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._checkProgressChanged = (CheckProgressChanged)Delegate.Combine(this._checkProgressChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._checkProgressChanged = (CheckProgressChanged)Delegate.Remove(this._checkProgressChanged, value);
            }
        }
        private UpdateDataFinished _updateFinished;

        /// <summary>
        /// Èë¿â½áÊø
        /// </summary>
        public event UpdateDataFinished UpdateFinished
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._updateFinished = (UpdateDataFinished)Delegate.Combine(this._updateFinished, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._updateFinished = (UpdateDataFinished)Delegate.Remove(this._updateFinished, value);
            }
        }

        #endregion

        #region Nested type: FireProgressChangedDel

        /// <summary>
        /// Parameterless delegate used to pass FireProgressChanged to InvokeLabel.Invoke.
        /// </summary>
        private delegate void FireProgressChangedDel();

        #endregion

        #region Nested type: FireUpdateFinishedDel

        /// <summary>
        /// Parameterless delegate used to pass FireUpdateFinished to InvokeLabel.Invoke.
        /// </summary>
        private delegate void FireUpdateFinishedDel();

        #endregion

        /// <summary>
        /// Static, so this one lock is shared by every instance, not just the two workers of one
        /// Update.
        /// </summary>
        private static readonly object _lockobj = new object();
        private void UpdateRemark(object billOrder)
        {
            try
            {
                // The thread start parameter arrives as object and is cast back. Anything that is
                // not an order list is handled like an empty one and raises the finished event.
                IList<Bill_order> orders = billOrder as IList<Bill_order>;
                if (orders == null || orders.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }

                for (int i = 0; i < orders.Count; i++)
                {
                    // Checked before each order, so Stop takes effect between DAO updates.
                    if (!this._inExc)
                    {
                        return;
                    }
                    try
                    {
                        _batchEditSellerNoteDao.Update(orders[i]);
                    }
                    catch (Exception ex)
                    {

                        // A failed update is logged and still counted below, so the counter can
                        // reach the total and the finished event still fires.
                        Log.WriteLog("修改订单" + orders[i].Id + "失败:" + ex);
                    }
                    // The increment and the progress raise happen together under the lock, so each
                    // report carries a distinct count and only one worker can be the one that
                    // brings the count up to the total.
                    lock (_lockobj)
                    {
                        this._curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改订单失败:" + ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
        public bool UploadRemark(Bill_order billOrder)
        {
            return true;
        }


        /// <summary>
        /// Maps a note type id to a color name: 1 RED, 2 YELLOW, 3 GREEN, 4 BLUE, 5 PINK. Any other
        /// value, including 0 or a negative, gives an empty string.
        /// </summary>
        private string GetdealNoteType(int typeId)
        {
            switch (typeId)
            {
                case 1:
                    return "RED";
                case 2:
                    return "YELLOW";
                case 3:
                    return "GREEN";
                case 4:
                    return "BLUE";
                case 5:
                    return "PINK";
                default:
                    return "";
            }
            
        }
        private void FireProgressChanged()
        {
            if (_checkProgressChanged != null)
            {
                // Reports (_curIndex, text). Example: with a total of 5 and 3 done, the text shows
                // 5, 3 and 2 remaining.
                this._checkProgressChanged(this._curIndex, "共 " + this._totalCount + " 条订单,已修改 " + this._curIndex + " 条，剩余 " + (this._totalCount - this._curIndex) + "条!");
            }
            // The finish check lives here, so finishing follows the last increment. With two
            // workers, the one whose increment makes the count equal the total raises it.
            if (this._curIndex >= this._totalCount)
            {
                this.FireUpdateFinishedSafe();
            }
        }

        private void FireProgressChangedSafe()
        {
            // On a worker thread the raise is marshalled through InvokeLabel.Invoke; on the owning
            // thread it runs directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel method = new FireProgressChangedDel(this.FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(method);
                return;
            }
            this.FireProgressChanged();
        }

        private void FireUpdateFinished()
        {
            if (_updateFinished != null)
            {
                // The finished text gives the total and the number processed, and that number
                // includes orders whose DAO update failed.
                this._updateFinished(this._curIndex, "共 " + this._totalCount + " 条订单,已修改 " + this._curIndex + " 条");
            }
        }

        private void FireUpdateFinishedSafe()
        {
            // Same marshalling as FireProgressChangedSafe, so this works from the worker threads
            // and from Update on the caller's thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel method = new FireUpdateFinishedDel(this.FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(method);
                return;
            }
            this.FireUpdateFinished();
        }
    }
}
