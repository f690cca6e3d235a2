/*
 * Resends shipping details for a batch of orders on a background thread and reports the result for
 * each order. UpdateLogisticsInfo resets the counters and the result list, then starts
 * UpdateLogistics. For each order, UpdateLogistics finds the shop and calls Update to send a
 * resend request through the Taobao API. On success it saves the order through the DAO, and it
 * raises progress after each order. The finished event comes from UpdateProgressChanged once every
 * order is counted, from the loop after Stop clears _isRun, or from the catch block after an
 * exception. Events go through ToolServer.InvokeLabel when InvokeRequired is true.
 */
namespace jalrero.OrderPrint.Service
{
    using jalrero.OrderPrint.DbEntity;
    using jalrero.OrderPrint.IDao;
    using jalrero.OrderPrint.IService;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Top.Api.Request;
    using Top.Api.Response;

    public class BatchUpdateLogisticsInfoService : IBatchUpdateLogisticsInfoService, IServiceBase
    {
        /// <summary>
        /// Counts orders handled so far. UpdateProgressChanged compares it with _totalCount to get
        /// the remaining count and to decide when the run is finished.
        /// </summary>
        private int _curIndex;
        private IBatchUpdateLogisticsInfoDao _dao;
        private int _failCount;
        /// <summary>
        /// UpdateLogisticsInfo sets this and Stop clears it; the loop checks it before each order.
        /// </summary>
        private bool _isRun;
        private int _successCount;
        private int _totalCount;

        public event UpdateItemProgressChanged UpdateItemProgressChanged;

        public event UpdateItemFinished UpdateItemFinished;

        /// <summary>
        /// Read before asking ToolServer.ShopData for an order's shop.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        /// <summary>
        /// This list is replaced at the start of each run, so each run's finished event carries
        /// only that run's results.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();

