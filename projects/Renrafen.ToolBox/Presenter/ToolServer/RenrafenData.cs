/*
 * Gives tools one facade over several host features: image-relocation jobs for shops, charge and
 * upgrade checks delegated to the charge presenter, opening configured pages in the default
 * browser, uploading local category mappings, and deciding, installing and launching tools. Image
 * relocation validates the shop id, loads the shop, checks its Sysid and obtains a session key
 * through TopContexGetter before calling TopPicMoveService. Tool setup walks a tool's dependency
 * list from the main service and asks the download/upgrade presenter what is pending, opening the
 * download/upgrade tool through the main presenter when work is started. Usage and failure
 * statistics are sent only while GatherBaseInfo.LoginId is positive.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.ToolServer;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ApiClient.Upgrade;
using System.Windows.Forms;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using Renrafen.ToolBox.Service.ToolServer.Taobao;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    /// <summary>
    /// lantera
    /// </summary>
    class RenrafenData : IRenrafenData
    {
        /// <summary>
        /// 变量：后台域名
        /// </summary>
        private string _dominName = string.Empty;

        /// <summary>
        /// 变量：主服务接口
        /// </summary>
        private IMainService _mainService = null;

        /// <summary>
        /// 变量：充值模块接口
        /// </summary>
        private IChargePresenter _chargePresenter = null;

        /// <summary>
        /// 变量：下载或升级工具接口
        /// </summary>
        IDownOrUpgradeToolPresenter _downloadOrUpdatePresenter = null;

        /// <summary>
        /// 变量：程序集加载接口
        /// </summary>
        private IAssemblyLoaderPresenter _assemblyLoaderPresenter = null;

        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="mainService">主服务接口</param>
        /// <param name="chargePresenter">充值模块接口</param>
        /// <param name="downloadOrUpdatePresenter">下载或升级工具接口</param>
        /// <param name="assemblyLoaderPresenter">程序集加载接口</param>
        public RenrafenData(IMainService mainService, IChargePresenter chargePresenter,
            IDownOrUpgradeToolPresenter downloadOrUpdatePresenter, IAssemblyLoaderPresenter assemblyLoaderPresenter)
        { 
            // All four collaborators are stored as given, with no null checks. _dominName stays
            // empty until UploadUserSortRel fills it.
            this._chargePresenter = chargePresenter;
            this._mainService = mainService;
            this._downloadOrUpdatePresenter = downloadOrUpdatePresenter;
            this._assemblyLoaderPresenter = assemblyLoaderPresenter;
        }

        #region IRenrafenData 成员

        #region 图片搬家
        /// <summary>
        /// 创建图片搬家数据集合
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="oldDesc">旧宝贝描述</param>
        /// <param name="picCategoryId">目标图片类目</param>
        /// <param name="autoClearFailPic">是否自动清除失效图片</param>
        /// <param name="isMoveweiboPicStr">1：代表要去除新浪微博收费图片(默认1)；0：代表否</param>
        /// <returns>标识值</returns>
        public Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse SavePicUploadInfo(int shopId, string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr)
        {
            // Checks run in this order: shopId greater than 0, shop exists, Sysid is 1 or 11,
            // session non-empty. The first check that fails returns a response with ErrorCode "01"
            // and a message, so callers must inspect ErrorCode rather than expect an exception.
            if (shopId > 0)
            {
                // The shop is loaded through Tool.ToolServer.ShopData rather than an injected
                // service. A null result means no shop has this Id.
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);

                if (shop == null)
                {
                    return new Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse() { ErrorCode = "01", ErrorMessage = "网店ID" + shopId + "对应网店不存在" };
                }

                // Example: a shop with Sysid 7 is rejected here and has to go through
                // SaveAliPicUploadInfo instead.
                if (shop.Sysid != 1 && shop.Sysid != 11)
                {
                    return new Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse() { ErrorCode = "01", ErrorMessage = "本图片搬家接口只支持淘宝网店" };
                }

                // Uses GetTopContext(shop, false, false). The Ixvonex method below uses the
                // overload without those flags.
                string session = this.GetSession(shop);
                // A null or empty key means no usable authorization, so nothing is sent to the
                // relocation service.
                if (string.IsNullOrEmpty(session))
                {
                    return new Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse() { ErrorCode = "01", ErrorMessage = "进行淘宝图片搬家时，未获得正确授权码" };
                }

                // The service's response, including any error it reports, is returned unchanged.
                return Renrafen.ApiClient.TopPicMove.TopPicMoveService.SavePicUploadInfo(oldDesc, picCategoryId, autoClearFailPic, isMoveweiboPicStr, session);
            }
            else
            {
                return new Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse() { ErrorCode = "01", ErrorMessage = "参数shopId不能小于等于0" };
            }
        }

        /// <summary>
        /// 创建图片搬家数据集合
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="oldDesc">旧宝贝描述</param>
        /// <param name="picCategoryId">目标图片类目</param>
        /// <param name="autoClearFailPic">是否自动清除失效图片</param>
        /// <param name="isMoveweiboPicStr">1：代表要去除新浪微博收费图片(默认1)；0：代表否</param>
        /// <returns>标识值</returns>
        public Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse SaveAliPicUploadInfo(int shopId, string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr)
        {
            // Mirrors SavePicUploadInfo step for step. It differs only in the accepted Sysid, the
            // session lookup and the service method called.
            if (shopId > 0)
            {
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);

                if (shop == null)
                {
                    return new Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse() { ErrorCode = "01", ErrorMessage = "网店ID" + shopId + "对应网店不存在" };
                }

                // Only Sysid 7 is accepted here. The error message calls this an Ixvonex shop.
                if (shop.Sysid != 7)
                {
                    return new Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse() { ErrorCode = "01", ErrorMessage = "本图片搬家接口只支持阿里巴巴网店" };
                }

                string session = this.GetAliSession(shop);
                if (string.IsNullOrEmpty(session))
                {
                    return new Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse() { ErrorCode = "01", ErrorMessage = "进行阿里巴巴图片搬家时，未获得正确授权码" };
                }

                return Renrafen.ApiClient.TopPicMove.TopPicMoveService.SaveAliPicUploadInfo(oldDesc, picCategoryId, autoClearFailPic, isMoveweiboPicStr, session);
            }
            else
            {
                return new Renrafen.ApiClient.TopPicMove.SavePicUploadInfoResponse() { ErrorCode = "01", ErrorMessage = "参数shopId不能小于等于0" };
            }
        }

        /// <summary>
        /// 获取图片搬家数据
        /// </summary>
        /// <param name="picUploadId">编辑宝贝的图片上传标识（创建图片搬家数据集合返回）</param>
        /// <returns>结果实体</returns>
        public Renrafen.ApiClient.TopPicMove.GetPicUploadInfoResponse GetPicUploadInfo(int picUploadId)
        {
            // Ids of zero or below are answered locally with ErrorCode "01" and the service is
            // never contacted. Positive ids are passed straight through.
            if (picUploadId > 0)
            {
                return Renrafen.ApiClient.TopPicMove.TopPicMoveService.GetPicUploadInfo(picUploadId);
            }
            else
            {
                return new Renrafen.ApiClient.TopPicMove.GetPicUploadInfoResponse() { ErrorCode = "01", ErrorMessage = "参数picUploadId不能小于等于0" };
            }
        }

        /// <summary>
        /// 获取图片搬家数据
        /// </summary>
        /// <param name="picUploadId">编辑宝贝的图片上传标识（创建图片搬家数据集合返回）</param>
        /// <returns>结果实体</returns>
        public Renrafen.ApiClient.TopPicMove.GetPicUploadInfoResponse GetAliPicUploadInfo(int picUploadId)
        { 
            // Same range check as GetPicUploadInfo, but it calls the Ixvonex variant of the
            // service.
            if (picUploadId > 0)
            {
                return Renrafen.ApiClient.TopPicMove.TopPicMoveService.GetAliPicUploadInfo(picUploadId);
            }
            else
            {
                return new Renrafen.ApiClient.TopPicMove.GetPicUploadInfoResponse() { ErrorCode = "01", ErrorMessage = "参数picUploadId不能小于等于0" };
            }
        }
        #endregion

        #region 收费或升级
        /// <summary>
        /// 需要下单升高版本
        /// </summary>
        /// <param name="funCode">工具编码</param>
        /// <param name="funName">工具名称</param>
        /// <param name="showOrderWindow">是否显示下单窗口</param>
        /// <returns>true：需要下单升高版本；false：不需要下单升高版本</returns>
        public bool NeedOrderHighVer(string funCode, string funName, bool showOrderWindow)
        {
            // Pure delegation. Whether a window appears when showOrderWindow is true is decided by
            // the charge presenter.
            return this._chargePresenter.NeedOrderHighVer(funCode, funName, showOrderWindow);
        }

        /// <summary>
        /// 打开某网店的服务页面
        /// </summary>
        /// <param name="shopId">网店标识</param>
        public void OpenOrderServicePage(int shopId)
        {
            // The URL is built through GetOrderServicePage, so both methods share one source for
            // the order page address.
            string url = GetOrderServicePage(shopId);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 获取工具的服务页面
        /// </summary>
        /// <param name="shopId">网店标识</param>
        public string GetOrderServicePage(int shopId)
        {
            return this._chargePresenter.GetOrderUrl(shopId);
        }
        #endregion

        #region 联系方式
        /// <summary>
        /// 联系易掌柜
        /// </summary>
        public void OpenLinkToRenrafen()
        {
            // Any exception from reading config or launching the browser is logged and reported in
            // a message box instead of propagating to the caller.
            try
            {
                string url = AppConfig.GetConfig("AppConfig", "Url", "LinkToRenrafen");
                // When the config entry is missing or empty, a built-in default address is used
                // instead.
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://www.jalrero.com";
                }
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
            catch (Exception ex)
            {
                //// 写入日志
                Log.WriteLog(ex);

                ////错误出现提示
                string msg = "启动QQ失败，请确认您已经安装了QQ程序。";
                // The message box is modal, so the caller blocks until the user closes it.
                XtraMessageBox
                    .Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 本地类目上传
        /// <summary>
        /// 本地类目上传
        /// </summary>
        /// <param name="ordinarySortId">非标类目标识</param>
        /// <param name="destinationSortId">目标类目标识</param>
        /// <returns>UserSortRelUploadResponse实体</returns>
        public Renrafen.ApiClient.Response.SortMapping.UserSortRelUploadResponse UploadUserSortRel(int ordinarySortId, int destinationSortId)
        {
            // The domain is read from config on the first call and cached in _dominName. If config
            // yields an empty value, it is read again on every call until a value is found.
            if (string.IsNullOrEmpty(this._dominName))
            {
                _dominName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }

            Renrafen.ApiClient.Request.SortMapping.UserSortRelUploadRequest request = null;
            request = new Renrafen.ApiClient.Request.SortMapping.UserSortRelUploadRequest(this._dominName);
            // Both category ids are sent as decimal strings. For example, 15 and 230 become "15"
            // and "230".
            request.SortId1 = ordinarySortId.ToString();
            request.SortId2 = destinationSortId.ToString();
            request.Sequence = CurrentLoginUser.Sequence;
            // Returns the request's response unchanged. No error handling is added here.
            return request.GetResponse();
        }
        #endregion
              
        #region 工具服务

        #region 获取工具
        /// <summary>
        /// 需要获取或升级工具
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="startupFile">启动文件</param>
        /// <returns>true：需要获取或升级工具；false：不需要获取或升级工具</returns>
        public bool NeedSetupTool(string toolCode, out string startupFile)
        {
            // startupFile is cleared first, so the early returns that happen before CanOpenTool
            // runs leave it empty.
            startupFile = string.Empty;

            // Only codes that SysToolEnumGetter maps to Tool_OK go any further. Every other code
            // is reported as needing no setup.
            SysToolEnum sysTool = SysToolEnumGetter.GetSysTool(toolCode);
            if (sysTool != SysToolEnum.Tool_OK)
            {
                return false;
            }

            // The outcomes, traced: an unknown tool (null) returns true; Types 1 returns false;
            // Types 0 or 2 returns false when CanOpenTool succeeds and true otherwise; any other
            // Types value returns true.
            Tool_productsInfo toolInfo = this._mainService.GetToolByCode(toolCode);
            if (toolInfo != null)
            {
                string name = toolInfo.Name;

                if (toolInfo.Types == 1)    //表示为独立工具
                {
                    return false;
                }
                else if (toolInfo.Types == 2)   //表示为系统工具
                {
                    // For Types 2, CanOpenTool also fails when no startup file was reported. A
                    // system tool without one therefore always needs setup.
                    bool yes = this.CanOpenTool(toolCode, name, toolInfo.Types, out startupFile);
                    if (yes)
                    {
                        return false;
                    }
                }
                else if (toolInfo.Types == 0)   //表示为公共模块
                {
                    bool yes = this.CanOpenTool(toolCode, name, toolInfo.Types, out startupFile);
                    if (yes)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 安装工具
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        public void SetupTool(string toolCode)
        {
            // Uses the same gate as NeedSetupTool: only Tool_OK codes go on to setup.
            SysToolEnum sysTool = SysToolEnumGetter.GetSysTool(toolCode);
            if (sysTool != SysToolEnum.Tool_OK)
            {
                return;
            }

            string startFile = string.Empty;

            // Unknown tools and Types 1 are skipped. Every other Types value, not only 0 and 2, is
            // passed to DownloadOrUpdateTool, and its bool result and startFile are ignored.
            Tool_productsInfo toolInfo = this._mainService.GetToolByCode(toolCode);
            if (toolInfo != null)
            {
                string name = toolInfo.Name;

                if (toolInfo.Types == 1)    //表示为独立工具
                {
                    return;
                }

                this.DownloadOrUpdateTool(toolCode, name, toolInfo.Types, out startFile);
            }
        }
        #endregion

        #region 打开工具
        /// <summary>
        /// 打开工具
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="startupFile">启动文件</param>
        public void OpenTool(string toolCode, string startupFile)
        {
            // An empty startupFile yields null args rather than an array holding an empty string.
            string[] args = null;
            if (!string.IsNullOrEmpty(startupFile))
            {
                args = new string[] { startupFile };
            }

            // Passes an empty tool name to the private overload, which hands everything to the
            // main presenter.
            OpenTool(toolCode, string.Empty, args);
        }
        #endregion

        #region 上传功能使用统计
        /// <summary>
        /// 上传功能使用统计
        /// </summary>
        /// <param name="funCode">功能编码</param>
        /// <param name="funName">功能名称(功能编码为001、002、003、004、005、006不用赋值)</param>
        /// <param name="useType">使用方式：1：本地余额使用；2：包月使用；3：免费使用；4：vip使用</param>
        /// <param name="isOk">使用工具是否成功</param>
        /// <param name="useTime">使用时间</param>
        public void UploadFunUse(string funCode, string funName, int useType, bool isOk, DateTime useTime)
        {
            // When no one is logged in (LoginId zero or negative), nothing is uploaded and the
            // call simply returns.
            if (GatherBaseInfo.LoginId <= 0)
            {
                return;
            }

            // Example: isOk true is sent as 1 and false as 0.
            int isSuccess = isOk ? 1 : 0; 

            user.Analysis.SDK.Response.FunUseResponse funUseResponse = null;

            // useType is sent as its decimal string, so 2 becomes "2". The out response is
            // received but never examined, so upload failures are not reported to the caller.
            user.Analysis.SDK.ApiClient.UploadFunUse(GatherBaseInfo.AdminName, GatherBaseInfo.AdminPwd,
                GatherBaseInfo.LoginId, funCode, funName, isSuccess, useType.ToString(), useTime, true,
                out funUseResponse);
        }
        #endregion

        #region 上传功能使用数量
        /// <summary>
        /// 上传功能使用数量
        /// </summary>
        /// <param name="funCode">功能编码</param>
        /// <param name="funName">功能名称</param>
        /// <param name="totalCount">处理总数量</param>
        /// <param name="sucCount">成功数量</param>
        /// <param name="failCount">失败数量</param>
        /// <param name="useTime">使用时间</param>
        public void UploadFunDataNum(string funCode, string funName, int totalCount, int sucCount, int failCount, DateTime useTime)
        {
            // Uses the same login gate as UploadFunUse.
            if (GatherBaseInfo.LoginId <= 0)
            {
                return;
            }

            user.Analysis.SDK.Response.FunDataNumResponse funDataNumResponse = null;

            // Counts are passed as given. Nothing checks that sucCount plus failCount equals
            // totalCount.
            user.Analysis.SDK.ApiClient.UploadFunDataNum(GatherBaseInfo.AdminName, GatherBaseInfo.AdminPwd, GatherBaseInfo.LoginId, funCode, funName,
                totalCount, sucCount, failCount, useTime, true, out funDataNumResponse);
        }
        #endregion

        #region 上传失败原因统计
        /// <summary>
        /// 上传失败原因统计
        /// </summary>
        /// <param name="funCode">功能编码</param>
        /// <param name="funName">功能名称(当功能模块编码为001,002表示公共模块不用赋值)</param>
        /// <param name="shopAccount">网店登录帐号</param>
        /// <param name="shopName">网店名称</param>
        /// <param name="webCode">网店平台编码(当功能模块编码为001,002表示公共模块不用赋值)</param>
        /// <param name="webName">网店平台名称(功能编码为001、002不用赋值)</param>
        /// <param name="faultReason">失败原因</param>
        public void UploadFaultReason(string funCode, string funName, string shopAccount, string shopName, string webCode, string webName, string faultReason)
        {
            // Uses the same login gate as the other statistics uploads.
            if (GatherBaseInfo.LoginId <= 0)
            {
                return;
            }

            user.Analysis.SDK.Response.FaultReasonResponse faultReasonResponse = null;

            // The SDK call takes faultReason first and funName before funCode, unlike this
            // method's own parameter order. Keep that order when editing.
            user.Analysis.SDK.ApiClient.UploadFaultReason(GatherBaseInfo.AdminName, GatherBaseInfo.AdminPwd, GatherBaseInfo.LoginId, faultReason,
                shopAccount, shopName, funName, funCode, webCode, webName, true, out faultReasonResponse);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 安装或升级易掌柜工具
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolName">工具名称</param>
        /// <param name="toolType">工具类型：0：表示公共模块；1：表示独立工具；2：表示系统工具</param>
        /// <param name="startFile">启动文件</param>
        private bool DownloadOrUpdateTool(string toolCode, string toolName, int toolType, out string startFile)
        {
            // Dependencies are handled first and the tool itself afterwards. yes drops to false
            // whenever anything is pending or had to be started.
            IList<Tool_rel> list = this._mainService.GetRelToolsByCode(toolCode); //获取依赖工具集合
            bool yes = true;
            IList<FileBean> fileBeans = null;

            startFile = string.Empty;

            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // A dependency that is already downloading only blocks the result. Nothing new
                    // is started for it.
                    if (this._downloadOrUpdatePresenter.InDownloadOrUpgrade(list[i].Reltoolcode))
                    {
                        yes = false;
                        continue;
                    }

                    // startFile is overwritten by every NeedDownloadOrUpgrade call. After the loop
                    // it holds the last value reported, which may belong to a dependency rather
                    // than the tool.
                    if (this._downloadOrUpdatePresenter.NeedDownloadOrUpgrade(list[i].Reltoolcode, out fileBeans, out startFile))
                    {
                        yes = false;
                        // Because the dependency's assembly is already loaded, the user is told to
                        // restart. The method then stops before starting a download for this or
                        // any later item.
                        if (this._assemblyLoaderPresenter.IsLoaded(list[i].Reltoolcode))
                        {
                            XtraMessageBox.Show("由于易掌柜公共模块需要升级，请重启易掌柜后，再打开本工具");
                            return false;
                        }

                        // InDownloadOrUpgrade is checked again so a download is not started twice
                        // for the same code.
                        if (!this._downloadOrUpdatePresenter.InDownloadOrUpgrade(list[i].Reltoolcode))
                        { 
                            this._downloadOrUpdatePresenter.DownloadOrUpgradeTool(list[i].Reltoolcode, "公共模块", fileBeans);
                        }

                        // The download/upgrade tool is opened, with null arguments, once for each
                        // item that needed work.
                        OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(),
                            SysToolEnumGetter.GetSysToolNameByEnum(SysToolEnum.Tool_DownOrUpgrade), null);
                    }
                }
            }

            // The tool itself gets the same treatment after all dependencies. If it is already in
            // progress, that only sets yes to false.
            if (this._downloadOrUpdatePresenter.InDownloadOrUpgrade(toolCode))
            {
                yes = false;
            }
            else if (this._downloadOrUpdatePresenter.NeedDownloadOrUpgrade(toolCode, out fileBeans, out startFile))
            {
                yes = false;
                if (this._assemblyLoaderPresenter.IsLoaded(toolCode))
                {
                    XtraMessageBox.Show("[" + toolName + "]需要升级后才能使用，请重启易掌柜后，再打开[" + toolName + "]");
                    return false;
                }

                if (!this._downloadOrUpdatePresenter.InDownloadOrUpgrade(toolCode))
                { 
                    this._downloadOrUpdatePresenter.DownloadOrUpgradeTool(toolCode, toolName, fileBeans);
                }

                OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(), SysToolEnumGetter.GetSysToolNameByEnum(SysToolEnum.Tool_DownOrUpgrade), null);    
            }

            // A system tool (type 2) with no startup file reports failure even when nothing needed
            // downloading.
            if (toolType == 2 && string.IsNullOrEmpty(startFile))
            {
                return false;
            }

            // True only when nothing was pending or started for the tool or for any of its
            // dependencies.
            return yes;
        }

        /// <summary>
        /// 能否打开易掌柜工具
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolName">工具名称</param>
        /// <param name="toolType">工具类型：0：表示公共模块；1：表示独立工具；2：表示系统工具</param>
        /// <param name="startFile">启动文件</param>
        /// <returns>true：能打开；false：不能打开</returns>
        private bool CanOpenTool(string toolCode, string toolName, int toolType, out string startFile)
        {
            // Runs the same checks as DownloadOrUpdateTool but never starts downloads, shows
            // messages or opens windows. It only reports whether everything is ready.
            IList<Tool_rel> list = this._mainService.GetRelToolsByCode(toolCode); //获取依赖工具集合
            bool yes = true;
            IList<FileBean> fileBeans = null;

            startFile = string.Empty;

            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (this._downloadOrUpdatePresenter.InDownloadOrUpgrade(list[i].Reltoolcode))
                    {
                        yes = false;
                        continue;
                    }

                    // As in DownloadOrUpdateTool, startFile ends up as the last value any check
                    // produced.
                    if (this._downloadOrUpdatePresenter.NeedDownloadOrUpgrade(list[i].Reltoolcode, out fileBeans, out startFile))
                    {
                        yes = false;
                    }
                }
            }

            // Example: the tool is idle and up to date and its dependency is up to date, so yes
            // stays true. The result then depends only on the type-2 startup-file check.
            if (this._downloadOrUpdatePresenter.InDownloadOrUpgrade(toolCode))
            {
                yes = false;
            }
            else if (this._downloadOrUpdatePresenter.NeedDownloadOrUpgrade(toolCode, out fileBeans, out startFile))
            {
                yes = false;
            }

            if (toolType == 2 && string.IsNullOrEmpty(startFile))
            {
                return false;
            }

            return yes;
        }

        /// <summary>
        /// 打开工具
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolName">工具名称</param>
        /// <param name="args">参数集合</param>
        private void OpenTool(string toolCode, string toolName, string[] args)
        {
            // The main presenter is fetched from ObjectGetter on each call rather than held in a
            // field.
            IMainPresenter presenter = ObjectGetter.GetPresenter<IMainPresenter>();
            presenter.OpenTool(toolCode, toolName, args);    
        }

        /// <summary>
        /// 获取网店授权码
        /// </summary>
        /// <param name="shop">网店实体</param>
        /// <returns>授权码</returns>
        private string GetSession(Sys_shop shop)
        {
            // Returns null when shop is null or no context is found. Callers treat null and empty
            // alike through IsNullOrEmpty.
            string session = null;
            if (shop != null)
            {
                TopContext context = TopContexGetter.GetTopContext(shop, false, false);
                if (context != null)
                {
                    session = context.SessionKey;
                }
            }

            return session;
        }

        /// <summary>
        /// 获取阿里巴巴网店授权码
        /// </summary>
        /// <param name="shop">网店实体</param>
        /// <returns>授权码</returns>
        private string GetAliSession(Sys_shop shop)
        {
            // Handles null the same way as GetSession. Only the GetTopContext overload differs.
            string session = null;
            if (shop != null)
            {
                TopContext context = TopContexGetter.GetTopContext(shop);
                if (context != null)
                {
                    session = context.SessionKey;
                }
            }

            return session;
        }
        #endregion

        #endregion
        #endregion
    }
}
