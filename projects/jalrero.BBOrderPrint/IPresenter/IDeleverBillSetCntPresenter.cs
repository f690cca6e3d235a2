// IDeleverBillSetCntPresenter: the presenter interface of DeleverBillSetCntPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
        
    }
}
