// IBatchEditPrintInfoPresenter: no part of this tool holds it; written after the Taobao order tool's IBatchEditPrintInfoPresenter (projects/jalrero.OrderPrint/IPresenter/IBatchEditPrintInfoPresenter.cs), in this tool's namespace.
// IBatchEditPrintInfoPresenter: the presenter interface of BatchEditPrintInfoPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IBatchEditPrintInfoPresenter
    {
        IOrdersPrintPresenter ordersPrintPresenter { get; }
        IOrderListPresenter orderListPresenter { get; }
        IChooseSalerPresenter chooseSalerPresenter { get; }
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void OnUpdateBill(IList<Bill_order> billOrders);
        Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
        string Check(ref string cpCode);
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(  IList<Bill_order> listOrder, bool isUnite,out string errors);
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
