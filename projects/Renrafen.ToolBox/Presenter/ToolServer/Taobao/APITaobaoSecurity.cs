/*
 * Provides string encryption and decryption for a shop by delegating to the injected
 * IAPITaobaoSecurityService. Unlike the other Taobao classes, these methods take and return plain
 * strings rather than request and response objects, with shopId as the first argument. No app-key
 * check is made.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    class APITaobaoSecurity:IAPITaobaoSecurity
    {
        private IAPITaobaoSecurityService _aPITaobaoSecurityService = null;
        public APITaobaoSecurity(IAPITaobaoSecurityService aPITaobaoSecurityService)
        {
            _aPITaobaoSecurityService = aPITaobaoSecurityService;
        }

        /// <summary>
        /// 通过API获取安全解密字符串
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="securityType"></param>
        /// <param name="encryptStr"></param>
        /// <returns></returns>
        public string GetSecurityDecryptStr(int shopId, string securityType, string encryptStr)
        {
            // securityType and the encrypted text pass through unchanged. The returned string is
            // whatever the service produces, and that includes null or empty.
            return _aPITaobaoSecurityService.GetSecurityDecryptStr(shopId, securityType, encryptStr);
        }

        /// <summary>
        /// 通过API设置安全加密字符串
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="securityType"></param>
        /// <param name="decryptStr"></param>
        /// <returns></returns>
        public string SetSecurityEncryptStr(int shopId, string securityType, string decryptStr)
        {
            // The two encrypt methods take identical arguments, so callers choose the service path
            // by method name alone. Nothing here validates decryptStr before it is sent.
            return _aPITaobaoSecurityService.SetSecurityEncryptStr(shopId, securityType, decryptStr);
        }

        /// <summary>
        /// 通过API设置安全加密字符串（旧版）
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="securityType"></param>
        /// <param name="decryptStr"></param>
        /// <returns></returns>
        public string SetSecurityEncryptPreviousStr(int shopId, string securityType, string decryptStr)
        {
            return _aPITaobaoSecurityService.SetSecurityEncryptPreviousStr(shopId, securityType, decryptStr);
        }
    }
}
