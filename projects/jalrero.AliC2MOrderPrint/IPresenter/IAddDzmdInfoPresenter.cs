// IAddDzmdInfoPresenter: no part of this tool holds it; written after the Taobao order tool's IAddDzmdInfoPresenter (projects/jalrero.OrderPrint/IPresenter/IAddDzmdInfoPresenter.cs), in this tool's namespace.
// IAddDzmdInfoPresenter: the presenter interface of AddDzmdInfoPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        AddDzmdInfoView View { get; set; }
        OrdertipsView OrdertipsView { get; set; }
        void Start();
        void BuyDzOrderPrint();
    }
}
