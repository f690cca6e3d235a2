/*
 * Drives the print log window. Start checks the local runtime, loads the shop list for the system
 * and shows the window. Queries, reprints and lookups by order code go straight to
 * IPrintInfoService. Export goes through an IExportLogPresenter resolved on first use, which
 * receives the selection and filter before its own modal view opens.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.PrintInfo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using Jalrero.OrderCommon.PrintInfo.IService;


namespace Jalrero.OrderCommon.PrintInfo.Presenter
{
    public  class PrintInfoPresenter : IPrintInfoPresenter
    {
        private PrintInfoView _printInfoView;
        private readonly IPrintInfoService _printInfoService;
        private IExportLogPresenter _exportLogPresenter;

        public PrintInfoPresenter(IPrintInfoService printInfoService)
        {
            _printInfoService = printInfoService;
        }

        /// <summary>
        /// The getter makes a fresh view when there is none or the last one was closed and
        /// disposed, and links it back to this presenter.
        /// </summary>
        public PrintInfoView PrintInfoView
        {
            get
            {
                if (_printInfoView == null || _printInfoView.IsDisposed)
                {
                    _printInfoView = new PrintInfoView();
                    _printInfoView.Presenter = this;
                }
                return _printInfoView;
            }
            set
            {
                _printInfoView = value;
            }
        }

        private IExportLogPresenter exportLogPresenter
        {
            get {
                // The export presenter is resolved once and cached, so every later export reuses
                // the same instance.
                if (_exportLogPresenter == null)
                {
                    _exportLogPresenter = ObjectGetter.GetPresenter<IExportLogPresenter>();
                }
                return _exportLogPresenter;
            }
            set {
                _exportLogPresenter = value;
            }
        }

        public void Start(int sysId)
        {
            // The prompt shows only when the local database check fails and the
            // "SqliteEnvironment" user setting is not yet true.
            if (!_printInfoService.CheckSqliteEnvironment(sysId) && !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "SqliteEnvironment","false")))
            {
                // Shows a notice that the Visual C++ runtime is missing and must be installed, and
                // attempts the install only if OK is returned.
                if (XtraMessageBox.Show("检测到当前电脑缺少Visual c++运行环境，需要安装", "提示", MessageBoxButtons.OK) == DialogResult.OK)
                {
                    // After a successful install, the setting is stored as true, so the check
                    // above stops prompting even if the database check still fails.
                    if (CommonHelper.SetupAlipay())
                    {
                        XtraMessageBox.Show("安装成功,请重启云店通!");
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "SqliteEnvironment", "true");
                    }
                }
            }
            IList<BeanWithImg> beans = null;
            // System 1 asks for shops with a second argument of 2, while other systems pass only
            // their id.
            if (sysId == 1)
            {
                beans = ToolServer.ShopData.GetShopBeanImgsBySys(1, 2);
            }
            else
            {
                beans = ToolServer.ShopData.GetShopBeanImgsBySys(sysId);
            }
            PrintInfoView.InitalView(sysId,beans);
            // Show is non-modal, unlike the export view, so Start returns while the window stays
            // open.
            PrintInfoView.Show();
        }

        /// <summary>
        /// Opens the repeated-order-code notice modally and returns how it was closed.
        /// </summary>
        public DialogResult ShowRepeatedOrderCodeTips()
        {
            ShowRepeatedOrderCodeTips showRepeatedOrderCodeTips = new ShowRepeatedOrderCodeTips();

            return showRepeatedOrderCodeTips.ShowDialog();
        }

        public int GetPrintInfoListCount(int sysId, PrintInfoEntity printInfoEntity)
        {
            return _printInfoService.GetPrintInfoListCount(sysId,printInfoEntity);
        }

        public IList<Bill_printInfo> GetPrintInfoList(int sysId, PrintInfoEntity printInfoEntity, int pageNum, int pageSize)
        {
            return _printInfoService.GetPrintInfoList(sysId,printInfoEntity,pageNum,pageSize);
        }

        public bool CheckIsOpen(string toolName)
        {
            return CommonHelper.CheckIsExit(toolName);
        }

        public string PrintAgain(int sysId,bool isPrint, string printer, Dictionary<string, IList<Bill_printInfo>> diPrintInfo)
        {
            return _printInfoService.PrintAgain(sysId, isPrint, printer, diPrintInfo);

        }

        public Bill_printInfo GetPrintInfoByOrderCode(int sysId, string orderCode)
        {
            return _printInfoService.GetPrintInfoByOrderCode(sysId, orderCode);
        }

        /// <summary>
        /// All four properties are set before Start, because the export presenter reads them later
        /// when the view asks for data. exportLogIdList matters only for right-click export, and
        /// printInfoEntity only for the other sources.
        /// </summary>
        public void ShowExportView(int sysId, IList<int> exportLogIdList, PrintInfoEntity printInfoEntity, IList<string> ColNameList, string ExportSource)
        {
            exportLogPresenter.ExportLogIdList = exportLogIdList;
            exportLogPresenter.sysId = sysId;
            exportLogPresenter.ColNameList = ColNameList;
            exportLogPresenter.printInfoEntity = printInfoEntity;
            exportLogPresenter.Start(ExportSource);
        }

        public IList<Bill_printInfo> GetListEntityByOrderCode(int sysId, string orderocde)
        {
            return _printInfoService.GetListEntityByOrderCode(sysId, orderocde);
        }
    }
}
