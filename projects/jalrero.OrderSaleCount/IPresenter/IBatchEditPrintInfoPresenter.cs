// IBatchEditPrintInfoPresenter: the interface of the order query tool's BatchEditPrintInfoPresenter (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.LogisCenter.BLL;
using Jalrero.OrderCommon.Common.LogisCenter.Common;
using Jalrero.OrderCommon.Common.LogisCenter.IDal;
using Jalrero.OrderCommon.DeliveryTmp;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System;
using jalrero.OrderSaleCount.Common.LogiCloud;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using jalrero.Tool;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IBatchEditPrintInfoPresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void OnUpdateBill(IList<Bill_order> billOrders);
        Renrafen.ToolBox.DbEntity.Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
        string Check();
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        void Dispose();
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void SavePrintSet();
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void LogisticsPrintedDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
    }
}
