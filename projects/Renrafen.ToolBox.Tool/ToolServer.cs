/*
 * Holds the tool box's process-wide services in static fields. These are the data-access objects,
 * one API client per sales platform, an upgrade helper, per-tool database connection strings and a
 * label used to reach the UI thread. Initial must run first, on the thread that should service
 * cross-thread calls. It fills most clients, creates that label's window handle, and resets both
 * the connection-string cache and the upgrade helper. After that, callers read services through
 * the static properties, may replace any of them through the setters, and register connection
 * strings with SetDdConnString. The image members map the same SysEnum platform ids that
 * FunToolGetter uses to embedded resources.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ApiClient;
using Renrafen.ToolBox.Tool.Properties;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Every member is static, so any value set through Initial or a setter is seen by every caller
    /// in the process, and there is no instance to create or pass around.
    /// </summary>
    public static class ToolServer
    {
        /// <summary>
        /// Initial resets this to null, so only the UpgradeToolDb setter fills it, and that setter
        /// must run after Initial.
        /// </summary>
        private static IUpgradeToolDb _upgradeToolDb;
        private static IBaseData _baseData;
        private static IProductData _productData;
        private static IShopData _shopData;
        private static IConfigData _configData;
        private static ISysData _sysData;
        private static IRenrafenData _renrafenData;
        /// <summary>
        /// No API client is created in this class; each field stays null until Initial or its
        /// property setter supplies an instance, and its getter returns that instance unchanged.
        /// </summary>
        private static IAPITaobao _taobao;
        private static IAPIPaipai _paipai;
        private static IAPIAmazon _amazon;
        /// <summary>
        /// Initial has no parameter for this or for _ixvonex. Both stay null unless Youp or Ixvonex
        /// is assigned.
        /// </summary>
        private static IAPIYupoo _yupoo;
        private static IAPIIxvonex _ixvonex;
        private static IAPIJd _jd;
        private static IAPISuning _suning;
        private static IAPIVDian _selvefen;
        private static IAPIMLS _mls;
        private static IAPIYHD _yhd;
        private static IAPIYouZ _youz;
        private static IAPIZhe800 _zhe800;
        private static IAPIMGJ _pelbetec;
        private static IAPIDD _dd;
        private static IAPIVPH _vph;
        private static IAPIPDD _pdd;
        private static IAPIWM _wm;
        private static IAPIFCC _fcc;
        private static IAPISMS _sms;
        private static IAPIMD _md;
        private static IAPIFLW _pelrenix;
        private static IAPICCT _beltetra;
        private static IAPIPQD _pqd;
        private static IAPICCJ _ccj;
        private static IAPIBB _bb;
        private static IAPIJP _jp;
        private static IAPIHSQ _brineren;
        private static IAPIRRD _rrd;
        private static IAPIZZPT _zzpt;
        private static IAPIBeiKe _beike;
        private static IAPIMT _mt;
        private static IAPIJG _jg;
        private static IAPIXP _xp;
        private static IAPIDYXD _melledor;
        private static IAPIKS _ks;
        private static IAPIAliC2M _c2m;
        private static IAPIPDDCJDD _cjdd;
        private static IAPIMTTHH _gallator;
        private static IAPIELM _elm;
        private static IAPIDYXDCJDD _dyxdcjdd;

        /// <summary>
        /// Never added to any form; its only role is to own a window handle so worker threads have
        /// a Control to call Invoke or BeginInvoke on. Null until Initial runs.
        /// </summary>
        private static System.Windows.Forms.Label _invokeLabel;


        /// <summary>
        /// Maps a tool code string to its order-database connection string. This initializer lets
        /// SetDdConnString work before Initial, but Initial replaces the dictionary and so drops
        /// anything stored earlier.
        /// </summary>
        private static Dictionary<string, string> _dbConnCache = new Dictionary<string, string>();

        /// <summary>
        /// 获取主程序代码
        /// </summary>
        public static string MainCode
        {
            get
            {
                try
                {
                    string configPath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath") + "\\updateConfig.xml";
                    XmlConfigUtil config = new XmlConfigUtil(configPath);

                    // Trim drops whitespace around the stored code, so a padded value in the XML
                    // still compares equal to the bare code.
                    return DataConvert.ToString(config.GetXmlConfig("proCode")).Trim();
                }
                catch
                {
                    // Any exception from building the path or reading the file gives this fixed
                    // code instead, so a missing or broken config never reaches the caller as an
                    // error.
                    return "JALRERO";
                }
            }
        }


        #region 初始化
        /// <summary>
        /// 初始化服务
        /// </summary>
        /// <param name="baseData"></param>
        /// <param name="productData"></param>
        /// <param name="shopData"></param>
        /// <param name="configData"></param>
        /// <param name="sysData"></param>
        /// <param name="taobao"></param>
        /// <param name="paipai"></param>
        /// <param name="amazon"></param>
        /// <param name="jd"></param>
        /// <param name="suning"></param>
        public static void Initial(IBaseData baseData, IProductData productData, IShopData shopData,
            IConfigData configData, ISysData sysData,
            IAPITaobao taobao, IAPIPaipai paipai, IAPIAmazon amazon, IAPIJd jd, IAPISuning suning, IRenrafenData renrafenData,
            IAPIVDian selvefen, IAPIMLS mls, IAPIYHD yhd, IAPIZhe800 zhe800, IAPIYouZ youz, IAPIMGJ pelbetec, IAPIDD dd, IAPIVPH vph,
            IAPIPDD pdd,IAPIWM wm,IAPIFCC fcc,IAPISMS sms,IAPIMD md,IAPIFLW pelrenix,IAPICCT beltetra,IAPIPQD pqd,IAPICCJ ccj,IAPIBB bb,IAPIJP jp,IAPIHSQ brineren,
            IAPIRRD rrd,IAPIZZPT zzpt,IAPIBeiKe beike,IAPIMT mt,IAPIJG jg,IAPIXP xp,IAPIDYXD melledor,IAPIKS ks,IAPIAliC2M c2m,IAPIPDDCJDD cjdd,IAPIMTTHH gallator, IAPIELM elm, IAPIDYXDCJDD dyxdcjdd)
        {
            // Parameter order and assignment order differ, and renrafenData sits among the API
            // clients in the signature. Match by name, not position, when adding a service.
            // Calling Initial again overwrites every service passed in.
            _baseData = baseData;
            _productData = productData;
            _shopData = shopData;
            _configData = configData;
            _sysData = sysData;
            _taobao = taobao;
            _paipai = paipai;
            _amazon = amazon;
            _renrafenData = renrafenData;
            _jd = jd;
            _suning = suning;
            _selvefen = selvefen;
            _mls = mls;
            _yhd = yhd;
            _zhe800 = zhe800;
            _youz = youz;
            _pelbetec = pelbetec;
            _dd = dd;
            _vph = vph;
            _pdd = pdd;
            _wm = wm;
            _fcc = fcc;
            _sms = sms;
            _md = md;
            _pelrenix = pelrenix;
            _beltetra = beltetra;
            _pqd = pqd;
            _ccj = ccj;
            _bb = bb;
            _jp = jp;
            _brineren = brineren;
            _rrd = rrd;
            _zzpt = zzpt;
            _beike = beike;
            _mt = mt;
            _jg = jg;
            _xp = xp;
            _melledor = melledor;
            _ks = ks;
            _c2m = c2m;
            _cjdd = cjdd;
            _gallator = gallator;
            _elm = elm;
            _dyxdcjdd = dyxdcjdd;
            
            // Cleared on every call, so an UpgradeToolDb assigned before Initial is lost and has
            // to be assigned again afterwards.
            _upgradeToolDb = null;
            // Each call makes a new Label, so a reference taken from an earlier InvokeLabel read
            // still points at the old label.
            _invokeLabel = new Label();
            // Reading Handle forces the label's window handle to be created now, on the calling
            // thread, which then owns it. InvokeLabel.Invoke from worker threads is then
            // marshalled to this thread; without a handle, Invoke on this parentless label would
            // throw. ptr itself is never used.
            IntPtr ptr = _invokeLabel.Handle;

            // Replaces rather than clears the cache, so every connection string registered before
            // this call is gone and SetDdConnString calls must follow Initial.
            _dbConnCache = new Dictionary<string, string>();
        }

        /// <summary>
        /// 设置用于订单数据连接的连接字符串
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="dbConnString"></param>
        public static void SetDdConnString(string toolCode, string dbConnString)
        {
            // The indexer adds or overwrites, so registering the same tool code twice keeps the
            // later string. A null toolCode throws ArgumentNullException, and keys use the default
            // case-sensitive string comparison, so "ab" and "AB" are separate entries.
            _dbConnCache[toolCode] = dbConnString;
        }

        /// <summary>
        /// 获取用于进行订单数据处理的连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetDbConnString(string toolCode)
        {
            // An unregistered code yields string.Empty instead of throwing, so an empty result
            // means nothing was registered for that code. A null toolCode throws from ContainsKey.
            if (_dbConnCache.ContainsKey(toolCode))
            {
                return _dbConnCache[toolCode];
            }

            return string.Empty;

        }

        /// <summary>
        /// 用于跨线程调用的标签控件
        /// </summary>
        public static System.Windows.Forms.Label InvokeLabel
        {
            get
            {
                // Null before Initial; afterwards it returns the label whose handle Initial
                // created, until the next Initial replaces it.
                return _invokeLabel;
            }
        }

        /// <summary>
        /// 获得与程序集相关的图标
        /// </summary>
        /// <returns></returns>
        public static Icon ToolBoxIcon
        {
            get
            {
                // Clone returns a separate Icon on each call, so the caller owns it and may
                // dispose it without affecting the resource; the cast is needed because Clone
                // returns object.
                return (Icon)(Resources.TrayIcon.Clone());
            }
        }

        /// <summary>
        /// 获取系统接口图标
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="isMall">是否是商城版</param>
        /// <returns></returns>
        public static Image GetSysImg(int sysId, bool isMall)
        {
            // -1 has its own image, and any id matching no case gets the catch-all default.
            // Example: (int)SysEnum.TAOBAO with isMall true returns the tmall image, and with
            // isMall false returns taobao_14.
            switch (sysId)
            {
                case -1:
                    return Resources.通;
                case (int)SysEnum.TAOBAO:
                    // isMall only matters for TAOBAO and PAIPAI; every other case ignores it.
                    if (isMall)
                        return Resources.tmall;
                    else
                        return Resources.taobao_14;
                case (int)SysEnum.PAIPAI:
                    if (isMall)
                        return Resources.qqbuy;
                    else
                        return Resources.paipai_14;
                case (int)SysEnum.AMAZON:
                    return Resources.yamaxun;
                case (int)SysEnum.IXVONEX:
                    return Resources.ixvonex;
                // YUPOO reuses the same qqbuy image that PAIPAI returns when isMall is true.
                case (int)SysEnum.YUPOO:
                    return Resources.qqbuy;
                case (int)SysEnum.JD:
                    return Resources.jingdong;
                case (int)SysEnum.YHD:
                    return Resources.yhd;
                case (int)SysEnum.CAIGOUDAN:
                    return Resources.gys;
                case (int)SysEnum.SUNING:
                    return Resources.suning14;
                case (int)SysEnum.DD:
                    return Resources.dangdang;
                case (int)SysEnum.MLS:
                    return Resources.美丽说_14;
                case (int)SysEnum.SELVEFEN:
                    return Resources.weidian;
                case (int)SysEnum.VPH:
                    return Resources.vip;
                case (int)SysEnum.PELBETEC:
                    return Resources.pelbetec;
                case (int)SysEnum.ZHE800:
                    return Resources.zhe800_14;
                case (int)SysEnum.GARRERIX:
                    return Resources.garrerix_14;
                case (int)SysEnum.PDD:
                    return Resources.PDD;
                case (int)SysEnum.WM:
                    return Resources.微盟;
                case (int)SysEnum.FCC:
                    return Resources.FCC_14;
                case (int)SysEnum.MXSC:
                    return Resources.mengdian;
                case (int)SysEnum.PELRENIX:
                    return Resources.返利网;
                case (int)SysEnum.BELTETRA:
                    return Resources.楚楚通;
                case (int)SysEnum.PQD:
                    return Resources.拼趣多;
                case (int)SysEnum.CCJ:
                    return Resources.chuchujie;
                case (int)SysEnum.BB:
                    return Resources.beibei;
                case (int)SysEnum.JP:
                    return Resources.juanpi;
                case (int)SysEnum.BRINEREN:
                    return Resources.brineren;
                case (int)SysEnum.RRD:
                    return Resources.rrd;
                case (int)SysEnum.ZZPT:
                    return Resources.tongyong;
                case (int)SysEnum.EVVELIN:
                    return Resources.贝壳优品;
                case (int)SysEnum.MT:
                    return Resources.mengtui;
                case (int)SysEnum.JGSC:
                    return Resources.金瓜;
                case (int)SysEnum.XP:
                    return Resources.xiapi;
                case (int)SysEnum.MELLEDOR:
                    return Resources.douyin;
                case (int)SysEnum.C2M:
                    return Resources.taogongchang;
                case (int)SysEnum.CJDD:
                    return Resources.csdd;
                case (int)SysEnum.KS:
                    return Resources.ks;
                case (int)SysEnum.GALLATOR:
                    return Resources.mt;
                case (int)SysEnum.ELM:
                    return Resources.elm;
                case (int)SysEnum.DYDD:
                    return Resources.douyincjdf;
                // Unknown ids, including SysEnum members added later without a case here, get this
                // fixed catch-all image.
                default:
                    return Resources.全部任务;
            }
        }


        /// <summary>
        /// Same table as the two-argument overload with isMall false, so TAOBAO and PAIPAI get
        /// their non-mall images. A new platform needs a case in both overloads or the two will
        /// disagree.
        /// </summary>
        public static Image GetSysImg(int sysId)
        {
            switch (sysId)
            {
                case -1:
                    return Resources.通;
                case (int)SysEnum.TAOBAO:
                    return Resources.taobao_14;
                case (int)SysEnum.PAIPAI:
                    return Resources.paipai_14;
                case (int)SysEnum.AMAZON:
                    return Resources.yamaxun;
                case (int)SysEnum.IXVONEX:
                    return Resources.ixvonex;
                case (int)SysEnum.YUPOO:
                    return Resources.qqbuy;
                case (int)SysEnum.JD:
                    return Resources.jingdong;
                case (int)SysEnum.YHD:
                    return Resources.yhd;
                case (int)SysEnum.CAIGOUDAN:
                    return Resources.gys;
                case (int)SysEnum.SUNING:
                    return Resources.suning14;
                case (int)SysEnum.DD:
                    return Resources.dangdang;
                case (int)SysEnum.MLS:
                    return Resources.美丽说_14;
                case (int)SysEnum.SELVEFEN:
                    return Resources.weidian;
                case (int)SysEnum.VPH:
                    return Resources.vip;
                case (int)SysEnum.PELBETEC:
                    return Resources.pelbetec;
                case (int)SysEnum.ZHE800:
                    return Resources.zhe800_14;
                case (int)SysEnum.GARRERIX:
                    return Resources.garrerix_14;
                case (int)SysEnum.PDD:
                    return Resources.PDD;
                case (int)SysEnum.WM:
                    return Resources.微盟;
                case (int)SysEnum.FCC:
                    return Resources.FCC_14;
                case (int)SysEnum.MXSC:
                    return Resources.mengdian;
                case (int)SysEnum.PELRENIX:
                    return Resources.返利网;
                case (int)SysEnum.BELTETRA:
                    return Resources.楚楚通;
                case (int)SysEnum.PQD:
                    return Resources.拼趣多;
                case (int)SysEnum.CCJ:
                    return Resources.chuchujie;
                case (int)SysEnum.BB:
                    return Resources.beibei;
                case (int)SysEnum.JP:
                    return Resources.juanpi;
                case (int)SysEnum.BRINEREN:
                    return Resources.brineren;
                case (int)SysEnum.RRD:
                    return Resources.rrd;
                case (int)SysEnum.ZZPT:
                    return Resources.tongyong;
                case (int)SysEnum.EVVELIN:
                    return Resources.贝壳优品;
                case (int)SysEnum.MT:
                    return Resources.mengtui;
                case (int)SysEnum.JGSC:
                    return Resources.金瓜;
                case (int)SysEnum.XP:
                    return Resources.xiapi;
                case (int)SysEnum.MELLEDOR:
                    return Resources.douyin;
                case (int)SysEnum.C2M:
                    return Resources.taogongchang;
                case (int)SysEnum.CJDD:
                    return Resources.csdd;
                case (int)SysEnum.KS:
                    return Resources.ks;
                case (int)SysEnum.GALLATOR:
                    return Resources.mt;
                case (int)SysEnum.ELM:
                    return Resources.elm;
                case (int)SysEnum.DYDD:
                    return Resources.douyincjdf;
                default:
                    return Resources.全部任务;

            }
        }

        /// <summary>
        /// 获取任意图片链接加载失败时所返回的图片
        /// </summary>
        /// <returns></returns>
        public static Image GetLoadPicFailImg()
        {
            // Nothing is cached here; each call reads the property of the generated Resources
            // class and returns what it gives.
            return Resources.加载图片失败;
        }
        #endregion


        /// <summary>
        /// 升级数据库辅助类
        /// </summary>
        public static IUpgradeToolDb UpgradeToolDb
        {
            get
            {
                // Null until the setter runs after Initial, because Initial resets the field on
                // every call.
                return _upgradeToolDb;
            }
            set
            {
                _upgradeToolDb = value;
            }
        }

        /// <summary>
        /// 开发者中心辅助类
        /// </summary>
        public static IRenrafenData RenrafenData
        {
            get
            {
                // Holds whatever Initial's renrafenData argument or this setter assigned most
                // recently.
                return _renrafenData;
            }
            set
            {
                // Assigning here replaces the instance for all callers at once; code that already
                // copied the old reference keeps using it.
                _renrafenData = value;
            }
        }

        /// <summary>
        /// 基础数据
        /// </summary>
        public static IBaseData BaseData
        {
            get
            {
                // Null until Initial or the setter assigns it; nothing creates a default on first
                // read.
                return _baseData;
            }
            set
            {
                _baseData = value;
            }
        }

        /// <summary>
        /// 商品数据
        /// </summary>
        public static IProductData ProductData
        {
            get
            {
                return _productData;
            }
            set
            {
                _productData = value;
            }
        }


        /// <summary>
        /// 店铺数据
        /// </summary>
        public static IShopData ShopData
        {
            get
            {
                return _shopData;
            }
            set
            {
                _shopData = value;
            }
        }

        /// <summary>
        /// 配置数据
        /// </summary>
        public static IConfigData ConfigData
        {
            get
            {
                return _configData;
            }
            set
            {
                _configData = value;
            }
        }


        /// <summary>
        /// 系统数据
        /// </summary>
        public static ISysData SysData
        {
            get
            {
                return _sysData;
            }
            set
            {
                _sysData = value;
            }
        }


        /// <summary>
        /// 淘宝API
        /// </summary>
        public static IAPITaobao Taobao
        {
            get
            {
                // Whichever of Initial or this setter ran last decides the client returned here.
                return _taobao;
            }
            set
            {
                _taobao = value;
            }
        }


        /// <summary>
        /// JD api
        /// </summary>
        public static IAPIJd JD
        {
            get
            {
                return _jd;
            }
            set
            {
                _jd = value;
            }
        }

        /// <summary>
        /// 苏宁API
        /// </summary>
        public static IAPISuning Suning
        {
            get
            {
                return _suning;
            }
            set
            {
                _suning = value;
            }
        }


        /// <summary>
        /// 拍拍API
        /// </summary>
        public static IAPIPaipai Paipai
        {
            get
            {
                // Initial takes a paipai client, yet GetSysToolCode has no PAIPAI case, so the
                // order tool chosen for that id comes from its default.
                return _paipai;
            }
            set
            {
                _paipai = value;
            }
        }


        /// <summary>
        /// 亚马逊API
        /// </summary>
        public static IAPIAmazon Amazon
        {
            get
            {
                return _amazon;
            }
            set
            {
                _amazon = value;
            }
        }

        /// <summary>
        /// 又拍
        /// </summary>
        public static IAPIYupoo Youp
        {
            get
            {
                // Unlike most clients, a value set here survives later Initial calls, because
                // Initial never writes _yupoo.
                return _yupoo;
            }
            set
            {
                _yupoo = value;
            }
        }

        /// <summary>
        /// 阿里巴巴API
        /// </summary>
        public static IAPIIxvonex Ixvonex
        {
            // Only this setter fills the Ixvonex client, because Initial has no Ixvonex parameter.
            // GetSysToolCode still maps IXVONEX to its own order tool, so that tool needs this set
            // first.
            get
            {
                return _ixvonex;
            }
            set
            {
                _ixvonex = value;
            }
        }

        /// <summary>
        /// 萌店API
        /// </summary>
        public static IAPIMD MD
        {
            get
            {
                return _md;
            }
            set
            {
                _md = value;
            }
        }


        /// <summary>
        /// 微店API
        /// </summary>
        public static IAPIVDian SelveFen
        {
            get
            {
                return _selvefen;
            }
            set
            {
                _selvefen = value;
            }
        }


        /// <summary>
        /// 美丽说分销API
        /// </summary>
        public static IAPIMLS MLS
        {
            get
            {
                return _mls;
            }
            set
            {
                _mls = value;
            }
        }


        /// <summary>
        /// 1号店API
        /// </summary>
        public static IAPIYHD YHD
        {
            get
            {
                return _yhd;
            }
            set
            {
                _yhd = value;
            }
        }


        /// <summary>
        /// 有赞API
        /// </summary>
        public static IAPIYouZ YouZ
        {
            get
            {
                return _youz;
            }
            set
            {
                _youz = value;
            }
        }


        /// <summary>
        /// 折800API
        /// </summary>
        public static IAPIZhe800 Zhe800
        {
            get
            {
                return _zhe800;
            }
            set
            {
                _zhe800 = value;
            }
        }


        /// <summary>
        /// 蘑菇街API
        /// </summary>
        public static IAPIMGJ PELBETEC
        {
            get
            {
                // The property and SysEnum member are named PELBETEC, while the client type is
                // IAPIMGJ and GetSysToolCode maps the id to MGJORDER.
                return _pelbetec;
            }
            set
            {
                _pelbetec = value;
            }
        }


        /// <summary>
        /// 当当API
        /// </summary>
        public static IAPIDD DD
        {
            get
            {
                return _dd;
            }
            set
            {
                _dd = value;
            }
        }

        /// <summary>
        /// 唯品会API
        /// </summary>
        public static IAPIVPH VPH
        {
            get
            {
                return _vph;
            }
            set
            {
                _vph = value;
            }
        }


        /// <summary>
        /// 拼多多api
        /// </summary>
        public static IAPIPDD PDD
        {
            get
            {
                // GetSysToolCode's default also returns PDDORDER, the same tool this platform's id
                // maps to.
                return _pdd;
            }
            set
            {
                _pdd = value;
            }
        }

        /// <summary>
        /// 非常api
        /// </summary>
        public static IAPIFCC FCC
        {
            get
            {
                return _fcc;
            }
            set
            {
                _fcc = value;
            }
        }

        /// <summary>
        /// 微盟api
        /// </summary>
        public static IAPIWM WM
        {
            get
            {
                return _wm;
            }
            set
            {
                _wm = value;
            }
        }


        /// <summary>
        /// 短信api
        /// </summary>
        public static IAPISMS SMS
        {
            get
            {
                // No case in GetSysImg or GetSysToolCode refers to SMS, so this client has no
                // platform id or image of its own in this code.
                return _sms;
            }
            set
            {
                _sms = value;
            }
        }


        #region newMallInterface
        /// <summary>
        /// 返利网api
        /// </summary>
        public static IAPIFLW PELRENIX
        {
            get
            {
                return _pelrenix;
            }
            set
            {
                _pelrenix = value;
            }
        }

        /// <summary>
        /// 楚楚通api
        /// </summary>
        public static IAPICCT BELTETRA
        {
            get
            {
                return _beltetra;
            }
            set
            {
                _beltetra = value;
            }
        }

        /// <summary>
        /// 拼趣多api
        /// </summary>
        public static IAPIPQD PQD
        {
            get
            {
                return _pqd;
            }
            set
            {
                _pqd = value;
            }
        }
        /// <summary>
        /// 楚楚街api
        /// </summary>
        public static IAPICCJ CCJ
        {
            get
            {
                return _ccj;
            }
            set
            {
                _ccj = value;
            }
        }


        /// <summary>
        /// 贝贝网api
        /// </summary>
        public static IAPIBB BB
        {
            get
            {
                return _bb;
            }
            set
            {
                _bb = value;
            }
        }


        /// <summary>
        /// 卷皮官网api
        /// </summary>
        public static IAPIJP JP
        {
            get
            {
                return _jp;
            }
            set
            {
                _jp = value;
            }
        }


        /// <summary>
        /// 好食期api
        /// </summary>
        public static IAPIHSQ BRINEREN
        {
            get
            {
                return _brineren;
            }
            set
            {
                _brineren = value;
            }
        }


        /// <summary>
        /// 人人店api
        /// </summary>
        public static IAPIRRD RRD
        {
            get
            {
                return _rrd;
            }
            set
            {
                _rrd = value;
            }
        }


        /// <summary>
        /// 自主平台api
        /// </summary>
        public static IAPIZZPT ZZPT
        {
            get
            {
                return _zzpt;
            }
            set
            {
                _zzpt = value;
            }
        }


        /// <summary>
        /// 贝壳优品api
        /// </summary>
        public static IAPIBeiKe BeiKe
        {
            get
            {
                // Named BeiKe here, while the matching SysEnum member is EVVELIN and its order
                // tool is BKYPORDER.
                return _beike;
            }
            set
            {
                _beike = value;
            }
        }

        /// <summary>
        /// 萌推api
        /// </summary>
        public static IAPIMT MT
        {
            get
            {
                return _mt;
            }
            set
            {
                _mt = value;
            }
        }

        /// <summary>
        /// 金瓜api
        /// </summary>
        public static IAPIJG JG
        {
            get
            {
                return _jg;
            }
            set
            {
                _jg = value;
            }
        }

        /// <summary>
        /// 虾皮api
        /// </summary>
        public static IAPIXP XP
        {
            get
            {
                return _xp;
            }
            set
            {
                _xp = value;
            }
        }
        /// <summary>
        /// 抖音小店api
        /// </summary>
        public static IAPIDYXD MELLEDOR
        {
            get
            {
                return _melledor;
            }
            set
            {
                _melledor = value;
            }
        }
        /// <summary>
        /// 快手api
        /// </summary>
        public static IAPIKS KS
        {
            get
            {
                return _ks;
            }
            set
            {
                _ks = value;
            }
        }

        
        /// <summary>
        /// 阿里c2m api
        /// </summary>
        public static IAPIAliC2M C2M
        {
            get
            {
                return _c2m;
            }
            set
            {
                _c2m = value;
            }
        }

        /// <summary>
        /// 拼多多厂家代打api
        /// </summary>
        public static IAPIPDDCJDD CJDD
        {
            get
            {
                // Pairs with SysEnum.CJDD, which GetSysToolCode maps to CJDDORDER and GetSysImg to
                // the csdd image.
                return _cjdd;
            }
            set
            {
                _cjdd = value;
            }
        }

        /// <summary>
        /// 美团团好货api
        /// </summary>
        public static IAPIMTTHH GALLATOR
        {
            get
            {
                // SysEnum.GALLATOR maps to MTTHHORDER and the mt image, while SysEnum.MT maps to
                // MTORDER and the mengtui image, so the MT property belongs to the latter, not
                // this one.
                return _gallator;
            }
            set
            {
                _gallator = value;
            }
        }

        /// <summary>
        /// 饿了么api
        /// </summary>
        public static IAPIELM ELM
        {
            get
            {
                return _elm;
            }
            set
            {
                _elm = value;
            }
        }

        /// <summary>
        /// 抖音厂家代发api
        /// </summary>
        public static IAPIDYXDCJDD DYXDCJDD
        {
            get
            {
                // Pairs with SysEnum.DYDD, which GetSysToolCode maps to DYDDORDER; the client type
                // name does not match the enum name.
                return _dyxdcjdd;
            }
            set
            {
                // Like every setter here, this is a plain static assignment that takes effect for
                // all later reads, with no lock around it.
                _dyxdcjdd = value;
            }
        }
        #endregion
    }
}
