// IBatchEditPrintInfoPresenter: the batch print-info presenter that the order list opens (批量修改 → 打印信息), written from its calls there and in BatchEditPrintInfoView
// (no part of this tool holds it or an implementation).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IBatchEditPrintInfoPresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void Dispose();
        bool IsDzmd();
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void SavePrintSet();
        string Check();
        string OnUpdateBill(IList<Bill_order> billOrders, bool isUnite);
    }
}
