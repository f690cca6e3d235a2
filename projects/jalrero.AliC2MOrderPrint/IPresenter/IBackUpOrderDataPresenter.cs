// IBackUpOrderDataPresenter: no part of this tool holds it; written after the Meituan order tool's IBackUpOrderDataPresenter (projects/jalrero.MTOrderPrint/IPresenter/IBackUpOrderDataPresenter.cs), in this tool's namespace.
// IBackUpOrderDataPresenter: written from its implementer (BackUpOrderDataPresenter.cs): its public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IBackUpOrderDataPresenter
    {
        IList<Bill_order> Start();
        string BackUpOrderData();
        void Dispose();
    }
}
