// ISMSSendLogPresenter: the interface of the SMS marketing tool's SMSSendLogPresenter (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSSendLogPresenter
    {
        IExportOrderPresenter ExportOrderPresenter { get; }
        IList<Bean> GetSendBatch(int templateType);
        Dictionary<int, IList<SMSSendLog>> GetSendLog(string sendMobile, string SendState, string sendTime, string templateType, string sendBatchNo);
        UserControl Start(string userName);
        string SendMessage(IList<SMSSendLog> sendLogList);
        event UpdateSmsUserMessage UpdateSmsUserMessageed;
        void StartExport(IList<SMSSendLog> sendLogList,int sendState);
    }
}
