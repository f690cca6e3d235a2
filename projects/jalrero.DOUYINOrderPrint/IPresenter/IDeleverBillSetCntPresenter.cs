// IDeleverBillSetCntPresenter: no part of this tool holds it; this tool's copy of the Kuaishou order tool's class of the same name (projects/jalrero.KSOrderPrint/IPresenter/IDeleverBillSetCntPresenter.cs), in this tool's namespace.
// IDeleverBillSetCntPresenter: the presenter interface of DeleverBillSetCntPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
