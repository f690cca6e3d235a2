// IBackUpOrderDataPresenter: the interface of BackUpOrderDataPresenter, written from it and its callers (no part holds it).
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IBackUpOrderDataPresenter
    {
        IList<Bill_order> Start();
        string BackUpOrderData();
        void Dispose();
    }
}
