/*
 * Loads and saves the bill print settings as string values in user configuration, all under the
 * AppConfig group and Logistics section, through the user config DAO. ReadPrintCnt builds a
 * settings entity, supplying a default for every key. SaveSettings writes the same fields back
 * under the same keys. The two methods must be kept in step whenever a setting is added or
 * renamed, or a saved value will never be read back.
 */
using System;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.DbEntity;

namespace jalrero.KSOrderPrint.Service
{
    public class UserConfigService : IUserConfigService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// Each key is read with a default that applies when nothing is stored. A fresh setup
        /// therefore gets every flag on, TitleSize 18, ContentSize 10, A4 paper and one copy.
        /// </summary>
        public InvoiceBillPrintSettingEntity ReadPrintCnt()
        {
            InvoiceBillPrintSettingEntity setEntity = new InvoiceBillPrintSettingEntity();
            // Flags in this first group are parsed with Convert.ToBoolean. It accepts only true or
            // false text, in any case and with surrounding spaces, and throws a FormatException on
            // anything else. A stored value such as 1 or yes makes the whole read fail.
            setEntity.showTitle = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true"));
            setEntity.titlecCntent = GetUserConfig("AppConfig", "Logistics", "Title", "发货单");
            setEntity.showPage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowPage", "true"));
            setEntity.showTradeCode = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTradeCode","true"));
            setEntity.showSendTime = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSendTime", "true"));
            setEntity.showBuyerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerName", "true"));
            setEntity.showBuyerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", "true"));
            setEntity.showBuyerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", "true"));
            setEntity.showBuyerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", "true"));
            setEntity.showBuyerAddress = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", "true"));
            setEntity.showBuyerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", "true"));
            setEntity.showSellerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerName", "true"));
            setEntity.showSellerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", "true"));
            setEntity.showSellerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", "true"));
            setEntity.showSellerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", "true"));
            // The ShowShopName key fills showSellerShop. The key and field names differ here, and
            // SaveSettings uses the same pairing.
            setEntity.showSellerShop = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true"));
            setEntity.showSellerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true"));
            // Sizes, paper dimensions, copy counts and offsets are kept as strings. This method
            // does not parse or range-check them.
            setEntity.titleSize = GetUserConfig("AppConfig", "Logistics", "TitleSize", "18");
            setEntity.contentSize = GetUserConfig("AppConfig", "Logistics", "ContentSize", "10");

            // From here the flags go through DataConvert.ToBoolean instead of Convert.ToBoolean,
            // so handling of bad stored text follows that helper rather than the rules above.
            setEntity.showSalerAddress = Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true"));
            setEntity.showShipCompany = Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true"));
            setEntity.showLogisticsNo = Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true"));
            setEntity.showMemo = Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true"));
            setEntity.memo = GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！");
            setEntity.paperSize = GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4");
            // CopiesPerPerper and PrintCopies both default to 1.
            setEntity.copiesPerPerper = GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1");
            setEntity.printCopies = GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1");
            setEntity.showCopyTitle = Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true"));
            // Four copy titles are stored, one per copy slot. Each default names its copy by
            // number.
            setEntity.copyTitle1 = GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联");
            setEntity.copyTitle2 = GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联");
            setEntity.copyTitle3 = GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联");
            setEntity.copyTitle4 = GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联");
            // Default paper is PaperWidth 210 and PaperHigh 99.
            setEntity.paperWidth = GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210");
            setEntity.paperHigh = GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99");

            // Offsets default to 4.0 on the left and bottom and 5.0 on the right and top. They are
            // stored as text with a decimal point.
            setEntity.printOffsetL = GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0");
            setEntity.printOffsetR = GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0");
            setEntity.printOffsetT = GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0");
            setEntity.printOffsetB = GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0");
            return setEntity;
        }

        /// <summary>
        /// Writes every field back under the keys ReadPrintCnt reads, with one DAO call per key.
        /// titlecCntent, titleSize, contentSize and memo must be non-null because ToString is
        /// called on them. A null one throws after the earlier keys have already been written.
        /// </summary>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            // bool.ToString writes True or False, which Convert.ToBoolean in ReadPrintCnt reads
            // back without error.
            SetUserConfig("AppConfig", "Logistics", "ShowTitle", printSettingEntity.showTitle.ToString());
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
            SetUserConfig("AppConfig", "Logistics", "ShowShopName", printSettingEntity.showSellerShop.ToString());
            SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", printSettingEntity.showSellerMessage.ToString());
            SetUserConfig("AppConfig", "Logistics", "TitleSize", printSettingEntity.titleSize.ToString());
            SetUserConfig("AppConfig", "Logistics", "ContentSize", printSettingEntity.contentSize.ToString());

            // These flags are written with DataConvert.ToString, matching the
            // DataConvert.ToBoolean reads of the same keys.
            SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", Renrafen.CommonUtil.DataConvert.ToString(printSettingEntity.showSalerAddress));
            SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", Renrafen.CommonUtil.DataConvert.ToString(printSettingEntity.showShipCompany));
            SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", Renrafen.CommonUtil.DataConvert.ToString(printSettingEntity.showLogisticsNo));
            SetUserConfig("AppConfig", "Logistics", "ShowMemo", Renrafen.CommonUtil.DataConvert.ToString(printSettingEntity.showMemo));
            SetUserConfig("AppConfig", "Logistics", "Memo", printSettingEntity.memo.ToString());
            // From here the text fields are passed as they are, with no ToString call, so a null
            // value reaches the DAO instead of throwing here.
            SetUserConfig("AppConfig", "Logistics", "PaperSize", printSettingEntity.paperSize);
            SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", printSettingEntity.copiesPerPerper);
            SetUserConfig("AppConfig", "Logistics", "PrintCopies", printSettingEntity.printCopies);
            SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", Renrafen.CommonUtil.DataConvert.ToString(printSettingEntity.showCopyTitle));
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
        /// Passes the default through to the DAO. ReadPrintCnt depends on this for every key that
        /// has not been saved yet.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return this._dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// Writes a single key. SaveSettings calls it once per setting, so a save is a series of
        /// separate writes, not a single batch.
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            this._dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
