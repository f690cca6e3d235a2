using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 主窗口的业务：打开、关闭工具页，账户设置、皮肤、密码、消息、帮助和关于
    /// Drives the main window. A tool is opened by its code: a page already open is shown again;
    /// a system tool (SysToolEnum) is resolved from the container by name; any other code is
    /// loaded from the tool's folder through IAssemblyLoaderPresenter.
    /// </summary>
    class MainPresenter : IMainPresenter
    {
        private IMainService _mainService = null;
        private IMainView _mainView = null;

        public MainPresenter(IMainService mainService)
        {
            _mainService = mainService;
        }

        private IMainView MainView
        {
            get
            {
                if (_mainView == null)
                {
                    _mainView = ObjectGetter.GetView<IMainView>();
                    _mainView.Presenter = this;
                }
                return _mainView;
            }
        }

        #region IMainPresenter 成员

        public void Start(string defaultToolCode, bool resetup)
        {
            string ver = string.Empty;
            string mainVer = _mainService.GetMainVer(out ver);
            int noReadMsgCount = _mainService.GetNotReadMsgCount();
            string backFile = ObjectGetter.GetPresenter<ISkinPresenter>().GetCurSkinBackFile();
            DateTime usefulLife = CurrentLoginUser.UsefulLife;
            int exparyday = (int)Math.Floor((usefulLife - DateTime.Now).TotalDays);
            MainView.Initial(noReadMsgCount, ver, mainVer, backFile, usefulLife.ToString("yyyy-MM-dd"), exparyday);

            OnOpenStartPage();
            // 启动参数给出的工具在主窗口显示（有了大小）后打开，如同从菜单打开
            ((System.Windows.Forms.Form)MainView).Shown += delegate { OpenTool(defaultToolCode, string.Empty, null); };

            // 后台获取消息：新消息弹出提醒，轮询消息在主窗口滚动显示（标题，点击打开内容）
            IMsgGetService msgGetService = ObjectGetter.GetService<IMsgGetService>();
            msgGetService.HaveGetMsg += delegate (IList<Sys_msg> msgList)
            {
                ObjectGetter.GetPresenter<IMsgRemindPresenter>().ShowMsg(msgList);
            };
            msgGetService.HaveGetMsgPolling += delegate (IList<Sys_msg> msgList)
            {
                Dictionary<string, string> dicMsg = new Dictionary<string, string>();
                foreach (Sys_msg msg in msgList ?? new List<Sys_msg>())
                {
                    dicMsg[msg.Title ?? string.Empty] = msg.Content;
                }
                MainView.MsgPollingInitial(dicMsg);
            };
            msgGetService.Start();

            // 阻塞到程序退出
            MainView.ShowUseDialog();
        }

        public void OnAllToolPageClosed()
        {
            OnOpenStartPage();
        }

        public void OnOpenStartPage()
        {
            OpenSysTool(SysToolEnum.Tool_StartPage);
        }

        public Dictionary<string, DateTime> OnGetShopDeadLines()
        {
            return _mainService.GetShopDeadLines();
        }

        public void OnLinkToRenrafen()
        {
            Renrafen.ToolBox.Tool.ToolServer.RenrafenData.OpenLinkToRenrafen();
        }

        public void OnOpenShopSet()
        {
            OpenSysTool(SysToolEnum.Tool_ShopSet);
        }

        /// <summary>主菜单中以另一名称打开的功能工具：菜单名称 -> FunToolGetter 的名称</summary>
        private static readonly Dictionary<string, string> MenuToolNames = new Dictionary<string, string>
        {
            { "商品搬家", "复制商品" }, { "导入发布商品", "导入商品" }, { "制作分销数据包", "制作数据包" }
        };

        public void OpenTool(string toolCode, string toolName, params string[] args)
        {
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }
            toolCode = toolCode.Trim();

            // 主菜单给出的是菜单编码和工具名称：名称与某个功能工具（FunToolGetter）相同时，打开该工具的编码
            string funToolName = toolName != null && MenuToolNames.ContainsKey(toolName) ? MenuToolNames[toolName] : toolName;
            foreach (FunToolEnum funTool in Enum.GetValues(typeof(FunToolEnum)))
            {
                if (!string.IsNullOrEmpty(toolName) && FunToolGetter.GetFunToolName(funTool) == funToolName)
                {
                    toolCode = funTool.ToString();
                    break;
                }
            }

            // 已打开则切换过去
            if (MainView.GetToolView(toolCode, args) != null)
            {
                MainView.DisplayPage(toolCode, args);
                return;
            }

            if (string.IsNullOrEmpty(toolName))
            {
                toolName = GetToolName(toolCode);
            }

            ToolViewBase toolView = CreateToolView(toolCode);
            if (toolView == null)
            {
                MainView.DisplayErrMessage("工具“" + toolName + "”（" + toolCode + "）未安装，请先下载安装该工具");
                return;
            }
            toolView.Code = toolCode;
            toolView.Caption = toolName;
            toolView.Args = args;

            IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList = null;
            toolView.InitialTool(out needUpdateBaseDataTypeList);
            if (needUpdateBaseDataTypeList != null && needUpdateBaseDataTypeList.Count > 0)
            {
                ObjectGetter.GetPresenter<IToolBaseDataPresenter>().Start(needUpdateBaseDataTypeList);
            }

            MainView.AddToolView(toolView, true);
            MainView.DisplayPage(toolCode, args);
            toolView.OpenTool();

            if (SysToolEnumGetter.GetSysTool(toolCode) == SysToolEnum.None)
            {
                _mainService.UpdateUseNumer(toolCode);
            }
        }

        public int OnEixt(bool useCanSelect)
        {
            if (!useCanSelect)
            {
                return 0;
            }
            return ObjectGetter.GetPresenter<IExitAppPresenter>().Start();
        }

        public void OnSet()
        {
            ObjectGetter.GetPresenter<ISetPresenter>().Start();
        }

        public void OnAbout()
        {
            ObjectGetter.GetPresenter<IAboutPresenter>().Start();
        }

        public void OnChangeSkin()
        {
            ObjectGetter.GetPresenter<ISkinPresenter>().StartChangeSkin();
        }

        public void OnViewMsg()
        {
            ObjectGetter.GetPresenter<IMsgPresenter>().Start(null);
        }

        public void OnHelp()
        {
            string url = AppConfig.GetConfig("AppConfig", "Domain", "WebSite");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public void OnAsk()
        {
            ObjectGetter.GetPresenter<IViewToolPresenter>().OnSuggest(Renrafen.ToolBox.Tool.ToolServer.MainCode, AppConfig.GetConfig("AppConfig", "Basic", "ToolName"));
        }

        public void OnChangePwd()
        {
            ObjectGetter.GetPresenter<IPwdPresenter>().Start();
        }

        public void OnStartProclamation()
        {
            OnViewMsg();
        }

        public void OnOpenUseHelp()
        {
            OpenSysTool(SysToolEnum.Tool_UseHelp);
        }

        public void OnOpenSettleAccounts()
        {
            OpenSysTool(SysToolEnum.Tool_SettleAccounts);
        }

        public void OnOpenPddActive(Dictionary<string, Dictionary<string, string>> dicPddActive)
        {
            ObjectGetter.GetPresenter<ICustomMessageShowPresenter>().StarCustomMessageShowView(dicPddActive);
        }

        public void OnOpenKdnActive()
        {
            IKdnCustomMessageShowPresenter presenter = ObjectGetter.GetPresenter<IKdnCustomMessageShowPresenter>();
            int isActive = 0;
            string memberCode = string.Empty;
            decimal creditAmount = presenter.CreditAmoutGet(ref isActive, ref memberCode);
            if (isActive > 0)
            {
                presenter.StartShowView(creditAmount, memberCode);
            }
        }

        public IList<ShopViewEntity> GetShops()
        {
            return ObjectGetter.GetService<IShopSetService>().GetShops();
        }

        public void StartStickUpOrderDb(string type)
        {
            ObjectGetter.GetPresenter<IUpdateDbPresenter>().StartStickUpOrderDb(type);
        }

        public ToolViewBase GetToolView(string toolCode, string args)
        {
            return MainView.GetToolView(toolCode, args);
        }

        public bool ColseTool(string toolCode, params string[] args)
        {
            return MainView.CloseToolViews(toolCode, args);
        }

        #endregion

        #region private 方法

        private void OpenSysTool(SysToolEnum sysTool)
        {
            OpenTool(sysTool.ToString(), SysToolEnumGetter.GetSysToolNameByEnum(sysTool), null);
        }

        /// <summary>
        /// 系统工具取注册的界面，其余工具从工具目录加载
        /// </summary>
        private ToolViewBase CreateToolView(string toolCode)
        {
            SysToolEnum sysTool = SysToolEnumGetter.GetSysTool(toolCode);
            if (sysTool != SysToolEnum.None)
            {
                return ObjectGetter.GetViewByName<ToolViewBase>(sysTool.ToString());
            }
            return ObjectGetter.GetPresenter<IAssemblyLoaderPresenter>().GetToolView(toolCode);
        }

        private string GetToolName(string toolCode)
        {
            SysToolEnum sysTool = SysToolEnumGetter.GetSysTool(toolCode);
            if (sysTool != SysToolEnum.None)
            {
                return SysToolEnumGetter.GetSysToolNameByEnum(sysTool);
            }
            Tool_productsInfo tool = _mainService.GetToolByCode(toolCode);
            if (tool != null && !string.IsNullOrEmpty(tool.Name))
            {
                return tool.Name;
            }
            return toolCode;
        }

        #endregion
    }
}
