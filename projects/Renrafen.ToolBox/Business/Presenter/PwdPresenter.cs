using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Business.View;

namespace Renrafen.ToolBox.Business.Presenter
{
    /// <summary>
    /// 修改密码：显示修改密码窗口，保存时交给 IPwdService 校验和保存
    /// </summary>
    class PwdPresenter : IPwdPresenter
    {
        private IPwdService _pwdService = null;

        public PwdPresenter(IPwdService pwdService)
        {
            _pwdService = pwdService;
        }

        public void Start()
        {
            using (PwdView view = new PwdView())
            {
                view.Presenter = this;
                view.ShowDialog();
            }
        }

        public bool OnSave(string oldPwd, string newPwd1, string newPwd2, out string msg)
        {
            return _pwdService.Save(oldPwd, newPwd1, newPwd2, out msg);
        }
    }
}
