/*
 * Holds the checks for a shop of the Paipai kind, identified by a numeric account. CheckShop
 * accepts every shop by returning an empty string. CheckPaipaiShop validates the account and
 * authorization code, fetches shop info to set IsMall, extracts the access_token and useruin
 * values from the pasted code, and verifies the token. On success it replaces AuthCode with the
 * bare token. ErrCode distinguishes the failures: 1000 for a missing or invalid code, 1001 for a
 * mismatch, and the service's own code when verification fails.
 */
using Open.Paipai.Business;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Renrafen.ToolBox.ViewEntity;
using System;

namespace Renrafen.ToolBox.Service
{
    internal class ShopPaipaiService : ShopService, IShopPaipaiService
    {
        public ShopPaipaiService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {

        }
        public string CheckShop(ShopViewEntity shop)
        {
            return "";
        }
        /// <summary>
        /// 检测拍拍店
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        string CheckPaipaiShop(ShopViewEntity shop)
        {
            string errStr = string.Empty;
            //验证网店QQ号
            if (DataConvert.ToLong(shop.Acount) <= 0)
            {
                return "网店QQ号必须是大于0的整数（请不要写成全角的数字）";
            }
            //验证授权码
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                errStr = "网店授权码不能为空,请单击“获取授权码”以获取授权码";
                shop.SetErrInfo(errStr, "AuthCode");
                shop.ErrCode = 1000;
                return errStr;
            }
            //验证用户是不是商城用户
            Open.Paipai.Request.GetShopInfoRequest _shiq = new Open.Paipai.Request.GetShopInfoRequest(DataConvert.ToLong(shop.Acount));
            Open.Paipai.Business.Shop _shop = new Open.Paipai.Business.Shop();

            var _shir = _shop.GetShopInfo(_shiq, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
            if (_shir == null)
            {
                errStr = "获取用户" + shop.Acount + "的店铺信息出错，接口返回空，请重试";
                shop.SetErrInfo(errStr, "Acount");
                return errStr;
            }
            if (_shir.IsError)
            {
                errStr = _shir.ErrMsg + "(" + _shir.ErrCode + ")" + Environment.NewLine + Environment.NewLine + "请检测该帐号是否已经开店，已开店的帐号才能进行配置";
                shop.SetErrInfo(errStr, "Acount");
                return errStr;
            }

            bool isMall = false;
            if (!string.IsNullOrEmpty(_shir.Property))
            {
                char[] _array = _shir.Property.ToCharArray();
                // IsMall is set when Property has at least 60 characters and the one at index 59
                // or 53 is '1'; e.g. a 60-character string with '1' only at index 53 qualifies, a
                // 59-character string never does.
                if (_array.Length >= 60 && ((_array[59] == '1') || (_array[53] == '1')))
                {
                    isMall = true;
                }
            }
            shop.IsMall = isMall;
            //设置卖家编号

            string token = GetToken(shop.AuthCode);
            // AuthCode is known to be non-empty here, so an empty token comes only from an
            // access_token parameter with no value.
            if (string.IsNullOrEmpty(token))
            {
                errStr = "网店授权码无效，请重新获取授权码";
                shop.SetErrInfo(errStr, "AuthCode");
                shop.ErrCode = 1000;
                return errStr;
            }
            string useruin = GetUseruin(shop.AuthCode);
            // The account match is checked only when the pasted code carries a useruin parameter.
            if(!string.IsNullOrEmpty(useruin))
            {
                if(DataConvert.ToLong(useruin)!=DataConvert.ToLong(shop.Acount))
                {
                    errStr = "网店QQ号与授权码不匹配，请重新获取授权码" + Environment.NewLine + "关闭本提示框后，将会自动打开网店登录页面。请务必用网店QQ号“" + shop.Acount + "”进行登录，这样才能获得正确的授权码";
                    shop.SetErrInfo(errStr, "AuthCode");
                    shop.ErrCode = 1001;
                    return errStr;
                }
            }
            int errCode = 0;
            bool _isSuccess = PaiPaiTokenGetter.AuthCodeIsRight(shop.Acount, token, out errCode);
            if (!_isSuccess)
            {
                switch (errCode)
                {
                    case 1008://1008您的易掌柜未订购
                    case 8195://计费模块通用错误码,易掌柜未订购
                    case 1267:
                        {
                            errStr = "请先订购易掌柜，以使授权码生效！" + Environment.NewLine + "免费订购后，再单击本窗体上的【保存】按钮！";
                            break;
                        }
                    case 1251:
                        {
                            errStr = "您尚未订购易掌柜或订购已过期！" + Environment.NewLine + "请先订购易掌柜以使授权码生效！订购后，再单击本窗体上的【保存】按钮！";
                            break;
                        }
                    default:
                        {
                            errStr = "网店授权码无效，请重新获取授权码";
                            break;
                        }
                }
                shop.ErrCode = errCode;
                shop.SetErrInfo(errStr, "AuthCode");
                return errStr;
            }
            // Later users of AuthCode receive only the token value, not the pasted query string.
            shop.AuthCode = token;
            return errStr;
        }
        /// <summary>
        /// 获取用户uin
        /// </summary>
        /// <param name="ordiToken"></param>
        /// <returns></returns>
        string GetUseruin(string ordiToken)
        {
            string _token = string.Empty;
            if (ordiToken.IndexOf("useruin=", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                if (ordiToken.IndexOf("http://", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    ordiToken = "http://app.example/pp.aspx?" + ordiToken;
                }
                _token = UrlUtil.GetParmValueFromUrl(ordiToken, "useruin");
            }
            return _token;
        }
        /// <summary>
        /// 获取token
        /// </summary>
        /// <param name="ordiToken"></param>
        /// <returns></returns>
        string GetToken(string ordiToken)
        {
            // Text without access_token= is taken as the token itself, e.g. "abc" stays "abc";
            // otherwise the parameter's value is returned.
            if (string.IsNullOrEmpty(ordiToken))
            {
                return string.Empty;
            }
            string _token = string.Empty;
            if (ordiToken.IndexOf("access_token=", StringComparison.OrdinalIgnoreCase) >= 0 && ordiToken.IndexOf("http://", StringComparison.OrdinalIgnoreCase) < 0)
            {
                ordiToken = "http://app.example/pp.aspx?" + ordiToken;
            }
            if (ordiToken.IndexOf("access_token=", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                _token = UrlUtil.GetParmValueFromUrl(ordiToken, "access_token");
            }
            else
            {
                _token = ordiToken;
            }
            return _token;
        }
    }
}
