/*
 * Loads and saves the LogisiticsBillPrintSettingDTO print settings in the user config, under
 * section AppConfig and group Logistics. ReadPrintCnt builds a new DTO key by key, passing a
 * default value with each lookup. WritePrintCnt writes the same fields back under the same keys.
 * The two methods must keep each key name in step, or a saved value is never read back. The class
 * holds no state, and each call goes straight to ConfigData.
 */
using System;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.DDDDOrderPrint.Service
{
    public class DeleverBillSetCntService : IDeleverBillSetCntService, IServiceBase
    {
        #region IDeleverBillSetCntService 成员

        /// <summary>
        /// Each call creates a fresh DTO and reads all its fields from ConfigData again; nothing is
        /// cached here.
        /// </summary>
        public LogisiticsBillPrintSettingDTO ReadPrintCnt()
        {
            LogisiticsBillPrintSettingDTO dto = new LogisiticsBillPrintSettingDTO();
            // Convert.ToBoolean on a string accepts only true or false in any letter case and
            // throws FormatException for other text, so a stored value like yes makes this method
            // throw.
            dto.showTitle = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true"));
            dto.titlecCntent = ConfigData.GetUserConfig("AppConfig", "Logistics", "Title", "发货单");

            // Every show flag has the default true, so each one is on until it is saved otherwise.
            dto.showPage = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowPage", "true"));
            dto.showTradeCode = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowTradeCode", "true"));
            dto.showSendTime = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSendTime", "true"));

            dto.showBuyerName = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerName", "true"));
            dto.showBuyerAccount = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", "true"));
            dto.showBuyerMobile = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", "true"));
            dto.showBuyerPhone = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", "true"));
            dto.showBuyerAddress = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", "true"));
            dto.showBuyerMessage = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", "true"));

            dto.showSellerName = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerName", "true"));
            dto.showSellerAccount = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", "true"));
            dto.showSellerMobile = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", "true"));
            dto.showSellerPhone = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", "true"));
            // showSellerShop is stored under the key ShowShopName, not ShowSellerShop;
            // WritePrintCnt uses the same key, and both must change together.
            dto.showSellerShop = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true"));
            dto.showSellerMessage = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true"));

            // Sizes stay strings, with defaults 18 for the title and 10 for content; no number
            // parsing or range check is done here.
            dto.titleSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "TitleSize", "18");
            dto.contentSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "ContentSize", "10");

            // These flags use DataConvert.ToBoolean rather than Convert.ToBoolean, so their
            // parsing follows that helper, not the rules above.
            dto.showSalerAddress = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true"));
            dto.showShipCompany = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true"));
            dto.showLogisticsNo = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true"));
            dto.showMemo = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true"));
            // The default memo is a thank-you note to the buyer; the text is used as read, with no
            // length check.
            dto.memo = ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！");

            // Defaults are A4 paper, one copy per paper and one print copy; the key
            // CopiesPerPerper keeps its spelling and must match WritePrintCnt.
            dto.paperSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4");
            dto.copiesPerPerper = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1");
            dto.printCopies = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1");

            // Four copy labels are stored, with defaults naming copies 1 to 4.
            dto.showCopyTitle = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true"));
            dto.copyTitle1 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联");
            dto.copyTitle2 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联");
            dto.copyTitle3 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联");
            dto.copyTitle4 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联");

            // Default width 210 and height 99 are kept as strings; PaperHigh is the key spelling
            // that both methods use.
            dto.paperWidth = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210");
            dto.paperHigh = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99");

            // Default offsets are left 4.0, right 5.0, top 5.0 and bottom 4.0, again as unparsed
            // strings.
            dto.printOffsetL = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0");
            dto.printOffsetR = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0");
            dto.printOffsetT = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0");
            dto.printOffsetB = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0");
            return dto;

        }

        /// <summary>
        /// Writes every DTO field under the keys ReadPrintCnt reads, so both lists must stay in
        /// step; dto must not be null.
        /// </summary>
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // bool.ToString gives True or False, which Convert.ToBoolean in ReadPrintCnt parses
            // back because it ignores case.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowTitle", dto.showTitle.ToString());
            // titlecCntent is written through ToString, so a null title throws
            // NullReferenceException before any later key is written.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "Title", dto.titlecCntent.ToString());

            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowPage", dto.showPage.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowTradeCode", dto.showTradeCode.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSendTime", dto.showSendTime.ToString());

            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerName", dto.showBuyerName.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", dto.showBuyerAccount.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", dto.showBuyerMobile.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", dto.showBuyerPhone.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", dto.showBuyerAddress.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", dto.showBuyerMessage.ToString());

            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerName", dto.showSellerName.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", dto.showSellerAccount.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", dto.showSellerMobile.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", dto.showSellerPhone.ToString());
            // Written under ShowShopName, matching the key used when reading showSellerShop.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowShopName", dto.showSellerShop.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", dto.showSellerMessage.ToString());

            // titleSize and contentSize also go through ToString, so they too must be non-null.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "TitleSize", dto.titleSize.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ContentSize", dto.contentSize.ToString());

            // These flags are written with DataConvert.ToString, matching the
            // DataConvert.ToBoolean used to read them.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", DataConvert.ToString(dto.showSalerAddress));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", DataConvert.ToString(dto.showShipCompany));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", DataConvert.ToString(dto.showLogisticsNo));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowMemo", DataConvert.ToString(dto.showMemo));
            // memo goes through ToString as well, so a null memo throws here, after the keys above
            // are written.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "Memo", dto.memo.ToString());

            // From here on the string fields are passed as they are, with no ToString call, so a
            // null value reaches SetUserConfig unchanged.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperSize", dto.paperSize);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", dto.copiesPerPerper);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintCopies", dto.printCopies);

            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", DataConvert.ToString(dto.showCopyTitle));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle1", dto.copyTitle1);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle2", dto.copyTitle2);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle3", dto.copyTitle3);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle4", dto.copyTitle4);

            // Width and height are saved as the strings the DTO holds, under the same PaperWidth
            // and PaperHigh keys ReadPrintCnt uses.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperWidth", dto.paperWidth);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperHigh", dto.paperHigh);

            // Offsets are saved as strings with no format check, so any text the DTO holds is
            // stored and read back as is.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetL", dto.printOffsetL);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetR", dto.printOffsetR);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetT", dto.printOffsetT);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetB", dto.printOffsetB);
        }

        #endregion
    }
}
