/*
 * Presenter contract for a registration view: it starts the view, registers with name, mobile,
 * site URL and join time given as strings, and opens two further views.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IPresenter
{
    /// <summary>
    /// 快递鸟快递注册界面业务接口
    /// </summary>
    interface IKdnRegPresenter : IPresenterBase
    {
        void Start();
        string Reg(string name, string mobile, string siteUrl, string joinTime);
        void ShowLatticePointView();
        void ShowRenrafenInfo();
    }
}
