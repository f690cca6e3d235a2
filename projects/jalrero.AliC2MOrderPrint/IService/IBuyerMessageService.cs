// IBuyerMessageService: no part of this tool holds it; written after the Taobao order tool's IBuyerMessageService (projects/jalrero.OrderPrint/IService/IBuyerMessageService.cs), in this tool's namespace.
// IBuyerMessageService: the service interface of BuyerMessageService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
