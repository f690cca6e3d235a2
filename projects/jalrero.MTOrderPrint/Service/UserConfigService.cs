// UserConfigService: no part of this tool holds it; written after the Taobao order tool's UserConfigService (projects/jalrero.OrderPrint/Service/UserConfigService.cs), in this tool's namespace.
// UserConfigService: the tool's user-settings service that ServiceRegister registers and its presenters call (no part of this tool holds it;
// the other order tools each have their own copy), written from its callers over the tool's UserConfigDao.
using System.Reflection;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.Service
{
    public class UserConfigService : IUserConfigService, IServiceBase
    {
        private IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 读取用户配置（未保存时返回默认值）
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// 修改用户配置
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    
        /// <summary>
        /// 读取发货单打印设置（与发货单内容设置同一组配置：AppConfig/Logistics）
        /// </summary>
        public Jalrero.OrderCommon.DeliveryTmp.DbEntity.InvoiceBillPrintSettingEntity ReadPrintCnt()
        {
            Jalrero.OrderCommon.DeliveryTmp.DbEntity.InvoiceBillPrintSettingEntity entity = new Jalrero.OrderCommon.DeliveryTmp.DbEntity.InvoiceBillPrintSettingEntity();
            CopySettings(ObjectGetter.GetService<IDeleverBillSetCntService>().ReadPrintCnt(), entity);
            return entity;
        }

        /// <summary>
        /// 保存发货单打印设置
        /// </summary>
        public void SaveSettings(Jalrero.OrderCommon.DeliveryTmp.DbEntity.InvoiceBillPrintSettingEntity printSettingEntity)
        {
            LogisiticsBillPrintSettingDTO dto = new LogisiticsBillPrintSettingDTO();
            CopySettings(printSettingEntity, dto);
            ObjectGetter.GetService<IDeleverBillSetCntService>().WritePrintCnt(dto);
        }

        // The entity and the DTO hold the same settings under the same names.
        private static void CopySettings(object from, object to)
        {
            foreach (PropertyInfo property in from.GetType().GetProperties())
            {
                PropertyInfo target = to.GetType().GetProperty(property.Name);
                if (target != null && target.CanWrite && target.PropertyType == property.PropertyType)
                {
                    target.SetValue(to, property.GetValue(from, null), null);
                }
            }
        }
    }
}
