/*
 * Reads and writes the invoice print settings as strings under section group AppConfig, section
 * Logistics, through the user-config DAO. ReadPrintCnt builds an InvoiceBillPrintSettingEntity by
 * looking up each key with a built-in default and parsing the flag values to bool. SaveSettings
 * writes the same keys back as strings. Both methods use an identical set of 38 keys, so a value
 * saved by one is what the other reads, and a new setting must be added to both. GetUserConfig and
 * SetUserConfig are the only path to the DAO for both methods, and callers may also use them
 * directly.
 */
using System;
using Renrafen.ToolBox.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;

using Renrafen.CommonUtil;
namespace jalrero.JdOrderPrint.Service
{
    public class UserConfigService : IUserConfigService, IServiceBase
    {
        private IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao  dao)
        {
            _dao = dao;
        }

        public InvoiceBillPrintSettingEntity ReadPrintCnt()
        {
            // Every field is filled from storage, and each lookup passes its own default to the
            // DAO for use when the key has no stored value.
            InvoiceBillPrintSettingEntity printSettingEntity = new InvoiceBillPrintSettingEntity();
            // Convert.ToBoolean accepts only True or False in any letter case. A stored value such
            // as 1 or yes throws FormatException and aborts the whole read. SaveSettings writes
            // bool.ToString, which gives True or False and so parses back.
            printSettingEntity.showTitle = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true"));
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
            // showSellerShop is stored under the key ShowShopName, not ShowSellerShop, and
            // SaveSettings writes it under the same key.
            printSettingEntity.showSellerShop = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true"));
            printSettingEntity.showSellerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true"));
            // Sizes, paper, copy and offset values stay strings in the entity. Nothing here parses
            // or range-checks them, so a stored non-number passes through to whoever reads the
            // entity.
            printSettingEntity.titleSize = GetUserConfig("AppConfig", "Logistics", "TitleSize", "18");
            printSettingEntity.contentSize = GetUserConfig("AppConfig", "Logistics", "ContentSize", "10");

            // From here on, flags are parsed with DataConvert.ToBoolean instead of
            // Convert.ToBoolean. SaveSettings writes these same flags with DataConvert.ToString,
            // so each flag's read and write use the same helper family.
            printSettingEntity.showSalerAddress = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true"));
            printSettingEntity.showShipCompany = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true"));
            printSettingEntity.showLogisticsNo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true"));
            printSettingEntity.showMemo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true"));
            printSettingEntity.memo = GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！");
            printSettingEntity.paperSize = GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4");
            printSettingEntity.copiesPerPerper = GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1");
            printSettingEntity.printCopies = GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1");

            // All four copy titles are read whatever PrintCopies or CopiesPerPerper hold; choosing
            // which ones to use is left to the code that reads the entity.
            printSettingEntity.showCopyTitle = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true"));
            printSettingEntity.copyTitle1 = GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联");
            printSettingEntity.copyTitle2 = GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联");
            printSettingEntity.copyTitle3 = GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联");
            printSettingEntity.copyTitle4 = GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联");

            // The defaults are PaperWidth 210 and PaperHigh 99, with offsets 4.0, 5.0, 5.0 and 4.0
            // for left, right, top and bottom, all kept as the given strings.
            printSettingEntity.paperWidth = GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210");
            printSettingEntity.paperHigh = GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99");
            printSettingEntity.printOffsetL = GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0");
            printSettingEntity.printOffsetR = GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0");
            printSettingEntity.printOffsetT = GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0");
            printSettingEntity.printOffsetB = GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0");

            return printSettingEntity;
        }

        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            // Keys are written one per call, in the same order ReadPrintCnt reads them. Nothing
            // here makes the 38 writes atomic, so a failure partway leaves the earlier keys saved.
            SetUserConfig("AppConfig", "Logistics", "ShowTitle", printSettingEntity.showTitle.ToString());
            // ToString is called on titlecCntent, titleSize, contentSize and memo, so each must be
            // non-null. Otherwise a NullReferenceException stops the save at that key.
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

            // These flags go through DataConvert.ToString, pairing with the DataConvert.ToBoolean
            // reads in ReadPrintCnt.
            SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", DataConvert .ToString (printSettingEntity.showSalerAddress));
            SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", DataConvert .ToString (printSettingEntity.showShipCompany));
            SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", DataConvert .ToString (printSettingEntity.showLogisticsNo));
            SetUserConfig("AppConfig", "Logistics", "ShowMemo", DataConvert .ToString (printSettingEntity.showMemo));
            SetUserConfig("AppConfig", "Logistics", "Memo", printSettingEntity.memo.ToString());
            // Paper, copy and offset strings are written as they stand, with no ToString call, so
            // a null value reaches the DAO unchanged.
            SetUserConfig("AppConfig", "Logistics", "PaperSize", printSettingEntity.paperSize);
            SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", printSettingEntity.copiesPerPerper);
            SetUserConfig("AppConfig", "Logistics", "PrintCopies", printSettingEntity.printCopies);

            SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", DataConvert .ToString (printSettingEntity.showCopyTitle));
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
        /// 读取用户配置
        /// </summary>
        /// <param name="sectionGroup">节组</param>
        /// <param name="section">节</param>
        /// <param name="configKey">键</param>
        /// <param name="defaultConfigValue">默认键值</param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // The default travels to the DAO together with the key, so the fallback for a missing
            // key is decided there.
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// 修改用户配置
        /// </summary>
        /// <param name="sectionGroup">节组</param>
        /// <param name="section">节</param>
        /// <param name="configKey">键</param>
        /// <param name="configValue">键值</param>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // Each call goes straight to the DAO with no batching or caching in this class, so
            // every setting saved by SaveSettings is a separate DAO call.
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
