/*
 * Reads and writes the shipping-bill print settings as string values under the "AppConfig" group
 * and "Logistics" section through the user-config DAO. ReadPrintCnt builds the settings entity key
 * by key, with a default value for each key. SaveSettings writes the same keys back. Both methods
 * must use matching key names for a setting to round-trip.
 */
using System;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.BRINERENOrderPrint.Service
{
    public class UserConfigService : IService.IUserConfigService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Backing store for every get and set in this class.
        /// </summary>
        private IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao dao)
        {
            _dao = dao;
        }

        # region IUserConfigService 成员
        /// <summary>
        /// Each key is read with a default value handed to the DAO. Sizes, paper dimensions, copy
        /// counts and offsets stay strings, for example PaperWidth "210" and PrintOffsetL "4.0".
        /// </summary>
        public InvoiceBillPrintSettingEntity ReadPrintCnt()
        {
            return new InvoiceBillPrintSettingEntity()
            {
                showTitle = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true")),
                titlecCntent = GetUserConfig("AppConfig", "Logistics", "Title", "发货单"),
                showPage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowPage", "true")),
                showTradeCode = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTradeCode", "true")),
                showSendTime = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSendTime", "true")),

                showBuyerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerName", "true")),
                showBuyerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", "true")),
                showBuyerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", "true")),
                showBuyerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", "true")),
                showBuyerAddress = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", "true")),
                showBuyerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", "true")),

                showSellerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerName", "true")),
                showSellerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", "true")),
                showSellerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", "true")),
                showSellerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", "true")),
                showSellerShop = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true")),
                showSellerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true")),

                titleSize = GetUserConfig("AppConfig", "Logistics", "TitleSize", "18"),
                contentSize = GetUserConfig("AppConfig", "Logistics", "ContentSize", "10"),

                showSalerAddress = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true")),
                showShipCompany = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true")),
                showLogisticsNo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true")),
                showMemo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true")),
                memo = GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！"),

                paperSize = GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4"),
                copiesPerPerper = GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1"),

                printCopies = GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"),
                showCopyTitle = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true")),
                copyTitle1 = GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联"),
                copyTitle2 = GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联"),
                copyTitle3 = GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联"),
                copyTitle4 = GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联"),

                paperWidth = GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210"),
                paperHigh = GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99"),
                printOffsetL = GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0"),
                printOffsetR = GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0"),
                printOffsetT = GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0"),
                printOffsetB = GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0")
            };
        }

        /// <summary>
        /// Writes every field under the key ReadPrintCnt reads it from. bool.ToString gives "True"
        /// or "False", which Convert.ToBoolean reads back.
        /// </summary>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            SetUserConfig("AppConfig", "Logistics", "ShowTitle", printSettingEntity.showTitle.ToString());
            // ToString is called on titlecCntent, so it must be non-null.
            SetUserConfig("AppConfig", "Logistics", "Title", printSettingEntity.titlecCntent.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowPage", printSettingEntity.showPage.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowTradeCode", printSettingEntity.showTradeCode.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowSendTime", printSettingEntity.showSendTime.ToString());

            SetUserConfig("AppConfig", "Logistics", "ShowBuyerName", printSettingEntity.showBuyerName.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", printSettingEntity.showBuyerAccount.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", printSettingEntity.showBuyerMobile.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", printSettingEntity.showBuyerPhone.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", printSettingEntity.showBuyerAddress.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", printSettingEntity.showBuyerMessage.ToString());

            SetUserConfig("AppConfig", "Logistics", "ShowSellerName", printSettingEntity.showSellerName.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", printSettingEntity.showSellerAccount.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", printSettingEntity.showSellerMobile.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", printSettingEntity.showSellerPhone.ToString());
            // Key and field names differ here; ReadPrintCnt uses the same pairing, so both sides
            // must change together.
            SetUserConfig("AppConfig", "Logistics", "ShowShopName", printSettingEntity.showSellerShop.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", printSettingEntity.showSellerMessage.ToString());

            // titleSize and contentSize are saved as given, with no range check.
            SetUserConfig("AppConfig", "Logistics", "TitleSize", printSettingEntity.titleSize.ToString());
            SetUserConfig("AppConfig", "Logistics", "ContentSize", printSettingEntity.contentSize.ToString());

            // These flags are written through DataConvert.ToString, matching the
            // DataConvert.ToBoolean reads in ReadPrintCnt.
            SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", DataConvert.ToString(printSettingEntity.showSalerAddress));
            SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", DataConvert.ToString(printSettingEntity.showShipCompany));
            SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", DataConvert.ToString(printSettingEntity.showLogisticsNo));
            SetUserConfig("AppConfig", "Logistics", "ShowMemo", DataConvert.ToString(printSettingEntity.showMemo));
            // memo must be non-null because ToString is called on it.
            SetUserConfig("AppConfig", "Logistics", "Memo", printSettingEntity.memo.ToString());

            // Plain string fields are passed as they are, so a null value goes straight to the
            // DAO.
            SetUserConfig("AppConfig", "Logistics", "PaperSize", printSettingEntity.paperSize);
            SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", printSettingEntity.copiesPerPerper);

            SetUserConfig("AppConfig", "Logistics", "PrintCopies", printSettingEntity.printCopies);
            SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", DataConvert.ToString(printSettingEntity.showCopyTitle));
            // All four copy titles are saved regardless of the copy count.
            SetUserConfig("AppConfig", "Logistics", "CopyTitle1", printSettingEntity.copyTitle1);
            SetUserConfig("AppConfig", "Logistics", "CopyTitle2", printSettingEntity.copyTitle2);
            SetUserConfig("AppConfig", "Logistics", "CopyTitle3", printSettingEntity.copyTitle3);
            SetUserConfig("AppConfig", "Logistics", "CopyTitle4", printSettingEntity.copyTitle4);

            // Dimensions and offsets are stored as text, for example "210" and "5.0".
            SetUserConfig("AppConfig", "Logistics", "PaperWidth", printSettingEntity.paperWidth);
            SetUserConfig("AppConfig", "Logistics", "PaperHigh", printSettingEntity.paperHigh);
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetL", printSettingEntity.printOffsetL);
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetR", printSettingEntity.printOffsetR);
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetT", printSettingEntity.printOffsetT);
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetB", printSettingEntity.printOffsetB);
        }

        /// <summary>
        /// 获取用户配置
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultConfigValue"></param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // Public so callers can read keys in any group or section, not only the Logistics
            // settings.
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// 设置用户配置
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="configValue"></param>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // Writes go straight to the DAO; nothing is cached in this class.
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        #endregion

    }
}
