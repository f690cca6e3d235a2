/*
 * Base class that lets derived presenters record their services in a private list through
 * RegisterService.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.Presenter
{
   public class CommonBasePresenter
    {
       protected void RegisterService(ICommonServiceBase service)
       {
           _serviceList.Add(service);
       }

       private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
    }
}
