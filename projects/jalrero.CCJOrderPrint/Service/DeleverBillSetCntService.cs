/*
 * Reads and writes the delivery bill print settings as user config entries under
 * AppConfig/Logistics, with one key for each DTO field. ReadPrintCnt gives every key a default, so
 * a fresh profile still yields a full setting set. WritePrintCnt stores every field back under the
 * same key that ReadPrintCnt reads, so a new field needs a matching line in both methods. Sizes,
 * paper dimensions, copy counts and offsets stay as text and are not parsed here.
 */
using System;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using System.Windows.Forms;

namespace jalrero.CCJOrderPrint.Service
{
    public class DeleverBillSetCntService:IDeleverBillSetCntService
    {
        #region IDeleverBillSetCntService 成员

        /// <summary>
        /// Builds a new DTO from config on each call. A key that is not yet stored takes the
        /// default given in its GetUserConfig call.
        /// </summary>
        public LogisiticsBillPrintSettingDTO ReadPrintCnt()
        {
            // The first group of flags uses System.Convert.ToBoolean, which accepts "true" or
            // "false" in any case (so "True" written back by bool.ToString reads fine) but throws
            // FormatException on other text. The later flags use DataConvert.ToBoolean. Some key
            // names differ from their fields: Title feeds titlecCntent and ShowShopName feeds
            // showSellerShop. Defaults include title size "18", content size "10", paper "A4",
            // paper width "210" and height "99", and offsets left "4.0", right "5.0", top "5.0"
            // and bottom "4.0".
            return new LogisiticsBillPrintSettingDTO()
            {
                showTitle = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true")),
                titlecCntent = ConfigData.GetUserConfig("AppConfig", "Logistics", "Title", "发货单"),
                showPage = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowPage", "true")),
                showTradeCode = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowTradeCode", "true")),
                showSendTime = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSendTime", "true")),
                showBuyerName = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerName", "true")),
                showBuyerAccount = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", "true")),
                showBuyerMobile = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", "true")),
                showBuyerPhone = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", "true")),
                showBuyerAddress = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", "true")),
                showBuyerMessage = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", "true")),
                showSellerName = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerName", "true")),
                showSellerAccount = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", "true")),
                showSellerMobile = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", "true")),
                showSellerPhone = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", "true")),
                showSellerShop = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true")),
                showSellerMessage = System.Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true")),
                titleSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "TitleSize", "18"),
                contentSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "ContentSize", "10"),
                showSalerAddress = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true")),
                showShipCompany = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true")),
                showLogisticsNo = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true")),
                showMemo = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true")),
                memo = ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！"),
                paperSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4"),
                copiesPerPerper = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1"),
                printCopies = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"),
                showCopyTitle = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true")),
                copyTitle1 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联"),
                copyTitle2 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联"),
                copyTitle3 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联"),
                copyTitle4 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联"),
                paperWidth = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210"),
                paperHigh = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99"),
                printOffsetL = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0"),
                printOffsetR = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0"),
                printOffsetT = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0"),
                printOffsetB = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0")
            };
        }

        /// <summary>
        /// Writes every setting at once. Nothing here checks that the values can be read back, for
        /// example that a size is numeric.
        /// </summary>
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // bool.ToString gives "True" or "False". System.Convert.ToBoolean in ReadPrintCnt
            // accepts either case, so these flags round-trip.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowTitle", dto.showTitle.ToString());
            // Stored under the key Title, which ReadPrintCnt maps back to titlecCntent. Calling
            // ToString on the text means a null title throws NullReferenceException before
            // anything is written for it.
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
            // Kept under ShowShopName to match the key ReadPrintCnt reads for showSellerShop.
            // Renaming only one side would lose the saved value.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowShopName", dto.showSellerShop.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", dto.showSellerMessage.ToString());
            // Font sizes are stored as the text held in the DTO. A non-numeric value is saved as
            // it is.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "TitleSize", dto.titleSize.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ContentSize", dto.contentSize.ToString());
            // These flags are written with DataConvert.ToString and read with
            // DataConvert.ToBoolean, so both directions use the same helper.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", DataConvert.ToString(dto.showSalerAddress));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", DataConvert.ToString(dto.showShipCompany));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", DataConvert.ToString(dto.showLogisticsNo));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowMemo", DataConvert.ToString(dto.showMemo));
            // As with the title, a null memo throws NullReferenceException here, because of the
            // ToString call.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "Memo", dto.memo.ToString());
            // Paper size and copy counts are passed through as text without ToString, so a null
            // value goes to SetUserConfig unchanged.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperSize", dto.paperSize);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", dto.copiesPerPerper);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintCopies", dto.printCopies);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", DataConvert.ToString(dto.showCopyTitle));
            // Each of the four copy titles has its own key, written whether or not ShowCopyTitle
            // is on.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle1", dto.copyTitle1);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle2", dto.copyTitle2);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle3", dto.copyTitle3);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle4", dto.copyTitle4);
            // Paper width and height are saved exactly as entered, in the same text form the
            // defaults use, such as "210" and "99".
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperWidth", dto.paperWidth);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperHigh", dto.paperHigh);
            // Each of the four print offsets has its own key. ReadPrintCnt defaults them to "4.0",
            // "5.0", "5.0" and "4.0".
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetL", dto.printOffsetL);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetR", dto.printOffsetR);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetT", dto.printOffsetT);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetB", dto.printOffsetB);
        }
        
        #endregion
    }
}
