/*
 * Validates a shop of the JD kind. After CheckDefault, the shop must have an AuthCode; shops whose
 * IsMall is false then have that code verified by JDTokenGetter, which also fills ShopName, Remark
 * and UserId. GetNewOrderInfo then queries the account's subscription through DefaultJdClient and
 * writes OrderDeadLine. The shop passes only when a subscription end date comes back that lies in
 * the future. Errors are returned as text and recorded on the shop, with a field name where one
 * applies.
 */
using BeltaRel;
using BeltaRel.Request.Market;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Service.ToolServer.Jd;
using Renrafen.ToolBox.ViewEntity;
using System;

namespace Renrafen.ToolBox.Service
{
    internal class ShopJDService : ShopService, IShopJDService
    {
        public ShopJDService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {

        }
        /// <summary>
        /// Returns the first error found, or an empty string; the JD-specific checks run only when
        /// CheckDefault passes.
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            string errStr = CheckDefault(shop);
            if (!string.IsNullOrEmpty(errStr))
            {
                return errStr;
            }
            return CheckJDShop(shop);
        }
        /// <summary>
        /// 检查京东店
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        string CheckJDShop(ShopViewEntity shop)
        {
            string errStr = string.Empty;
            //验证授权码
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                errStr = "请获取并填写授权码";
                shop.SetErrInfo(errStr, "AuthCode");
                return errStr;
            }
            // Shops with IsMall set skip the remote check entirely, so a non-empty AuthCode is all
            // they need.
            if (!shop.IsMall)
            {
                errStr = CheckJDShopApp(shop);
            }
            object errField = null;
            // Attaches the message without a field only when no error was recorded yet, e.g. the
            // not-subscribed message from CheckJDShopApp, which sets no field.
            if (!string.IsNullOrEmpty(errStr) && string.IsNullOrEmpty(shop.GetError(out errField)))
            {
                shop.SetErrInfo(errStr, null);
            }
            return errStr;
        }
        /// <summary>
        /// 检查京东应用
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        string CheckJDShopApp(ShopViewEntity shop)
        {
            string errStr = string.Empty;
            int errCode = 0;
            string remark = string.Empty;
            long userId = 0;
            string nick = string.Empty;
            bool _isSuccess = JDTokenGetter.AuthCodeIsRight(shop.Acount, shop.AuthCode, out errCode, out remark, out userId, out nick);
            if (!_isSuccess)
            {
                errStr = "授权码不正确，请重新获取授权码";
                shop.SetErrInfo(errStr, "AuthCode");
                return errStr;
            }
            // The nick replaces ShopName only while it still equals the account, so a name the
            // user typed is kept.
            if (shop.ShopName == shop.Acount && !string.IsNullOrEmpty(nick))
            {
                shop.ShopName = nick;
            }
            // These values are written before the subscription check, so they stay on the shop
            // even when that check fails.
            shop.Remark = remark;
            shop.UserId = userId;
            bool _checkOrder = GetNewOrderInfo(shop);
            if (!_checkOrder)
            {
                errStr = "该网店未订购易掌柜，请订购易掌柜后，再获取授权码";
            }
            else
            {
                // HasExpiryInfo is set only when a current subscription was found.
                shop.HasExpiryInfo = true;
            }

            return errStr;
        }
        /// <summary>
        /// 获取最新的订购信息
        /// </summary>
        /// <param name="_viewShop"></param>
        /// <returns></returns>
        private bool GetNewOrderInfo(ShopViewEntity _viewShop)
        {
            // Returns true only when an end date comes back that lies after the local clock. On
            // that path it also writes OrderDeadLine and stores the item code that matched into
            // AwsSecret. Any exception is logged and yields false.
            try
            {
                #region 获取最新的订购信息
                #region 京东商品编码
                string _jdItemCode = Cache.JDAppInfo.ItemCode;
                // A code already stored in AwsSecret overrides the cached default, so a shop that
                // matched on the alternate item code before queries that one first.
                if (!string.IsNullOrEmpty(_viewShop.AwsSecret))
                {
                    _jdItemCode = _viewShop.AwsSecret;
                }
                #endregion

                BeltaRel.Request.Market.VasSubscribeGetRequest _request = new BeltaRel.Request.Market.VasSubscribeGetRequest();
                _request.ItemCode = _jdItemCode;
                _request.UserName = _viewShop.Acount;
                //先尝试直连，失败时改用备用地址请求，再根据成功信号判定要使用的是哪一个请求

                BeltaRel.DefaultJdClient _dec = new DefaultJdClient(JDAppInfo.RequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, _viewShop.AuthCode);
                if (_dec == null)
                {//直连失败了
                    Log.WriteLog("直接获取京东店订购信息失败（" + _viewShop.Acount + "）");
                    _dec = new DefaultJdClient(JDAppInfo.RenrafenRequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, _viewShop.AuthCode);
                    if (_dec == null)
                    {//备用地址也失败了
                        Log.WriteLog("星云获取京东店订购信息失败（" + _viewShop.Acount + "）");
                        return false;
                    }
                }

                BeltaRel.Response.Market.VasSubscribeGetResponse _retGoods = _dec.Execute(_request);

                // A response with a non-"0" ErrCode triggers one repeat through
                // RenrafenRequestUrl, and that second response is the one judged below; a null
                // first response is not retried.
                if (_retGoods != null && !_retGoods.ErrCode.Equals("0"))
                {//这时使用的请求是失败的。再使用另一个请求进行测试
                    _dec = new DefaultJdClient(JDAppInfo.RenrafenRequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, _viewShop.AuthCode);
                    if (_dec != null)
                    {
                        _retGoods = _dec.Execute(_request);
                    }
                }
                #endregion

                if (_retGoods == null)
                {
                    Log.WriteLog("获取京东商城订购信息出现了未知异常，接口返回了空引用");
                    return false;
                }
                if (!_retGoods.ErrCode.Equals("0"))
                {
                    Log.WriteLog("获取京东商城订购信息错误01，" + _retGoods.Body);
                    return false;
                }
                //获取到了订购信息
                if (DataConvert.ToDouble(_retGoods.EndDate) > 0)
                {
                    // EndDate is taken as milliseconds after 1970-01-01; e.g. 86400000 gives
                    // 1970-01-02.
                    _viewShop.OrderDeadLine = DataConvert.ToDateTime("1970-01-01").AddMilliseconds(DataConvert.ToDouble(_retGoods.EndDate));
                    _viewShop.AwsSecret = _jdItemCode;
                    // An expired subscription returns false straight away; the other item code is
                    // tried only when no positive end date came back.
                    if (_viewShop.OrderDeadLine > DateTime.Now)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                #region 应对，不同地区的用户，购买渠道不同的问题
                //比如，京东在财付通渠道销售了商品，那么当财付通购买的用户来订阅时，就不能获取到京东渠道的订购信息。
                //开发这一个版本时，市场人员要求，先提供两个财付通渠道的商品，因此这里要查询第二个商品的订购信息
                #region 切换商品code
                if (_jdItemCode == "FW_GOODS-92610-1")
                {
                    _jdItemCode = "FW_GOODS-92610-2";
                }
                else
                {
                    _jdItemCode = "FW_GOODS-92610-1";
                }
                #endregion
                _request = new BeltaRel.Request.Market.VasSubscribeGetRequest();
                _request.ItemCode = _jdItemCode;
                _request.UserName = _viewShop.Acount;

                //执行查询
                _retGoods = _dec.Execute(_request);
                if (_retGoods == null)
                {
                    Log.WriteLog("获取京东商城订购信息出现了未知异常，接口返回了空引用");
                    return false;
                }
                if (!_retGoods.ErrCode.Equals("0"))
                {
                    Log.WriteLog("获取京东商城订购信息错误02，" + _retGoods.Body);
                    return false;
                }
                //获取到了订购信息
                if (DataConvert.ToDouble(_retGoods.EndDate) > 0)
                {
                    _viewShop.OrderDeadLine = DataConvert.ToDateTime("1970-01-01").AddMilliseconds(DataConvert.ToDouble(_retGoods.EndDate));
                    _viewShop.AwsSecret = _jdItemCode;
                    if (_viewShop.OrderDeadLine > DateTime.Now)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                #endregion
                // Neither item code gave a positive end date.
                return false;
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取京东订购信息失败", ex);
            }
            return false;
        }
    }
}
