// NewDYDDWaybillAndPrintPresenter: the Douyin factory (厂家代发) e-waybill calls that the DYDDORDER tool's OrdersPrintPresenter makes (no part holds it);
// written after NewMELLEDORWaybillCodeGetPresenter with only the members its callers use: a number for each order (iop.waybillGet), its cancel
// (iop.waybillCancel), both through the JALDATRO client (ToolServer.DYXDCJDD) with the order's shop, the numbers kept on the orders in the database.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using JALDATRO.Request.IOP;
using JALDATRO.Response.IOP;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 抖音厂家代发电子面单：取号、取消、取号后保存
    /// </summary>
    public class NewDYDDWaybillAndPrintPresenter
    {
        private IOrderPrintByCaiNiaoService _caiNiaoService;

        public IOrderPrintByCaiNiaoService CaiNiaoService
        {
            get
            {
                if (_caiNiaoService == null)
                {
                    _caiNiaoService = new OrderPrintByCaiNiaoService(new OrderPrintByCaiNiaoDao());
                }
                return _caiNiaoService;
            }
        }

        /// <summary>
        /// 取消电子面单，返回空串表示成功，否则为提示信息
        /// </summary>
        public string CancelDYDDWaybill(string waybillCode, int logisticsCompanyId, int shopId, int printShopId, string buyerCustom1)
        {
            try
            {
                Sys_shop shop = ShopData.GetShopById(printShopId != 0 ? printShopId : shopId) ?? ShopData.GetShopById(shopId);
                if (shop == null)
                {
                    return "运单号：" + waybillCode + "未获取到取号店铺信息";
                }
                IopWaybillCancelRequest request = new IopWaybillCancelRequest
                {
                    user_id = DataConvert.ToLong(shop.Appkey),
                    company_code = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(logisticsCompanyId),
                    track_no = waybillCode
                };
                IopWaybillCancelResponse response = DYXDCJDD.Order.IopWaybillCancel(request, shop.Id);
                if (response == null || response.data == null || !response.data.return_result)
                {
                    Log.WriteLog("取消电子面单失败，返回结果：" + (response == null ? "" : response.Body));
                    return "取消电子面单：" + waybillCode + "失败，原因：" + (response == null ? "" : response.message);
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 为一个订单取新的电子面单号；失败时 ErrorMsg 带原因
        /// </summary>
        public Bill_orders DYDDNewWaybillGet(Bill_orders order, int sysId)
        {
            string error = GetWaybill(new List<Bill_orders> { order }, order.Logisticscompanyid);
            order.ErrorMsg = error;
            return order;
        }

        /// <summary>
        /// 取号（没有单号的订单或要新单号时）并保存到订单；打印由打印组件完成
        /// </summary>
        public void DYDDWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, DZMDEnum dzmdEnum, PrintToolEnum printTool,
            Sys_shipTemplate currentShipTemplate, string printerName, int leftOffSet, int topOffSet, bool isOnlyGet, bool isPrint, bool isSplit, bool isGetNew,
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> orderItemSplitDic)
        {
            string errors = string.Empty;
            foreach (IList<Bill_orders> orders in dicPrintNoAndOrderList.Values)
            {
                List<Bill_orders> toGet = orders.Where(o => isGetNew || string.IsNullOrEmpty(o.Logisticsno)).ToList();
                if (toGet.Count > 0)
                {
                    errors += GetWaybill(toGet, currentShipTemplate.Shipcompanyid);
                }
                CaiNiaoService.UpdateOrderLogisticNo(sysId, orders.Where(o => !string.IsNullOrEmpty(o.Logisticsno)).ToList());
            }
            if (!string.IsNullOrEmpty(errors))
            {
                XtraMessageBox.Show(errors);
            }
        }

        /// <summary>
        /// 按订单的店铺取号，单号写回订单；返回出错信息
        /// </summary>
        private string GetWaybill(IList<Bill_orders> orders, int logisticsCompanyId)
        {
            string errors = string.Empty;
            string companyCode = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(logisticsCompanyId);
            foreach (IGrouping<int, Bill_orders> shopOrders in orders.GroupBy(o => o.Shopid))
            {
                Sys_shop shop = ShopData.GetShopById(shopOrders.Key);
                if (shop == null)
                {
                    errors += "订单" + shopOrders.First().Ordercode + "未找到店铺；";
                    continue;
                }
                IopWaybillGetRequest request = new IopWaybillGetRequest
                {
                    sender = new IOPSenderInfo { contact = new IOPContact { name = shop.Name }, address = new IOPAddress() },
                    order_infolists = new List<IOPWaybillGet>
                    {
                        new IOPWaybillGet
                        {
                            user_id = DataConvert.ToLong(shop.Appkey),
                            company_code = companyCode,
                            order_infos = shopOrders.Select(o => new IopWaybillOrderInfo { distr_order_id = o.Ordercode }).ToList()
                        }
                    }
                };
                IopWaybillGetResponse response = DYXDCJDD.Order.IopWaybillGet(request, shop.Id);
                if (response == null || response.data == null)
                {
                    errors += "取号失败：" + (response == null ? "" : response.message) + "；";
                    continue;
                }
                foreach (IOPEbill_Infos info in response.data.ebill_infos ?? new List<IOPEbill_Infos>())
                {
                    foreach (Bill_orders order in shopOrders.Where(o => o.Ordercode == info.distr_order_id))
                    {
                        order.Logisticsno = info.track_no;
                        order.Logisticscompanyid = logisticsCompanyId;
                        order.ShortAddress = info.sort_code;
                        order.PrintedShopId = shop.Id;
                    }
                }
                foreach (IOPErr_Infos err in response.data.err_infos ?? new List<IOPErr_Infos>())
                {
                    errors += "订单" + err.distr_order_id + "取号失败：" + err.err_msg + "；";
                }
            }
            return errors;
        }
    }
}
