/*
 * Reads and writes the delivery-slip print settings as per-user configuration strings through an
 * injected DAO, all under section group "AppConfig" and section "Logistics". ReadPrintCnt builds a
 * settings entity by fetching each key with a fallback value and converting the show flags to
 * booleans. SaveSettings writes each entity field back under the same key it is read from.
 * GetUserConfig and SetUserConfig pass straight through to the DAO, and both methods use them, so
 * the DAO alone decides where and how values are kept.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.MDOrderPrint.IService;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using grproLib;
using Jalrero.OrderCommon.DzmdInfo;

namespace jalrero.MDOrderPrint.Service
{
    public class UserConfigService : IUserConfigService
    {
        private IUserConfigDao _dao;

        /// <summary>
        /// The DAO is supplied by the caller and kept for the life of the service; nothing here
        /// checks it for null, so a null DAO fails only on the first read or write.
        /// </summary>
        public UserConfigService(IUserConfigDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// Each key is fetched with a fallback string that the DAO receives as its default, such as
        /// "true", "18" or "A4". The first group of flags goes through Convert.ToBoolean, which
        /// accepts "true" or "false" in any letter case and throws FormatException on other text.
        /// The later flags go through DataConvert.ToBoolean. Sizes, paper dimensions, copy counts
        /// and print offsets stay as strings and are not parsed here.
        /// </summary>
        public InvoiceBillPrintSettingEntity ReadPrintCnt()
        {
            // Key names and field names do not always match: titlecCntent is read from "Title" and
            // showSellerShop from "ShowShopName". Any key changed here must be changed the same
            // way in SaveSettings, or the saved value will sit under a key this method never
            // reads.
            return new InvoiceBillPrintSettingEntity()
            {
                showTitle = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true")),
                titlecCntent = GetUserConfig("AppConfig", "Logistics", "Title", "发货单"),
                showPage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowPage", "true")),
                showTradeCode = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowTradeCode", "true")),
                showSendTime = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowSendTime", "true")),
                showBuyerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                                                "ShowBuyerName", "true")),
                showBuyerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowBuyerAccount", "true")),
                showBuyerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowBuyerMobile", "true")),
                showBuyerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowBuyerPhone", "true")),
                showBuyerAddress = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowBuyerAddress", "true")),
                showBuyerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowBuyerMessage", "true")),
                showSellerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                                                "ShowSellerName", "true")),
                showSellerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowSellerAccount", "true")),
                showSellerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowSellerMobile", "true")),
                showSellerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowSellerPhone", "true")),
                showSellerShop = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowShopName", "true")),
                showSellerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowSellerMessage", "true")),
                titleSize = GetUserConfig("AppConfig", "Logistics", "TitleSize", "18"),
                contentSize = GetUserConfig("AppConfig", "Logistics", "ContentSize", "10"),
                showSalerAddress = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowSalerAddress", "true")),
                showShipCompany = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowShipCompany", "true")),
                showLogisticsNo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowLogisticsNo", "true")),
                showMemo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowMemo", "true")),
                memo = GetUserConfig("AppConfig", "Logistics",
                    "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！"),
                paperSize = GetUserConfig("AppConfig", "Logistics",
                    "PaperSize", "A4"),
                copiesPerPerper = GetUserConfig("AppConfig", "Logistics",
                    "CopiesPerPerper", "1"),
                printCopies = GetUserConfig("AppConfig", "Logistics",
                    "PrintCopies", "1"),
                showCopyTitle = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics",
                    "ShowCopyTitle", "true")),
                copyTitle1 = GetUserConfig("AppConfig", "Logistics",
                    "CopyTitle1", "第1联"),
                copyTitle2 = GetUserConfig("AppConfig", "Logistics",
                    "CopyTitle2", "第2联"),
                copyTitle3 = GetUserConfig("AppConfig", "Logistics",
                    "CopyTitle3", "第3联"),
                copyTitle4 = GetUserConfig("AppConfig", "Logistics",
                    "CopyTitle4", "第4联"),
                paperWidth = GetUserConfig("AppConfig", "Logistics",
                    "PaperWidth", "210"),
                paperHigh = GetUserConfig("AppConfig", "Logistics",
                    "PaperHigh", "99"),
                printOffsetL = GetUserConfig("AppConfig", "Logistics",
                    "PrintOffsetL", "4.0"),
                printOffsetR = GetUserConfig("AppConfig", "Logistics",
                    "PrintOffsetR", "5.0"),
                printOffsetT = GetUserConfig("AppConfig", "Logistics",
                    "PrintOffsetT", "5.0"),
                printOffsetB = GetUserConfig("AppConfig", "Logistics",
                    "PrintOffsetB", "4.0")
            };
        }

        /// <summary>
        /// Each field is written with its own DAO call in the order below. If one call fails
        /// partway, the earlier keys have already been passed to the DAO and the later ones are not
        /// written.
        /// </summary>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            // bool.ToString writes "True" or "False", which Convert.ToBoolean in ReadPrintCnt
            // reads back: saving showTitle as false stores "False", and reading it returns false.
            SetUserConfig("AppConfig", "Logistics",
                "ShowTitle", printSettingEntity.showTitle.ToString());
            // ToString is called on titlecCntent here and on titleSize, contentSize and memo
            // below, so each of these must be non-null or the save stops with a
            // NullReferenceException at that key.
            SetUserConfig("AppConfig", "Logistics",
                "Title", printSettingEntity.titlecCntent.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowPage", printSettingEntity.showPage.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowTradeCode", printSettingEntity.showTradeCode.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowSendTime", printSettingEntity.showSendTime.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowBuyerName", printSettingEntity.showBuyerName.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowBuyerAccount", printSettingEntity.showBuyerAccount.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowBuyerMobile", printSettingEntity.showBuyerMobile.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowBuyerPhone", printSettingEntity.showBuyerPhone.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowBuyerAddress", printSettingEntity.showBuyerAddress.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowBuyerMessage", printSettingEntity.showBuyerMessage.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowSellerName", printSettingEntity.showSellerName.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowSellerAccount", printSettingEntity.showSellerAccount.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowSellerMobile", printSettingEntity.showSellerMobile.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowSellerPhone", printSettingEntity.showSellerPhone.ToString());
            // The showSellerShop field is kept under "ShowShopName", the same key ReadPrintCnt
            // reads it from.
            SetUserConfig("AppConfig", "Logistics",
                "ShowShopName", printSettingEntity.showSellerShop.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ShowSellerMessage", printSettingEntity.showSellerMessage.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "TitleSize", printSettingEntity.titleSize.ToString());
            SetUserConfig("AppConfig", "Logistics",
                "ContentSize", printSettingEntity.contentSize.ToString());
            // From here on the flags go through DataConvert.ToString, which pairs with the
            // DataConvert.ToBoolean reads of the same keys.
            SetUserConfig("AppConfig", "Logistics",
                "ShowSalerAddress", DataConvert.ToString(printSettingEntity.showSalerAddress));
            SetUserConfig("AppConfig", "Logistics",
                "ShowShipCompany", DataConvert.ToString(printSettingEntity.showShipCompany));
            SetUserConfig("AppConfig", "Logistics",
                "ShowLogisticsNo", DataConvert.ToString(printSettingEntity.showLogisticsNo));
            SetUserConfig("AppConfig", "Logistics",
                "ShowMemo", DataConvert.ToString(printSettingEntity.showMemo));
            SetUserConfig("AppConfig", "Logistics",
                "Memo", printSettingEntity.memo.ToString());
            // String fields from PaperSize onward are passed as they are, without ToString, so a
            // null value reaches the DAO unchanged.
            SetUserConfig("AppConfig", "Logistics",
                "PaperSize", printSettingEntity.paperSize);
            SetUserConfig("AppConfig", "Logistics",
                "CopiesPerPerper", printSettingEntity.copiesPerPerper);
            SetUserConfig("AppConfig", "Logistics",
                "PrintCopies", printSettingEntity.printCopies);
            SetUserConfig("AppConfig", "Logistics",
                "ShowCopyTitle", DataConvert.ToString(printSettingEntity.showCopyTitle));
            SetUserConfig("AppConfig", "Logistics",
                "CopyTitle1", printSettingEntity.copyTitle1);

            SetUserConfig("AppConfig", "Logistics",
                "CopyTitle2", printSettingEntity.copyTitle2);

            SetUserConfig("AppConfig", "Logistics",
                "CopyTitle3", printSettingEntity.copyTitle3);

            SetUserConfig("AppConfig", "Logistics",
                "CopyTitle4", printSettingEntity.copyTitle4);
            // Paper dimensions and the four print offsets are saved as the text the entity holds.
            // No number check happens here, so whatever string is set is what gets passed to the
            // DAO.
            SetUserConfig("AppConfig", "Logistics",
                "PaperWidth", printSettingEntity.paperWidth);
            SetUserConfig("AppConfig", "Logistics",
                "PaperHigh", printSettingEntity.paperHigh);
            SetUserConfig("AppConfig", "Logistics",
                "PrintOffsetL", printSettingEntity.printOffsetL);
            SetUserConfig("AppConfig", "Logistics",
                "PrintOffsetR", printSettingEntity.printOffsetR); 
            SetUserConfig("AppConfig", "Logistics",
                "PrintOffsetT", printSettingEntity.printOffsetT);
            SetUserConfig("AppConfig", "Logistics",
                "PrintOffsetB", printSettingEntity.printOffsetB);
        }
        
        /// <summary>
        /// Returns whatever the DAO gives for the key, with defaultConfigValue passed along as the
        /// fallback; ReadPrintCnt relies on it for every setting.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// Forwards one key and value to the DAO; SaveSettings calls it once for each setting.
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
