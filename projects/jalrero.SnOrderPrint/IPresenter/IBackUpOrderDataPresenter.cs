// IBackUpOrderDataPresenter: the interface of BackUpOrderDataPresenter, written from it and its callers (no part holds it).
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBackUpOrderDataPresenter
    {
        IList<Bill_order> Start();
        string BackUpOrderData();
        void Dispose();
    }
}
