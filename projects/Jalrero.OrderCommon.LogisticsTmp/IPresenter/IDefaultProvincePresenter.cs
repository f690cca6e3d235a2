/*
 * Presenter contract for default provinces: it shows its view, lists templates by a nullable show
 * filter or by non-null use, and reads or saves a province string per template id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
namespace Jalrero.OrderCommon.LogisticsTmp.IPresenter
{
    public interface IDefaultProvincePresenter : IPresenterBase
    {
        void ShowView();
        System.Collections.Generic.IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show);
        string getProvincesById(int tempId);
        void SaveProvinces(int tempId, string provinces);
        System.Collections.Generic.IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetNotNullUsesShipTemplate();
    }
}
