// IUpdateSysDatePresenter: the interface of the SMS marketing tool's UpdateSysDataPresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface IUpdateSysDatePresenter
    {
        DialogResult Start(bool isAutomationUpdate);
        void InitPropress(int value);
        void StartUpdate(DateTime startTime,DateTime endTime);
        void Dispose();
    }
}
