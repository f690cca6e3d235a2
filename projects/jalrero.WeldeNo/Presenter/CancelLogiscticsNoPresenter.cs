/*
 * Cancels an electronic waybill number for an order and clears it from local records.
 * CancelPrintedOrder builds the cancel request from three parts: the trade id from package
 * settings, the company code from the order's logistics company, and the seller id from the shop
 * record or the config cache. It returns an empty string on success or a message on failure.
 * Cancel runs that call first. Only on success does it remove the number from the order's stored
 * number list and clear the logistics fields of every order carrying it. Other presenters are
 * resolved lazily through ObjectGetter.
 */
using System;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.DbEntity.Enum;
using jalrero.WeldeNo.View;

using Top.Api.Request;
using Top.Api.Response;
using jalrero.WeldeNo.IView;

namespace jalrero.WeldeNo.Presenter
{
    public class CancelLogiscticsNoPresenter : ICancelLogiscticsNoPresenter
    {
        #region 成员变量
        /// <summary>
        /// Public backing fields for the lazy properties below. The property setters replace the
        /// instance, and a null field makes the getter build or resolve a new one.
        /// </summary>
        public CancelLogiscticsNoView _cancelLogiscticsNoView;
        public LogisticsNoCountView _logisticsNoCountView;

        public IOrdersPrintPresenter _ordersPrintPresenter;
        public IOrderListPresenter _orderListPresenter;
        public IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        #endregion

        #region 构造函数
        public CancelLogiscticsNoPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService)
        {
            this._ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
        }
        #endregion

        #region ICancelLogiscticsNoPresenter Members


        public CancelLogiscticsNoView CancelLogiscticsNoView
        {
            get
            {
                if (_cancelLogiscticsNoView == null)
                {
                    // The cancel dialog is wired to this presenter when created; the count dialog
                    // is created without one.
                    _cancelLogiscticsNoView = new CancelLogiscticsNoView();
                    _cancelLogiscticsNoView.Presenter = this;
                }
                return _cancelLogiscticsNoView;
            }
            set { _cancelLogiscticsNoView = value; }
        }

