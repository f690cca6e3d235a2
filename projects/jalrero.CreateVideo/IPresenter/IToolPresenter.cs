using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.Presenter;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// ToolPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IToolPresenter
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
    }
}
