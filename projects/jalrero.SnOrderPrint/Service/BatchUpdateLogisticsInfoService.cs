/*
 * Resends logistics details (tracking number and carrier) for a batch of orders on a background
 * thread, and reports per-order progress and a final result list to UI subscribers.
 * UpdateLogisticsInfo resets the counters and state list, then starts UpdateLogistics. That method
 * looks up each order's shop and calls Update to build and send the delivery-modify request. It
 * saves the order through the DAO only when no error text comes back. The worker and the UI share
 * the counters and the state list, and both events are marshalled through ToolServer.InvokeLabel.
 */
#region using
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System;
using Renrafen.CommonUtil;
using System.Threading;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
#endregion

namespace jalrero.SnOrderPrint.Service
{
    public class BatchUpdateLogisticsInfoService : IBatchUpdateLogisticsInfoService, IServiceBase
    {
        IBatchUpdateLogisticsInfoDao _dao;
        IOrderListService _Service;
        /// <summary>
        /// _curIndex counts the orders processed so far, whether they succeed or fail. _totalCount
        /// is fixed when the batch starts, and the remaining count in the progress text is the
        /// difference between the two.
        /// </summary>
        private int _curIndex, _totalCount,_successCount,_failCount;
        /// <summary>
        /// The state list is replaced at the start of each batch, so each batch reports only its
        /// own entries.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        /// <summary>
        /// Set true when a batch starts and cleared by Stop. The worker reads it only between
        /// orders, so an order that is already being sent finishes first.
        /// </summary>
        private bool _isRun;
        /// <summary>
        /// 网店集合
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();

        public BatchUpdateLogisticsInfoService(IBatchUpdateLogisticsInfoDao dao, IOrderListService orderlistService)
        {
            _dao = dao;
            _Service = orderlistService;
        }

        public void UpdateLogisticsInfo(IList<Bill_order> orderlist)
        {
            // The counters are reset here on the calling thread before the worker starts, so
            // progress text from an earlier batch does not carry over.
            _curIndex = 0;
            _successCount = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            _isRun = true;
            _totalCount = orderlist.Count;

            // A background thread does not keep the process alive. The order list goes in as the
            // start argument and is cast back in UpdateLogistics.
            Thread thread = new Thread(UpdateLogistics);
            thread.IsBackground = true;
            thread.Start(orderlist);
        }

