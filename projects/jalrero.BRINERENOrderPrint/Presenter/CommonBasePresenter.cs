// CommonBasePresenter: the base of this tool's print presenter (OrdersPrintPresenter, part 169), this tool's copy of the other order tools' class
// of the same name (e.g. part 171); no part holds this tool's.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Presenter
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
