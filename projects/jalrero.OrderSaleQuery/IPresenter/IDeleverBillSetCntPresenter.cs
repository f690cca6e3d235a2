// IDeleverBillSetCntPresenter: the interface of the order query tool's DeleverBillSetCntPresenter (no part holds it), written from its implementer's public members.
using System;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
