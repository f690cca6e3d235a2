// IAddDzmdInfoPresenter: the presenter interface of AddDzmdInfoPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.IView;
using jalrero.VPHOrderPrint.View;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        void Start();
        void BuyDzOrderPrint();
    }
}
