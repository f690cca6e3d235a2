/*
 * Sends buyers' address-change decisions for orders to the platform's AddressConfirm call and then
 * applies the outcome locally. The ChangeAddress overloads reset the shared error list and
 * wait-handle list and run the params overload behind a progress bar. That overload groups orders
 * by shop, and for each shop UpdateAddress spreads the orders over up to five background threads
 * running SaveOrder, which record failed order codes in the static errororder list. Once every
 * thread has set its ManualResetEvent, approved orders that did not fail take their new receiver
 * fields, all orders are saved, their bill_RefundMsg rows are updated, and failed orders can be
 * dropped from the caller's list. The shop field is read by the worker threads, so one shop's
 * threads must finish before the next shop is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

using JALDATRO.Request;
using Newtonsoft.Json;
namespace jalrero.DOUYINOrderPrint.Service
{
    public class BacthAddressConfirmService : IBacthAddressConfirmService
    {
        private IOrderListDao _dao;
        private IBacthAddressConfirmDao _ConfirmDao;
        /// <summary>
        /// Static, so every instance shares it, and worker threads add to it concurrently; writes
        /// go through orderlock, and each ChangeAddress call replaces it with an empty list before
        /// any thread starts.
        /// </summary>
        private static List<string> errororder = new List<string>();
        private static object orderlock=new object();
        /// <summary>
        /// One handle per worker thread; it is never cleared between shops, so later waits also
        /// cover handles that are already set, which return at once.
        /// </summary>
        private List<System.Threading.EventWaitHandle> _waits;
        /// <summary>
        /// Current shop for the batch being confirmed; SaveOrder reads shop.Id on the worker
        /// threads, so it must not change while those threads run.
        /// </summary>
        private Sys_shop shop;
        public BacthAddressConfirmService(IOrderListDao dao, IBacthAddressConfirmDao ConfirmDao)
        {
            _dao = dao;
            _ConfirmDao = ConfirmDao;
        }


        public void ChangeAddress(ref IList<Bill_order> Orderlist, ref IList<Bill_order> ChangeOrder)
        {
            ChangeAddress(ref Orderlist, ref ChangeOrder, true);
        }

        /// <summary>
        /// Despite the ref parameters, both lists are only read or changed in place; the references
        /// themselves are never reassigned.
        /// </summary>
        public void ChangeAddress(ref IList<Bill_order> Orderlist, ref IList<Bill_order> ChangeOrder,bool IsRemoveOrder)
        {
            errororder = new List<string>();
            _waits = new List<System.Threading.EventWaitHandle>();
            shop = null;
            // Packs the three arguments into an object array, which the params overload below
            // unpacks by position, so their order here must match obj[0], obj[1] and obj[2] there.
            ExcuteUseProgessBar.Excute("正在更新订单数据", new ExcuteDelegate(ChangeAddress), new object[] { Orderlist, ChangeOrder,IsRemoveOrder});
        }

        public bill_RefundMsg GetMsgByOrderCode(string ordercode, string Type)
        {
            return _ConfirmDao.GetMsgByOrderCode(ordercode,Type);
        }

        public bill_RefundMsg GetMsgByOrderCode(string ordercode)
        {
            return _ConfirmDao.GetMsgByOrderCode(ordercode);
        }

        public bill_RefundMsg GetMsgByWhere(string wheresql, object[] parms)
        {
            return _ConfirmDao.GetMsgByWhere(wheresql, parms);
        }

        /// <summary>
        /// Expects exactly three items: the full order list, the orders to change and the remove
        /// flag; a missing item or a non-bool third item throws while unpacking.
        /// </summary>
        public object ChangeAddress(params object[] obj)
        {
            

            IList<Bill_order> Orderlist = obj[0] as IList<jalrero.DOUYINOrderPrint.DbEntity.Bill_order>;
            IList<Bill_order> ChangeOrder = obj[1] as IList<jalrero.DOUYINOrderPrint.DbEntity.Bill_order>;
             bool IsRemoveOrder= (bool)obj[2];
           
            // Groups the changed orders by Shopid so each group is confirmed with that shop's
            // credentials; for example, orders from shops 3, 7 and 3 give two groups, one of them
            // with two orders.
            Dictionary<int, IList<Bill_order>> dic = new Dictionary<int, IList<Bill_order>>();
            foreach (Bill_order o in ChangeOrder)
            {
                if (!dic.ContainsKey(o.Shopid))
                {
                    dic.Add(o.Shopid, new List<Bill_order>());
                }
                o.IsChangeAddress = true;
                dic[o.Shopid].Add(o);
            }

            foreach (KeyValuePair<int, IList<Bill_order>> kv in dic)
            {
                // If no shop is found for the id, that group is never sent and its orders never
                // enter errororder, so the later loop still treats them as successful.
                shop = ToolServer.ShopData.GetShopById(kv.Key);
                if (shop != null)
                {
                    UpdateAddress(kv.Value);
                    // Blocks until all threads started so far have set their handles, so
                    // errororder is complete and shop can be reassigned before the next group.
                    if (_waits.Count > 0)
                    {
                        WaitAllThreadListClose(_waits);
                    }
                }
            }

            IList<Bill_order> UpdateBill = new List<Bill_order>();
            IList<Bill_order> remove = new List<Bill_order>();
            foreach (Bill_order o in ChangeOrder)
            {
                // Only orders marked "0" (agree) whose confirmation did not fail take the new
                // district, street, and the optional new name and phone; rejected or failed orders
                // keep their old receiver data.
                if (o.Approved == "0" && !errororder.Contains(o.Ordercode))
                {
                    o.Receiverdistrict = o.NewReceiverdistrict;
                    o.Receiverdistrictid = o.NewReceiverdistrictid;
                    o.Receiverstreetaddress = o.NewReceiverstreetaddress;
                    if (!string.IsNullOrEmpty(o.NewName))
                    {
                        o.Receivername = o.NewName;
                    }
                    if (!string.IsNullOrEmpty(o.Newtel))
                    {
                        o.Receivermobile = o.Newtel;
                        o.Receiverphone = o.Newtel;
                    }
                    }
                // Every changed order is marked IsTrade = 3 and saved, whether or not its
                // confirmation succeeded.
                o.IsTrade = 3;
                UpdateBill.Add(o);
            }
            if (UpdateBill.Count > 0)
            {
                this._dao.SaveListOrderDetail(UpdateBill);
                List<string> sqllist = new List<string>();
                foreach (Bill_order _billOrder in UpdateBill)
                {
                    // Single quotes in the values are doubled so they stay inside the SQL string
                    // literals; a null Approved or Ordercode becomes an empty string.
                    sqllist.Add(string.Format(" update bill_RefundMsg  set  IsTrade=1, Approved='{0}' where ordercode='{1}'and Type=3 ", (_billOrder.Approved ?? "").Replace("'", "''"), (_billOrder.Ordercode ?? "").Replace("'", "''")));
                }
                if (sqllist.Count > 0)
                {
                    // Runs all the refund-message updates as one list in a single transaction
                    // call.
                    this._dao.TransactionExecuteNonQuery(sqllist,false);
                }

            }
            // Removes failed orders only from the caller's full list; ChangeOrder itself keeps
            // them.
            if (IsRemoveOrder)
            {
                foreach (Bill_order o in ChangeOrder)
                {
                    if (errororder.Contains(o.Ordercode))
                    {
                        remove.Add(o);
                    }
                }
                foreach (Bill_order r in remove)
                {
                    Orderlist.Remove(r);
                }
            }
            return true;
        }

        public void UpdateAddress(IList<Bill_order> listorder)
        {
            // Splits the orders into at most five lists, one thread each, so a shop's orders are
            // confirmed five at a time at most.
            IList<IList<Bill_order>> lists = SplitList<Bill_order>(listorder, 5);
            foreach (IList<Bill_order> l in lists)
            {
                if (l.Count > 0)
                {
                    Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>> pairs = new Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>>();
                    // Starts unsignalled; SaveOrder sets it in its finally block, and
                    // WaitAllThreadListClose waits on it.
                    System.Threading.EventWaitHandle handle = new System.Threading.ManualResetEvent(false);
                    _waits.Add(handle);
                    System.Threading.Thread thd = new System.Threading.Thread(SaveOrder);
                    thd.IsBackground = true;
                    pairs.Add(handle, l);
                    thd.Start(pairs);
                }
            }
        }

        public void SaveOrder(object para)
        {
            // The dictionary built in UpdateAddress holds exactly one pair: the thread's wait
            // handle and its share of orders.
            Dictionary<System.Threading.EventWaitHandle,IList<Bill_order>> dic=(Dictionary<System.Threading.EventWaitHandle,IList<Bill_order>>)para;

            foreach (KeyValuePair<System.Threading.EventWaitHandle,IList<Bill_order>> kv in dic)
            { IList<Bill_order> orders = kv.Value;
                // Counts orders fully handled, so on an exception Skip(done) begins at the order
                // that threw.
                int done = 0;

                try
                {
                    foreach (Bill_order od in orders)//订单号
                    {
                        JALDATRO.Request.AddressConfirmRequest request = new JALDATRO.Request.AddressConfirmRequest();
                        request.Is_Approved = od.Approved; //订单地址修改请求确认 0同意 1不同意
                        // Every "A" is removed from the order code to form the platform order id.
                        request.OrderId = od.Ordercode.Replace("A", "");
                        JALDATRO.Response.AddressConfirmResponse wangdtResponse = ToolServer.MELLEDOR.Order.AddressConfirm(request, shop.Id);

                        if (wangdtResponse != null)
                        {
                            // Any code other than "0" counts as failure, and a null response is
                            // treated the same way; both add the order code once under the lock.
                            if (wangdtResponse.Code != "0")
                            {
                                Renrafen.CommonUtil.Log.WriteLog("买家地址变更确认接口调用失败!" + wangdtResponse.Body);
                                lock (orderlock)
                                {
                                     if (!errororder.Contains(od.Ordercode))
                                     {
                                        errororder.Add(od.Ordercode);
                                     }
                                }
                            }
                        }
                        else
                        {
                            Renrafen.CommonUtil.Log.WriteLog("买家地址变更确认接口调用失败!body为空!");
                            lock (orderlock)
                            {
                                if (!errororder.Contains(od.Ordercode))
                                {
                                    errororder.Add(od.Ordercode);
                                }
                            }
                        }
                        done++;
                    }

                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("调用地址确认接口失败,原因："+ex.ToString());
                    // The failing order and the ones after it were not confirmed: they are kept as errors.
                    lock (orderlock)
                    {
                        // The order that threw and all orders after it in this thread's list are
                        // marked failed, so they keep their old address and can be removed later.
                        foreach (Bill_order od in orders.Skip(done))
                        {
                            if (!errororder.Contains(od.Ordercode))
                            {
                                errororder.Add(od.Ordercode);
                            }
                        }
                    }
                }
                finally
                { 
                    // Sets the handle in finally so the waiting ChangeAddress is released even
                    // after an exception.
                    kv.Key.Set();
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }

        public IList<bill_RefundMsg> GetListMsgByWhere(string wheresql, object[] parms)
        {
            return _ConfirmDao.GetListMsgByWhere(wheresql, parms);
        }

        /// <summary>
        /// Deals items out in round-robin order rather than in consecutive chunks; for example, 7
        /// items with num 5 give [0,5], [1,6], [2], [3], [4].
        /// </summary>
        public IList<IList<T>> SplitList<T>(IList<T> list, int num)
        {
            if (num <= 0)
            {
                // A zero or negative num returns the whole list as a single part.
                return new List<IList<T>>() { list };
            }
            int count = num;
            // With fewer items than num, only list.Count parts are made; the index never passes
            // the last part because each item fills the next one. An empty list gives no parts.
            if (num > list.Count)
            {
                count = list.Count;
            }
            IList<IList<T>> lists = new List<IList<T>>();
            for (int i = 0; i < count; i++)
            {
                lists.Add(new List<T>());
            }
            int index = 0;
            foreach (T t in list)
            {
                lists[index].Add(t);
                index++;
                if (index >= num)
                {
                    index = 0;
                }
            }
            return lists;
        }

        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so larger lists are waited on in groups
        /// of 64.
        /// </summary>
        private void WaitAllThreadListClose(List<System.Threading.EventWaitHandle> waits)
        {
            Dictionary<int, List<System.Threading.EventWaitHandle>> waitDic = new Dictionary<int, List<System.Threading.EventWaitHandle>>();
            if (waits != null && waits.Count > 0)
            {
                // For example, 130 handles give two full groups of 64 and a surplus of 2 in a
                // third group; 40 handles take the single-call branch below.
                if ((waits.Count / 64) > 0)
                {
                    int listCount = waits.Count / 64;
                    int surplus = 0;
                    for (int i = 0; i < listCount; i++)
                    {
                        List<System.Threading.EventWaitHandle> waitList = new List<System.Threading.EventWaitHandle>();
                        int x = 0;
                        for (int k = i * 64; k < (i + 1) * 64; k++)
                        {
                            waitList.Add(waits[k]);
                            x++;
                        }
                        waitDic.Add(i, waitList);
                    }
                    if ((waits.Count % 64) > 0)
                    {
                        surplus = waits.Count - listCount * 64;
                    }
                    if (surplus > 0)
                    {

                        List<System.Threading.EventWaitHandle> waitList = new List<System.Threading.EventWaitHandle>();
                        int x = 0;
                        for (int i = 0; i < surplus; i++)
                        {
                            waitList.Add(waits[listCount * 64 + i]);
                            x++;
                        }
                        // The key only needs to differ from the full-group keys 0 to listCount-1;
                        // groups are waited on one after another in any order.
                        waitDic.Add(listCount + 1, waitList);
                    }
                    foreach (KeyValuePair<int, List<System.Threading.EventWaitHandle>> kv in waitDic)
                    {
                        if (kv.Value.Count > 0)
                        {
                            System.Threading.EventWaitHandle[] waitobjects = kv.Value.ToArray();
                            System.Threading.EventWaitHandle.WaitAll(waitobjects);
                        }
                    }
                }
                else
                {
                    System.Threading.EventWaitHandle[] waitobjects = waits.ToArray();
                    System.Threading.EventWaitHandle.WaitAll(waitobjects);
                }
            }
        }
    }
}
