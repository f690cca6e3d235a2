// IOrderConditionPrensernter: the interface of OrderConditionPrensernter, written from its implementer (its public members).
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IOrderConditionPrensernter
    {
        OrderConditionView View { get; }
        DistrOrderConditionView DistrView { get; }
        bool Check();
        bool DistrCheck();
        OrderConditionEntity GetConditionValue(int sysId);
        OrderConditionEntity GetDistrConditionValue();
        UserControl DisplayView { get; }
        UserControl DisplayDistrView { get; }
    }
}
