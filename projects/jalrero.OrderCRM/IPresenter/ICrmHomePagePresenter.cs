// ICrmHomePagePresenter: the interface of the SMS marketing tool's CrmHomePagePresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.WinForm;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ICrmHomePagePresenter
    {
        UserControl Start(string userName,IOrderListPresenter orderListPresenter,string isGet);
        void OnStartSendLog(string userName, string functionName, string functionDescribe);
        void OnStartMemberManageView(string userName, string functionName, string functionDescribe);
        void OnStartMobileSenView(string userName, string functionName, string functionDescribe);
        void OnStartTemplateView(string functionName, string functionDescribe);
        void Dispose();
        void GetFreeToReceive(string userName,int count);
    }
}
