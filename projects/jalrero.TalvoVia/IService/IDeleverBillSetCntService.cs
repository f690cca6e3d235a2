// IDeleverBillSetCntService: the service interface of DeleverBillSetCntService, written from it and its callers (no part holds it).
using System;
using jalrero.TalvoVia.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.TalvoVia.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
