using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.Common.Enum;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.Common.BLL;
using Jalrero.OrderCommon.Common.Util;
using System.Threading;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Jalrero.API;
using Top.Api.Response;
using BeltaRel.Domain.Order;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using System.Net.Http.Headers;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Renrafen.ExportApi.Lib.Lib.DeliveryApi;
using Renrafen.ExportApi.Lib.Domain;
using RenrafenCommonUtil;
using RenrafenDataUtil.TaobaoCourierService.LogisticsOrder.Enum;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    /// <summary>
    /// Helpers that several waybill presenters share: courier code lookups, records, services and
    /// thread waits.
    /// </summary>
    public interface IPrintCommonPresenter : IPresenterBase
    {
        /// <summary>
        /// 获得第三方物流CP代码
        /// </summary>
        /// <param name="strContent"></param>
        /// <returns></returns>
        string GetConvertStr(string strContent);
        /// <summary>
        /// 获取bill订单
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="order"></param>
        /// <param name="shopID"></param>
        void GetBill(Bill_orders bill, Bill_orders order, int shopID);
        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="order"></param>
        /// <param name="sysId"></param>
        /// <param name="sourceFrom"></param>
        /// <param name="operationType"></param>
        void SaveWaybillCountRecord(Bill_orders order, int sysId, string sourceFrom, int operationType);
        /// <summary>
        /// 保存物流单记录
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="logisticCode"></param>
        /// <param name="logisticscompanyid"></param>
        /// <param name="sendName"></param>
        /// <param name="sendPhone"></param>
        /// <param name="sendPronvice"></param>
        /// <param name="sendCity"></param>
        /// <param name="sendArea"></param>
        /// <param name="sendAddess"></param>
        /// <param name="receiveName"></param>
        /// <param name="receivePhone"></param>
        /// <param name="receivePronvice"></param>
        /// <param name="receiveCity"></param>
        /// <param name="receiveArea"></param>
        /// <param name="receiveAddess"></param>
        /// <param name="orderCode"></param>
        /// <param name="shopId"></param>
        void SaveLogisticsNos(int sysId, string logisticCode, int logisticscompanyid, string sendName, string sendPhone, string sendPronvice, string sendCity, string sendArea, string sendAddess, string receiveName, string receivePhone, string receivePronvice, string receiveCity, string receiveArea, string receiveAddess, string orderCode, int shopId, string postFee);
        /// <summary>
        /// 修改物流单记录
        /// </summary>
        /// <param name="dicLogistiCodes"></param>
        void UpLogisticsNos(IDictionary<int, IDictionary<int, IList<string>>> dicLogistiCodes);
        /// <summary>
        /// 获取拼多多的城市Code
        /// </summary>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        string GetPddDeliveryId(string province, string city, string area);
        /// <summary>
        /// The result is a nested lookup from one district naming to another.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic();
        /// <summary>
        /// The aggregator's own version of GetConvertStr, because its courier codes differ.
        /// </summary>
        string GetKdnConvertStr(string strContent);
        KdAccountEntity GetKdnAccount(string cpCode);
        string GetKdnLogisticsCompany(string cpCode);
        /// <summary>
        /// Reads the sender details of the delivery address id inside the account.
        /// </summary>
        DeliveryDetail GetDeleveryDetail(int sysId, int deliveryaddressid);
        /// <summary>
        /// Builds the receiver details of the order for a label request.
        /// </summary>
        ReceiverDetail GetReceiverDetail(Bill_orders order, int sysId);

        /// <summary>
        /// oldNo is the waybill number being replaced. The usage record is moved to the number now
        /// on the order.
        /// </summary>
        void UpdateLogisticsNoCount(string oldNo, Bill_orders order, int sysId, string kdName);
        string GetCPCode(string cpCode);
        string GetCPCodeByBrandCode(string cpCode);
        string GetUrl(string cpCode);
        string GetbzUrl(int shopId, string cpCode);
        string GetAccount(string kdName);
        /// <summary>
        /// Blocks until every handle in waits is signalled, so print steps start only after all
        /// fetch threads end.
        /// </summary>
        void WaitAllThreadListClose(List<System.Threading.EventWaitHandle> waits);
        /// <summary>
        /// Checks whether the template name belongs to a courier that needs extra handling. The
        /// overload also considers split orders.
        /// </summary>
        bool CheckKY(string tempName);
        bool CheckKY(string tempName, bool IsSpilt);
        /// <summary>
        /// The same check for this platform's templates.
        /// </summary>
        bool CheckPddKY(string tempName);
        bool CheckPddKY(string tempName, bool IsSpilt);
        /// <summary>
        /// Builds the value-added service string from the courier code, the order amount and the
        /// settlement type of the account.
        /// </summary>
        string GetService(string cpCode, decimal price, string payAccountType, int sysId);

        /// <summary>
        /// 上传物流公司和订单号
        /// </summary>
        /// <param name="order"></param>
        /// <param name="sysId"></param>
        /// <param name="toolName"></param>
        void UpLoadOrderInfo(Bill_orders order, int sysId, string toolName);

        /// <summary>
        /// 检验顺丰必须填写增值服务
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        void CNCheckKYMustService(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList);
        /// <summary>
        /// The same required-service check for this platform's batches.
        /// </summary>
        void PDDCheckKYMustService(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList);
        /// <summary>
        /// 获取拼多多自定义运单增值服务
        /// </summary>
        /// <param name="cpCode"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        string GetPddService(string cpCode, decimal price);
        /// <summary>
        /// 获取电子面单所有的物流公司下物流服务
        /// </summary>
        /// <returns></returns>
        Dictionary<string, Dictionary<string, string>> GetDYServiceBySF();
        /// <summary>
        /// 获取电子面单服务，根据物流公司Code获取
        /// </summary>
        /// <param name="cpCode">物流公司Code</param>
        /// <param name="price">订单金额</param>
        /// <param name="payAccountType">物流公司下的结算方式</param>
        /// <returns></returns>
        Dictionary<string, string> GetDYService(string cpCode, decimal price, string payAccountType, int sysId);
        /// <summary>
        /// 获取电子面单服务，根据物流公司Code获取
        /// </summary>
        /// <param name="cpCode">物流公司Code</param>
        /// <param name="price">订单金额</param>
        /// <param name="payAccountType">物流公司下的结算方式</param>
        /// <returns></returns>
        Dictionary<string, string> GetDYServiceValue(string cpCode, decimal price, string payAccountType, int sysId);
        /// <summary>
        /// Uploads the link between an external order and its tracking number.
        /// </summary>
        void UploadRelationLogistics(int sysid, int shopid, string order_sn, int Logisticscompanyid, string _tracking_number);

        /// <summary>
        /// 根据模板Id获取发货人姓名
        /// </summary>
        /// <param name="shipTemplateId"></param>
        Sys_shipTemplate GetTemplateByShipTemplateId(int shipTemplateId);
    }
}
