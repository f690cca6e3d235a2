// ISMSHomePagePresenter: the interface of the SMS marketing tool's SMSHomePagePresenter (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.WinForm;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSHomePagePresenter
    {
        UserControl Start(string userName,IOrderListPresenter orderListPresenter);
        int GetSendLogTotoalCount(string templateType,string sendTime);
        bool GetIsFunctionWork(int temlateType);
        void Dispose();
        void OnStartView(int templateType);
        void OnStartMemberView();
    }
}
