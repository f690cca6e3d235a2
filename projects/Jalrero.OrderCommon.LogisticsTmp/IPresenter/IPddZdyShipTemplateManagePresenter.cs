/*
 * Presenter contract for custom ship-template management. It starts the screen, looks templates up
 * by name or by template and prototype id, saves them in three forms, and updates a template from
 * a data string plus a name taken from GetRenrafenName.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.LogisticsTmp.IPresenter
{
    public interface IPddZdyShipTemplateManagePresenter: IPresenterBase
    {
        void Start();
        string SaveShipTemplateDzmd(ShipTemplateEntity entity);
        Sys_shipTemplate GetTemplateByName(string shipTemplateName);
        void SaveShipTemplate(Sys_shipTemplate template);
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
        ShipTemplateEntity GetReducationData(int templateId, int prototypeId);
        ShipTemplateEntity GetShipTemplateEntity(string shipTemplateName);
        System.Collections.Generic.IList<Renrafen.CommonUtil.Bean> GetRenrafenName();
        string UpdateTemplate(string data,string renrafenName);
    }
}
