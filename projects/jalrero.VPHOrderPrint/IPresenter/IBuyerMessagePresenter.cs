// IBuyerMessagePresenter: the presenter interface of BuyerMessagePresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IBuyerMessagePresenter
    {
        void Start();
        void SetBuyerMessage(bool showMessage);
    }
}
