using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.CommonUtil;
namespace Renrafen.ToolBox.Business.IView
{
    /// <summary>
    /// 置顶订单-客户端订单数据库下载界面
    /// </summary>
    internal interface IStickUpOrderDBView : Common.IViewBase
    {
        /// <summary>
        /// 初始化系统列表 OK
        /// </summary>
        /// <param name="sysList"></param>
        /// <param name="type"></param>
        void InitSysList(IList<BeanWithImg> sysList, string type);

        /// <summary>
        /// 弹出自定义页面
        /// </summary>
        void ShowViewUseDialog();

        /// <summary>
        /// The presenter type is the shared update-database one, not a shop presenter.
        /// </summary>
        Renrafen.ToolBox.IPresenter.IUpdateDbPresenter Presenter { get; set; }
    }
}
