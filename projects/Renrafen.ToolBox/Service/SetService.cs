/*
 * Exposes the user's application settings both as typed properties and as one SetViewEntity for
 * the settings screen. Most properties read and write string values in the user config store
 * through ConfigData, each under a section group, a section and a key, with a default used when
 * the key is absent. AutoLogin instead goes through the DAO and the last logged-in user.
 * GetSetViewEntity reads every property to assemble the grouped view, and SaveSetViewEntity writes
 * each group back through the same setters. Nothing is cached, so every get reads the store again.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service
{
    class SetService:ISetService, IServiceBase
    {
        Renrafen.ToolBox.Business.IDao.ISetDao _dao =null;

        public SetService(ISetDao dao)
        {
            _dao = dao;
        }

        #region 设置信息
        public Renrafen.ToolBox.ViewEntity.SetViewEntity GetSetViewEntity()
        {
            ExitAppViewEntity exitApp = new ExitAppViewEntity();

            exitApp.SelectOpe = this.SelectOpeWhenExit;
            exitApp.NoRemindNextTime = this.NoRemindNextTimeWhenExit;

            BackDataViewEntity backData = new BackDataViewEntity();
            backData.AlertBackWhenExit = this.AlertBackWhenExit;
            backData.Interval = this.AlertBackWhenExitInterval;

            PicSetDataViewEntity picSetData = new PicSetDataViewEntity();
            // Picture settings are read here and written back in SaveSetViewEntity.
            picSetData.DownloadSeepUp = this.DownloadSeepUp;
            picSetData.KeepHighQuality = this.KeepHighQuality;
            picSetData.SaveInOneDirectory = this.SaveInOneDirectory;

            PqdSetViewEntity pqdSet = new PqdSetViewEntity();
            pqdSet.PdqSetFlag = this.PdqSetFlag;

            // Each property read above is a separate store lookup, and the AutoLogin read below is
            // a DAO query.
            SetViewEntity rslt = new SetViewEntity();
            rslt.ExitApp = exitApp;
            rslt.BackData = backData;
            rslt.PicSetData = picSetData;
            rslt.PqdSet = pqdSet;
            rslt.AutoLogin = this.AutoLogin;

            return rslt;
        }

        /// <summary>
        /// 保存ViewEntity的值
        /// </summary>
        /// <param name="setViewEntity"></param>
        public void SaveSetViewEntity(SetViewEntity setViewEntity)
        {
            // A null entity saves nothing. A null group inside it skips only that group, leaving
            // its stored values unchanged.
            if (setViewEntity == null)
            {
                return;
            }
            ExitAppViewEntity exitApp = setViewEntity.ExitApp;
            if (exitApp != null)
            {
                this.NoRemindNextTimeWhenExit = exitApp.NoRemindNextTime;
                this.SelectOpeWhenExit = exitApp.SelectOpe;
            }
            BackDataViewEntity backData = setViewEntity.BackData;
            if (backData != null)
            {
                this.AlertBackWhenExit = backData.AlertBackWhenExit;
                this.AlertBackWhenExitInterval = backData.Interval;
            }
            PicSetDataViewEntity picSetData = setViewEntity.PicSetData;
            if (picSetData != null)
            {
                this.DownloadSeepUp = picSetData.DownloadSeepUp;
                this.KeepHighQuality = picSetData.KeepHighQuality;
                this.SaveInOneDirectory = picSetData.SaveInOneDirectory;
            }
            PqdSetViewEntity pqdSet = setViewEntity.PqdSet;
            if (pqdSet != null)
            {
                this.PdqSetFlag = pqdSet.PdqSetFlag;
            }

            // AutoLogin is written every time, since it is a plain value on the entity rather than
            // a group that may be null.
            this.AutoLogin = setViewEntity.AutoLogin;
        }
        #endregion

        #region 自动登录

        public bool AutoLogin
        {
            get
            {
                // With no last logged-in user, auto-login reads as false. The setter still passes
                // its value to the DAO.
                Sys_user user = _dao.GetLastLoginUser();
                if (user == null)
                {
                    return false;
                }
                return user.AutoLogin;
            }
            set
            {
                _dao.SaveAutoLogin(value);
            }
        }

        #endregion

        #region 图片保存设置

        /// <summary>
        /// 是否保存高清图片
        /// </summary>
        public bool KeepHighQuality
        {
            get
            {
                // Stored lowercased, such as false; an absent key defaults to false.
                return DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "PicSet", "KeepHighQuality", "false"));
            }
            set
            {
                this.SetUserConfig("AppConfig", "PicSet", "KeepHighQuality", value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 是否加速下载图片
        /// </summary>
        public bool DownloadSeepUp
        {
            get
            {
                // Defaults to true when absent, so faster picture downloading is on until the user
                // turns it off.
                return DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "PicSet", "DownloadSeepUp", "true"));
            }
            set
            {
                this.SetUserConfig("AppConfig", "PicSet", "DownloadSeepUp", value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 是否在一个目录下保存图片
        /// </summary>
        public bool SaveInOneDirectory
        {
            get
            {
                return DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "PicSet", "SaveInOneDirectory", "false"));
            }
            set
            {
                this.SetUserConfig("AppConfig", "PicSet", "SaveInOneDirectory", value.ToString().ToLower());
            }
        }

        #endregion

        #region 退出时设置
        /// <summary>
        /// 退出时选择的操作
        /// </summary>
        public int SelectOpeWhenExit
        {
            get
            {
                // Stored as decimal text; an absent key gives 0.
                return DataConvert.ToInt(this.GetUserConfig("Basic", "ExitApp", "selectOpe", "0"));
            }
            set
            {
                this.SetUserConfig("Basic", "ExitApp", "selectOpe", value.ToString());
            }
        }

        /// <summary>
        /// 不再提示（退出时设置）
        /// </summary>
        public bool NoRemindNextTimeWhenExit
        {
            get
            {
                return DataConvert.ToBoolean(this.GetUserConfig("Basic", "ExitApp", "noRemindNextTime", "false"));
            }
            set
            {
                // Written with bool.ToString, so the store holds True or False rather than the
                // lowercased form used by the picture settings. Reads go through
                // DataConvert.ToBoolean in both cases.
                this.SetUserConfig("Basic", "ExitApp", "noRemindNextTime", value.ToString());
            }
        }

        /// <summary>
        /// 提示备份
        /// </summary>
        public bool AlertBackWhenExit
        {
            get
            {
                // Defaults to true, so the backup reminder is on for a user who has never saved
                // settings.
                return DataConvert.ToBoolean(this.GetUserConfig("Basic", "BackData", "alertBack", "true"));
            }
            set
            {
                this.SetUserConfig("Basic", "BackData", "alertBack", value.ToString());
            }
        }

        /// <summary>
        /// 提示备份的天数
        /// </summary>
        public int AlertBackWhenExitInterval
        {
            get
            {
                // Stored as decimal text with a default of 7 when absent.
                return DataConvert.ToInt(this.GetUserConfig("Basic", "BackData", "alertBackInterval", "7"));
            }
            set
            {
                this.SetUserConfig("Basic", "BackData", "alertBackInterval", value.ToString());
            }
        }

        /// <summary>
        /// 拍便宜设置Flag
        /// </summary>
        public string PdqSetFlag
        {
            get
            {
                // Kept in the BackData section next to the backup reminder keys.
                return DataConvert.ToString(this.GetUserConfig("Basic", "BackData", "PdqSetFlag", ""));
            }
            set
            {
                this.SetUserConfig("Basic", "BackData", "PdqSetFlag", value.ToString());
            }
        }

        #endregion

        #region 辅助方法
        private string GetUserConfig(string sectionGroup, string section, string configKey, string defautValue)
        {
            // Thin pass-through to ConfigData, so every property uses the same call shape: section
            // group, section, key, then the default value.
            return ConfigData.GetUserConfig(sectionGroup, section, configKey, defautValue);
        }

        private void SetUserConfig(string sectionGroup, string section, string configKey, string value)
        {
            // Writes through ConfigData; the getters above read back whatever text was stored
            // here.
            ConfigData.SetUserConfig(sectionGroup, section, configKey, value);
        }
        #endregion
    }
}
