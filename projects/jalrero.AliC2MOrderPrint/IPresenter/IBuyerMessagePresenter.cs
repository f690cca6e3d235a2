// IBuyerMessagePresenter: no part of this tool holds it; written after the Taobao order tool's IBuyerMessagePresenter (projects/jalrero.OrderPrint/IPresenter/IBuyerMessagePresenter.cs), in this tool's namespace.
// IBuyerMessagePresenter: the presenter interface of BuyerMessagePresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IBuyerMessagePresenter
    {
        void Start();
        void SetBuyerMessage(bool showMessage);
    }
}
