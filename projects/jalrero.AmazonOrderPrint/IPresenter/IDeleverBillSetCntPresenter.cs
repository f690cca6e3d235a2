// IDeleverBillSetCntPresenter: the presenter interface of DeleverBillSetCntPresenter, written from it and its callers (no part holds it).
using System;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;

namespace jalrero.AmazonOrderPrint.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        DeleverBillSetCnteView View { get; }
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
