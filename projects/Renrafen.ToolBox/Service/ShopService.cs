/*
 * Saves shop settings from a ShopViewEntity into a Sys_shop record through IShopSetDao, and checks
 * a shop's input before saving. The public InserOrUpdateShop either passes the save to
 * ExcuteUseProgessBar.Excute, which gets the private params overload as its delegate, or runs
 * InserOrUpdateShopInternal directly. The internal method loads or creates the record, copies
 * fields by platform, encrypts secrets with RijndaelCrypt, saves, and then may clear a session
 * cache or refresh base data. CheckDefault returns an empty string when the shop passes, or the
 * first error message, which it also attaches to the entity.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.ToolServer.Ixvonex;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// Every data access goes through the IShopSetDao given to the constructor.
    /// </summary>
    class ShopService
    {
        IShopSetDao _shopSetDao = null;
        public ShopService(IShopSetDao shopSetDao)
        {
            this._shopSetDao = shopSetDao;
        }

        /// <summary>
        /// Adapts the save to the ExcuteDelegate form; only the first argument is used, and because
        /// of the as cast, a value that is not a ShopViewEntity becomes null and nothing is saved.
        /// Always returns null.
        /// </summary>
        object InserOrUpdateShop(params object[] parms)
        {
            if (parms != null && parms.Length > 0)
            {
                ShopViewEntity shop = parms[0] as ShopViewEntity;
                InserOrUpdateShopInternal(shop);
            }
            return null;
        }

        /// <summary>
        /// The record is found in order: by ShopId when it is positive, then by platform and
        /// account (for one platform, also by AppSecret), and only then created new.
        /// </summary>
        void InserOrUpdateShopInternal(ShopViewEntity shop)
        {
            if (shop == null)
            {
                return;
            }

            Sys_shop shopEnity = null;
            if (shop.ShopId > 0)
            {
                shopEnity = _shopSetDao.GetShopById(shop.ShopId);
            }

            // Set only when both lookups miss; after the save it forces a refresh of base data.
            bool isSaveNew = false; //是否保存新的网店
            if (shopEnity == null)
            {
                if (shop.SysId == (int)EPlatformName.凡泰极品) {
                    shopEnity = this._shopSetDao.GetShopBySysIdAndAcountAndAppKeyContainsDel(shop.SysId, shop.Acount, shop.AppSecret);
                }
                else
                {
                    shopEnity = this._shopSetDao.GetShopBySysIdAndAcountContainsDel(shop.SysId, shop.Acount);
                }

                if (shopEnity == null)
                {
                    shopEnity = new Sys_shop();
                    shopEnity.Crtdate = DateTime.Now;
                    isSaveNew = true;
                }
            }

            // Which credential fields are copied depends on the platform; in every branch a secret
            // is encrypted only when it is non-empty.
            if (shop.SysId == (int)EPlatformName.当当)
            {
                // In this branch AppKey and AppSecret are copied even when empty, so an empty
                // input clears the stored values.
                shopEnity.Appkey = shop.AppKey;
                shopEnity.Appsecret = shop.AppSecret;
                if (!string.IsNullOrEmpty(shopEnity.Appsecret))
                {
                    shopEnity.Appsecret = RijndaelCrypt.EncryptTo(shopEnity.Appsecret);
                }
                shopEnity.Awssecret = shop.AwsSecret;
                if (!string.IsNullOrEmpty(shopEnity.Awssecret))
                {
                    shopEnity.Awssecret = RijndaelCrypt.EncryptTo(shopEnity.Awssecret);
                }
            }
            else if (shop.SysId == (int)EPlatformName.微店)
            {
                // The expiry is copied here without comparison, so the larger-value check further
                // down cannot keep an older, later expiry for this platform.
                shopEnity.R2_expires_in = shop.R2_expires_in;
                if (!string.IsNullOrEmpty(shop.AppKey))
                {
                    shopEnity.Appkey = shop.AppKey;
                }
                if (!string.IsNullOrEmpty(shop.AppSecret))
                {
                    shopEnity.Appsecret = shop.AppSecret;
                    shopEnity.Appsecret = RijndaelCrypt.EncryptTo(shopEnity.Appsecret);
                }
            }
            else if (shop.SysId == (int)EPlatformName.蜜芽)
            {
                shopEnity.W2_expires_in = shop.W2_expires_in;
            }
            else if (shop.SysId == (int)EPlatformName.凡泰极品)
            {
                shopEnity.Appkey = shop.AppKey;
                if (!string.IsNullOrEmpty(shop.AppSecret))
                {
                    shopEnity.Appsecret = RijndaelCrypt.EncryptTo(shop.AppSecret);
                }
                if (!string.IsNullOrEmpty(shop.AwsSecret))
                {
                    shopEnity.Awssecret = RijndaelCrypt.EncryptTo(shop.AwsSecret);
                }

                shopEnity.Shopshowurl = shop.ApiDomain;
            }
            else
            {
                // In this branch an empty AppKey or AppSecret keeps the stored value instead of
                // clearing it.
                if (!string.IsNullOrEmpty(shop.AppKey))
                {
                    shopEnity.Appkey = shop.AppKey;
                }
                if (!string.IsNullOrEmpty(shop.AppSecret))
                {
                    shopEnity.Appsecret = shop.AppSecret;
                    shopEnity.Appsecret = RijndaelCrypt.EncryptTo(shopEnity.Appsecret);
                }
                shopEnity.Awssecret = shop.AwsSecret;
            }

            //分销商
            if (shop.SysId == (int)EPlatformName.微分销)
            {
                // For this platform Processid is stored as 1 when checkAll is set and 0 otherwise.
                if (shop.checkAll)
                {
                    shopEnity.Processid = 1;
                }
                else
                {
                    shopEnity.Processid = 0;
                }
            }
            shopEnity.Autologin = false;
            // Resetting Isdelete saves any matched record as not deleted.
            shopEnity.Isdelete = 0;
            shopEnity.Modifydate = DateTime.Now;
            shopEnity.Name = shop.ShopName;
            shopEnity.Remark = shop.Remark; 
            // An empty SsUserName falls back to the name of the current login user.
            if (string.IsNullOrEmpty(shop.SsUserName))
            {
                shopEnity.Sszgusername = CurrentLoginUser.UserName;
            }
            else
            {
                shopEnity.Sszgusername = shop.SsUserName;
            }
            // An empty SsPwd overwrites the stored password with the empty value, which is left
            // unencrypted.
            shopEnity.Password = shop.SsPwd;
            if (!string.IsNullOrEmpty(shopEnity.Password))
            {
                shopEnity.Password = RijndaelCrypt.EncryptTo(shopEnity.Password);
            }
            shopEnity.Sysid = shop.SysId;
            shopEnity.Username = shop.Acount;
            shopEnity.Istmall = shop.IsMall ? 1 : 0;

            // AuthCode is stored only when given, so an empty value keeps the stored code.
            if (string.IsNullOrEmpty(shop.AuthCode) == false) {
                shopEnity.Authcode = RijndaelCrypt.EncryptTo(shop.AuthCode);
            }

            // The order fields are copied only when OrderVerNum is above zero; zero or less keeps
            // all four stored values.
            if(shop.OrderVerNum > 0)
            {
                shopEnity.OrderDeadLine = shop.OrderDeadLine;
                shopEnity.OrderState = shop.OrderState;
                shopEnity.OrderVer = shop.OrderVer;
                shopEnity.OrderVerNum = shop.OrderVerNum;
            }

            shopEnity.UserId = shop.UserId;

            
            // Expiry values only move forward: with 100 stored and 80 sent, 100 stays; with 120
            // sent, it becomes 120.
            if (shop.HasExpiryInfo)
            {
                if (shop.W2_expires_in > shopEnity.W2_expires_in)
                {
                    shopEnity.W2_expires_in = shop.W2_expires_in;
                }
                if (shop.R2_expires_in > shopEnity.R2_expires_in)
                {
                    shopEnity.R2_expires_in = shop.R2_expires_in;
                }
            }

            this._shopSetDao.InsertOrUpdateShop(shopEnity);

            // Runs after the save, so the cache entry removed is the one for the saved record's
            // Id.
            if (shopEnity.Sysid == (int)EPlatformName.阿里巴巴)
            {
                IxvonexSessionGetter.RemoveFromCache(shopEnity.Id);
            }

            // Base data is refreshed for a new shop, for five platforms only when expiry info came
            // with the input, and for two platforms on every save.
            if (
                isSaveNew
                   || (shop.SysId == (int)EPlatformName.天猫 && shop.HasExpiryInfo)
                   || (shop.SysId == (int)EPlatformName.拍拍 && shop.HasExpiryInfo)
                   || (shop.SysId == (int)EPlatformName.一号店 && shop.HasExpiryInfo)
                   || (shop.SysId == (int)EPlatformName.阿里巴巴 && shop.HasExpiryInfo)
                   || (shop.SysId == (int)EPlatformName.聚美 && shop.HasExpiryInfo)
                   || shop.SysId == (int)EPlatformName.拼多多
                   || shop.SysId == (int)EPlatformName.当当
            )
            {
                ShopData.RefreshShopBaseData(shopEnity.Id);
            }
        }

        public void InserOrUpdateShop(ShopViewEntity shop)
        {
            if (shop == null) {
                return;
            }

            // When InvokeLabel reports that no invoke is required, the save is handed to
            // ExcuteUseProgessBar.Excute with a caption and the shop; otherwise it runs directly
            // on the calling thread.
            if (!InvokeLabel.InvokeRequired)
            {
                ExcuteUseProgessBar.Excute(
                    "保存网店信息",
                    new ExcuteDelegate(this.InserOrUpdateShop),
                    shop
                );
            }
            else
            {
                InserOrUpdateShopInternal(shop); 
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. Each failure calls SetErrInfo
        /// with the message and the name of the failing property. A null shop throws instead of
        /// returning a message.
        /// </summary>
        protected string CheckDefault(ShopViewEntity shop)
        {
            string errInfo = string.Empty;
            if (shop == null)
            {
                throw new Exception("网店参数不能为空");
            }
            if (string.IsNullOrEmpty(shop.Acount))
            {
                errInfo = "网店账号不能为空";
                shop.SetErrInfo(errInfo, "Acount");
                return errInfo;
            }
            else if (string.IsNullOrEmpty(shop.ShopName))
            {
                errInfo = "网店名称不能为空";
                shop.SetErrInfo(errInfo, "ShopName");
                return errInfo;
            }
            else
            {
                // ShopName is trimmed on the entity itself, so the 30-character limit applies to
                // the trimmed name and the trimmed name is what gets saved.
                shop.ShopName = shop.ShopName.Trim();
                if (shop.ShopName.Length > 30)
                {
                    errInfo = "网店名称不能多于30个字符";
                    shop.SetErrInfo(errInfo, "ShopName");
                    return errInfo;
                }

                if (shop.SysId != (int)EPlatformName.凡泰极品)
                {
                    Sys_shop tempShop = _shopSetDao.GetShopBySysIdAndAcount(shop.SysId, shop.Acount);
                    // A match whose Id equals ShopId is the shop being edited, so it does not
                    // count as a duplicate.
                    if (tempShop != null && tempShop.Id != shop.ShopId)
                    {
                        errInfo = "同一平台下不能有重复的网店账号";
                        shop.SetErrInfo(errInfo, "Acount");
                        return errInfo;
                    }

                    //新增时验证站点名称是否重复
                    tempShop = _shopSetDao.GetShopByName(shop.ShopName);
                    if (tempShop != null && tempShop.Id != shop.ShopId)
                    {
                        errInfo = "网店名称重复，请更换网店名称";
                        shop.SetErrInfo(errInfo, "ShopName");
                        return errInfo;
                    }

                    // For this platform the UserId, turned into a string, must also be unique
                    // among shops of the same platform.
                    if (shop.SysId == (int)EPlatformName.微盟)
                    {
                        tempShop = _shopSetDao.GetShopBySysIdAndUserId(shop.SysId, shop.UserId.ToString());
                        if (tempShop != null && tempShop.Id != shop.ShopId)
                        {
                            errInfo = "同一平台下公众号不能重复";
                            shop.SetErrInfo(errInfo, "UserId");
                            return errInfo;
                        }
                    }
                }
                else
                {
                    // For this platform an account may repeat; only the combination of account and
                    // AppSecret must be unique, matching the lookup used when saving.
                    Sys_shop tempShop = _shopSetDao.GetShopBySysIdAndAcountAndAppKey(shop.SysId, shop.Acount, shop.AppSecret);
                    if (tempShop != null && tempShop.Id != shop.ShopId)
                    {
                        errInfo = "同一平台下不能有重复的网店账号";
                        shop.SetErrInfo(errInfo, "Acount");
                        return errInfo;
                    }
                }
            }
            return errInfo;
        }

        /// <summary>
        /// Passes the arguments straight to the DAO without any checks or encryption.
        /// </summary>
        public void RefrshToken(string remark, string authcode, int id) {
            _shopSetDao.RefrshToken(remark, authcode, id);
        }
    }
}
