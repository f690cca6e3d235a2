/*
 * Loads and saves the logistics delivery-bill print settings as per-user configuration values,
 * moving them between ConfigData and a LogisiticsBillPrintSettingDTO. Both methods address each
 * setting by the same four-element path: two fixed section names, a key, and a last element. In
 * ReadPrintCnt that last element is a literal; in WritePrintCnt it is the DTO value. Keys must
 * match exactly across the two methods, so a key renamed on only one side no longer round-trips.
 * The class keeps no state, and each call goes straight to ConfigData.
 */
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.Common;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.Service
{
    public class DeleverBillSetCntService : IDeleverBillSetCntService, IServiceBase
    {
        /// <summary>
        /// Builds a new DTO on each call and fills every field from ConfigData; nothing is cached,
        /// so a ReadPrintCnt after WritePrintCnt queries the config store again.
        /// </summary>
        public LogisiticsBillPrintSettingDTO ReadPrintCnt()
        {
           LogisiticsBillPrintSettingDTO dto = new LogisiticsBillPrintSettingDTO();

           // Convert.ToBoolean on a string accepts True or False in any letter case with
           // surrounding white space, returns false for null and throws FormatException on
           // anything else, such as a stored "1"; the round trip works because WritePrintCnt
           // stores bool.ToString(), for example "True".
           dto.showTitle = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowTitle", "true" }));//需不需要显示标题
           // Title, memo and copy-title values are plain text and are read without any conversion.
           dto.titlecCntent = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "Title", "发货单" });
           dto.showPage = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowPage", "true" }));
           dto.showTradeCode = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowTradeCode", "true" }));
           dto.showSendTime = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSendTime", "true" }));
           dto.showBuyerName = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerName", "true" }));
           dto.showBuyerAccount = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerAccount", "true" }));
           dto.showBuyerMobile = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerMobile", "true" }));
           dto.showBuyerPhone = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerPhone", "true" }));
           dto.showBuyerAddress = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerAddress", "true" }));
           dto.showBuyerMessage = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerMessage", "true" }));
           dto.showSellerName = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSellerName", "true" }));
           dto.showSellerAccount = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSellerAccount", "true" }));
           dto.showSellerMobile = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSellerMobile", "true" }));
           dto.showSellerPhone = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSellerPhone", "true" }));
           // The DTO field showSellerShop is stored under the key ShowShopName, not
           // ShowSellerShop, and WritePrintCnt uses that same key.
           dto.showSellerShop = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowShopName", "true" }));
           dto.showSellerMessage = Convert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSellerMessage", "true" }));
           // Font sizes stay strings, with literals 18 and 10; no numeric parsing happens here, so
           // any text in the store reaches the DTO as is.
           dto.titleSize = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "TitleSize", "18" });
           dto.contentSize = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ContentSize", "10" });
           // These four flags and ShowCopyTitle go through DataConvert.ToBoolean rather than
           // Convert.ToBoolean, and WritePrintCnt stores them with DataConvert.ToString, so their
           // stored form is whatever that library pair produces.
           dto.showSalerAddress = DataConvert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSalerAddress", "true" }));
           dto.showShipCompany = DataConvert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowShipCompany", "true" }));
           dto.showLogisticsNo = DataConvert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowLogisticsNo", "true" }));
           dto.showMemo = DataConvert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowMemo", "true" }));
           dto.memo = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！" });

           // Paper size, copies per sheet and copy count are kept as strings; the key
           // CopiesPerPerper is spelled the same way in WritePrintCnt and must stay identical for
           // the value to round-trip.
           dto.paperSize = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "PaperSize", "A4" });
           dto.copiesPerPerper = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "CopiesPerPerper", "1" });
           dto.printCopies = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "PrintCopies", "1" });
           dto.showCopyTitle = DataConvert.ToBoolean(ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "ShowCopyTitle", "true" }));

           // All four copy titles are read, one per key CopyTitle1 to CopyTitle4, whatever the
           // configured copy count is.
           dto.copyTitle1 = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "CopyTitle1", "第1联" });
           dto.copyTitle2 = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "CopyTitle2", "第2联" });
           dto.copyTitle3 = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "CopyTitle3", "第3联" });
           dto.copyTitle4 = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "CopyTitle4", "第4联" });

           // Paper width, paper height and the four print offsets are also kept as text; the
           // literals 210, 99, 4.0 and 5.0 are passed along unchecked.
           dto.paperWidth = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "PaperWidth", "210" });
           dto.paperHigh = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "PaperHigh", "99" });
           dto.printOffsetL = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "PrintOffsetL", "4.0" });
           dto.printOffsetR = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "PrintOffsetR", "5.0" });
           dto.printOffsetT = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "PrintOffsetT", "5.0" });
           dto.printOffsetB = ConfigData.GetUserConfig(new string[] { "AppConfig", "Logistics", "PrintOffsetB", "4.0" });


           return dto;
        }

        /// <summary>
        /// Writes every DTO field back with one SetUserConfig call per key, in the same order
        /// ReadPrintCnt reads them. The calls are independent of one another, so an exception
        /// partway through leaves the earlier calls already made.
        /// </summary>
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowTitle", dto.showTitle.ToString() });//需不需要显示标题
            // Calling ToString() on the string fields titlecCntent, titleSize, contentSize and
            // memo throws NullReferenceException when the field is null, which stops the write at
            // that key.
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "Title", dto.titlecCntent.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowPage", dto.showPage.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowTradeCode", dto.showTradeCode.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSendTime", dto.showSendTime.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerName", dto.showBuyerName.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerAccount", dto.showBuyerAccount.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerMobile", dto.showBuyerMobile.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerPhone", dto.showBuyerPhone.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerAddress", dto.showBuyerAddress.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowBuyerMessage", dto.showBuyerMessage.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSellerName", dto.showSellerName.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSellerAccount", dto.showSellerAccount.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSellerMobile", dto.showSellerMobile.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSellerPhone", dto.showSellerPhone.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowShopName", dto.showSellerShop.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSellerMessage", dto.showSellerMessage.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "TitleSize", dto.titleSize.ToString() });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ContentSize", dto.contentSize.ToString() });
            // The flags written with DataConvert.ToString are the same ones ReadPrintCnt parses
            // with DataConvert.ToBoolean, keeping each pair symmetric.
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowSalerAddress", DataConvert.ToString(dto.showSalerAddress) });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowShipCompany", DataConvert.ToString(dto.showShipCompany) });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowLogisticsNo", DataConvert.ToString(dto.showLogisticsNo) });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowMemo", DataConvert.ToString(dto.showMemo) });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "Memo", dto.memo.ToString() });

            // From here on the string fields are passed without ToString and stored exactly as
            // given, with no formatting or validation.
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "PaperSize", dto.paperSize});
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "CopiesPerPerper", dto.copiesPerPerper });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "PrintCopies", dto.printCopies});
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "ShowCopyTitle", DataConvert.ToString(dto.showCopyTitle) });

            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "CopyTitle1", dto.copyTitle1 });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "CopyTitle2", dto.copyTitle2 });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "CopyTitle3", dto.copyTitle3 });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "CopyTitle4", dto.copyTitle4 });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "PaperWidth", dto.paperWidth});
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "PaperHigh", dto.paperHigh});
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "PrintOffsetL", dto.printOffsetL });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "PrintOffsetR", dto.printOffsetR });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "PrintOffsetT", dto.printOffsetT });
            ConfigData.SetUserConfig(new string[] { "AppConfig", "Logistics", "PrintOffsetB", dto.printOffsetB });

         
        }

    }
}
