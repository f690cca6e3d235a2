/*
 * Validates a supplier shop. After the shared default checks, it rejects sub-accounts and a
 * missing AuthCode, then calls the distribution login-user API through a handler URL signed with a
 * time-based password. It checks that the returned user is a supplier whose nick matches the
 * account. Errors are attached to the Acount or AuthCode field, and on success the message is null
 * rather than empty.
 */
namespace Renrafen.ToolBox.Business.Service.Shop
{
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Business.IService.Shop;
    using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
    using Renrafen.ToolBox.IDao;
    using Renrafen.ToolBox.Service;
    using Renrafen.ToolBox.Service.Cache;
    using Renrafen.ToolBox.Service.ToolServer.Taobao;
    using Renrafen.ToolBox.ViewEntity;
    using System;
    using System.Text;
    using Top.Api.Request;
    using Top.Api.Response;
    using System.Data.SqlServerCe;

    internal class ShopSupplierService : ShopService,IShopSupplierService
    {
        public ShopSupplierService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
     }


        public string CheckShop(ShopViewEntity shop)
        {
            string message = this.CheckDefault(shop);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            return this.CheckSupplier(shop);
        }

        private string CheckSupplier(ShopViewEntity shop)
        {
            string message = string.Empty;

            // Acount must be non-null here; any ':' marks a sub-account, which is rejected before
            // the auth code is checked.
            if (shop.Acount.IndexOf(":") >= 0)
            {
                message = "配置天猫供应商商时，只能用主账号，不能用子账号";
                shop.SetErrInfo(message, "Acount");
                return message;
            }
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                message = "请获取并填写授权码";
                shop.SetErrInfo(message, "AuthCode");
                return message;
            }
            message = this.CheckTaobaoApp(shop);
            object errInfo = null;
            if (!(string.IsNullOrEmpty(message) || !string.IsNullOrEmpty(shop.GetError(out errInfo))))
            {
                shop.SetErrInfo(message, null);
            }
            return message;
        }

        private string CheckTaobaoApp(ShopViewEntity shop)
        {
            string sszgpassword = this.GetSszgpassword();

            // The sign is AuthCode followed by the time-based password, converted to UTF-8 bytes
            // and then passed through Base16.Byte2HEX; it is given both to the client and to
            // Execute.
            string sign = shop.AuthCode + sszgpassword;
            sign = Base16.Byte2HEX(Encoding.UTF8.GetBytes(sign));
            DefaultTopClientExtend clientExtend = new DefaultTopClientExtend("http://api.toolbox.example/Handlers/TopApiDefaultTopClientHandler.ashx", TaobaoAppInfo.GetTBAppKey(shop.AppKey), TaobaoAppInfo.TbAppSecret, sszgpassword, sign);
            FenxiaoLoginUserGetRequest request = new FenxiaoLoginUserGetRequest();
            FenxiaoLoginUserGetResponse response = null;
            try
            {
                response = clientExtend.Execute(request, sign);
            }
            catch (Exception exception)
            {
                // Exceptions from the call are logged and their text is returned as the message,
                // without touching the shop's error fields.
                Log.WriteLog(exception);
                return exception.Message;
            }
            if (null == response)
            {
                return "淘宝接口访问失败";
            }
            string errInfo = null;
            string errCode = string.Empty;
            if (response.IsError)
            {
                errCode = response.ErrCode;
                // Error codes 29, 25, 27 and 500 are all reported as an incorrect auth code. Other
                // errors prefer SubErrMsg over ErrMsg and fall through to the final return.
                if (errCode == "29" || errCode == "25" || errCode == "27" || errCode == "500")
                {
                    errInfo = "输入的授权码不正确";
                    shop.SetErrInfo(errInfo, "AuthCode");
                    return errInfo;
                }
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    errInfo = response.SubErrMsg;
                }
                else
                {
                    errInfo = response.ErrMsg;
                }
                shop.SetErrInfo(errInfo, "AuthCode");
             
               
            }
            else
            {
                if (null == response.LoginUser)
                {
                    errInfo = "供应商账号输入错误，请输入正确的天猫供销平台供应商账号";
                    shop.SetErrInfo(errInfo, "Acount");
                    return errInfo;
                }
                // Only user types "2" and "3" count as suppliers.
                if ((response.LoginUser.UserType != "2") && (response.LoginUser.UserType != "3"))
                {
                    errInfo = "供应商账号输入错误，该账号不是天猫供销平台供应商账号。请重新输入";
                    shop.SetErrInfo(errInfo, "Acount");
                    return errInfo;
                }
                // The nick must equal Acount or be its prefix before ':'. Since sub-accounts were
                // rejected earlier, Nick "a" passes only with Acount "a".
                if ((response.LoginUser.Nick != shop.Acount) &&( shop.Acount.IndexOf(response.LoginUser.Nick + ":") != 0 ))
                {
                    errInfo = "供应商帐号和授权码不匹配。" + Environment.NewLine + "请务必使用当前的供应商帐号登录淘宝，以获取与当前帐号匹配的授权码!";
                    shop.SetErrInfo(errInfo, "AuthCode");
                    return errInfo;
                }
            }
            // Success leaves errInfo null, so CheckShop returns null rather than an empty string.
            return errInfo;
        }
        

        /// <summary>
        /// Builds the same time-based password as elsewhere: a fixed prefix plus the minutes since
        /// midnight of TaobaoTime; for example, 00:01:30 appends 1.5.
        /// </summary>
        private string GetSszgpassword()
        {
            string str = "YOUR_SIGN_PASSWORD";
            string str2 = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime time = DateTime.Parse(str2);
            TimeSpan span = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(time);
            return (str + span.TotalMinutes.ToString());
        }
    }
}
