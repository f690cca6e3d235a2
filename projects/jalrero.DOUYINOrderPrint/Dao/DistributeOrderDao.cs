/*
 * Works with the remote order service for supplier and distribution tasks and copies the outcome
 * into local Bill_order rows. GetSupplierList pages through bound suppliers and turns each one
 * into a name/value bean holding the supplier shop id. DistributeOrder and CancleDistributeOrder
 * both walk a dictionary of orders grouped by shop id and send them to the service in batches of
 * up to 100. They record per-order failures in the caller's dicError, keyed by order code, and
 * update the distribution state of the orders the service accepted. Both return false only when an
 * exception escapes their loops.
 */
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.Enum;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Preference;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using JALDATRO.Request.IOP;
using JALDATRO.Response.IOP;


namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 代发订单数据
    /// </summary>
    public class DistributeOrderDao : CommonBaseDao, IDistributeOrderDao
    {

        /// <summary>
        /// 获取厂商列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Bean> GetSupplierList(int shopId)
        {
            // Declared outside the try so that suppliers gathered from earlier pages are still
            // returned if a later call throws.
            IList<Bean> list = new List<Bean>();
            try
            {
                IopSellerSupplierListRequest request = new IopSellerSupplierListRequest();

				// Paging starts at page 0 with a fixed size of 100, which the stop test further
				// down relies on.
				request.page = 0;
				request.page_size = 100;
				request.bind_status = new List<int> { 2 };

                var result = ToolServer.MELLEDOR.Order.IopSellerSupplierList(request, shopId);

                // Keeps fetching while the latest response carries a supplier list. A null
                // response, or one without data, ends the loop.
                while (result != null && result.data!=null && result.data.supplierShopList !=null)
                {
                    IList<IopSellerSupplierInfo> supplierInfoList = result.data.supplierShopList;
                    if (result.data.supplierShopList.Count == 0)
                    {
                        break;
                    }
                    foreach (var supplierInfo in supplierInfoList)
                    {
                        Bean bean = new Bean();
                        bean.Name = supplierInfo.supplier_shop_name;
                        bean.Value = DataConvert.ToString(supplierInfo.supplier_shop_id);
                        list.Add(bean);
                    }
                    // Stops after a response whose reported page_size field is below 100.
                    // Otherwise it asks for the next page, so pages 0, 1, 2 and so on are fetched
                    // until one comes back empty or short.
                    if (result.data.page_size < 100)
                    {
                        break;
                    }
                    request.page = request.page + 1;
                    result = ToolServer.MELLEDOR.Order.IopSellerSupplierList(request, shopId);
                }
                // Logs only a non-null response that lacks data or its list, because a null result
                // has no body. A loop that ended through break still has data and list set, so
                // nothing is logged.
                if (result != null && (result.data == null || result.data.supplierShopList == null))
                {
                    Log.WriteLog("调用厂商列表接口报错，" + result.Body);
                }

                
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取厂商列表报错，" + ex);
            }
            return list;
        }

        /// <summary>
        /// 分配代发订单
        /// </summary>
        /// <param name="dicOrder"></param>
        /// <param name="dicError"></param>
        /// <returns></returns>
        public bool DistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError)
        {
            try
            {
                foreach (var shopId in dicOrder.Keys)
                {
                    // Counts the orders seen for this shop so that the last, partial batch can be
                    // detected.
                    int index = 0;
                    
                    List<DistributeOrder> distributeOrderList = new List<DistributeOrder>();
                    List<Bill_order> orderList = dicOrder[shopId];
                    foreach (var order in orderList)
                    {
                        index++;
                        DistributeOrder distributeOrder = new DistributeOrder();
                        distributeOrder.distr_order_id = order.Ordercode;
                        distributeOrder.supplier_shop_id = order.SupplierShopId;

                        distributeOrderList.Add(distributeOrder);

                        // Sends a batch after every 100 queued orders or at the shop's last order.
                        // For 250 orders the calls go out at 100, 200 and 250, carrying 100, 100
                        // and 50 orders.
                        if (distributeOrderList.Count % 100 == 0 || index == orderList.Count)
                        {
                                IopSellerDistributeRequest request = new IopSellerDistributeRequest();
                                request.distribute_order_list = distributeOrderList;
                                var result = ToolServer.MELLEDOR.Order.IopSellerDistribute(request, shopId);

                                // When the call fails as a whole, every order in the batch is
                                // recorded as an error, but only if a response object came back. A
                                // null result adds nothing to dicError.
                                if (result == null || result.data ==null || result.data.distributeOrderList ==null)
                                {
                                    if (result != null)
                                    {
                                        Log.WriteLog("调用分配代发订单接口报错，" + result.Body);
                                        foreach (var distrOrder in distributeOrderList)
                                        {
                                            // Dictionary.Add throws on a key that is already
                                            // present, for example the same order code under two
                                            // shops or a dicError filled earlier. That exception
                                            // reaches the outer catch, which logs it and returns
                                            // false without handling the remaining batches.
                                            dicError.Add(distrOrder.distr_order_id, "调用分配代发订单接口报错");
                                        }
                                    }
                                }
                                else
                                {
                                    IList<DistributeOrderReuslt> distrOrderList = result.data.distributeOrderList;
                                    
                                    if (distrOrderList.Count > 0)
                                    {
                                        foreach (var distrOrder in distrOrderList)
                                        {
                                            // A non-zero err_no marks a per-order rejection, and
                                            // its message is kept. Zero means the order was
                                            // accepted, and the matching local order is then found
                                            // by its order code.
                                            if (distrOrder.err_no != 0)
                                            {
                                                dicError.Add(distrOrder.distr_order_id, distrOrder.message);
                                            }
                                            else
                                            {
                                                Bill_order order1 = orderList.Find(p => p.Ordercode == distrOrder.distr_order_id);
                                                if (order1 != null)
                                                {
                                                    // The accepted order is given the Success
                                                    // distribution state and written back by key. Its
                                                    // SupplierShopId is the value that was read from the
                                                    // order when the batch was built.
                                                    order1.Appraisestate = DataConvert.ToInt(DistrStateEnum.Success);

                                                    Session.UpdateByKey<Bill_order>(order1);
                                                }
                                            }
                                        }
                                    }
                                }
                            // Empties the list after each call so the next batch starts fresh. The
                            // same list object is reused across all batches of a shop.
                            distributeOrderList.Clear();
                        }
                        
                    }
                }

                return true;
            }
            catch (Exception ex2)
            {
                Log.WriteLog("分配代发订单报错，" + ex2);
                return false;
            }
        }

        /// <summary>
        /// 取消分配代发订单
        /// </summary>
        /// <param name="dicOrder"></param>
        /// <param name="dicError"></param>
        /// <returns></returns>
        public bool CancleDistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError)
        {
            try
            {
                foreach (var shopId in dicOrder.Keys)
                {
                    int index = 0;

                    // Holds the order codes of the current batch. Batches are cut with the same
                    // 100-or-last-order rule as in DistributeOrder.
                    List<string> ordercodeList = new List<string>();
                    List<Bill_order> orderList = dicOrder[shopId];
                    foreach (var order in orderList)
                    {
                        index++;
                        ordercodeList.Add(order.Ordercode);
                        if (ordercodeList.Count % 100 == 0 || index == orderList.Count)
                        {
                                IopSellerCancleDistributeRequest request = new IopSellerCancleDistributeRequest();
                                request.distr_order_ids = ordercodeList;
                                var result = ToolServer.MELLEDOR.Order.IopSellerCancleDistribute(request, shopId);
                                //判断接口是否返回错误信息
                                if (result == null || result.data == null)
                                {
                                    if (result != null)
                                    {
                                        Log.WriteLog("调用取消分配代发订单接口报错，" + result.Body);

                                        string message = "调用取消分配代发订单接口报错";
                                        // When the whole call fails, the response's own message is
                                        // used in place of the fixed text if it has one.
                                        if (!string.IsNullOrEmpty(result.message))
                                        {
                                            message = result.message;
                                        }
                                        foreach (var distrOrder in ordercodeList)
                                        {
                                            dicError.Add(distrOrder, message);
                                        }
                                    }
                                }
                                else
                                {
                                    // fail_distr_order_ids maps each rejected order code to its
                                    // reason, and each pair is copied into dicError unchanged.
                                    if (result.data.fail_distr_order_ids != null && result.data.fail_distr_order_ids.Count > 0)
                                    {
                                        Log.WriteLog("取消分配失败，" + result.Body);
                                        Dictionary<string, string> fail_distr_order_ids = result.data.fail_distr_order_ids;
                                        foreach (var distrOrder in fail_distr_order_ids.Keys)
                                        {
                                            dicError.Add(distrOrder, fail_distr_order_ids[distrOrder]);
                                        }
                                    }
                                    //如果存在成功数据，则需要更新订单表中的状态为0
                                    if (result.data.succ_distr_order_ids != null && result.data.succ_distr_order_ids.Count > 0)
                                    {
                                        // Successful codes are matched back to this shop's local
                                        // orders. Each match is reset to the None distribution
                                        // state, with its supplier id set to 0 and its supplier
                                        // name emptied, so the order no longer points at a
                                        // supplier.
                                        foreach (var id in result.data.succ_distr_order_ids)
                                        {
                                            Bill_order order1 = orderList.Find(p => p.Ordercode == id);
                                            if (order1 != null)
                                            {
                                                order1.Appraisestate = DataConvert.ToInt(DistrStateEnum.None);
                                                order1.SupplierShopId = 0;
                                                order1.SupplierShopName = string.Empty;
                                                Session.UpdateByKey<Bill_order>(order1);
                                            }
                                        }
                                    }

                                }
                                ordercodeList.Clear();
                        }
                        
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a duplicate key in dicError, ends processing for all
                // shops and returns false. Updates made in earlier batches are not undone here.
                Log.WriteLog("取消分配代发订单报错，" + ex);
                return false;
            }
        } 
    }
}
