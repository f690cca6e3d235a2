/*
 * Two login view kinds, where COMMON_LOGIN_VIEW is 0 and TAOBAO_LOGIN_VIEW is 1.
 */
namespace Renrafen.ToolBox.Business.IView
{
    public enum LoginViewEnum { COMMON_LOGIN_VIEW, TAOBAO_LOGIN_VIEW }
}
