// IBatchDeleteOrderPresenter: the presenter interface of BatchDeleteOrderPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        DialogResult Start(IList<int> orderCode);
        void OnDelete();
        void Dispose();
    }
}
