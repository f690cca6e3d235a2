// CommonBasePresenter: this tool's copy of the same class of another order tool (171_jalreroDDDDOrderPrintPresenter); no part holds this tool's.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
namespace jalrero.WeldeNo.Presenter
{
    public class CommonBasePresenter
    {

        #region 成员

        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        #endregion
    }
}
