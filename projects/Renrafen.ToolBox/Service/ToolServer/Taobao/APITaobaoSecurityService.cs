using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Renrafen.ToolBox.IService.ToolServer;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// 淘宝 security服务
    /// </summary>
    public class APITaobaoSecurityService : IAPITaobaoSecurityService
    {
        /// <summary>
        /// 解码加密字符串
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="securityType"></param>
        /// <param name="encryptStr"></param>
        /// <returns></returns>
        public string GetSecurityDecryptStr(int shopId,string securityType, string encryptStr)
        {
            // The operation name string selects the action. "decrypt", "encrypt" and
            // "encryptPrevious" must match what the factory expects.
            return DefaultTaobaoSecurityExtendFactory.GetOrSetSecurityClient(shopId,securityType, "decrypt", encryptStr);
        }



        /// <summary>
        /// 加密明文
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="securityType"></param>
        /// <param name="decryptStr"></param>
        /// <returns></returns>
        public string SetSecurityEncryptStr(int shopId, string securityType, string decryptStr)
        {

            return DefaultTaobaoSecurityExtendFactory.GetOrSetSecurityClient(shopId, securityType, "encrypt", decryptStr);
        
        }

        /// <summary>
        /// 加密明文
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="securityType"></param>
        /// <param name="decryptStr"></param>
        /// <returns></returns>
        public string SetSecurityEncryptPreviousStr(int shopId, string securityType, string decryptStr)
        {

            // Like SetSecurityEncryptStr, but asks for the "encryptPrevious" mode, so callers
            // choosing between them must pick by the mode they need.
            return DefaultTaobaoSecurityExtendFactory.GetOrSetSecurityClient(shopId, securityType, "encryptPrevious", decryptStr);

        }

    }
}
