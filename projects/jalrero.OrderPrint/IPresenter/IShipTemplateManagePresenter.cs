// IShipTemplateManagePresenter: the presenter interface of ShipTemplateManagePresenter, written from it and its callers (no part holds it). It stands in namespace jalrero.OrderPrint, so that the tool's files, which also import the order modules' interfaces of the same name, find it first.
using Renrafen.ToolBox.Common;
using RenrafenCommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint
{
    public interface IShipTemplateManagePresenter
    {
        ShipTemplateManageView View { get; }
        void Start();
        void Refresh();
        IList<Jalrero.OrderCommon.Common.DbEntity.ShipTemplateEntity> GetUsesShipTemplate(bool? show);
        string SaveShipTemplateAndLables(Jalrero.OrderCommon.Common.DbEntity.ShipTemplateEntity entity);
        string SaveShipTemplate(Jalrero.OrderCommon.Common.DbEntity.ShipTemplateEntity entity);
        void DeleteShipTemplateById(int templateId);
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetAllShipTemplate(bool? show);
        Jalrero.OrderCommon.Common.DbEntity.ShipTemplateEntity GetReducationData(int templateId, int prototypeId);
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        Sys_shipTemplate GetShipTemplateById(int id);
    }
}
