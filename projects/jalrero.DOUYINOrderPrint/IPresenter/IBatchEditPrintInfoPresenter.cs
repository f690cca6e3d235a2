// IBatchEditPrintInfoPresenter: the presenter interface of BatchEditPrintInfoPresenter, written from it and OrderListPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IBatchEditPrintInfoPresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void Dispose();
        Renrafen.ToolBox.DbEntity.Sys_shop GetSysShop(int shopId);
        System.Drawing.Image GetSysImg(int sysId);
        string Check();
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void SavePrintSet();
        void OnUpdateBill(IList<Bill_order> billOrders);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
    }
}
