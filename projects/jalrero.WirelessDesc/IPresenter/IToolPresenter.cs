using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Common;
using System.Reflection;
using DevExpress.XtraEditors;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IView;
using Renrafen.ToolBox.Tool;

namespace jalrero.WirelessDesc.IPresenter
{
    public interface IToolPresenter
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
    }
}
