/*
 * Maps the print settings in InvoiceBillPrintSettingEntity to and from user configuration entries.
 * ReadPrintCnt fills the entity by reading one key per field from section group AppConfig, section
 * Logistics. SaveSettings writes the same fields back under the same keys. Both go through
 * GetUserConfig and SetUserConfig, which pass straight to the injected IUserConfigDao. Flags are
 * stored as text and parsed back into booleans, while sizes, offsets, paper dimensions and copy
 * counts stay strings all the way through.
 */
using System;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
namespace jalrero.OrderSaleQuery.Service
{
    /// <summary>
    /// ReadPrintCnt and SaveSettings use the same 38 keys, so a setting saved by one is found by
    /// the other.
    /// </summary>
    public class UserConfigService : IUserConfigService, IServiceBase
    {
        /// <summary>
        /// Every read and write in this class goes through this DAO.
        /// </summary>
        private IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// Builds a new entity on each call by reading every setting in turn. Each fourth argument
        /// is passed to the DAO as defaultConfigValue.
        /// </summary>
        public InvoiceBillPrintSettingEntity ReadPrintCnt()
        {
            InvoiceBillPrintSettingEntity result = new InvoiceBillPrintSettingEntity();
            // Convert.ToBoolean on a string accepts "true" or "false" in any letter case, returns
            // false for null, and throws FormatException on any other text. A bad stored flag
            // therefore stops the whole read here.
            result.showTitle = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true"));
            // The title text is taken as stored, with "发货单" passed as the default.
            result.titlecCntent = this.GetUserConfig("AppConfig", "Logistics", "Title", "发货单");
            result.showPage = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowPage", "true"));
            result.showTradeCode = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowTradeCode", "true")); ;
            result.showSendTime = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSendTime", "true")); ;
            result.showBuyerName = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerName", "true")); ;
            result.showBuyerAccount = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", "true")); ;
            result.showBuyerMobile = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", "true")); ;
            result.showBuyerPhone = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", "true")); ;
            result.showBuyerAddress = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", "true")); ;
            result.showBuyerMessage = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", "true")); ;
            result.showSellerName = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSellerName", "true")); ;
            result.showSellerAccount = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", "true")); ;
            result.showSellerMobile = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", "true")); ;
            result.showSellerPhone = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", "true"));
            // The showSellerShop field is stored under the key ShowShopName, not under a name
            // matching the field.
            result.showSellerShop = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true")); 
            result.showSellerMessage = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true")); ;
            // Font sizes stay as strings, such as "18" for the title and "10" for the content.
            // Nothing here converts or range-checks them.
            result.titleSize = this.GetUserConfig("AppConfig", "Logistics", "TitleSize", "18");
            result.contentSize = this.GetUserConfig("AppConfig", "Logistics", "ContentSize", "10");
            // These four flags use DataConvert.ToBoolean instead of Convert.ToBoolean. The stored
            // text is still in the same form as the other flags, because SaveSettings writes them
            // with DataConvert.ToString.
            result.showSalerAddress = DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true"));
            result.showShipCompany = DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true"));
            result.showLogisticsNo = DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true"));
            result.showMemo = DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true"));
            // The thank-you text passed as the default is what the memo holds until a user saves
            // another one.
            result.memo = this.GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！");
            // Paper size, copies per sheet and total copies are kept as text, with "A4", "1" and
            // "1" as defaults.
            result.paperSize = this.GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4");
            result.copiesPerPerper = this.GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1");
            result.printCopies = this.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1");
            result.showCopyTitle = DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true"));
            // There are four copy titles, one for each copy, with defaults "第1联" to "第4联". Whether
            // they are used depends on showCopyTitle and the copy counts.
            result.copyTitle1 = this.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联");
            result.copyTitle2 = this.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联");
            result.copyTitle3 = this.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联");
            result.copyTitle4 = this.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联");
            // Paper width and height stay strings, with defaults "210" and "99".
            result.paperWidth = this.GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210");
            result.paperHigh = this.GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99");
            // The four print offsets keep their decimal text form, for example "4.0" for left and
            // "5.0" for right.
            result.printOffsetL = this.GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0");
            result.printOffsetR = this.GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0");
            result.printOffsetT = this.GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0");
            result.printOffsetB = this.GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0");
            return result;
        }

