// IBatchDeleteOrderPresenter: the presenter interface of BatchDeleteOrderPresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        BatchDeleteOrderView View { get; }
        DialogResult Start(IList<int> orderCode);
        void OnDelete();
        void Dispose();
    }
}
