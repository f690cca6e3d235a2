// IBatchEditPrintInfoPresenter: the presenter interface that OrderListPresenter opens its dialog through, written from its calls and those of
// its dialog BatchEditPrintInfoView (no part of this tool holds it or its presenter).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.IPresenter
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
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void SavePrintSet();
        void Dispose();
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        bool CheckIsExit();
    }
}