        public BatchUpdateLogisticsInfoService(IBatchUpdateLogisticsInfoDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// Returns at once, and the orders are processed on a background thread. The list must not
        /// be null, because Count is read here before the thread starts.
        /// </summary>
        public void UpdateLogisticsInfo(IList<Bill_order> orderlist)
        {
            this._curIndex = 0;
            this._successCount = 0;
            this._failCount = 0;
            this.listSendState = new List<SendItemStateEntity>();
            this._isRun = true;
            this._totalCount = orderlist.Count;
            new Thread(new ParameterizedThreadStart(this.UpdateLogistics)) { IsBackground = true }.Start(orderlist);
        }

        private void UpdateLogistics(object orderlist)
        {
            try
            {
                IList<Bill_order> list = orderlist as IList<Bill_order>;
                // A null or empty list skips the loop, so no progress or finished event is raised
                // for the run.
                if ((list != null) && (list.Count >= 1))
                {
                    Sys_shop shopById = null;
                    SendItemStateEntity item = null;
                    foreach (Bill_order bill_order in list)
                    {
                        // Stop takes effect only between orders; the finished event then carries
                        // the results recorded so far.
                        if (!this._isRun)
                        {
                            this.FireUpdateFinishedSafe(this.listSendState);
                            return;
                        }
                        else
                        {
                            item = new SendItemStateEntity();
                            item.orderId = bill_order.Id;
                            item.Success = true;
                            if (this.dicIdAndShop.ContainsKey(bill_order.Shopid))
                            {
                                shopById = this.dicIdAndShop[bill_order.Shopid];
                            }
                            else
                            {
                                shopById = ToolServer.ShopData.GetShopById(bill_order.Shopid);
                            }
                            // A shop that cannot be found counts as a failure, and the loop moves
                            // on.
                            if (shopById == null)
                            {
                                Log.WriteLog("获取用户失败(shopId=" + bill_order.Shopid + ")");
                                this._failCount++;
                                this._curIndex++;
                                item.Success = false;
                                item.Errors = "获取网店数据失败";
                                this.listSendState.Add(item);
                                this.FireProgressChangedSafe();
                            }
                            else
                            {
                                string empty = string.Empty;
                                // Update returns an empty string on success and error text
                                // otherwise. The order is saved only on success, after Update may
                                // have set its Logisticscompany name.
                                empty = this.Update(shopById, bill_order);
                                if (empty.Length > 0)
                                {
                                    item.Success = false;
                                }
                                else
                                {
                                    this._dao.Update(bill_order);
                                }
                                item.Errors = empty;
                                if (item.Success)
                                {
                                    this._successCount++;
                                }
                                else
                                {
                                    this._failCount++;
                                }
                                // The index is increased before the progress call, so the last
                                // order brings it to _totalCount and triggers the finished event.
                                this._curIndex++;
                                this.listSendState.Add(item);
                                this.FireProgressChangedSafe();
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception stops the rest of the batch; it is logged and the partial results
                // are reported as finished.
                Log.WriteLog(exception.Message);
                this.FireUpdateFinishedSafe(this.listSendState);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Builds a consign-resend request, with the order's logistics number as OutSid and its
        /// order code, converted to a long, as Tid. Every order goes through this Taobao call
        /// whatever the shop's Sysid. The company code comes from mapping the stored company id to
        /// the shop's platform. If there is no mapping, the code is "OTHER" and the order's company
        /// name stays unchanged.
        /// </summary>
        private string Update(Sys_shop shop, Bill_order order)
        {
            string str = string.Empty;
            LogisticsConsignResendRequest request = new LogisticsConsignResendRequest();
            request.OutSid = order.Logisticsno;
            request.Tid = new long?(DataConvert.ToLong(order.Ordercode));
            Sys_sysShipCompany company = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            string str2 = string.Empty;
            if (company == null)
            {
                str2 = "OTHER";
            }
            else
            {
                str2 = company.Value;
                order.Logisticscompany = company.Name;
            }
            request.CompanyCode = str2;
            LogisticsConsignResendResponse response = ToolServer.Taobao.WuliuNew.LogisticsConsignResend(request, shop.Id);
            // No response gives a request-failed text. A response without Shipping, or with
            // Shipping.IsSuccess false, gives ErrMsg plus a resend-failed suffix. Only a
            // successful Shipping leaves the result empty.
            if (response != null)
            {
                if (response.Shipping != null)
                {
                    if (!response.Shipping.IsSuccess)
                    {
                        str = response.ErrMsg + " 重新发货失败！";
                    }
                }
                else
                {
                    str = response.ErrMsg + " 重新发货失败！";
                }
            }
            else
            {
                str = "重新发货请求失败！";
            }
            return str;
        }

        /// <summary>
        /// Example: 10 orders with 6 successes and 1 failure give _curIndex 7 and 3 remaining; the
        /// finished event follows once _curIndex reaches 10.
        /// </summary>
        private void UpdateProgressChanged()
        {
            if (this.UpdateItemProgressChanged != null)
            {
                this.UpdateItemProgressChanged(this._curIndex, "共 " + this._totalCount.ToString() + " 条订单待重新发货,成功" + this._successCount.ToString() + "条,失败" + this._failCount.ToString() + "条，剩余 " + (this._totalCount - this._curIndex).ToString() + "条!");
            }
            if (this._curIndex >= this._totalCount)
            {
                this.FireUpdateFinishedSafe(this.listSendState);
            }
        }

        /// <summary>
        /// Runs UpdateProgressChanged through InvokeLabel.Invoke when InvokeRequired is true, and
        /// otherwise runs it in place.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                UpdateItemProgressChangedDel method = new UpdateItemProgressChangedDel(this.UpdateProgressChanged);
                ToolServer.InvokeLabel.Invoke(method);
            }
            else
            {
                this.UpdateProgressChanged();
            }
        }

        /// <summary>
        /// Uses the same marshalling for the finished event and passes the result list as the one
        /// Invoke argument.
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                UpdateItemFinishedDel method = new UpdateItemFinishedDel(this.UpdateFinished);
                ToolServer.InvokeLabel.Invoke(method, new object[] { listSendState });
            }
            else
            {
                this.UpdateFinished(listSendState);
            }
        }

        private void UpdateFinished(List<SendItemStateEntity> listSendState)
        {
            if (this.UpdateItemFinished != null)
            {
                this.UpdateItemFinished(listSendState);
            }
        }

        public void Stop()
        {
            this._isRun = false;
        }

        private delegate void UpdateItemFinishedDel(List<SendItemStateEntity> updateStateEntity);

        private delegate void UpdateItemProgressChangedDel();
    }
}
