// IBatchDeleteOrderPresenter: the presenter interface of BatchDeleteOrderPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        DialogResult Start(IList<int> orderCode);
        void Dispose();
    }
}