        public LogisticsNoCountView LogisticsNoCountView
        {
            get
            {
                if (_logisticsNoCountView == null)
                {
                    _logisticsNoCountView = new LogisticsNoCountView();
                }
                return _logisticsNoCountView;
            }
            set { _logisticsNoCountView = value; }
        }

        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }

        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get
            {
                if (_shipTmpAndLogisticNoPresenter == null)
                {
                    _shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return _shipTmpAndLogisticNoPresenter;
            }
        }


        public void Start(Bill_LogisticsNoCount count)
        {
            // The dialog is loaded with the chosen number-count record before it opens modally.
            CancelLogiscticsNoView.InitialData(count);
            CancelLogiscticsNoView.ShowDialog();
        }

        public void CancelLogiscticsNo(Bill_order order, string logisticsNo)
        {
            // An empty result from Cancel means success, which is shown through the same message
            // call and closes the dialog. Any other text is shown as the error and the dialog
            // stays open.
            string ret = Cancel(order, logisticsNo);
            if (string.IsNullOrEmpty(ret))
            {
                CancelLogiscticsNoView.ShowErrorMsg("取消电子面单号成功");
                CancelLogiscticsNoView.CloseView();
            }
            else
                CancelLogiscticsNoView.ShowErrorMsg(ret);
        }

        public IList<Bill_LogisticsNoCount> GetLogisticsNoCountList()
        {
            return _ordersPrintLogisticsSingleService.GetLogisticsNoCountList();
        }

        /// <summary>
        /// 取消面单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public string Cancel(Bill_order order, string logisticsNo)
        {
            string ret = string.Empty;
            // Local records are touched only when the platform call succeeds. Otherwise the error
            // is returned with a trailing semicolon, so a failure never yields an empty string.
            string erret = CancelPrintedOrder(order, logisticsNo);
            if (string.IsNullOrEmpty(erret))
            {

                // 清除总揽面单
                Bill_LogisticsNoCount logCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(order.Ordercode);
                if (logCount != null)
                {
                    string tmpLogNo = string.Empty;
                    // Every occurrence of the number text is removed, then empty pieces between
                    // commas are dropped. For example, "A,B,C" minus B becomes "A,,C" and then
                    // "A,C"; a list of just "B" becomes an empty string.
                    logCount.LogisticsNo = logCount.LogisticsNo.Replace(logisticsNo, "");
                    if (logCount.LogisticsNo.Contains(","))
                    {
                        string[] tt = logCount.LogisticsNo.Split(',');
                        foreach (string s in tt)
                        {
                            if (string.IsNullOrEmpty(s))
                                continue;
                            tmpLogNo += s + ",";
                        }
                        logCount.LogisticsNo = tmpLogNo.Trim(',');
                    }
                    // The record is saved back with a new modified time even when the list ends up
                    // empty.
                    logCount.Modifytime = DateTime.Now;
                    _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logCount);
                }

                //清除和发货单相关联的物流公司和物流单号
                IList<Bill_order> orderList = GetOrdersByNo(logisticsNo);
                if (orderList != null && orderList.Count > 0)
                {
                    // Every order found under the number has its number and company cleared and
                    // IsPackage reset to 0, and all of them are passed on together in one update.
                    IList<Bill_order> list = new List<Bill_order>();
                    foreach (Bill_order o in orderList)
                    {
                        o.Logisticsno = "";
                        o.Logisticscompany = "";
                        o.IsPackage = 0;
                        list.Add(o);
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(list);
                }
            }
            else
            {
                ret += (erret + ";");
            }

            return ret;
        }

        public string CancelPrintedOrder(Bill_order order, string wayBillCodes)
        {
            string ret = string.Empty;
            string ids = string.Empty;

            // For a packaged order, the package id is read first under the key ordercode_number,
            // then under the order code alone. A missing or zero value falls back to the plain
            // order code.
            if (order.IsPackage == 1)
            {
                int packageId = 0;
                string tmps = ToolServer.ConfigData.GetUserConfig("AppConfig", "Package", order.Ordercode + "_" + wayBillCodes, "");
                if (!string.IsNullOrEmpty(tmps))
                {
                    packageId = DataConvert.ToInt(tmps);
                }

                if (packageId == 0)
                {
                    tmps = ToolServer.ConfigData.GetUserConfig("AppConfig", "Package", order.Ordercode, "");
                    if (!string.IsNullOrEmpty(tmps))
                    {
                        packageId = DataConvert.ToInt(tmps);
                    }
                }

                if (packageId == 0)
                {
                    ids += "[\"" + order.Ordercode + "\"]";
                }
                else
                {
                    // With a package id, the single trade id gets E000 and the id appended: order
                    // 123 with package 2 gives ["123E0002"]. Otherwise it is ["123"].
                    ids += "[\"" + order.Ordercode + "E000" + packageId.ToString() + "\"]";
                }
            }
            else
            {
                ids += ("[\"" + order.Ordercode + "\"]");
            }

            // 如果id为0 数据刚刚下载  
            if (order.Logisticscompanyid == 0)
            {
                // The company is resolved by sys id 1 and the stored company name. The found id is
                // written onto the passed order before the company code is derived from it.
                Sys_shipCompany sc = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(1, order.Logisticscompany);
                if (sc != null)
                    order.Logisticscompanyid = sc.Id;
            }
            string companyCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);

            string userId = string.Empty;
            // The seller id comes from the record of the shop the order was printed with;
            // GetUserId is asked only when that text is empty.
            userId = ToolServer.ShopData.GetShopById(order.PrintedShopId).UserId.ToString();
            if (string.IsNullOrEmpty(userId))
            {
                // 从淘宝上获取用户
                userId = GetUserId(order.PrintedShopId);
            }

            // Both the request and the call use PrintedShopId, so the cancel is sent for the shop
            // that printed the waybill.
            WlbWaybillICancelRequest req = new WlbWaybillICancelRequest();
            // waybill_code is written as a quoted, escaped JSON string from the plain number.
            req.WaybillApplyCancelRequest = "{\"cp_code\":\"" + companyCode + "\",\"real_user_id\":\"" + userId + "\",\"trade_order_list\":" + ids + ",\"waybill_code\":\"" + JsonEscape(wayBillCodes) + "\"}";
            WlbWaybillICancelResponse res = ToolServer.Taobao.WuliuNew.WlbWaybillICancel(req, order.PrintedShopId);
            // A null response returns a failure message.
            if (res != null)
            {
                //失败时响应报文有错误提示，成功时无错误提示
                if (string.IsNullOrEmpty(res.ErrMsg))
                {
                    // With no ErrMsg, a false CancelResult is a failure, and a true one leaves ret
                    // empty, which callers read as success.
                    if (!res.CancelResult)
                    {
                        ret = "取消电子面单：" + wayBillCodes + "失败";
                    }
                }
                else
                {
                    // A platform error logs the sub-error along with the company code and number,
                    // and returns the sub-error message to the caller.
                    Log.WriteLog("取消电子面单号接口错误：" + res.SubErrMsg);
                    Log.WriteLog("取消电子面单号接口返回为空物流公司：" + companyCode + "电子面单号:" + wayBillCodes);
                    ret = "取消电子面单：" + wayBillCodes + "错误，原因：" + res.SubErrMsg;
                }
            }
            else
            {
                ret = "取消电子面单：" + wayBillCodes + "失败";
            }
            return ret;
        }

        private static string JsonEscape(string s)
        {
            if (s == null) return string.Empty;
            // Backslashes are doubled before quotes are escaped; the other order would double the
            // backslashes just added for the quotes. A null input becomes an empty string.
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        public string GetUserId(int shopID)
        {
            // The seller id is cached in user config under user_id_ plus the shop id. The platform
            // is asked only on a cache miss, and only a response without ErrMsg is stored. A null
            // or failed response returns an empty string.
            string user_id = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID.ToString(), "");
            if (string.IsNullOrEmpty(user_id)) // 若配置文件中没有存储user_id 获取user_id存放到配置文件中
            {
                UserSellerGetRequest req = new UserSellerGetRequest();
                req.Fields = "user_id";
                UserSellerGetResponse rsp = ToolServer.Taobao.UserSellerGet(req, shopID);
                if (rsp != null)
                {
                    if (!string.IsNullOrEmpty(rsp.ErrMsg))
                    {
                        Log.WriteLog("获取卖家用户信息错误：" + rsp.ErrMsg);
                    }
                    else
                    {
                        user_id = rsp.User.UserId.ToString();
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID.ToString(), user_id);
                    }
                }
            }

            return user_id;
        }

        public Bill_order GetOrder(string orderCode)
        {
            // Both lookups are delegated to the order list presenter.
            return OrderListPresenter.GetOrderByOrderCode(orderCode);
        }

        public IList<Bill_order> GetOrdersByNo(string logisticsNo)
        {
            return OrderListPresenter.GetOrderByLogisticNo(logisticsNo);
        }



        #endregion
    }
}
