/*
 * Checks for a newer tool box version behind a progress bar and starts the upgrade when one is
 * needed. A required upgrade starts after a notice, without asking; an optional one starts only if
 * the user agrees in the view. Start returns true only when Upgrade was called. Any failure in the
 * check or the upgrade is logged and yields false.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using System;

namespace Renrafen.ToolBox.Presenter
{
    class UpgradeToolBoxPresenter : IUpgradeToolBoxPresenter
    {
        private IUpgradeToolBoxView _upgradeToolBoxView = null;
        private IUpgradeToolBoxService _upgradeToolBoxService = null;

        /// <summary>
        /// Carries both results of the check out of the progress bar callback as a single return
        /// object.
        /// </summary>
        private class UpgradeInfo
        {
            public bool NeedUpgrade;
            public bool MustUpgradeNow;
        }

        public UpgradeToolBoxPresenter(IUpgradeToolBoxService upgradeToolBoxService, IUpgradeToolBoxView upgradeToolBoxView)
        {
            _upgradeToolBoxService = upgradeToolBoxService;
            _upgradeToolBoxView = upgradeToolBoxView;
        }


        public bool Start()
        {
            try
            {
                UpgradeInfo upgradeInfo = ExcuteUseProgessBar.Excute("进行升级检测", NeedUpgrade) as UpgradeInfo;
                bool mustUpgradeNow = false;
                bool needUpgrade = false;
                // A null result, or one that is not an UpgradeInfo, counts as no upgrade needed.
                if (upgradeInfo != null)
                {
                    mustUpgradeNow = upgradeInfo.MustUpgradeNow;
                    needUpgrade = upgradeInfo.NeedUpgrade;
                }
                if (!needUpgrade)
                {
                    return false;
                }

                if (mustUpgradeNow)
                {
                    XtraMessageBox.Show("检测到易掌柜重要升级版本，需要立即进行升级");
                    _upgradeToolBoxService.Upgrade();
                    return true;
                }
                
                // Returns the user's choice; false leaves the current version in place.
                bool isUpgrade=_upgradeToolBoxView.ShowUseDialog();
                if (isUpgrade)
                {
                    _upgradeToolBoxService.Upgrade();
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                Log.WriteLog("获取升级信息失败", ex);
                return false;
            }
        }

        private Object NeedUpgrade(params Object[] parms)
        {
            // Created before the try, so a failed check still returns an object with both flags
            // false.
            UpgradeInfo upgradeInfo = new UpgradeInfo();
            try
            {
                bool mustUpgradeNow = false;
                bool needUpgrade = _upgradeToolBoxService.NeedUpgrade(out mustUpgradeNow);
                upgradeInfo.NeedUpgrade = needUpgrade;
                upgradeInfo.MustUpgradeNow = mustUpgradeNow;
            }
            catch (Exception ex)
            {
                Log.WriteLog("升级版本检测失败", ex);
            }
            return upgradeInfo;
        }
    }
}
