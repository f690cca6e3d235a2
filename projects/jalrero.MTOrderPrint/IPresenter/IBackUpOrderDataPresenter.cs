// IBackUpOrderDataPresenter: written from its implementer (BackUpOrderDataPresenter.cs): its public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.IPresenter
{
    public interface IBackUpOrderDataPresenter
    {
        IList<Bill_order> Start();
        string BackUpOrderData();
        void Dispose();
    }
}
