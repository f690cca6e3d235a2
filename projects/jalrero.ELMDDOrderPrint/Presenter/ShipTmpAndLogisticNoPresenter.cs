// ShipTmpAndLogisticNoPresenter: what the ship dialogs and their 批量修改 (BatchEditShipInfoView) ask of the ship templates: the couriers to
// choose from, the one chosen and the one kept for 批量修改; no part of this tool holds it, written after the other order tools' presenter of the same name with the
// members these dialogs use.
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using jalrero.ELMDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Presenter
{
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter, IPresenterBase
    {
        private readonly IShipTemplateDao _shipTemplateDao;

        public ShipTmpAndLogisticNoPresenter(IShipTemplateDao shipTemplateDao)
        {
            _shipTemplateDao = shipTemplateDao;
        }

        /// <summary>
        /// 选中的运单模板（快递）
        /// </summary>
        public Sys_shipTemplate ShipTemplate { get; set; }

        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateDao.GetShowShipCompnay();
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
