using System;
using System.Windows.Forms;
using KD.Api;
using KdSDK.request;
using KdSDK.response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.View;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.ToolBox.Business.Presenter
{
    /// <summary>
    /// 快递鸟快递注册：运费结算前注册快递鸟账号（结果存入 AppConfig/KdnAccounts），
    /// 网点设置，以及填写结算用的网店账号（AppConfig/Kdn_RenrafenAccount、Kdn_RenrafenPass）
    /// </summary>
    class KdnRegPresenter : IKdnRegPresenter
    {
        public void Start()
        {
            using (KdnRegView view = new KdnRegView())
            {
                view.Presenter = this;
                view.ShowDialog();
            }
        }

        /// <summary>
        /// 注册；失败以提示文字返回，由界面直接显示
        /// </summary>
        public string Reg(string name, string mobile, string siteUrl, string joinTime)
        {
            //注册
            KdNiaoRegRequest regApi = new KdNiaoRegRequest();
            regApi.EBusinessID = "YOUR_EBUSINESS_ID";
            regApi.AppKey = "YOUR_APP_KEY";
            // 手机号同时作为会员编号
            regApi.Data = Newtonsoft.Json.JsonConvert.SerializeObject(new
            {
                MemberCode = mobile,
                Name = name,
                Mobile = mobile,
                SiteUrl = siteUrl,
                JoinTime = joinTime
            });
            KdNiaoRegResponse response;
            try
            {
                KdClient kdInstance = new KdClient(GetRegUrl(), "json");
                response = kdInstance.Execute(regApi);
            }
            catch (Exception ex)
            {
                Log.WriteLog("快递鸟注册失败", ex);
                return "注册失败，请重新注册";
            }
            if (response != null)
            {
                // 已注册过的会员按注册成功处理，保存返回的账号
                if (response.Success || (response.Reason != null && response.Reason.Contains("用户Guid已存在")))
                {
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", response.EBusinessID);
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "AppKey", response.AppKey);
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "RegName", name);
                    ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "RegPhone", mobile);
                    return "注册成功";
                }
                return "注册失败，原因：" + response.Reason + ",请重新注册";
            }
            return "注册失败，请重新注册";
        }

        public void ShowLatticePointView()
        {
            ObjectGetter.GetPresenter<ISetLatticePointPresenter>().Start();
        }

        /// <summary>
        /// 填写运费结算使用的网店账号和密码（未添加店铺时用它核对订购）
        /// </summary>
        public void ShowRenrafenInfo()
        {
            using (KdnRenrafenInfoView view = new KdnRenrafenInfoView())
            {
                view.Account = ConfigData.GetUserConfig("AppConfig", "Kdn_RenrafenAccount", "Kdn_RenrafenAccountValue", "");
                if (view.ShowDialog() == DialogResult.OK)
                {
                    ConfigData.SetUserConfig("AppConfig", "Kdn_RenrafenAccount", "Kdn_RenrafenAccountValue", view.Account);
                    ConfigData.SetUserConfig("AppConfig", "Kdn_RenrafenPass", "Kdn_RenrafenPassValue", view.Password);
                }
            }
        }

        /// <summary>
        /// 注册服务地址：Domain/UserService（快递账号服务，本机的替身服务）下的 api/reg
        /// </summary>
        private static string GetRegUrl()
        {
            string domain = AppConfig.GetConfig("AppConfig", "Domain", "UserService");
            return domain.TrimEnd('/') + "/api/reg";
        }
    }
}
