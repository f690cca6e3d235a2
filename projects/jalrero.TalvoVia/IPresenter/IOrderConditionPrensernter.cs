// IOrderConditionPrensernter: the presenter interface of OrderConditionPrensernter, written from it and its callers (no part holds it).
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IOrderConditionPrensernter
    {
        OrderConditionView View { get; }
        bool Check();
        OrderConditionEntity GetConditionValue(int sysId);
        UserControl DisplayView { get; }
    }
}
