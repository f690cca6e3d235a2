/*
 * Service contract that saves a password change from the old password and two new entries,
 * returning success and a message.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService
{
    /// <summary>
    /// 密码修改服务业务接口
    /// </summary>
    interface IPwdService : IServiceBase
    {
        bool Save (string oldPwd, string newPwd1, string  newPwd2,out string msg);
    }
}
