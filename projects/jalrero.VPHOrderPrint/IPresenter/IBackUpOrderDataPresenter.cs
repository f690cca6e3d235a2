// IBackUpOrderDataPresenter: written from its implementer (BackUpOrderDataPresenter.cs): its public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IBackUpOrderDataPresenter
    {
        IList<Bill_order> Start();
        string BackUpOrderData();
        void Dispose();
    }
}
