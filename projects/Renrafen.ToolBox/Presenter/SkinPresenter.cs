/*
 * Keeps a fixed catalogue of ten DevExpress skins keyed by skin code, each with a background image
 * path and a preview image path under the Skins folder, and drives the global look and feel from
 * it. The constructor links itself to the view, fills the catalogue and installs localizers for
 * editors, bars, grid, layout, nav bar and tree list. Start registers the bonus and Office skin
 * libraries and applies the Caramel skin. OnChangeSkin switches only to a catalogued code, raises
 * SkinChanged and saves the choice to user config. StartChangeSkin hands the catalogue to the
 * view's dialog, and Stop turns form skinning off.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraLayout.Localization;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Localization;
using DevExpress.LocalizationCHS;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 皮肤主持者
    /// </summary>
    class SkinPresenter : ISkinPresenter
    {
        /// <summary>
        /// The view gets a back-reference to this presenter in the constructor, so the two stay
        /// linked for the presenter's lifetime.
        /// </summary>
        private ISkinView _skinView = null;//皮肤试图
        /// <summary>
        /// Keys are skin codes exactly as DevExpress names them, because GetCurSkinBackFile and
        /// OnChangeSkin look entries up with UserLookAndFeel skin names.
        /// </summary>
        private Dictionary<string, SkinViewEntity> _dicSkin = null;
       
        /// <summary>
        /// "Skins\" is appended directly, so the result is a folder path only if
        /// CurrentDomainDirectory already ends with a separator.
        /// </summary>
        private readonly string _skinPath = AppConfig.CurrentDomainDirectory + @"Skins\";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="skinView"></param>
        public SkinPresenter(ISkinView skinView)
        {
            _skinView = skinView;
            _skinView.Presenter = this;
            _dicSkin = new Dictionary<string, SkinViewEntity>();
            // The catalogue is filled before the constructor returns, so GetCurSkinBackFile and
            // StartChangeSkin never see an empty dictionary.
            InitalSkinData();
            Localization(); 
        }


        /// <summary>
        /// Returns the "_back.png" path of the active skin, or null when the active skin name is
        /// not a catalogue key; the lookup uses the dictionary's default case-sensitive comparer.
        /// </summary>
        public string GetCurSkinBackFile()
        {
            string curSkinCode = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
            if (_dicSkin.ContainsKey(curSkinCode))
            {
                return _dicSkin[curSkinCode].SkinFile;
            }
            return null;
        }
        #region 初始化皮肤数据

        /// <summary>
        /// 初始化皮肤数据
        /// </summary>
        private void InitalSkinData()
        {
            InitalSkinData("Glass Oceans", "海洋之心", _skinPath + "Glass Oceans_back.png", _skinPath + "Glass Oceans.png");
            InitalSkinData("Money Twins", "蓝色情怀", _skinPath + "Money Twins_back.png", _skinPath + "Money Twins.png");
            InitalSkinData("Liquid Sky", "明亮天空", _skinPath + "Liquid Sky_back.png", _skinPath + "Liquid Sky.png");
            InitalSkinData("Office 2007 Blue", "清新自然", _skinPath + "Office 2007 Blue_back.png", _skinPath + "Office 2007 Blue.png");
            InitalSkinData("iMaginary", "虚空遐想", _skinPath + "iMaginary_back.png", _skinPath + "iMaginary.png");
            InitalSkinData("Stardust", "星际幻觉", _skinPath + "Stardust_back.png", _skinPath + "Stardust.png");
            InitalSkinData("Lilian", "纯洁百合", _skinPath + "Lilian_back.png", _skinPath + "Lilian.png");
            InitalSkinData("Caramel", "糖果味道", _skinPath + "Caramel_back.png", _skinPath + "Caramel.png");
            InitalSkinData("Coffee", "咖啡情调", _skinPath + "Coffee_back.png", _skinPath + "Coffee.png");
            InitalSkinData("Black", "暗夜精灵", _skinPath + "Black_back.png", _skinPath + "Black.png");
        }

        /// <summary>
        /// Stores through the indexer rather than Add, so registering the same code twice replaces
        /// the earlier entry instead of throwing.
        /// </summary>
        private void InitalSkinData(string code, string name, string file, string img)
        {
            SkinViewEntity skin = new SkinViewEntity();
            skin.SkinCode = code;
            skin.SkinFile = file;
            skin.SkinName = name;
            skin.SkinPreImg = img;
            _dicSkin[code] = skin;
        }
        #endregion

        /// <summary>
        /// 控件本地化处理
        /// </summary>
        private void Localization()
        {
            // Localizer.Active is a static, process-wide setting, so these localizers affect every
            // control of these families created afterwards, not just this presenter's view.
            DevExpress.XtraEditors.Controls.Localizer.Active = new XtraEditorsLocalizer();
            //条形组件
            DevExpress.XtraBars.Localization.BarLocalizer.Active = new XtraBarsLocalizer();
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new XtraGridLocalizer();
            DevExpress.XtraLayout.Localization.LayoutLocalizer.Active = new XtraLayoutLocalizer();
            DevExpress.XtraNavBar.NavBarLocalizer.Active = new XtraNavBarLocalizer();
            DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active = new XtraTreeListLocalizer();
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // The starting skin is fixed here; the value OnChangeSkin saves under Basic/Skin is
            // not read back by this method.
            string curSkinCode = "Caramel";
            // The skin libraries are registered before SkinName is set, so bonus and Office skin
            // names can resolve.
            BonusSkins.Register();
            OfficeSkins.Register();
            UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
            UserLookAndFeel.Default.SkinName = curSkinCode;
            UserLookAndFeel.Default.UseDefaultLookAndFeel = false;
            UserLookAndFeel.Default.UseWindowsXPTheme = false;
            // Turns on skinning of form borders and title bars; Stop reverses this.
            DevExpress.Skins.SkinManager.EnableFormSkins();

        }
        
        /// <summary>
        /// The comparison ignores case, so "caramel" over an active "Caramel" does nothing, and a
        /// code missing from the catalogue is ignored entirely: nothing is applied, raised or
        /// saved.
        /// </summary>
        public void OnChangeSkin(string skinCode)
        {
            //代表不一样才去做处理(就是不让相同代码的皮肤反复更换，浪费时间)
            if (string.Compare(UserLookAndFeel.Default.SkinName, skinCode, true) != 0 && _dicSkin.ContainsKey(skinCode))
            {
                UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
                UserLookAndFeel.Default.SkinName = skinCode;//这句话代表设置"当前皮肤名"为skin.SkinCode
                UserLookAndFeel.Default.UseDefaultLookAndFeel = false;
                UserLookAndFeel.Default.UseWindowsXPTheme = false;
                // Pushes the new default look and feel to controls that already exist.
                LookAndFeelHelper.ForceDefaultLookAndFeelChanged();//换肤操作
                if (SkinChanged != null)
                {
                    // Raised after the skin is applied, so handlers can read the new SkinName or
                    // call GetCurSkinBackFile.
                    SkinChanged(this, new EventArgs());
                }

                // Saved after the handlers run, so an exception thrown in a handler leaves the
                // choice unsaved.
                ConfigData.SetUserConfig("AppConfig", "Basic", "Skin", skinCode);
            }
        }
        
        /// <summary>
        /// 开启换肤界面
        /// </summary>
        public void StartChangeSkin()
        {
            // Passes the presenter's own dictionary, not a copy.
            _skinView.ShowUseDialog(_dicSkin);
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            //停用窗体皮肤
            DevExpress.Skins.SkinManager.DisableFormSkins();
        }

        /// <summary>
        /// Raised only by OnChangeSkin, with this presenter as sender and empty EventArgs.
        /// </summary>
        public event EventHandler SkinChanged;
    }
}
