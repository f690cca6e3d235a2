// IBatchEditPrintInfoPresenter: the interface of BatchEditPrintInfoPresenter (批量修改 → 打印信息), written from it and its callers (the order
// list, BatchEditPrintInfoView; no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchEditPrintInfoPresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        string Check();
        string OnUpdateBill(IList<Bill_order> billOrders, bool isUnite);
        void Dispose();
        bool IsDzmd();
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors);
        string LogisticsPrintedDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void SavePrintSet();
    }
}
