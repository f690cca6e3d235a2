// IOrderConditionPrensernter: the presenter interface of OrderConditionPrensernter, written from it and its callers (no part holds it).
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IOrderConditionPrensernter
    {
        bool Check();
        OrderConditionEntity GetConditionValue(int sysId);
        OrderConditionView View { get; set; }
        UserControl DisplayView { get; }
    }
}
