/*
 * Saves and loads the invoice print settings as text values under section group "AppConfig" and
 * section "Logistics", one key per setting, through IUserConfigDao. SaveSettings writes every
 * field of an InvoiceBillPrintSettingEntity, and ReadPrintCnt reads the same keys back, supplying
 * a default for each one. The two methods must use identical key names and matching conversions,
 * or a saved value will not be found on read. GetUserConfig and SetUserConfig are public
 * pass-throughs, so other callers can use the same store.
 */
using System;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;


namespace jalrero.OrderSaleCount.Service
{
    public class UserConfigService : IUserConfigService, IServiceBase
    {
        IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao dao)
        {
            _dao = dao;
        }


        /// <summary>
        /// Writes all settings in order, one DAO call per key, and does nothing else. A setting
        /// added to the entity needs a matching write here and a matching read in ReadPrintCnt
        /// under the same key.
        /// </summary>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {

            // Boolean flags written with ToString become "True" or "False", which
            // Convert.ToBoolean in ReadPrintCnt accepts without regard to case.
            SetUserConfig("AppConfig", "Logistics", "ShowTitle", printSettingEntity.showTitle.ToString());
            // titlecCntent and memo must not be null here, because ToString is called on them.
            SetUserConfig("AppConfig", "Logistics","Title", printSettingEntity.titlecCntent.ToString());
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
            // The key is ShowShopName, but the field is showSellerShop; ReadPrintCnt uses the same
            // pairing.
            SetUserConfig("AppConfig", "Logistics", "ShowShopName", printSettingEntity.showSellerShop.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", printSettingEntity.showSellerMessage.ToString());
            SetUserConfig("AppConfig", "Logistics", "TitleSize", printSettingEntity.titleSize.ToString());
            SetUserConfig("AppConfig", "Logistics", "ContentSize", printSettingEntity.contentSize.ToString());
            // These flags, and ShowCopyTitle below, are written with DataConvert.ToString and read
            // back with DataConvert.ToBoolean, so both ends use the same helper.
            SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", DataConvert.ToString(printSettingEntity.showSalerAddress));
            SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", DataConvert.ToString(printSettingEntity.showShipCompany));
            SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", DataConvert.ToString(printSettingEntity.showLogisticsNo));
            SetUserConfig("AppConfig", "Logistics", "ShowMemo", DataConvert.ToString(printSettingEntity.showMemo));
            SetUserConfig("AppConfig", "Logistics", "Memo", printSettingEntity.memo.ToString());
            // These values are already strings and are stored exactly as entered, with no check on
            // their format.
            SetUserConfig("AppConfig", "Logistics", "PaperSize", printSettingEntity.paperSize);
            // The key name CopiesPerPerper must stay exactly as it is in ReadPrintCnt.
            SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", printSettingEntity.copiesPerPerper);
            SetUserConfig("AppConfig", "Logistics", "PrintCopies", printSettingEntity.printCopies);
            SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", DataConvert.ToString(printSettingEntity.showCopyTitle));
            SetUserConfig("AppConfig", "Logistics", "CopyTitle1", printSettingEntity.copyTitle1);
            SetUserConfig("AppConfig", "Logistics", "CopyTitle2", printSettingEntity.copyTitle2);
            SetUserConfig("AppConfig", "Logistics", "CopyTitle3", printSettingEntity.copyTitle3);
            SetUserConfig("AppConfig", "Logistics", "CopyTitle4", printSettingEntity.copyTitle4);
            SetUserConfig("AppConfig", "Logistics", "PaperWidth", printSettingEntity.paperWidth);
            SetUserConfig("AppConfig", "Logistics", "PaperHigh", printSettingEntity.paperHigh);
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetL", printSettingEntity.printOffsetL);
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetR", printSettingEntity.printOffsetR);
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetT", printSettingEntity.printOffsetT);
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetB", printSettingEntity.printOffsetB);
        }

        /// <summary>
        /// Builds a fresh entity from stored values; the last argument of each GetUserConfig call
        /// is the default passed on to the DAO for that key.
        /// </summary>
        public InvoiceBillPrintSettingEntity ReadPrintCnt()
        {
            InvoiceBillPrintSettingEntity printcnt = new InvoiceBillPrintSettingEntity();
            //读取打印设置开关 
            printcnt.showTitle = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true"));
            printcnt.titlecCntent = GetUserConfig("AppConfig", "Logistics", "Title", "发货单");
            // Convert.ToBoolean returns false for a null string, and throws FormatException for
            // any text other than true or false in any case.
            printcnt.showPage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowPage", "true"));
            printcnt.showTradeCode = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTradeCode", "true"));
            printcnt.showSendTime = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSendTime", "true"));
            printcnt.showBuyerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerName", "true"));
            printcnt.showBuyerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", "true"));
            printcnt.showBuyerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", "true"));
            printcnt.showBuyerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", "true"));
            printcnt.showBuyerAddress = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", "true"));
            printcnt.showBuyerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", "true"));
            printcnt.showSellerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerName", "true"));
            printcnt.showSellerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", "true"));
            printcnt.showSellerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", "true"));
            printcnt.showSellerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", "true"));
            printcnt.showSellerShop = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true"));
            printcnt.showSellerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true"));
            // Sizes, paper values, copy counts and offsets stay as strings, with defaults such as
            // "18", "A4" and "4.0"; parsing them is left to whoever uses the entity.
            printcnt.titleSize = GetUserConfig("AppConfig", "Logistics", "TitleSize", "18");
            printcnt.contentSize = GetUserConfig("AppConfig", "Logistics", "ContentSize", "10");
            // These flags use DataConvert.ToBoolean rather than Convert.ToBoolean, matching how
            // SaveSettings writes them.
            printcnt.showSalerAddress = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true"));
            printcnt.showShipCompany = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true"));
            printcnt.showLogisticsNo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true"));
            printcnt.showMemo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true"));
            printcnt.memo = GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！");
            printcnt.paperSize = GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4");
            printcnt.copiesPerPerper = GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1");
            printcnt.printCopies = GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1");
            printcnt.showCopyTitle = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true"));
            // Each of the four copy titles has its own key and default, and all four are written
            // back by SaveSettings.
            printcnt.copyTitle1 = GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联");
            printcnt.copyTitle2 = GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联");
            printcnt.copyTitle3 = GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联");
            printcnt.copyTitle4 = GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联");
            printcnt.paperWidth = GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210");
            printcnt.paperHigh = GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99");
            printcnt.printOffsetL = GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0");
            printcnt.printOffsetR = GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0");
            printcnt.printOffsetT = GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0");
            printcnt.printOffsetB = GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0");

            return printcnt;
        }

        /// <summary>
        /// Forwards straight to the DAO; what it returns for a missing key depends on the DAO.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// Forwards straight to the DAO, with one call per key; SaveSettings calls this once for
        /// each setting.
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
