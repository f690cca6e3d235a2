/*
 * Coordinates database maintenance for the tool box. It upgrades the schema and data behind a
 * progress bar, checks tool databases, starts an external repair program with quoted path
 * arguments, and rebuilds order data for a chosen platform through a dialog view that calls back
 * into this presenter. Looking up and closing tool views is forwarded to the main presenter
 * obtained from ObjectGetter.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Renrafen.ToolBox.Presenter
{
    class UpdateDbPresenter : IUpdateDbPresenter
    {
        private IUpdateDbService _updateDbService = null;
        private IUpgradeToolBoxService _upgradeToolBoxService = null;

        private IShopSetService _shopSetService = null;

        private IStickUpOrderDBView _stickUpOrderDBView = null;

        public UpdateDbPresenter(IUpdateDbService updateDbService, IUpgradeToolBoxService upgradeToolBoxService,IShopSetService shopSetService,IStickUpOrderDBView stickUpOrderDBView)
        {
            _updateDbService = updateDbService;
            _upgradeToolBoxService = upgradeToolBoxService;
            _shopSetService = shopSetService;
            _stickUpOrderDBView = stickUpOrderDBView;
            // Registers this presenter on the view so the view can call back into it.
            _stickUpOrderDBView.Presenter = this;
        }


        public void UpdateDb()
        {
            // Resolves to the private UpdateDb(params Object[]) overload, which runs under the
            // progress bar with no arguments.
            ExcuteUseProgessBar.Excute("升级数据库", this.UpdateDb);
        }

        public void RepaireDbSchema()
        {
            _updateDbService.RepaireDbSchema();
        }

        public bool CheckDbIsOk(string toolCode, bool isMain, out string filePath)
        {
            // The out value must be set before the early return; for the skipped tool it stays
            // empty.
            filePath = String.Empty;
            if (toolCode == "T0044Gift")   //促销/送礼工具的数据库暂不进行校验
            {
                return true;
            }
            return _updateDbService.CheckDbIsOk(toolCode, isMain, out filePath);
        }


        public bool RepaireDb(string filePath)
        {
            // The repair program is looked up in the application directory; if it is absent,
            // nothing starts and false is returned.
            string repairAppFile = AppConfig.CurrentDomainDirectory + @"jalrero.ToolDbRepair.exe";
            if (File.Exists(repairAppFile))
            {
                StartRepairExe(repairAppFile, filePath);
                return true;
            }
            return false;
        }

        public void StartStickUpOrderDb(string Type)
        {
           IList<BeanWithImg> sysList= _shopSetService.GetSysList();
           _stickUpOrderDBView.InitSysList(sysList,Type);
           _stickUpOrderDBView.ShowViewUseDialog();
        }

        public String StickUpOrderDb(int sysId)
        {
            if (sysId > 0)
            {
                // The platform id selects both the tool code used for the database and the display
                // name used in the messages.
                FunToolEnum funToolEnum = FunToolGetter.GetSysToolCode(sysId);
                string toolCode = funToolEnum .ToString();
                string toolName = FunToolGetter.GetFunToolName(funToolEnum);
                // The tool code and platform id are passed in the order StartStickOrder reads
                // them, as param[0] and then param[1]. An exception inside is logged and turns
                // into false, which produces the failure message.
                bool suc = DataConvert.ToBoolean(ExcuteUseProgessBar.Excute("维护" + toolName + "数据", StartStickOrder, toolCode, sysId));
                if (suc)
                {
                    // An empty string means success, and any other value is text for the user; for
                    // example, sysId 0 returns the prompt to choose a platform without starting
                    // any work.
                    return "";
                }
                else
                {
                    return "维护" + toolName + "的订单数据失败！";
                }
            }
            else
            {
                return "请选择需要维护的平台！";
            }          
        }

        private Object StartStickOrder(params Object[] param)
        {
            try
            {
                String toolCode=DataConvert.ToString(param[0]);
                int sysId=DataConvert.ToInt(param[1]);
                return _updateDbService.StickUpOrderDbIndex(toolCode, sysId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
        }

        public ToolViewBase GetToolView(string toolCode,string args)
        {
            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            return mainPresenter.GetToolView(toolCode, args);
        }

        public bool CloseTool(string toolCode, params string[] args)
        {
            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            return mainPresenter.ColseTool(toolCode, args);
        }

        public string GetSysidToCompactDB(int Sysid)
        {
            return _updateDbService.GetSysidToCompactDB(Sysid);
        }

        private Object UpdateDb(params Object[] parms)
        {
            String toolDBFilePath = null;
            String baseDataDBFilePath = null;
            // GetToolBoxCode supplies both database paths through out parameters; its return value
            // is not used here.
            String toolBoxCode = _upgradeToolBoxService.GetToolBoxCode(out toolDBFilePath, out baseDataDBFilePath);           
            // The schema update runs before the data update, on the same two files.
            _updateDbService.UpdateDb(toolDBFilePath, baseDataDBFilePath);
            _updateDbService.UpdateData(toolDBFilePath, baseDataDBFilePath);
            return null;
        }

        private void StartRepairExe(String repairAppFile, String filePath)
        {
            Process p = new Process();
            p.StartInfo.FileName = repairAppFile;
            // Each argument is quoted so a path with spaces stays a single argument.
            p.StartInfo.Arguments = QuoteArg(filePath) + " " + QuoteArg(AppConfig.CurrentDomainDirectory);
            // The program is started through the shell, and this method returns without waiting
            // for it to exit.
            p.StartInfo.UseShellExecute = true;
            p.Start();
        }

        // Wraps a path in quotes; trailing backslashes are doubled so the closing quote is kept.
        private static string QuoteArg(string arg)
        {
            // For example, C:\data\ has one trailing backslash, so it becomes "C:\data\\", which
            // Windows argument parsing reads as C:\data\ with the closing quote intact. A null
            // argument becomes an empty quoted pair.
            string value = arg ?? String.Empty;
            int trailing = value.Length - value.TrimEnd('\\').Length;
            return "\"" + value + new string('\\', trailing) + "\"";
        } 
    }
}
