// IUpdateSysDatePresenter: written from its implementer UpdateSysDataPresenter.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IView;
using jalrero.OrderSaleCount.View;
using jalrero.Tool;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IUpdateSysDatePresenter
    {
        DialogResult Start(bool isAutomationUpdate);
        void InitPropress(int value);
        void StartUpdate( DateTime startTime,DateTime endTime);
        void Dispose();
    }
}