        /// <summary>
        /// Writes each field one key at a time, in the same order ReadPrintCnt reads them. If a
        /// write throws partway, the keys before it are already saved and the rest are not.
        /// </summary>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            // bool.ToString gives "True" or "False", and Convert.ToBoolean in ReadPrintCnt reads
            // these back because it ignores letter case.
            this.SetUserConfig("AppConfig", "Logistics", "ShowTitle", printSettingEntity.showTitle.ToString());
            // ToString is called on titlecCntent here, and later on titleSize, contentSize and
            // memo. A null in any of them throws before the remaining keys are written.
            this.SetUserConfig("AppConfig", "Logistics", "Title", printSettingEntity.titlecCntent.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowPage", printSettingEntity.showPage.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowTradeCode", printSettingEntity.showTradeCode.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowSendTime", printSettingEntity.showSendTime.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerName", printSettingEntity.showBuyerName.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", printSettingEntity.showBuyerAccount.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", printSettingEntity.showBuyerMobile.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", printSettingEntity.showBuyerPhone.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", printSettingEntity.showBuyerAddress.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", printSettingEntity.showBuyerMessage.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowSellerName", printSettingEntity.showSellerName.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", printSettingEntity.showSellerAccount.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", printSettingEntity.showSellerMobile.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", printSettingEntity.showSellerPhone.ToString());
            // Written under ShowShopName so that ReadPrintCnt finds it for showSellerShop.
            this.SetUserConfig("AppConfig", "Logistics", "ShowShopName", printSettingEntity.showSellerShop.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", printSettingEntity.showSellerMessage.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "TitleSize", printSettingEntity.titleSize.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ContentSize", printSettingEntity.contentSize.ToString());
            // These four flags are written with DataConvert.ToString, to match the
            // DataConvert.ToBoolean reads in ReadPrintCnt.
            this.SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", DataConvert.ToString(printSettingEntity.showSalerAddress)); ;
            this.SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", DataConvert.ToString(printSettingEntity.showShipCompany));
            this.SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", DataConvert.ToString(printSettingEntity.showLogisticsNo));
            this.SetUserConfig("AppConfig", "Logistics", "ShowMemo", DataConvert.ToString(printSettingEntity.showMemo));
            this.SetUserConfig("AppConfig", "Logistics", "Memo", printSettingEntity.memo.ToString());
            // String fields from here on are passed without ToString, so their values reach the
            // DAO exactly as set on the entity.
            this.SetUserConfig("AppConfig", "Logistics", "PaperSize", printSettingEntity.paperSize);
            this.SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", printSettingEntity.copiesPerPerper);
            this.SetUserConfig("AppConfig", "Logistics", "PrintCopies", printSettingEntity.printCopies);
            this.SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", DataConvert.ToString(printSettingEntity.showCopyTitle));
            this.SetUserConfig("AppConfig", "Logistics", "CopyTitle1", printSettingEntity.copyTitle1);
            this.SetUserConfig("AppConfig", "Logistics", "CopyTitle2", printSettingEntity.copyTitle2);
            this.SetUserConfig("AppConfig", "Logistics", "CopyTitle3", printSettingEntity.copyTitle3);
            this.SetUserConfig("AppConfig", "Logistics", "CopyTitle4", printSettingEntity.copyTitle4);
            this.SetUserConfig("AppConfig", "Logistics", "PaperWidth", printSettingEntity.paperWidth);
            this.SetUserConfig("AppConfig", "Logistics", "PaperHigh", printSettingEntity.paperHigh);
            this.SetUserConfig("AppConfig", "Logistics", "PrintOffsetL", printSettingEntity.printOffsetL);
            this.SetUserConfig("AppConfig", "Logistics", "PrintOffsetR", printSettingEntity.printOffsetR);
            this.SetUserConfig("AppConfig", "Logistics", "PrintOffsetT", printSettingEntity.printOffsetT);
            this.SetUserConfig("AppConfig", "Logistics", "PrintOffsetB", printSettingEntity.printOffsetB);
        }

        /// <summary>
        /// Sends the section group, section, key and default to the DAO. ReadPrintCnt gets every
        /// value through this method.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// Sends the value to the DAO under the given section group, section and key. SaveSettings
        /// uses this for every field.
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
