// IAddDzmdInfoPresenter: the presenter interface of AddDzmdInfoPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.IView;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        void Start();
        void BuyDzOrderPrint();
    }
}
