// IToolPresenter: no part of this tool holds it; written after the Amazon tool's IToolPresenter (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// IToolPresenter: the presenter interface of ToolPresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.IView;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.TalvoVia.Common;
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

namespace jalrero.TalvoVia.IPresenter
{
    public interface IToolPresenter
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, Renrafen.ToolBox.Tool.ToolViewBase toolView);
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, Renrafen.ToolBox.Tool.ToolViewBase toolView);
        void OnOpenTool();
    }
}
