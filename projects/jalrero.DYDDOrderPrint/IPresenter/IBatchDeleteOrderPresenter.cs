// IBatchDeleteOrderPresenter: the interface of BatchDeleteOrderPresenter, written from its implementer (its public members).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using System.IO;
using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        BatchDeleteOrderView View { get; }
        DialogResult Start(IList<int> orderCode);
        void OnDelete();
        void Dispose();
    }
}
