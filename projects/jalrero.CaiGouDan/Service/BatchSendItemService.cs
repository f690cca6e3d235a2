// BatchSendItemService: sends a purchase order back to the marketplace (the offline send with the purchase order's id, the chosen courier and
// waybill number) and marks it sent in the tool's database; no part of this tool holds it, written after the Taobao tool's send (parts 136, 004).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.CaiGouDan.Service
{
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        /// <summary>
        /// 快递公司（名称与物流公司代码）
        /// </summary>
        public IList<Bean> GetShipCompanies()
        {
            return ToolServer.BaseData.GetShipCompanyList().Select(c => new Bean { Name = c.Name, Value = c.Code }).ToList();
        }

        /// <summary>
        /// 发货：成功返回空串，否则返回原因
        /// </summary>
        public string SendItem(Bill_order order, string companyCode, string outSid)
        {
            if (order.State != (int)OrderStateGetter.GetStoredState(OrderStateEnum.WaitForBuyerAccepte))
            {
                return "采购单" + order.Ordercode + "不是等待发货的采购单";
            }
            LogisticsOfflineSendRequest request = new LogisticsOfflineSendRequest { Tid = order.FenxiaoId, CompanyCode = companyCode, OutSid = outSid };
            LogisticsOfflineSendResponse response = ToolServer.Taobao.Trade.SendOffline(request, order.Shopid);
            if (response == null || response.IsError)
            {
                return "采购单" + order.Ordercode + "发货失败：" + (response == null ? "请求失败" : response.SubErrMsg ?? response.ErrMsg);
            }
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyList().FirstOrDefault(c => c.Code == companyCode);
            new Renrafen.DataUtil.Session(DbTypeEnum.SQLSERVER, CommonData.ConnString).ExecuteNonQuery(
                "update bill_order set state = {0}, logisticsno = {1}, logisticscompany = {2}, deliverytime = {3} where id = {4}",
                OrderStateGetter.GetStoredState(OrderStateEnum.WaitForSellerSend), outSid, company == null ? companyCode : company.Name, DateTime.Now, order.Id);
            return string.Empty;
        }
    }
}
