/*
 * Sends one order's shipment to the remote order API and turns the reply into an error text, where
 * an empty string means success. The courier code comes from the system ship-company mapping, or,
 * failing that, from the base ship company. When the batch-send DAO is supplied, the order's extra
 * logistics numbers are attached as sub-packages. Send builds a single DeliveryParam, wraps it in
 * the request list and posts it with the shop id.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using jalrero.BRINERENOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using System.Text.RegularExpressions;
namespace jalrero.BRINERENOrderPrint.Service
{
    public class BRINERENApiService
    {
        private IService.IOrderListService _orderListService;
        /// <summary>
        /// Null when the one-argument constructor is used; Send then skips the sub-package step and
        /// sends only the order's main logistics number.
        /// </summary>
        private IBatchSendItemDao _batchSendItemDao;

        public BRINERENApiService(IService.IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// 带有快递单子单号同步
        /// </summary>
        /// <param name="orderListService"></param>
        /// <param name="batchSendItemDao"></param>
        public BRINERENApiService(IService.IOrderListService orderListService,IBatchSendItemDao batchSendItemDao)
        {
            _orderListService = orderListService;
            _batchSendItemDao = batchSendItemDao;
        }


        /// <summary>
        /// Public entry point; returns an empty string when the delivery is accepted, otherwise the
        /// first error text found by Send.
        /// </summary>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            return Send(shop, order);
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string Send(Sys_shop shop, Bill_order order)
        {

            BRINEREN.Api.Request.OrderDeliveryRequest request = new BRINEREN.Api.Request.OrderDeliveryRequest();
            BRINEREN.Api.Response.OrderDeliveryResponse response = null;

            // The system-specific mapping is tried first, and its Value becomes the courier code
            // sent to the API.
            Sys_sysShipCompany sysShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, SysHelper.CurrSysId);
            string dvStrcode = string.Empty, dvStrName = string.Empty;
            if (sysShipCompany == null)
            {
                // If neither lookup finds a company, both code and name stay empty and the request
                // still goes out with an empty courier code.
                Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(order.Logisticscompanyid);
                if (shipCompany != null)
                {
                    dvStrName = shipCompany.Name;
                    dvStrcode = shipCompany.Name;  //取名称 不取code
                }
            }
            else
            {
                dvStrcode = sysShipCompany.Value;
                dvStrName = sysShipCompany.Name;
            }

            #region 快递单子单订单同步处理

            IList<BRINEREN.Api.Request.DeliveryParam> listDelivery = new List<BRINEREN.Api.Request.DeliveryParam>();
            List<BRINEREN.Api.Request.Package> lPackage = new List<BRINEREN.Api.Request.Package>();

            if (_batchSendItemDao != null)
            {
                IList<Bill_orderProduct> productList = _batchSendItemDao.GetChlidOrderCode(order.Ordercode);

                //子订单物流单号
                string logisticNo = _batchSendItemDao.GetLogisticNo(order.Ordercode, order.Logisticsno);

                // Comma-separated list of numbers, for example "A,B,C" where the order's own
                // number is "A" gives sub-packages B and C; a value without a comma gives one
                // element and no sub-packages.
                string[] msg = Regex.Split(logisticNo, ",");

                // Sub-packages are built only when there is more than one number and exactly one
                // child product row.
                if (msg != null && msg.Length > 1 && productList.Count == 1)
                {
                    for (int i = 0; i < msg.Length; i++)
                    {
                        // The main number is skipped here because it is already sent as
                        // DeliveryNo.
                        if (msg[i] == order.Logisticsno) continue;

                        BRINEREN.Api.Request.Package package = new BRINEREN.Api.Request.Package();
                        package.deliveryComCode = dvStrcode;
                        package.deliveryNo = msg[i];
                        lPackage.Add(package);
                    }
                }

            }

            #endregion

            BRINEREN.Api.Request.DeliveryParam deliveryParam = new BRINEREN.Api.Request.DeliveryParam();
            deliveryParam.OrderId = order.Ordercode;
            // Sub-order ids are taken from the order's Buyercustom2 field.
            deliveryParam.SubOrderIds = order.Buyercustom2;

            // An empty list when no sub-packages were built.
            deliveryParam.SubPackage = lPackage;

            deliveryParam.DeliveryNo = order.Logisticsno;
            deliveryParam.DeliveryComCode = dvStrcode;
            // Type is always "0" here.
            deliveryParam.Type = "0";//现默认为本地发货，1为异地发货
            listDelivery.Add(deliveryParam);
            request.Param = listDelivery;
            response = ToolServer.BRINEREN.Order.OrderDeliver(request, shop.Id);
            // Result mapping: a null response or a non-zero Failed count with no notes gives the
            // fixed failure text. A non-zero ErrNo gives ErrMsg, and a non-zero Failed count with
            // notes gives only the first note. Every other case, including ErrNo 0 with null Data,
            // falls through to an empty string.
            if (response != null)
            {
                if (response.ErrNo == 0)
                {
                    if (response.Data != null)
                    {
                        BRINEREN.Api.Response.OrderDeliveryData data = response.Data;
                        if (data.Failed != 0)
                        {
                            IList<string> listOrder = data.Failed_Note;
                            if (listOrder != null && listOrder.Count > 0)
                            {
                                return listOrder[0];
                            }
                            else
                            {
                                return "发货请求失败";
                            }
                        }
                    }
                }
                else
                {
                    return response.ErrMsg;
                }
            }
            else
            {
                return "发货请求失败";
            }
            return string.Empty;
        }        
    }
}
