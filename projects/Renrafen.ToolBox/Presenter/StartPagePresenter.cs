/*
 * Drives the start page: it fills the shop list, tool tips and other-tools panels, and routes
 * clicks to adding, editing or ordering shops, or to opening tools through the main presenter. A
 * system id is turned into a ShopPresenterTypeEnum member by GetShopPresenterType, and that
 * member's name selects the IShopPresenter implementation. After an add, edit, refresh or delete,
 * InitialShopView redraws the list and asks the service to check shop state grouped by system;
 * results come back through the CheckFinished event. The settlement methods read and write
 * registration values under AppConfig/KdnAccounts, fetch them from a remote registration service
 * when missing, and check a message flag that sets the settlement image on the page. Collaborating
 * presenters are fetched lazily through ObjectGetter and cached.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Presenter;
using Renrafen.ToolBox.Sub_Business.Utility;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Presenter
{
    class StartPagePresenter : IStartPagePresenter
    {
        private IStartPageService _startPageService = null;
        private IStartPageView _startPageView = null;
        /// <summary>
        /// This field and the next three are filled on first use by the matching private
        /// properties, not by the constructor, so code should read them through the properties.
        /// </summary>
        private IChargePresenter _chargePresenter = null;
        private IKdnRegPresenter _kdnRegPresenter = null;
        private IMainPresenter _mainPresenter = null;
        private IKdnCustomMessageShowPresenter _kdnCustomMessageShowPresenter = null;
        private IShopSelectSysView _shopSelectSysView = null;
        #region ==构造函数==
        public StartPagePresenter(IStartPageService startPageService, IStartPageView startPageView, IShopSelectSysView shopSelectSysView)
        {
            _startPageService = startPageService;
            _startPageView = startPageView;
            _startPageView.Presenter = this;
            _shopSelectSysView = shopSelectSysView;
            // Subscribed here and never unsubscribed in this class, so the service keeps a
            // reference to this presenter.
            _startPageService.CheckFinished += new CheckFinished(_startPageService_CheckFinished);
        }

        /// <summary>
        /// Lazy getter: ObjectGetter is called only while the field is null, and every later call
        /// returns the cached instance. The three properties below follow the same pattern.
        /// </summary>
        private IChargePresenter ChargePresenter
        {
            get
            {
                if (_chargePresenter == null)
                {
                    _chargePresenter = ObjectGetter.GetPresenter<IChargePresenter>();
                }
                return _chargePresenter;
            }
        }

        /// <summary>
        /// 快递鸟注册主持
        /// </summary>
        private IKdnRegPresenter KdnRegPresenter
        {
            get
            {
                if (_kdnRegPresenter == null)
                {
                    _kdnRegPresenter = ObjectGetter.GetPresenter<IKdnRegPresenter>();
                }
                return _kdnRegPresenter;
            }
        }

        private IMainPresenter MainPresenter
        {
            get
            {
                if (_mainPresenter == null)
                {
                    _mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
                }
                return _mainPresenter;
            }
        }

        private IKdnCustomMessageShowPresenter KdnCustomMessageShowPresenter
        {
            get
            {
                if (_kdnCustomMessageShowPresenter == null)
                {
                    _kdnCustomMessageShowPresenter = ObjectGetter.GetPresenter<IKdnCustomMessageShowPresenter>();
                }
                return _kdnCustomMessageShowPresenter;
            }
        }
        #endregion
        #region ==公开方法==
        #region ==IStartPagePresenter 成员==


        /// <summary>
        /// 视图
        /// </summary>
        public System.Windows.Forms.UserControl StartPageView
        {
            // The as cast yields null when the view object is not a UserControl.
            get { return _startPageView as UserControl; }
        }

        /// <summary>
        /// 单击工具处理
        /// </summary>
        /// <param name="toolCode"></param>
        public void OnToolClick(string toolCode, string[] parms)
        {
            // Tool codes are compared case-sensitively; ADDSHOP opens the system picker with the
            // reordered system list.
            if (toolCode == "ADDSHOP")
            {
                AddNewShop();
            }
            else if (toolCode == "EDITSHOP")//编辑店铺
            {
                // EDITSHOP and ORDERSHOP take the shop id from parms[0]; a null or empty array, or
                // a value that converts to 0 or less, makes the click do nothing.
                int shopId = 0;
                if (parms != null && parms.Length > 0)
                {
                    shopId = DataConvert.ToInt(parms[0]);
                }
                if (shopId > 0)
                {
                    OnViewShop(shopId);
                }
            }
            else if (toolCode == "ORDERSHOP")//开通店铺
            {
                int shopId = 0;
                if (parms != null && parms.Length > 0)
                {
                    shopId = DataConvert.ToInt(parms[0]);
                }
                if (shopId > 0)
                {
                    OnOrderShop(shopId);
                }
            }
            else
            {
                //工具条打开功能工具
                string toolName = string.Empty;
                // A fresh lookup is made here instead of using the cached MainPresenter property,
                // and the tool name is passed as empty.
                IMainPresenter p = ObjectGetter.GetPresenter<IMainPresenter>();
                p.OpenTool(toolCode, toolName, parms);
            }
        }




        /// <summary>
        /// 初始化开始页视图
        /// </summary>
        public void InitialStartPageView()
        {
            // 0 means every shop with a supported service type is state-checked, not just one.
            InitialShopView(0);

            IList<ToolTipViewEntity> tips = _startPageService.GetToolTips();
            _startPageView.DisplayToolTips(tips);
            _startPageView.DisplayOtherTools(_startPageService.GetOtherTools());
            //检查是否更新了服务器端结算时间标记
            bool isSettleAccountsMessage = SettleAccountsMessage();
            _startPageView.SettleAccountsImage(isSettleAccountsMessage);

            // The database structure update runs last, after all panels have been filled.
            _startPageService.UpdateDBStructure();
        }

        /// <summary>
        /// 单击店铺下的工具条处理
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        public void OnToolsClick(string toolCode,string toolName)
        {
 
            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            IUpdateDbPresenter updateDbPresenter = ObjectGetter.GetPresenter<IUpdateDbPresenter>();
            string otherCode = string.Empty;
            // When the tool's database is not usable, otherCode names what to repair; an empty
            // otherCode means there is nothing to repair, so the user only gets a message.
            if (updateDbPresenter.CheckDbIsOk(toolCode, false, out otherCode))
            {
                // AddNewShop(toolCode, toolName) writes TOOLGuide=true whenever it gets past the
                // tool-code lookup, so this first-run prompt appears at most once per tool. The
                // second step, AddTaoBaoShop, runs only when the first step returns true, which
                // happens only for a system other than 1 that already has shops or just got one.
                bool isToolGuide = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", toolCode, "TOOLGuide", ""));
                if (!isToolGuide)
                {
                    if (AddNewShop(toolCode, toolName))
                    {
                        isToolGuide = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", toolCode, "TOOLGuideTaoBao", ""));
                        if (!isToolGuide)
                        {
                            AddTaoBaoShop(toolCode);
                        }
                    }
                }
                // The tool opens whether or not the guide steps added anything.
                mainPresenter.OpenTool(toolCode, toolName, null);
            }
            else
            {
                if (string.IsNullOrEmpty(otherCode))
                {
                    XtraMessageBox.Show("数据库修复失败，请联系企业客服QQ：800000000解决问题");
                    return;
                }
                updateDbPresenter.RepaireDb(otherCode);
            }
        }


        /// <summary>
        /// 开通新店铺
        /// </summary>
        /// <param name="shopId"></param>
        public void OnOrderShop(int shopId)
        {
            // Delegates entirely to the charge presenter.
            ChargePresenter.OnOpenOrderUrl(shopId);
        }

        /// <summary>
        /// Refreshes one shop's base data and then redraws with its id, so only that shop is
        /// state-checked.
        /// </summary>
        public void OnRefreshBaseData(int shopId)
        {
            Renrafen.ToolBox.Tool.ToolServer.ShopData.RefreshShopBaseData(shopId);
            InitialShopView(shopId);
        }

        /// <summary>
        /// A null or empty sysIds offers every system; otherwise only the listed ones. Returns true
        /// only when a shop was added, and false at once when the list is empty.
        /// </summary>
        public bool AddNewShopBySys(int[] sysIds)
        {
            IList<Renrafen.CommonUtil.BeanWithImg> availShops = null;
            if (sysIds == null || sysIds.Length == 0)
            {
                availShops = _startPageService.GetSysList();
            }
            else
            {
                availShops = _startPageService.GetSysListBySys(sysIds);
            }
            if (availShops.Count > 0)
            {
                return AddNewShop(availShops);
            }
            return false;
        }

        /// <summary>
        /// Picks out seven system values and repositions them: "1" to the front, "46" to the end,
        /// "51" to index tempShops.Count - 2, and the rest to index 1. Returns whether a shop was
        /// added.
        /// </summary>
        public bool AddNewShop()
        {
            IList<Renrafen.CommonUtil.BeanWithImg> availShops = _startPageService.GetSysList();
            IList<Renrafen.CommonUtil.BeanWithImg> tempShops = new List<Renrafen.CommonUtil.BeanWithImg>();
            if (availShops.Count > 0)
            {
                for (int i = 0; i < availShops.Count; i++)
                {
                    // System values are compared as strings.
                    if (availShops[i].Value == "1" || availShops[i].Value == "26" || availShops[i].Value == "7" || availShops[i].Value == "9"
                        || availShops[i].Value == "12" || availShops[i].Value == "46" || availShops[i].Value == "51")
                    {
                        tempShops.Add(availShops[i]);
                    }
                }
                // Moves happen in the order the picked values appear in the original list, and
                // each insert shifts earlier ones. For example, if "26" comes before "7", "26"
                // goes to index 1, then "7" is inserted at 1 and pushes "26" to 2; a later "1" at
                // index 0 shifts both one place further.
                foreach (var shop in tempShops)
                {
                    if (shop.Value == "1") //淘宝常用 置顶
                    {
                        availShops.Remove(shop);
                        availShops.Insert(0, shop);
                    }
                    else if (shop.Value == "46") //其他放置末尾
                    {
                        availShops.Remove(shop);
                        availShops.Insert(availShops.Count, shop);
                    }
                    else if (shop.Value == "51") //电话点评 倒数第二位
                    {
                        availShops.Remove(shop);
                        // The index is counted from the number of picked values, not from the list
                        // length: with all seven present it is 5.
                        availShops.Insert(tempShops.Count - 2, shop);
                    }
                    else //淘宝常用 排序第二位
                    {
                        availShops.Remove(shop);
                        availShops.Insert(1, shop);
                    }
                }
            }
            if (availShops.Count > 0)
            {
                return AddNewShop(availShops);
            }
            return false;
        }

        /// <summary>
        /// Edits an existing shop through the presenter for its system and redraws only when
        /// EditShop reports success; an unknown shop or unsupported system returns silently.
        /// </summary>
        public void OnViewShop(int shopId)
        {
            DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return;
            }
            ShopPresenterTypeEnum shopType = GetShopPresenterType(shop.Sysid);
            if (shopType == ShopPresenterTypeEnum.None)
            {
                return;
            }
            // The presenter is resolved by enum member name, so every member that
            // GetShopPresenterType can return needs a presenter registered under that exact name.
            IShopPresenter shopPresenter = ObjectGetter.GetPresenterByName<IShopPresenter>(shopType.ToString());
            bool result = shopPresenter.EditShop(shop);
            if (result)
            {
                InitialShopView(shopId);
            }

        }

        /// <summary>
        /// The redraw passes the deleted shop's id, so no other shop is state-checked.
        /// </summary>
        public void OnDelShop(int shopId)
        {
            _startPageService.DelShop(shopId);
            InitialShopView(shopId);
        }

        #endregion
        #endregion
        #region ==私有方法==

        /// <summary>
        /// 选择系统后添加店铺
        /// </summary>
        /// <param name="listSys"></param>
        /// <returns></returns>
        private bool AddNewShop(IList<Renrafen.CommonUtil.BeanWithImg> listSys)
        {
            // A result of 0 or less is treated as the picker being cancelled.
            int sysId = _shopSelectSysView.ShowViewUseDialog(listSys);
            if (sysId <= 0)
            {
                return false;
            }
            ShopPresenterTypeEnum shopType = GetShopPresenterType(sysId);
            if (shopType == ShopPresenterTypeEnum.None)
            {
                return false;
            }
            IShopPresenter shopPresenter = ObjectGetter.GetPresenterByName<IShopPresenter>(shopType.ToString());
            bool result = shopPresenter.AddShop();
            if (result)
            {
                // 0 redraws every shop after the add.
                InitialShopView(0);
            }
            return result;
        }

        /// <summary>
        /// Maps the tool code to a system id. A code that matches no ShopFunToolEnum member returns
        /// false before the guide flag is written, so the prompt can come again next time.
        /// </summary>
        private bool AddNewShop(string toolCode, string toolName)
        {
            bool result = false;
            int sysId = GetSysIdByToolCode(toolCode);
            if (sysId == 0)
            {
                return result;
            }
            IList<DbEntity.Sys_shop> shops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { sysId });
            if (shops != null && shops.Count > 0)
            {
                // For system 1, existing shops still give false, so the caller does not go on to
                // the second prompt.
                if (sysId != 1)
                {
                    result = true;
                }
            }
            else
            {
                // No shop exists for this system yet, so the user is asked whether to configure
                // one now.
                if (_startPageView.DisplayConfigureToolsMessage(toolName) == DialogResult.Yes)
                {
                    ShopPresenterTypeEnum shopType = GetShopPresenterType(sysId);
                    if (shopType == ShopPresenterTypeEnum.None)
                    {
                        return false;
                    }
                    IShopPresenter shopPresenter = ObjectGetter.GetPresenterByName<IShopPresenter>(shopType.ToString());
                    result = shopPresenter.AddShop();
                    if (result)
                    {
                        InitialShopView(0); //刷新ctlshop
                    }
                    // Even after a system-1 shop is added, the result is forced to false so the
                    // caller does not show the second prompt.
                    if (sysId == 1) //其他工具还是不用在此显示淘宝信息了。
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            // Written whether the user accepted, declined or the add failed, which makes this
            // guide a one-time step per tool.
            ConfigData.SetUserConfig("AppConfig", toolCode, "TOOLGuide", "true");
            return result;


        }
        /// <summary>
        /// Offers to add a system-1 shop only when none exists; returns true only when one was
        /// actually added.
        /// </summary>
        private bool AddTaoBaoShop(string toolCode)
        {
            IList<DbEntity.Sys_shop> shops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { 1 });
            if (shops != null && shops.Count > 0)
            {
                return false;
            }
            else
            {
                if (_startPageView.DisplayConfigureTaobaoMessage() == DialogResult.Yes)
                {
                    ShopPresenterTypeEnum shopType = GetShopPresenterType(1);
                    if (shopType == ShopPresenterTypeEnum.None)
                    {
                        return false;
                    }
                    IShopPresenter shopPresenter = ObjectGetter.GetPresenterByName<IShopPresenter>(shopType.ToString());
                    bool result = shopPresenter.AddShop();
                    if (result)
                    {
                        InitialShopView(0); //刷新ctlshop
                    }
                    return result;
                }
                else
                {
                    return false;
                }
            }

        }
        /// <summary>
        /// 根据工具代码获得系统ID
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        private int GetSysIdByToolCode(string toolCode)
        {
            int result = 0;
            Type toolType = typeof(ShopFunToolEnum);
            Array toolValues = Enum.GetValues(toolType);
            if (toolValues != null && toolValues.Length > 0)
            {
                // Compares enum member names with toolCode, case-sensitively, and returns the
                // matching member's numeric value as the system id, or 0 when none matches.
                for (long i = 0; i < toolValues.LongLength; i++)
                {
                    ShopFunToolEnum toolValue = (ShopFunToolEnum)toolValues.GetValue(i);
                    if (toolValue.ToString() == toolCode)
                    {
                        result = (int)toolValue;
                    }
                }
            }
            return result;
        }



        /// <summary>
        /// An empty user name does nothing, and any failure while building or opening the link is
        /// logged instead of thrown.
        /// </summary>
        public void OnExpressQuery(string ssUserName)
        {
            try
            {
                if (string.IsNullOrEmpty(ssUserName))
                {
                    return;
                }
                // Only part of the MD5 hash of the user name is put into the link, not the name
                // itself.
                string md5RenrafenUserName = GetMd5UserName(ssUserName);
                string url = "http://yun.zhuzhufanli.com/mini/welcome/?appid=YOUR_APP_ID&outerid=" + md5RenrafenUserName;
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
            catch (Exception ex)
            {
                Log.WriteLog("打开物流查询链接失败,原因:" + ex);
            }
        }
        /// <summary>
        /// 传入当前登录系统的用户名进行MD5加密
        /// </summary>
        /// <param name="renrafenUserName">当前用户名</param>
        /// <returns>MD5加密后的用户名</returns>
        private string GetMd5UserName(string renrafenUserName)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // ComputeHash gives 16 bytes; ToString(hash, 4, 8) formats bytes 4 through 11 as
            // "XX-XX-…" and removing the dashes leaves 16 hex characters. The bytes hashed depend
            // on Encoding.Default.
            string f = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(renrafenUserName)), 4, 8);
            f = f.Replace("-", "");
            return f;
        }



        /// <summary>
        /// 根据工具系统Id获得预警程序处理类型
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private ShopPresenterTypeEnum GetShopPresenterType(int sysId)
        {
            try
            {
                // Only the listed ids map to the enum member with the same numeric value; every
                // other id, 0 and negatives included, gives None.
                switch (sysId)
                {
                    case 1:
                    case 2:
                    case 5:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 15:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 24:
                    case 26:
                    case 28:
                    case 31:
                    case 32:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 42:
                    case 43:
                    case 45:
                    case 46:
                    case 47:
                    case 49:
                    case 50:
                    case 51:
                    case 57:
                    case 59:
                    case 61:
                    case 63:
                    case 1066:
                        return (ShopPresenterTypeEnum)sysId;
                    default:
                        return ShopPresenterTypeEnum.None;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return ShopPresenterTypeEnum.None;
            }
        }

        /// <summary>
        /// 初始化店铺视图
        /// </summary>
        private void InitialShopView(int needRefreshStateInfoShopId)
        {
            // Groups shops by SysId so the service checks state once per system, with all that
            // system's shops together.
            Dictionary<int, IList<ShopViewEntity>> hasChangedShops = new Dictionary<int, IList<ShopViewEntity>>();
            IList<ShopViewEntity> shops = _startPageService.GetShops();
            if (shops != null && shops.Count > 0)
            {
                ShopServiceTypeEnum serviceType = ShopServiceTypeEnum.None;
                foreach (var shop in shops)
                {
                    // Shops whose system has no service type are still displayed but are never
                    // state-checked.
                    serviceType = _startPageService.GetShopServiceType(shop.SysId);
                    if (serviceType == ShopServiceTypeEnum.None)
                    {
                        continue;
                    }
                    // With a positive id only that one shop is grouped; with 0 every supported
                    // shop is.
                    if (needRefreshStateInfoShopId > 0)
                    {
                        if (needRefreshStateInfoShopId != shop.ShopId)
                        {
                            continue;
                        }
                    }
                    int changedKey = shop.SysId;
                    IList<ShopViewEntity> existShops = null;
                    if (!hasChangedShops.ContainsKey(changedKey))
                    {
                        existShops = new List<ShopViewEntity>();
                    }
                    else
                    {
                        existShops = hasChangedShops[changedKey];
                    }
                    existShops.Add(shop);
                    hasChangedShops[changedKey] = existShops;
                }
            }

            // The view gets the full list, which may be null, before any state check starts; check
            // results arrive later through CheckFinished.
            _startPageView.DisplayOrderInfo(shops, needRefreshStateInfoShopId);
            foreach (var changedShops in hasChangedShops)
            {
                _startPageService.CheckShopState(changedShops.Value, changedShops.Key);
            }
        }
        #region ==结算方法==

        /// <summary>
        /// 结算入口方法
        /// </summary>
        public void SettleAccounts()
        {
            // Registration counts as present only when both EBusinessID and AppKey are non-empty;
            // name and phone are read but not tested.
            string eBusinessId = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");
            string appKey = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "AppKey", "");
            string regName = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegName", "");
            string regPhone = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegPhone", "");
            //判断是否注册
            if (string.IsNullOrEmpty(eBusinessId) || string.IsNullOrEmpty(appKey))
            {
                // First tries to recover registration from the remote service using stored member
                // codes, and starts the registration presenter only if that finds nothing. The
                // values are re-read afterwards because either step may have written them.
                bool isEffect = KdnRegInfoGet();
                if (!isEffect)
                {
                    KdnRegPresenter.Start();
                }


                eBusinessId = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");
                appKey = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "AppKey", "");
                regName = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegName", "");
                regPhone = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegPhone", "");
                if (string.IsNullOrEmpty(eBusinessId) || string.IsNullOrEmpty(appKey))
                {
                    MessageBox.Show("未成功注册，无法进行运费结算查看!");
                    return;
                }
            }

            //获取店铺账号信息,如果没有提示用户输入账号和密码
            Dictionary<string, string> dicRenrafen = GetRenrafenInfo();
            // When no shop account is collected and neither stored account value exists, the user
            // is asked for account details; the buy order below still gets the same dictionary,
            // which may be empty.
            if (dicRenrafen.Count <= 0)
            {
                string renrafenUserName = ConfigData.GetUserConfig("AppConfig", "Kdn_RenrafenAccount", "Kdn_RenrafenAccountValue", "");
                string renrafenAccessId = ConfigData.GetUserConfig("AppConfig", "Kdn_RenrafenPass", "Kdn_RenrafenPassValue", "");
                if (string.IsNullOrEmpty(renrafenUserName) && string.IsNullOrEmpty(renrafenAccessId))
                {
                    KdnRegPresenter.ShowRenrafenInfo();
                }
            }
            //发送购买订单
            SendBuyOrder(dicRenrafen);
            //跳转到结算界面
            MainPresenter.OnOpenSettleAccounts();
        }
        /// <summary>
        /// 获取店铺账号信息,过滤出同一个账号下的店铺
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetRenrafenInfo()
        {
            // Keys are account names and values are the password of the first shop seen with that
            // name; later duplicates are skipped and shops whose account is "默认用户" are left out.
            Dictionary<string, string> dicRenrafenInfo = new Dictionary<string, string>();
            IList<Sys_shop> sshops = ShopData.GetShops();
            if (sshops != null)
            {
                foreach (Sys_shop shop in sshops)
                {
                    if (shop.Sszgusername != "默认用户")
                    {
                        if (!dicRenrafenInfo.ContainsKey(shop.Sszgusername))
                        {
                            dicRenrafenInfo.Add(shop.Sszgusername, shop.Password);
                        }
                    }
                }
            }
            return dicRenrafenInfo;
        }
        /// <summary>
        /// 获取当前用户云打印的余额
        /// </summary>
        /// <returns></returns>
        public decimal CreditAmoutGet()
        {
            // Both ref values start as 0 and empty and are discarded after the call; only the
            // returned balance is used.
            int licenseSerialNo = 0;
            string ipAdress = string.Empty;
            IKdnCustomMessageShowPresenter p = KdnCustomMessageShowPresenter;
            return p.CreditAmoutGet(ref licenseSerialNo, ref ipAdress);
        }

        /// <summary>
        /// 直接打开余额显示提醒的界面
        /// </summary>
        /// <param name="creditAmount"></param>
        public void ShowCreditAmout(decimal creditAmount)
        {
            IKdnCustomMessageShowPresenter p = KdnCustomMessageShowPresenter;
            // The second argument is passed as an empty string.
            p.StartShowView(creditAmount, "");
        }
        /// <summary>
        /// 发送购买订单
        /// </summary>
        /// <param name="dicRenrafen"></param>
        public void SendBuyOrder(Dictionary<string, string> dicRenrafen)
        {
            IKdnCustomMessageShowPresenter p = KdnCustomMessageShowPresenter;
            // Forwards the account dictionary unchanged.
            p.SendBuyOrder(dicRenrafen);
        }
        /// <summary>
        /// 在打开程序和打开结算界面的时候
        /// 通过快递鸟注册信息获取接口 获取快递鸟的电子面单和运费结算产品的注册信息
        /// </summary>        
        /// <returns>是否获取成功</returns>
        public bool KdnRegInfoGet()
        {
            // Starts false, so no shops, or no batch returning data, gives false.
            bool effect = false;
            string memberCodes = string.Empty;
            IList<Sys_shop> sshops = ShopData.GetShops();
            if (sshops != null && sshops.Count > 0)
            {
                for (int i = 0; i < sshops.Count; i++)
                {
                    memberCodes += ConfigData.GetUserConfig("AppConfig", "Kdn_" + sshops[i].Name, "KdnMemberCode", "") + ",";
                    // Member codes are sent in batches. With 3 shops the call happens at i=0 with
                    // one code and at i=2 with the next two; with 120 shops calls happen at i = 0,
                    // 50, 100 and 119.
                    if (i % 50 == 0 || i == sshops.Count - 1)//直接调接口会失败，50个一调，显示调用完最后50个
                    {
                        if (!string.IsNullOrEmpty(memberCodes))
                        {
                            memberCodes = memberCodes.Trim(',');
                            effect = KdnRegInfoGet(memberCodes);
                        }
                        memberCodes = string.Empty;
                    }
                    // Stops at the first batch that returns registration data; later batches are
                    // not queried.
                    if (effect)
                    {
                        break;
                    }

                }
            }
            return effect;
        }
        /// <summary>
        /// 通过快递鸟注册信息获取接口 获取快递鸟的电子面单和运费结算产品的注册信息
        /// </summary>
        /// <param name="memberCodes"></param>
        /// <returns>该用户的信息是否可以使用</returns>
        public bool KdnRegInfoGet(string memberCodes)
        {
            bool result = false;

            // The address comes from KdServiceUrl, so a configured Domain/UserService replaces the
            // default domain.
            KD.Api.KdClient client = new KD.Api.KdClient(KdServiceUrl("http://yewu.kdservice.example/", "api/KdnRegisterInfoGet.ashx"), "json");
            KdSDK.request.KdnRegisterInfoGetRequest request = new KdSDK.request.KdnRegisterInfoGetRequest();
            request.MemberCode = memberCodes;
            KdSDK.response.KdnRegisterInfoGetResponse response = client.Execute(request);
            if (response != null)
            {
                // Only the first returned record is stored, overwriting any values already saved.
                IList<KdSDK.response.RegisterInfo> regInfos = response.response;
                if (regInfos != null && regInfos.Count > 0)
                {
                    result = true;

                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", regInfos[0].EBusinessID);
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "AppKey", regInfos[0].AppKey);
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "RegName", regInfos[0].Name);
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "RegPhone", regInfos[0].Mobile);
                }
            }
            return result;
        }



        /// <summary>
        /// 快递账号服务地址：设置 Domain/UserService 时发往该地址（本机的替身服务），否则发往厂商地址
        /// </summary>
        private static string KdServiceUrl(string vendorDomain, string path)
        {
            // Any non-empty Domain/UserService value replaces the default domain. Trailing slashes
            // are trimmed and exactly one "/" is added before the path, so a domain given with or
            // without a final slash yields the same address.
            string domain = AppConfig.GetConfig("AppConfig", "Domain", "UserService");
            if (string.IsNullOrEmpty(domain))
            {
                domain = vendorDomain;
            }
            return domain.TrimEnd('/') + "/" + path;
        }

        /// <summary>
        /// 请求接口，判断是否在打开程序时候提醒充值
        /// </summary>
        /// <returns>messageType字段是否发生变化并请求获取到了</returns>
        public bool SettleAccountsMessage()
        {
            bool isSetMessage = false;
            string eBusinessId = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");
            string lastUpdateTime = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "LastUpdateTime", "");
            int messageType = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "MessageType", ""));
            if (string.IsNullOrEmpty(lastUpdateTime))
            {
                // This fixed timestamp is sent when no update time has been stored yet.
                lastUpdateTime = "2019-01-01 00:00:00";
            }

            KdSDK.request.SettleAccountsMessageRequest req = new KdSDK.request.SettleAccountsMessageRequest();
            req.UserId = eBusinessId;
            req.LastUpdateTime = lastUpdateTime;

            KD.Api.KdClient client = new KD.Api.KdClient(KdServiceUrl("http://kd.kdservice.example/", "api/KdBalanceAccdountGet.ashx"), "json");
            KdSDK.response.SettleAccountsMessageResponse response = client.Execute(req);
            if (response != null)
            {
                // A non-zero error code is only logged; the message type in the response is still
                // evaluated.
                if (!string.IsNullOrEmpty(response.ErrCode) && response.ErrCode != "0")
                {
                    Log.WriteLog("调用kd.kdservice.example相关接口时出错，" + response.body);
                }
                int newMessageType = response.MessageType;
                // A change is recorded only when the new type is non-zero and differs from the
                // stored one. The type and the server's timestamp are then saved, and the true
                // result makes the page show the settlement image. A later run that gets the same
                // type returns false.
                if (newMessageType != 0 && messageType != newMessageType)
                {
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "MessageType", newMessageType.ToString());
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "LastUpdateTime", response.LastUpdateTime);
                    isSetMessage =true; 
                }
            }
            else
            {
                Log.WriteLog("调用kd.kdservice.example相关接口时返回空对象");
            }
            return isSetMessage;
        }
        #endregion
        #endregion

        #region ==事件==
        void _startPageService_CheckFinished(Dictionary<int, string> shopCheckInfo)
        {
            // Forwards the service's check results to the view as they arrive.
            _startPageView.DisplayCheckInfo(shopCheckInfo);
        }
        #endregion
    }
}
