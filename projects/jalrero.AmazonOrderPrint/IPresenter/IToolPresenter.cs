// IToolPresenter: the presenter interface of ToolPresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IView;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.Provider;
using System.IO;
using Jalrero.OrderCommon.Common.Logic;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using System.Reflection;
using System.Xml;
using System.Security.Cryptography;

namespace jalrero.AmazonOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, Renrafen.ToolBox.Tool.ToolViewBase toolView);
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, Renrafen.ToolBox.Tool.ToolViewBase toolView);
        void OnOpenTool();
    }
}
