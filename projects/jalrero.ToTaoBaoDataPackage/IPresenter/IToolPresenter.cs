using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.IView;
using jalrero.ToTaoBaoDataPackage.View;

namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>What the tool's ToolPresenter offers its callers (written from the class in the part folder).</summary>
    public interface IToolPresenter
    {
        void  OnCloseTool(bool beforeAppExit,out bool cancelClose,ToolViewBase toolView);
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
    }
}
