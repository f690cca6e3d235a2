// IStartOrderPrintPresenter: the interface of the SMS marketing tool's StartOrderPrintPresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using jalrero.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using jalrero.Tool;

namespace jalrero.OrderCRM.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        IOrderListPresenter OrderListPresenter { get; set; }
        void Start();
    }
}
