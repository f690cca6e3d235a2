// IBuyerMessagePresenter: the presenter interface of BuyerMessagePresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint.IPresenter
{
    public interface IBuyerMessagePresenter
    {
        void Start();
        void SetBuyerMessage(bool showMessage);
    }
}
