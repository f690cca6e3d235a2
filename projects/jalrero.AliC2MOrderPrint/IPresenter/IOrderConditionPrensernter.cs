// IOrderConditionPrensernter: written from its implementer (OrderConditionPrensernter.cs): its public members.
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IOrderConditionPrensernter
    {
        bool Check();
        OrderConditionEntity GetConditionValue(int sysId);
        OrderConditionView View { get; set; }
        UserControl DisplayView { get; }
    }
}
