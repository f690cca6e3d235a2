/*
 * Presenter contract that starts the password view and saves a change from the old password plus
 * the new one typed twice.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IPresenter
{
    /// <summary>
    /// 密码修改界面业务接口
    /// </summary>
    interface IPwdPresenter : IPresenterBase
    {
        void Start();
        /// <summary>
        /// The out message must be assigned whether the save succeeds or fails.
        /// </summary>
        bool OnSave(string oldPwd, string newPwd1, string newPwd2, out string msg);
    }
}
