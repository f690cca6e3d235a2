// IOrdersPrintPresenter: the interface of OrdersPrintPresenter, which no part of this tool holds; its members are those OrdersPrintPresenter implements and its callers use.
using BSDzmd;
using BeltaRel2;
using DevExpress.XtraEditors;
using FQSDK.Request;
using FQSDK.Response;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.ModelInfo;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.PrintInfo.IService;
using Jalrero.OrderCommon.PrintInfo;
using KdnWaybill;
using OBLALIA.Queries;
using OBLALIA.Request;
using OBLALIA.Response;
using OBLALIA.Utils;
using OBLALIA;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DzmdInfo;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool.TopService;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System;
using Top.Api.Domain;
using TrackingNumberSDK.AN;
using TrackingNumberSDK.FQ;
using TrackingNumberSDK.YTO;
using TrackingNumberSDK.YunDa;
using TrackingNumberSDK.ZTO;
using WdWaybillProvider;
using jalrero.Common.GridRelated;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.Tool;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IView;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes);
        IList<Bill_order> GatewayDecrypt(IList<Bill_order> list, int type, out Dictionary<string, string> ordecode);
        object LoadGateway(params object[] obj);
        void OneGatewayDecrypt(ref Bill_order order);
        IList<DataDecrypt> DecryptBatch(Dictionary<string, IList<DecryptData>> Decryptdic);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        List<string> WaybillTypeList(Dictionary<string, IList<string>> dic, int type, out List<string> errortips);
        int GetPDDShopid(string mailid);
        void Filtration(ref IList<Bill_order> _billorder, ref Dictionary<string, IList<Bill_order>> bill, ref Dictionary<string, IList<Bill_orders>> bills);
        bool IsVirtualNumber(string numberStr);
        string GetVirtualNumber(string numberStr);
        string GetExtNumber(string numberStr);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        Bill_order GetConvertOrder(Bill_orders bill_order);
        IList<Bill_orders> GetConvertOrder(IList<jalrero.WeldeNo.DbEntity.Bill_order> bill_orderlist);
        object[] SaveLogisticCompany(params object[] parms);
        IList<jalrero.WeldeNo.DbEntity.Bill_order> FilterDYData(IList<jalrero.WeldeNo.DbEntity.Bill_order> billOrderList);
        void LogisticsPrinted(IList<jalrero.WeldeNo.DbEntity.Bill_order> _billOrderList, Boolean isUnite);
        void LogisticsPrintedView(IList<jalrero.WeldeNo.DbEntity.Bill_order> _billOrderList, Boolean isUnite, bool isLogisticsAndDelivery);
        void LogisticsPrintedViewDzmd(String kdName, IList<jalrero.WeldeNo.DbEntity.Bill_order> _billOrderList, Boolean isUnite, bool isLogisticsAndDelivery, Boolean isView, Boolean isSingle);
    }
}
