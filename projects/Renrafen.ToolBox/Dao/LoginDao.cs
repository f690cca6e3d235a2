/*
 * Stores local login records and performs password login against the remote login service. Saved
 * users are upserted by user name, and the most recently logged-in user can be read back.
 * LoginByPassword turns the service's response into a LoginResponse that has an error flag, a code
 * and a message.
 */
using System;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ApiClient.Response.Login;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.Login;
using Renrafen.ToolBox.Business.Service;
namespace Renrafen.ToolBox.Dao
{
    class LoginDao:BaseDao,ILoginDao
    {

        /// <summary>
        /// Upsert keyed on userName. Both branches write the same fields, so a returning user's
        /// stored password, remember and auto-login flags, and login time are all replaced.
        /// </summary>
        public void SaveLoginInfo(string userName, bool rememberPwd, string userPwd,bool autoLogin)
        {
            //保存登录信息
            Sys_user suser = Session.GetFristEntityByWhere<Sys_user>("userName={0}", userName);
            if (suser == null)
            {
                suser = new Sys_user();
                suser.Username = userName;
                suser.Rememberpwd = rememberPwd;
                suser.Password = userPwd;
                suser.Latestlogintime = DateTime.Now;
                suser.AutoLogin = autoLogin;
                Session.Insert<Sys_user>(suser);
            }
            else
            {
                suser.Username = userName;
                suser.Rememberpwd = rememberPwd;
                suser.Password = userPwd;
                suser.Latestlogintime = DateTime.Now;
                suser.AutoLogin = autoLogin;
                Session.UpdateByKey<Sys_user>(suser);
            }
        }

        /// <summary>
        /// Sorting on latestLoginTime from newest to oldest and taking the first row gives the user
        /// who logged in most recently. This returns null when no user is stored.
        /// </summary>
        public Sys_user GetLastLoginUser()
        {
            //查询最后一个登录的用户
            return  Session.GetFristEntityByWhere<Sys_user>("1=1 order by latestLoginTime desc", null);
        }

        public string GetConfig(string sectionGroup, string section, string configKey)
        {
            return AppConfig.GetConfig(sectionGroup, section, configKey);
        }

        /// <summary>
        /// Sends the user name and password to the service at LoginDomainName with UserType 0.
        /// </summary>
        public LoginResponse LoginByPassword(string userName, string userPwd)
        {
            LoginResponse result = new LoginResponse();
            RenrafenLoginResponse loginResponse = null;
            RenrafenLoginRequest loginRequest = new RenrafenLoginRequest(LoginDomainName);
            loginRequest.UserName = userName;
            loginRequest.Password = userPwd;
            loginRequest.UserType = 0;
            string err = loginRequest.Execute(out loginResponse);
            // Success needs both an empty error string and a response. If Execute returns no error
            // but also no response, the call counts as a failure with ErrorCode 1 and an empty
            // message.
            if(string.IsNullOrEmpty(err) && loginResponse != null)
            {//成功
                result.IV = loginResponse.IV;
                result.Key = loginResponse.Key;
                result.RealName = loginResponse.RealName;
                result.Sequence = loginResponse.Sequence;
                result.UsefulLife = loginResponse.UsefulLife;
                result.UserLevel = loginResponse.UserLevel;
                result.UserName = loginResponse.UserName;
                result.IsError = false;
                result.ErrorCode = 0;
                result.ErrorMessage = string.Empty;
            }
            else
            {
                //登录失败
                result.IsError = true;
                result.ErrorCode = 1;
                result.ErrorMessage = err;
            }
            return result;
        }
    }
}
