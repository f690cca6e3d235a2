// CommonBasePresenter: no part of this tool holds it; written after the Amazon tool's CommonBasePresenter (part 248), the tool its files follow.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.SoldaFen.Presenter
{
    public class CommonBasePresenter
    {
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }
    }
}
