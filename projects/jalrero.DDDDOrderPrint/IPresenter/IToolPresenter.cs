// IToolPresenter: the presenter interface of ToolPresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IView;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
    }
}
