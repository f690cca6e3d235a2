// IOrderConditionPrensernter: the presenter interface of OrderConditionPrensernter, written from it and its callers (DownloadOfOrderDetailPrensenter, the condition views; no part holds it).
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IOrderConditionPrensernter
    {
        bool Check();
        bool DistrCheck();
        OrderConditionEntity GetConditionValue(int sysId);
        OrderConditionEntity GetDistrConditionValue();
        UserControl DisplayView { get; }
        UserControl DisplayDistrView { get; }
    }
}
