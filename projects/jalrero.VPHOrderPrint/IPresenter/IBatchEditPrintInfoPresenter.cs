// IBatchEditPrintInfoPresenter: the interface of BatchEditPrintInfoPresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.VPHOrderPrint.Common;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IBatchEditPrintInfoPresenter
    {
        IOrderListPresenter orderListPresenter { get; }
        IChooseSalerPresenter chooseSalerPresenter { get; }
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void OnUpdateBill(IList<Bill_order> billOrders);
        Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
        string Check();
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        void Dispose();
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void SavePrintSet();
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        bool CheckIsExit();
    }
}
