// ISMSTemplateManagePresenter: the interface of the SMS marketing tool's SMSTemplateManagePresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSTemplateManagePresenter
    {
        bool IsChange { get; set; }
        System.Windows.Forms.UserControl Start();
        void OnStartView(TabPage tabPage);
        UserControl OnStartBillSend(int orderState);
        UserControl onStartChildTemplateManage(int templateType);
        UserControl Start(int templateType);
        event UpdateSmsUserMessage UpdateSmsUserMessageed;
    }
}
