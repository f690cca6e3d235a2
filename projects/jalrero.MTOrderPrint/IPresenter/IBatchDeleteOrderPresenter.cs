// IBatchDeleteOrderPresenter: the presenter interface of BatchDeleteOrderPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        DialogResult Start(IList<int> orderCode);
        void OnDelete();
        void Dispose();
    }
}
