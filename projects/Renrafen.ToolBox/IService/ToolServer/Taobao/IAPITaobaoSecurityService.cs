/*
 * Declares string-in, string-out encryption helpers keyed by shopId and a securityType string. It
 * does not extend IServiceBase.
 */
using Renrafen.ToolBox.Common;
using System;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    interface IAPITaobaoSecurityService
    {
        String GetSecurityDecryptStr(int shopId, String securityType, String encryptStr);

        String SetSecurityEncryptStr(int shopId, String securityType, String decryptStr);

        /// <summary>
        /// Takes the same arguments as SetSecurityEncryptStr; only the word Previous in its name
        /// tells them apart.
        /// </summary>
        String SetSecurityEncryptPreviousStr(int shopId, String securityType, String decryptStr);
    }
}
