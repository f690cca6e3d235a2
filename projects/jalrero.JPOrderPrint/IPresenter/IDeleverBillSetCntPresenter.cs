// IDeleverBillSetCntPresenter: the presenter interface of DeleverBillSetCntPresenter, written from it (no JP part holds it; as the Amazon tool's).
using System;
using jalrero.JPOrderPrint.Common;
using jalrero.JPOrderPrint.IService;
using jalrero.JPOrderPrint.View;

namespace jalrero.JPOrderPrint.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        DeleverBillSetCnteView View { get; }
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
