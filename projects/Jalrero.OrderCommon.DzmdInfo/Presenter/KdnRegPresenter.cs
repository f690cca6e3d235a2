/*
 * Registers an account with the Kdniao express API and stores the credentials it returns in user
 * configuration. Start only shows the registration dialog modally. Reg builds and sends the
 * request, saves the keys when registration succeeds, and reports the outcome as a message string
 * for display.
 */
using Jalrero.OrderCommon.Common.Common;
using Jalrero.OrderCommon.Common.IManager;
using Jalrero.OrderCommon.Common.Manager;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using KD.Api;
using KdSDK.request;
using KdSDK.response;
using Renrafen.Business.Common;
using Renrafen.Business.Common.Factory;
using Renrafen.Business.Common.Manager;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using RenrafenDataUtil;
using RenrafenDataUtil.Request;
using System;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class KdnRegPresenter : IKdnRegPresenter, IPresenterBase
    {
        private KdnRegView _kdnRegView;

        public KdnRegView KdnRegView
        {
            get
            {
                if (_kdnRegView == null)
                {
                    _kdnRegView = new KdnRegView();
                    _kdnRegView.Presenter = this;
                }
                return _kdnRegView;
            }

            set
            {
                _kdnRegView = value;
            }
        }

        public void Start()
        {
            KdnRegView.ShowDialog();
        }

        public string Reg(string name, string mobile,string siteUrl,string joinTime)
        {
          //注册
            var regApi = new KdNiaoRegRequest();
            regApi.EBusinessID = "YOUR_EBUSINESS_ID";
            regApi.AppKey = "YOUR_APP_KEY";
            // The JSON body is built by string concatenation, and the mobile number is used for
            // both MemberCode and Mobile.
            regApi.Data = "{\"MemberCode\":\""+ mobile + "\",\"Name\":\""+name+"\",\"Mobile\":\""+mobile+"\",\"SiteUrl\":\""+siteUrl+"\",\"JoinTime\":\""+joinTime+"\"}";
            var kdInstance = new KdClient("http://api.kdniao.cc/api/reg", "json");
            var response = kdInstance.Execute(regApi);
            if (response != null)
            {
                // On success, the EBusinessID and AppKey from the response are saved under
                // AppConfig/KdnAccounts, along with the name and mobile that were submitted.
                if (response.Success)
                {
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", response.EBusinessID);
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "AppKey", response.AppKey);
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "RegName", name);
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "RegPhone", mobile);
                    return "注册成功";
                }
                else
                {
                    // If the failure reason says the user Guid already exists, it is handled as a
                    // success: the same four values are saved and the same success message is
                    // returned.
                    if (response.Reason.Contains("用户Guid已存在"))
                    {
                        ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", response.EBusinessID);
                        ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "AppKey", response.AppKey);
                        ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "RegName", name);
                        ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "RegPhone", mobile);

                        return "注册成功";
                    }
                    else
                    {
                        return "注册失败，原因：" + response.Reason + ",请重新注册";
                    }
                }
            }
            // A null response falls through to this generic failure message, which carries no
            // reason.
            return "注册失败，请重新注册";
        }

        public void SenderData()
        {
        }
    }
}
