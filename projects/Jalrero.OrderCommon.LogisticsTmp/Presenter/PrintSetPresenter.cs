/*
 * Forwards ship-template saves from the print-settings layer to an injected service, holding that
 * service as its only state and adding no logic of its own.
 */
using System.Collections.Generic;
using Jalrero.Common;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.FxBill.KindOperate;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.LogisticsTmp.Presenter
{
    /// <summary>
    /// 打印管理
    /// </summary>
    public class PrintSetPresenter : IPrintSetPresenter, IPresenterBase
    {
        private IShipTemplateService _shipTemplateService;

        /// <summary>
        /// The constructor does not check the service for null, so it must be supplied before any
        /// save is made.
        /// </summary>
        public PrintSetPresenter(IShipTemplateService shipTemplateService)
        {
            _shipTemplateService = shipTemplateService;
        }

        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            // The list is passed on as given, so null or empty lists reach the service unchecked.
            _shipTemplateService.SaveShipTemplate(listShipTemplate);
        }
    }
}
