// IOrderConditionPrensernter: the presenter interface of OrderConditionPrensernter, written from it and its callers (no part holds it).
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.IPresenter
{
    public interface IOrderConditionPrensernter
    {
        OrderConditionView View { get; }
        bool Check();
        OrderConditionEntity GetConditionValue(int sysId);
        UserControl DisplayView { get; }
    }
}
