// IBatchEditPrintInfoPresenter: the batch print-info presenter that the order list opens, written from its calls there and in BatchEditPrintInfoView, after the Taobao tool's (no part of this tool holds it or an implementation).
using System.Collections.Generic;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchEditPrintInfoPresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void Dispose();
        Image GetSysImg(int sysId);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
    }
}
