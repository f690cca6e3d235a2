// IBuyerMessagePresenter: the presenter interface of BuyerMessagePresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBuyerMessagePresenter
    {
        void Start();
        void SetBuyerMessage(bool showMessage);
    }
}
