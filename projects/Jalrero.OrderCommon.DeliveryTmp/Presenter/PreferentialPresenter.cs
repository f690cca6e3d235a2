/*
 * Decides whether the modal promotion dialog appears. Both Start overloads read a per-sysId flag
 * under AppConfig/preferentialShow, which PreferentialView's checkbox writes. They show the dialog
 * only while that flag converts to false and the deadline has not passed, and SetViewShow resets
 * the flag after the deadline.
 */
using System;
using System.Drawing;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DeliveryTmp.Presenter
{
    public class PreferentialPresenter : IPreferentialPresenter, IPresenterBase
    {
        public PreferentialPresenter()
        {
            
        }
        private PreferentialView _view;
        public PreferentialView View
        {
            // Built on first use. Start disposes it and nulls the field after each dialog, so the
            // next call gets a fresh form.
            get { return _view ?? (_view = new PreferentialView()); }
        }
        public void SetViewShow(bool isShow, int sysId, DateTime timeSpan)
        {
            if (isShow)
            {
                // Nothing is written unless isShow is true and the deadline has already passed.
                if (DateTime.Now > timeSpan)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig",
                                                    "preferentialShow", "preferentialShow" + sysId,
                                                    "false");
                }
            }
        }
        public void Start(string titleName, string url, string imageUrl, int secondTime, DateTime timeSpan, int sysId)
        {
            bool showFlag =DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                                                                 "preferentialShow",
                                                                 "preferentialShow" + sysId, ""));
            // Example: a flag stored as "true" skips the dialog, while "false" with a deadline an
            // hour ahead shows it. An absent key reaches DataConvert.ToBoolean as an empty string.
            if (!showFlag && DateTime.Now <= timeSpan)
            {
                View.InitView(titleName,url,imageUrl, secondTime,sysId);
                View.ShowDialog();
                // ShowDialog blocks until the user or the view's timer closes the form, so
                // disposal always follows the close.
                if (_view!=null)
                {
                    _view.Dispose();
                    _view = null;
                }
            }
            
        }
        public void Start(string titleName, string url,Image image, int secondTime, DateTime timeSpan, int sysId)
        {
            bool showFlag = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                                                                 "preferentialShow",
                                                                 "preferentialShow" + sysId, ""));
            if (!showFlag && DateTime.Now <= timeSpan)
            {
                View.InitView(titleName,url,image, secondTime, sysId);
                View.ShowDialog();
                if (_view != null)
                {
                    _view.Dispose();
                    _view = null;
                }
            }
        }
    }
}
