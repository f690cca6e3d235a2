/*
 * Base class that gives derived presenters a place to register the services they use, keeping them
 * in a private list.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using System.Windows.Forms;
using jalrero.KSOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.KSOrderPrint.Presenter
{
    public class CommonBasePresenter
    {
        /// <summary>
        /// 服务集合
        /// </summary>
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
       
        /// <summary>
        /// 子类注册服务 RegisterService
        /// </summary>
        /// <param name="service"></param>
        protected void RegisterService(ICommonServiceBase service)  //子类注册服务,将服务放入服务列表
        {
            // Duplicates are not checked, so registering the same service twice stores it twice.
            _serviceList.Add(service);
        }
    }
}
