using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 程序启动：注册组件、初始化工具服务、登录，再打开主窗口
    /// Runs the start: COM and browser settings, the local database, Renrafen.ToolBox.Tool.ToolServer.Initial with the
    /// data services and marketplace clients from the container, the login and then the main
    /// window. The first command line argument, when given, is the tool code to open at start.
    /// </summary>
    class ProgramPresenter : IProgramPresenter
    {
        private IProgramService _programService = null;

        public ProgramPresenter(IProgramService programService)
        {
            _programService = programService;
        }

        public void Start(string[] args)
        {
            // 未处理异常的记录和提示（同时设置主数据库连接），再是启动时的皮肤
            ObjectGetter.GetPresenter<IExceptionPresenter>().Start();
            ObjectGetter.GetPresenter<ISkinPresenter>().Start();

            SetupWindows();

            SetupDatabase();

            InitialToolServer();

            ILoginPresenter loginPresenter = ObjectGetter.GetPresenter<ILoginPresenter>();
            if (!loginPresenter.LoginUseForm())
            {
                return;
            }

            // 使用前更新系统基础数据（省市区等，从服务器按上次更新后的增量下载）
            ObjectGetter.GetPresenter<ISysBaseDataPresenter>().Start();

            string defaultToolCode = (args != null && args.Length > 0) ? args[0] : string.Empty;
            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            mainPresenter.Start(defaultToolCode, false);
        }

        /// <summary>
        /// 本地数据库：第一次启动时按建库脚本（DB/toolboxdata.sql）建立，再按升级脚本补齐结构
        /// </summary>
        internal static void SetupDatabase()
        {
            Session.CreateDbIfNotExists(AppConfig.DbType, AppConfig.SqlServerCe_Conn, System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "toolboxdata.sql"));
            ObjectGetter.GetPresenter<IUpdateDbPresenter>().RepaireDbSchema();
        }

        /// <summary>
        /// 注册Com组件和IE设置；失败只记日志，不影响启动
        /// </summary>
        private void SetupWindows()
        {
            try
            {
                _programService.RegisterCom();
                if (_programService.NeedChangeIEInfo())
                {
                    _programService.ChangeIEInfo();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("注册组件或设置IE信息失败", ex);
            }
        }

        /// <summary>
        /// 用容器中的数据服务和各平台接口初始化 ToolServer（须在界面线程上调用）
        /// </summary>
        internal static void InitialToolServer()
        {
            Renrafen.ToolBox.Tool.ToolServer.Initial(Get<IBaseData>(), Get<IProductData>(), Get<IShopData>(),
                Get<IConfigData>(), Get<ISysData>(),
                Get<IAPITaobao>(), Get<IAPIPaipai>(), Get<IAPIAmazon>(), Get<IAPIJd>(), Get<IAPISuning>(), Get<IRenrafenData>(),
                Get<IAPIVDian>(), Get<IAPIMLS>(), Get<IAPIYHD>(), Get<IAPIZhe800>(), Get<IAPIYouZ>(), Get<IAPIMGJ>(), Get<IAPIDD>(), Get<IAPIVPH>(),
                Get<IAPIPDD>(), Get<IAPIWM>(), Get<IAPIFCC>(), Get<IAPISMS>(), Get<IAPIMD>(), Get<IAPIFLW>(), Get<IAPICCT>(), Get<IAPIPQD>(), Get<IAPICCJ>(), Get<IAPIBB>(), Get<IAPIJP>(), Get<IAPIHSQ>(),
                Get<IAPIRRD>(), Get<IAPIZZPT>(), Get<IAPIBeiKe>(), Get<IAPIMT>(), Get<IAPIJG>(), Get<IAPIXP>(), Get<IAPIDYXD>(), Get<IAPIKS>(), Get<IAPIAliC2M>(), Get<IAPIPDDCJDD>(), Get<IAPIMTTHH>(), Get<IAPIELM>(), Get<IAPIDYXDCJDD>());
            // Initial 清空了这几个，须在其后赋值
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb = Get<IUpgradeToolDb>();
            Renrafen.ToolBox.Tool.ToolServer.Youp = Get<IAPIYupoo>();
            Renrafen.ToolBox.Tool.ToolServer.Ixvonex = Get<IAPIIxvonex>();
        }

        /// <summary>
        /// The registered implementation, or null when this build has none (the tools that need
        /// it then find no API for their platform).
        /// </summary>
        private static T Get<T>() where T : class
        {
            if (!ObjectGetter.Container.IsRegistered(typeof(T)))
            {
                Renrafen.CommonUtil.Log.WriteLog("未注册 " + typeof(T).Name + "，相应平台的接口不可用");
                return null;
            }
            try
            {
                return ObjectGetter.GetPresenter<T>();
            }
            catch (Exception ex)
            {
                // A registered implementation whose own dependencies are not built here.
                Renrafen.CommonUtil.Log.WriteLog("无法创建 " + typeof(T).Name + "，相应平台的接口不可用", ex);
                return null;
            }
        }
    }
}
