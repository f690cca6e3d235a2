using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.View.Tool
{
    /// <summary>
    /// 系统工具页“起始页”：生命周期各步交给 IToolPresenter_StartPage
    /// </summary>
    internal class ToolView_StartPage : ToolViewBase
    {
        private IToolPresenter_StartPage _toolPresenter = null;

        public ToolView_StartPage()
        {
            this.Code = "Tool_StartPage";
            this.Caption = "起始页";
        }

        private IToolPresenter_StartPage ToolPresenter
        {
            get
            {
                if (_toolPresenter == null)
                {
                    _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter_StartPage>();
                }
                return _toolPresenter;
            }
        }

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList);
        }

        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool(this);
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            ToolPresenter.OnCloseTool(out cancelClose);
        }
    }

    /// <summary>
    /// 系统工具页“配置网店”：生命周期各步交给 IToolPresenter_ShopSet
    /// </summary>
    internal class ToolView_ShopSet : ToolViewBase
    {
        private IToolPresenter_ShopSet _toolPresenter = null;

        public ToolView_ShopSet()
        {
            this.Code = "Tool_ShopSet";
            this.Caption = "配置网店";
        }

        private IToolPresenter_ShopSet ToolPresenter
        {
            get
            {
                if (_toolPresenter == null)
                {
                    _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter_ShopSet>();
                }
                return _toolPresenter;
            }
        }

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList);
        }

        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool(this);
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            ToolPresenter.OnCloseTool(out cancelClose);
        }
    }

    /// <summary>
    /// 系统工具页“查看工具详情”：生命周期各步交给 IToolPresenter_ViewTool
    /// </summary>
    internal class ToolView_ViewTool : ToolViewBase
    {
        private IToolPresenter_ViewTool _toolPresenter = null;

        public ToolView_ViewTool()
        {
            this.Code = "Tool_ViewTool";
            this.Caption = "查看工具详情";
        }

        private IToolPresenter_ViewTool ToolPresenter
        {
            get
            {
                if (_toolPresenter == null)
                {
                    _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter_ViewTool>();
                }
                return _toolPresenter;
            }
        }

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList);
        }

        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool(this);
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            ToolPresenter.OnCloseTool(out cancelClose);
        }
    }

    /// <summary>
    /// 系统工具页“使用教程”：生命周期各步交给 IToolPresenter_UseHelp
    /// </summary>
    internal class ToolView_UseHelp : ToolViewBase
    {
        private IToolPresenter_UseHelp _toolPresenter = null;

        public ToolView_UseHelp()
        {
            this.Code = "Tool_UseHelp";
            this.Caption = "使用教程";
        }

        private IToolPresenter_UseHelp ToolPresenter
        {
            get
            {
                if (_toolPresenter == null)
                {
                    _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter_UseHelp>();
                }
                return _toolPresenter;
            }
        }

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList);
        }

        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool(this);
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            ToolPresenter.OnCloseTool(out cancelClose);
        }
    }

    /// <summary>
    /// 系统工具页“运费结算”：生命周期各步交给 IToolPresenter_SettleAccounts
    /// </summary>
    internal class ToolView_SettleAccounts : ToolViewBase
    {
        private IToolPresenter_SettleAccounts _toolPresenter = null;

        public ToolView_SettleAccounts()
        {
            this.Code = "Tool_SettleAccounts";
            this.Caption = "运费结算";
        }

        private IToolPresenter_SettleAccounts ToolPresenter
        {
            get
            {
                if (_toolPresenter == null)
                {
                    _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter_SettleAccounts>();
                }
                return _toolPresenter;
            }
        }

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList);
        }

        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool(this);
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            ToolPresenter.OnCloseTool(out cancelClose);
        }
    }

    /// <summary>
    /// 系统工具页“下载/升级工具”：生命周期各步交给 IToolPresenter_DownOrUpgradeTool
    /// </summary>
    internal class ToolView_DownOrUpgradeTool : ToolViewBase
    {
        private IToolPresenter_DownOrUpgradeTool _toolPresenter = null;

        public ToolView_DownOrUpgradeTool()
        {
            this.Code = "Tool_DownOrUpgrade";
            this.Caption = "下载/升级工具";
        }

        private IToolPresenter_DownOrUpgradeTool ToolPresenter
        {
            get
            {
                if (_toolPresenter == null)
                {
                    _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter_DownOrUpgradeTool>();
                }
                return _toolPresenter;
            }
        }

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList);
        }

        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool(this);
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            ToolPresenter.OnCloseTool(beforeAppExit, this, out cancelClose);
        }
    }

}
