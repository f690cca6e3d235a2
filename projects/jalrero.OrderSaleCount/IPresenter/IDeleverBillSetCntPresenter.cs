// IDeleverBillSetCntPresenter: the interface of the order query tool's DeleverBillSetCntPresenter (no part holds it), written from its implementer's public members.
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
