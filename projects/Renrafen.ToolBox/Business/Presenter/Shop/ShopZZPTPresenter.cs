/*
 * Drives the add and edit shop dialogs for the 自主平台 system and supplies the list of platforms the
 * dialog can offer. EditShop maps a stored Sys_shop into a ShopViewEntity, decrypting every
 * non-empty secret, and shows it. OnSave stamps fixed system values on the entity, has the service
 * check it, and then saves it. GetZZPTSysList fetches platform entries from the service and turns
 * them into named, image-bearing beans, downloading each logo. It also caches the raw entries in
 * UserInfoList.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.Service.Shop;
using ZZPTSDK.response;
using System.Drawing;
using System.Net;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class ShopZZPTPresenter : IShopZZPTPresenter
    {
        /// <summary>
        /// Holds the raw entries from the last GetZZPTSysList call that returned any. A failed or
        /// empty fetch leaves the previous list in place.
        /// </summary>
        public IList<UserInfoResponse> UserInfoList { set; get; }

        IShopZZPTView _shopZZPTView = null;
        IShopZZPTService _shopZZPTService = null;
        public ShopZZPTPresenter(IShopZZPTView shopZZPTView, IShopZZPTService shopZZPTService)
        {
            this._shopZZPTView = shopZZPTView;
            // Registers this presenter on the view so that the dialog's save action can reach
            // OnSave.
            this._shopZZPTView.Presenter = this;
            this._shopZZPTService = shopZZPTService;
        }

        /// <summary>
        /// 显示添加店铺对话框
        /// </summary>
        /// <returns></returns>
        public bool AddShop()
        {
            return this._shopZZPTView.ShowViewForAddShop();
        }

        /// <summary>
        /// 显示修改店铺对话框
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }
            viewEntity.AwsSecret = shop.Awssecret;
            // AppSecret, AwsSecret, SsPwd and AuthCode are all decrypted, and each is decrypted
            // only when it is non-empty.
            if (!string.IsNullOrEmpty(viewEntity.AwsSecret))
            {
                viewEntity.AwsSecret = RijndaelCrypt.DecryptTo(viewEntity.AwsSecret);
            }
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "自主平台";

            viewEntity.AuthCode = shop.Authcode;
            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;

            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }

            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return this._shopZZPTView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;

            // These values are set on every save, overwriting whatever the dialog filled in,
            // before the entity is checked.
            viewEntity.SysName = "自主平台";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(46);
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;

            // A non-empty message means the check failed. The entity goes back to the view through
            // OnSaveFail and is not stored.
            string msg = this._shopZZPTService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(msg))//空值表示没有
            {
                this._shopZZPTView.OnSaveFail(viewEntity);
                return;
            }

            this._shopZZPTService.InserOrUpdateShop(viewEntity);
            this._shopZZPTView.OnSaveSuc();
        }

        public IList<CommonUtil.BeanWithImg> GetZZPTSysList()
        {
            IList<CommonUtil.BeanWithImg> results = new List<CommonUtil.BeanWithImg>();
            UserInfosGetResponse temp = this._shopZZPTService.GetZZPTSysList();
            // The list is built only when the response has at least one entry; otherwise results
            // stays empty.
            if (temp != null && temp.responseList != null && temp.responseList.Count > 0)
            {
                UserInfoList = temp.responseList;
                for (int len = 0; len < temp.responseList.Count; len++)
                {
                    UserInfoResponse res = temp.responseList[len];
                    if (res != null)
                    {
                        // Entries whose Status is 1 or lower are skipped, so results can be
                        // shorter than UserInfoList.
                        if (res.Status > 1)
                        {
                            CommonUtil.BeanWithImg bean = new CommonUtil.BeanWithImg();
                            // This downloads the logo synchronously for each listed entry, so a
                            // long list costs one web request per item.
                            bean.Img = get_image(res.PlatLogo);
                            bean.Name = res.PlatName;
                            bean.Value = res.AppKey;

                            results.Add(bean);
                        }
                    }
                }
            }
            else
            {
                // Any Msg other than the empty string is written to the log. The caller still
                // receives an empty list.
                if (temp != null && temp.Msg != "")
                {
                    Log.WriteLog("获取自主平台入驻信息失败，原因：" + temp.Msg);
                }
            }

            return results;
        }

        public string CheckedLogin(string url, string name, string pwd, string appkey, out string msg)
        {
            return this._shopZZPTService.CheckedLogin(url, name, pwd,appkey, out msg);
        }

        /// <summary>
        /// Fetches an image from a URL and falls back to the bundled tongyong resource on any
        /// failure. A bad URL, network error or undecodable data is swallowed by the empty catch
        /// and leaves stream_image null.
        /// </summary>
        private Image get_image(string url)
        {
            Image stream_image = null;
            try
            {
                WebRequest web_request = WebRequest.Create(url);
                WebResponse web_response = web_request.GetResponse();

                using (var image_stream = web_response.GetResponseStream())
                {
                    stream_image = Image.FromStream(image_stream);
                }
            }
            catch (Exception)
            { }

            // The fallback means callers always get a non-null image.
            if (stream_image == null)
            {
                stream_image = Properties.Resources.tongyong;
            }

            return stream_image;
        }
    }
}
