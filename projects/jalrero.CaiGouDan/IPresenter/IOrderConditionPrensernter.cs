// IOrderConditionPrensernter: the presenter interface of the download conditions (OrderConditionView), written from its callers (no part of this tool holds it; the Taobao tool's part 164 has the same).
using System.Windows.Forms;
using jalrero.CaiGouDan.DbEntity.ViewEntity;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IOrderConditionPrensernter
    {
        bool Check();
        OrderConditionEntity GetConditionValue(int sysId);
        UserControl DisplayView { get; }
    }
}
