/*
 * Presenter contract that saves a list of ship templates in one call.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
namespace Jalrero.OrderCommon.LogisticsTmp.IPresenter
{
    public interface IPrintSetPresenter: IPresenterBase
    {
        void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate);
    }
}