        private void UpdateLogistics(object orderlist)
        {
            try
            {
                IList<Bill_order> billlist = orderlist as IList<Bill_order>;
                // An empty or wrongly typed list returns at once and raises neither event. The
                // finally block still runs.
                if (billlist == null || billlist.Count < 1)
                {
                    return;
                }
                Sys_shop _shop = null;
                SendItemStateEntity itementity = null;
                foreach (Bill_order _bill in billlist)
                {
                    // When stopped, the finished event fires with only the orders handled so far,
                    // and no further progress is reported.
                    if (!_isRun)
                    {
                        FireUpdateFinishedSafe(listSendState);
                        return;
                    }
                    itementity = new SendItemStateEntity();
                    itementity.orderId = _bill.Id;
                    itementity.Success = true;
                    // The shop comes from the cache when present. Otherwise it is fetched by id.
                    if (dicIdAndShop.ContainsKey(_bill.Shopid))
                    {
                        _shop = dicIdAndShop[_bill.Shopid];
                    }
                    else
                    {

                        _shop = ToolServer.ShopData.GetShopById(_bill.Shopid);

                    }
                    // A missing shop counts as a failure for that order and no request is sent.
                    // The loop then moves on to the next order.
                    if (_shop == null)
                    {
                        Log.WriteLog("获取用户失败(shopId=" + _bill.Shopid + ")");
                        _failCount++;
                        _curIndex++;
                        itementity.Success = false;
                        itementity.Errors = "获取网店数据失败";
                        listSendState.Add(itementity);
                        FireProgressChangedSafe();
                    }
                    else
                    {

                        string _errors = string.Empty;
                        _errors = Update(_shop,_bill);
                        // Update returns an empty string on success, so any text marks a failure.
                        // Only successful orders are saved through the DAO.
                        if (_errors.Length > 0)
                        {
                            itementity.Success = false;

                        }
                        else
                        {
                            this._dao.Update(_bill);
                        }
                        itementity.Errors = _errors;
                        if (itementity.Success)
                        {
                            _successCount++;
                        }
                        else
                        {
                            _failCount++;
                        }
                        _curIndex++;
                        listSendState.Add(itementity);
                        // Progress fires after each order. When _curIndex reaches _totalCount,
                        // UpdateProgressChanged also fires the finished event, which is how a
                        // normal run completes. For example, with 3 orders the third call sees 3
                        // >= 3 and reports finished.
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                FireUpdateFinishedSafe(listSendState);
            }
            finally
            {
                // The finally block aborts the worker thread whatever the outcome. An exception is
                // logged by message only, and the partial results are reported as finished.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Builds a delivery-modify request from the order's tracking number, its mapped carrier
        /// code and the online SKU keys of its products, then sends it for the order's shop. It
        /// returns an error text: empty on success, the platform error code when an error is
        /// reported, or a fixed message when no response comes back.
        /// </summary>
        private string Update(Sys_shop shop, Bill_order order)
        {
            string error = string.Empty;
            suning_api_sdk.BizRequest.CustomTransactionRequest.OrderdeliveryModifyRequest request = new suning_api_sdk.BizRequest.CustomTransactionRequest.OrderdeliveryModifyRequest();
            request.expressNo = order.Logisticsno; // 运单编号
            Sys_sysShipCompany ssc = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, 12);

            IList<Bill_orderProduct> orderlist = _Service.GetOrderProductListByOrderCode(order.Ordercode);

            string companyCode = string.Empty;
            // When no carrier mapping exists for the order's carrier id, a fixed fallback code is
            // sent instead.
            if (ssc == null)
            {
                companyCode = "Q00";
            }
            else
            {
                companyCode = ssc.Value;
            }
            request.expressCompanyCode = companyCode; // 快递公司代码
            request.orderCode = order.Ordercode; // 订单编号
            suning_api_sdk.Models.CustomTransactionModel.SendDetailRequest sendDetail = new suning_api_sdk.Models.CustomTransactionModel.SendDetailRequest();
            List<String> lstProductCodes = new List<string>();
            // Every product line of the order adds its Skuonlinekey, so the request covers all
            // products under that order code.
            foreach (Bill_orderProduct bop in orderlist)
            {
                lstProductCodes.Add(bop.Skuonlinekey);
            }
            sendDetail.productCode = lstProductCodes;
            request.sendDetail = sendDetail;
            suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryModifyResponse response = ToolServer.Suning.Order.OrderdeliveryModify(request, order.Shopid);
            if (response != null)
            {
                if (response.respError != null)
                {
                    error = response.respError.error_code;
                    Log.WriteLog("发货失败" + response.respError.error_code);
                }
            }
            else
            {
                error = "重新发货请求失败!";
                Log.WriteLog("重新发货请求失败!");
            }
            return error;
        }

        #region 创建重新发货进度通知事件

        public event UpdateItemProgressChanged UpdateItemProgressChanged;

        private delegate void UpdateItemProgressChangedDel();

        /// <summary>
        /// 处理 重新发货进度改变 事件
        /// </summary>
        private void UpdateProgressChanged()
        {

            if (UpdateItemProgressChanged != null)
            {
                // The first argument is the processed count. The message gives the total, success,
                // failure and remaining counts; for example, 10 orders with 3 succeeded and 1
                // failed after 4 shows 6 remaining.
                UpdateItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待重新发货,成功" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listSendState);
            }

        }


        /// <summary>
        /// 主线程更新事件通知
        /// </summary>
        private void FireProgressChangedSafe()
        {

            // Invoke blocks the worker until the UI thread has run the handler, so the counters a
            // handler reads match the order just processed.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                UpdateItemProgressChangedDel deleg = new UpdateItemProgressChangedDel(this.UpdateProgressChanged);
                ToolServer.InvokeLabel.Invoke(deleg);
            }
            else
            {
                //如果此代码已位于与 此控件关联的窗口句柄的图形用户界面对话线程上
                //  直接刷新
                this.UpdateProgressChanged();
            }
        }

        #endregion 创建重新发货进度通知事件



        #region 创建重新发货完成事件
        public event UpdateItemFinished UpdateItemFinished;
        private delegate void UpdateItemFinishedDel(List<SendItemStateEntity> updateStateEntity);

        /// <summary>
        /// 创建重新发货完成通知事件
        /// </summary> 
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            // From the worker thread the list travels through Invoke's argument array. Subscribers
            // receive the same list instance the worker has been filling.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                UpdateItemFinishedDel deleg = new UpdateItemFinishedDel(UpdateFinished);
                ToolServer.InvokeLabel.Invoke(deleg, new object[] { listSendState });
            }
            else
            {
                UpdateFinished(listSendState);
            }
        }

        /// <summary>
        /// 主线更新事件通知 
        /// </summary>
        /// <param name="listSendState">发货状态列表</param>
        private void UpdateFinished(List<SendItemStateEntity> listSendState)
        {

            if (UpdateItemFinished != null)
            {
                UpdateItemFinished(listSendState);
            }
        }

        #endregion 创建重新发货完成事件


        /// <summary>
        /// Only asks for a stop and does not wait for the worker. The finished event comes later,
        /// from the worker's next check before an order.
        /// </summary>
        public void Stop()
        {
            _isRun = false;
        }
    }
}
