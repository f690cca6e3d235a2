// IAddDzmdInfoPresenter: the presenter interface of AddDzmdInfoPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IView;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        AddDzmdInfoView View { get; set; }
        OrdertipsView OrdertipsView { get; set; }
        void Start();
        void BuyDzOrderPrint();
    }
}
