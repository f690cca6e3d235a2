using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IDao;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Service
{
    /// <summary>
    /// 修改登录密码：旧密码须与本地记录一致（首次为空），两次新密码一致且在20个字符之内；
    /// 密码按登录时的方式加密保存
    /// Changes the local login password, kept encrypted the same way the login service compares
    /// it.
    /// </summary>
    class PwdService : IPwdService, IServiceBase
    {
        private IPwdDao _pwdDao = null;

        public PwdService(IPwdDao pwdDao)
        {
            _pwdDao = pwdDao;
        }

        public bool Save(string oldPwd, string newPwd1, string newPwd2, out string msg)
        {
            msg = string.Empty;
            oldPwd = (oldPwd ?? string.Empty).Trim();
            newPwd1 = (newPwd1 ?? string.Empty).Trim();
            newPwd2 = (newPwd2 ?? string.Empty).Trim();

            Sys_user user = _pwdDao.GetLastLoginUser();
            if (user == null)
            {
                msg = "请先登录";
                return false;
            }
            if (!string.IsNullOrEmpty(user.Password) || !string.IsNullOrEmpty(oldPwd))
            {
                if (user.Password != EncryptPwd(oldPwd))
                {
                    msg = "原密码不正确，请重新输入";
                    return false;
                }
            }
            if (newPwd1 != newPwd2)
            {
                msg = "两次输入的新密码不一致";
                return false;
            }
            if (newPwd1.Length > 20)
            {
                msg = "新密码须在20个字符之内";
                return false;
            }
            _pwdDao.SaveNewPwd(user.Id, EncryptPwd(newPwd1));
            msg = "密码修改成功";
            return true;
        }

        /// <summary>
        /// 与登录时相同的密码加密串
        /// </summary>
        internal static string EncryptPwd(string pwd)
        {
            return RijndaelCrypt.EncryptTo(Base64.ToBase64(Base16.ToBase16(pwd)));
        }
    }
}
