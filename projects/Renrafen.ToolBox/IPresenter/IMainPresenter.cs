/*
 * Declares the main-window presenter. Start takes a default tool code and a resetup flag. The
 * other members handle menu and page actions such as tools, shops, skins, messages, help, password
 * and exit.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Exceptions;
using Renrafen.ToolBox.Skin;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IMainPresenter : IPresenterBase
    {
        /// <summary>
        /// 启动主窗口
        /// </summary>
        void Start(string defaultToolCode, bool resetup);

        void OnAllToolPageClosed();

        void OnOpenStartPage();
        /// <summary>
        /// 获取店铺到期时间
        /// </summary>
        Dictionary<string, DateTime> OnGetShopDeadLines();

        void OnLinkToRenrafen();

        void OnOpenShopSet();

        /// <summary>
        /// Args is a params array, so callers may pass any number of extra strings, or none.
        /// </summary>
        void OpenTool(string toolCode, string toolName, params string[] args);

        /// <summary>
        /// Returns an int rather than a bool, so the result can carry more than two outcomes.
        /// </summary>
        int OnEixt(bool useCanSelect);
        /// <summary>
        /// 账户设置
        /// </summary>
        void OnSet();

        void OnAbout();

        void OnChangeSkin();

        void OnViewMsg();
        /// <summary>
        /// 帮助中心
        /// </summary>
        void OnHelp();
        /// <summary>
        /// 帮助控件
        /// </summary>
        void OnAsk();
        /// <summary>
        /// 修改密码
        /// </summary>
        void OnChangePwd();

        void OnStartProclamation();

        void OnOpenUseHelp();

        void OnOpenSettleAccounts();

        /// <summary>
        /// Takes a two-level dictionary: each outer string key maps to an inner string-to-string
        /// dictionary.
        /// </summary>
        void OnOpenPddActive(Dictionary<string, Dictionary<string,string>> dicPddActive);

        void OnOpenKdnActive();
        /// <summary>
        /// 得到店铺list
        /// </summary>
        /// <returns></returns>
        IList<ShopViewEntity> GetShops();

        void StartStickUpOrderDb(string type);
        ToolViewBase GetToolView(string toolCode, string args);
        /// <summary>
        /// Closes by tool code with the same params form as OpenTool and returns a bool.
        /// </summary>
        bool ColseTool(string toolCode, params string[] args);
    }
}
