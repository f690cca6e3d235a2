/*
 * Turns the invoice bill print settings into separate user configuration entries and back.
 * ReadPrintCnt fills a new InvoiceBillPrintSettingEntity key by key from section group AppConfig,
 * section Logistics, passing a default for each. SaveSettings writes the same fields under the
 * same keys, so a save followed by a read returns the saved values. Both go through GetUserConfig
 * and SetUserConfig, which hand every call to the injected IUserConfigDao. Flags are stored as
 * text and converted on read, while sizes, offsets and counts stay strings.
 */
using System;
using System.Drawing.Printing;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IDao;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.Service
{
    public class UserConfigService : IUserConfigService, IServiceBase
    {
        /// <summary>
        /// Set once in the constructor, and every read and write in this class goes through it.
        /// </summary>
        private IUserConfigDao _dao;

        /// <summary>
        /// When the Autofac container this service is registered in builds it, the DAO is supplied
        /// by constructor injection.
        /// </summary>
        public UserConfigService(IUserConfigDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// Builds a fresh entity on every call and caches nothing here, so values written by
        /// SaveSettings show up on the next read.
        /// </summary>
        public InvoiceBillPrintSettingEntity ReadPrintCnt()
        {
            var printSettingEntity = new InvoiceBillPrintSettingEntity();
            // Convert.ToBoolean accepts only "true" or "false" text, ignoring case, and throws
            // FormatException for other text such as "1". Example: a stored "False" gives false,
            // and the default "true" gives true.
            printSettingEntity.showTitle = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true"));
            // Text values such as the title are taken as returned, with no trimming or validation.
            printSettingEntity.titlecCntent = GetUserConfig("AppConfig", "Logistics", "Title", "发货单");
            printSettingEntity.showPage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowPage", "true"));
            printSettingEntity.showTradeCode = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTradeCode", "true"));
            printSettingEntity.showSendTime = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSendTime", "true"));
            printSettingEntity.showBuyerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerName", "true"));
            printSettingEntity.showBuyerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", "true"));
            printSettingEntity.showBuyerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", "true"));
            printSettingEntity.showBuyerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", "true"));
            printSettingEntity.showBuyerAddress = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", "true"));
            printSettingEntity.showBuyerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", "true"));
            printSettingEntity.showSellerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerName", "true"));
            printSettingEntity.showSellerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", "true"));
            printSettingEntity.showSellerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", "true"));
            printSettingEntity.showSellerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", "true"));
            // The field is showSellerShop but the key is ShowShopName. SaveSettings uses the same
            // key, so the pair stays consistent.
            printSettingEntity.showSellerShop = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true"));
            printSettingEntity.showSellerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true"));
            // Font sizes are kept as the stored strings, with defaults "18" and "10". No numeric
            // check is made here, so parsing is left to whoever reads the entity.
            printSettingEntity.titleSize = GetUserConfig("AppConfig", "Logistics", "TitleSize", "18");
            printSettingEntity.contentSize = GetUserConfig("AppConfig", "Logistics", "ContentSize", "10");

            // From here on, flags go through DataConvert.ToBoolean rather than Convert.ToBoolean,
            // and SaveSettings writes these keys with DataConvert.ToString.
            printSettingEntity.showSalerAddress = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true"));
            printSettingEntity.showShipCompany = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true"));
            printSettingEntity.showLogisticsNo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true"));
            printSettingEntity.showMemo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true"));
            printSettingEntity.memo = GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！");
            // PaperKind.A4.ToString() gives the enum name, so the default stored text is "A4".
            printSettingEntity.paperSize = GetUserConfig("AppConfig", "Logistics", "PaperSize", PaperKind.A4.ToString());
            // Copy counts are kept as strings with default "1", and no range check is made here.
            printSettingEntity.copiesPerPerper = GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1");
            printSettingEntity.printCopies = GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1");
            printSettingEntity.showCopyTitle = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true"));
            // All four copy titles are read whatever the copy counts hold, with defaults naming
            // copies 1 to 4.
            printSettingEntity.copyTitle1 = GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联");
            printSettingEntity.copyTitle2 = GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联");
            printSettingEntity.copyTitle3 = GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联");
            printSettingEntity.copyTitle4 = GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联");
            // Paper width, height and the four print offsets are strings too. The offsets default
            // to text with a decimal point such as "4.0", so they need decimal parsing, not
            // integer parsing.
            printSettingEntity.paperWidth = GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210");
            printSettingEntity.paperHigh = GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99");
            printSettingEntity.printOffsetL = GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0");
            printSettingEntity.printOffsetR = GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0");
            printSettingEntity.printOffsetT = GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0");
            printSettingEntity.printOffsetB = GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0");

            // The caller owns the returned entity, and changing it does not touch stored settings
            // until SaveSettings is called.
            return printSettingEntity;
        }

        /// <summary>
        /// Writes every field that ReadPrintCnt reads back under the same key and in the same
        /// order. Each call is a separate write, so an exception partway through leaves the earlier
        /// keys already written.
        /// </summary>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            // bool.ToString() writes "True" or "False", which Convert.ToBoolean in ReadPrintCnt
            // reads back.
            SetUserConfig("AppConfig",
                          "Logistics", "ShowTitle",
                          printSettingEntity.showTitle.ToString());
            // ToString on titlecCntent, titleSize, contentSize and memo throws
            // NullReferenceException when the field is null, so those fields must be set before
            // saving.
            SetUserConfig("AppConfig",
                          "Logistics", "Title",
                          printSettingEntity.titlecCntent.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowPage",
                          printSettingEntity.showPage.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowTradeCode",
                          printSettingEntity.showTradeCode.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowSendTime",
                          printSettingEntity.showSendTime.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowBuyerName",
                          printSettingEntity.showBuyerName.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowBuyerAccount",
                          printSettingEntity.showBuyerAccount.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowBuyerMobile",
                          printSettingEntity.showBuyerMobile.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowBuyerPhone",
                          printSettingEntity.showBuyerPhone.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowBuyerAddress",
                          printSettingEntity.showBuyerAddress.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowBuyerMessage",
                          printSettingEntity.showBuyerMessage.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowSellerName",
                          printSettingEntity.showSellerName.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowSellerAccount",
                          printSettingEntity.showSellerAccount.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowSellerMobile",
                          printSettingEntity.showSellerMobile.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowSellerPhone",
                          printSettingEntity.showSellerPhone.ToString());
            // showSellerShop is stored under ShowShopName, matching ReadPrintCnt.
            SetUserConfig("AppConfig",
                          "Logistics", "ShowShopName",
                          printSettingEntity.showSellerShop.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ShowSellerMessage",
                          printSettingEntity.showSellerMessage.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "TitleSize",
                          printSettingEntity.titleSize.ToString());
            SetUserConfig("AppConfig",
                          "Logistics", "ContentSize",
                          printSettingEntity.contentSize.ToString());

            // These flags use DataConvert.ToString, the counterpart of the DataConvert.ToBoolean
            // used when reading them.
            SetUserConfig("AppConfig",
                          "Logistics", "ShowSalerAddress",
                          DataConvert.ToString(printSettingEntity.showSalerAddress));
            SetUserConfig("AppConfig",
                          "Logistics", "ShowShipCompany",
                          DataConvert.ToString(printSettingEntity.showShipCompany));
            SetUserConfig("AppConfig",
                          "Logistics", "ShowLogisticsNo",
                          DataConvert.ToString(printSettingEntity.showLogisticsNo));
            SetUserConfig("AppConfig",
                          "Logistics", "ShowMemo",
                          DataConvert.ToString(printSettingEntity.showMemo));
            SetUserConfig("AppConfig",
                          "Logistics", "Memo",
                          printSettingEntity.memo.ToString());
            // String fields from here on are passed without conversion, so their text is stored
            // exactly as the entity holds it.
            SetUserConfig("AppConfig",
                          "Logistics", "PaperSize",
                          printSettingEntity.paperSize);
            SetUserConfig("AppConfig",
                          "Logistics", "CopiesPerPerper",
                          printSettingEntity.copiesPerPerper);
            SetUserConfig("AppConfig",
                          "Logistics", "PrintCopies",
                          printSettingEntity.printCopies);
            SetUserConfig("AppConfig",
                          "Logistics", "ShowCopyTitle",
                          DataConvert.ToString(printSettingEntity.showCopyTitle));
            SetUserConfig("AppConfig",
                          "Logistics", "CopyTitle1",
                          printSettingEntity.copyTitle1);
            SetUserConfig("AppConfig",
                          "Logistics", "CopyTitle2",
                          printSettingEntity.copyTitle2);
            SetUserConfig("AppConfig",
                          "Logistics", "CopyTitle3",
                          printSettingEntity.copyTitle3);
            SetUserConfig("AppConfig",
                          "Logistics", "CopyTitle4",
                          printSettingEntity.copyTitle4);
            SetUserConfig("AppConfig",
                          "Logistics", "PaperWidth",
                          printSettingEntity.paperWidth);
            SetUserConfig("AppConfig",
                          "Logistics", "PaperHigh",
                          printSettingEntity.paperHigh);
            SetUserConfig("AppConfig",
                          "Logistics", "PrintOffsetL",
                          printSettingEntity.printOffsetL);
            SetUserConfig("AppConfig",
                          "Logistics", "PrintOffsetR",
                          printSettingEntity.printOffsetR);
            SetUserConfig("AppConfig",
                          "Logistics", "PrintOffsetT",
                          printSettingEntity.printOffsetT);
            // Keys written here match ReadPrintCnt one for one, so adding a setting needs a line
            // in both methods.
            SetUserConfig("AppConfig",
                          "Logistics", "PrintOffsetB",
                          printSettingEntity.printOffsetB);
        }

        /// <summary>
        /// Passes straight through to the DAO. With the UserConfigDao shown, this reaches
        /// ToolServer.ConfigData.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }
        /// <summary>
        /// Passes a single-key write straight through to the DAO.
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
