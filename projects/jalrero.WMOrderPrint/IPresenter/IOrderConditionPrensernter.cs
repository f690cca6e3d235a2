// IOrderConditionPrensernter: the presenter interface of the download condition control OrderConditionView (part 090), written from it and
// its callers (no part of this tool holds it), as the other order tools' own copies.
using System.Windows.Forms;
using jalrero.WMOrderPrint.DbEntity.ViewEntity;
using jalrero.WMOrderPrint.View;

namespace jalrero.WMOrderPrint.IPresenter
{
    public interface IOrderConditionPrensernter
    {
        OrderConditionView View { get; set; }
        bool Check();
        OrderConditionEntity GetConditionValue(int sysId);
        UserControl DisplayView { get; }
    }
}
