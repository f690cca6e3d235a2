// IToolPresenter: no part of this tool holds it; written after the FCC tool's IToolPresenter (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.IView;
using jalrero.CaiGouDan.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.CaiGouDan.Common;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.Provider;
using System.IO;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using System.Reflection;
using System.Xml;
using System.Security.Cryptography;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IToolPresenter
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, Renrafen.ToolBox.Tool.ToolViewBase toolView);
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, Renrafen.ToolBox.Tool.ToolViewBase toolView);
        void OnOpenTool();
    }
}
