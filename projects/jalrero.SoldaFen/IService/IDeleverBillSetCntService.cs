// IDeleverBillSetCntService: the service interface of DeleverBillSetCntService, written from it and its callers (no part holds it).
using System;
using jalrero.SoldaFen.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.SoldaFen.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
