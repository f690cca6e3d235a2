/*
 * Gives derived presenters a RegisterService method that adds each service passed to it to a
 * private list.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.VPHOrderPrint.Presenter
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
