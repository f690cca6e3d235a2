/*
 * Reads and writes the delivery bill print settings as user configuration text under "AppConfig"
 * and "Logistics", with one key per field of LogisiticsBillPrintSettingDTO. ReadPrintCnt fills a
 * new DTO from every key and passes a default text with each request. WritePrintCnt stores the
 * same fields back as strings. The class keeps no fields, so all shared state lives in ConfigData,
 * and the two methods meet only through matching key names. A value saved by WritePrintCnt is read
 * back by ReadPrintCnt only as long as both sides use the same key string.
 */
using System;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;
using Jalrero.OrderCommon.Common;
using jalrero.OrderSaleCount.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.Tool;

namespace jalrero.OrderSaleCount.Service
{
    public class DeleverBillSetCntService : IDeleverBillSetCntService, IServiceBase
    {
        /// <summary>
        /// Flags are parsed from text. Every other setting, including sizes, dimensions and
        /// offsets, is returned as the stored string with no numeric check here.
        /// </summary>
        public LogisiticsBillPrintSettingDTO ReadPrintCnt()
        {
            LogisiticsBillPrintSettingDTO dto = new LogisiticsBillPrintSettingDTO();
            // Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException
            // on other text such as "1" or "yes". A stored flag like that makes the whole read
            // fail.
            dto.showTitle = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true"));
            // Field and key names differ here: titlecCntent is stored under "Title".
            dto.titlecCntent = ConfigData.GetUserConfig("AppConfig", "Logistics", "Title", "发货单");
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
            // showSellerShop is stored under "ShowShopName", and WritePrintCnt uses the same key.
            // Changing only one side would mean the saved value is never read back.
            dto.showSellerShop = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true"));
            dto.showSellerMessage = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true"));
            // titleSize and contentSize are returned as text. Neither the defaults "18" and "10"
            // nor a stored value is parsed, so non-numeric text passes through unchanged.
            dto.titleSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "TitleSize", "18");
            dto.contentSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "ContentSize", "10");
            // These flags use DataConvert.ToBoolean instead of Convert.ToBoolean. WritePrintCnt
            // saves the same flags with DataConvert.ToString, so each flag is read and written
            // through one converter family.
            dto.showSalerAddress = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true"));
            dto.showShipCompany = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true"));
            dto.showLogisticsNo = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true"));
            dto.showMemo = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true"));
            dto.memo = ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！");

            dto.paperSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4");
            dto.copiesPerPerper = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1");
            dto.printCopies = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1");
            dto.showCopyTitle = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true"));
            // All four copy title keys are read whatever copiesPerPerper holds, and no link
            // between that value and the titles is made here.
            dto.copyTitle1 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联");
            dto.copyTitle2 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联");
            dto.copyTitle3 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联");
            dto.copyTitle4 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联");
            // paperWidth and paperHigh default to "210" and "99", and the four offsets default to
            // "4.0" or "5.0". None are parsed here, so they keep whatever text was stored.
            dto.paperWidth = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210");
            dto.paperHigh = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99");
            dto.printOffsetL = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0");
            dto.printOffsetR = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0");
            dto.printOffsetT = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0");
            dto.printOffsetB = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0");
            // A new DTO is built on each call, so edits to a returned object change nothing stored
            // until it is passed to WritePrintCnt.
            return dto;
        }

        /// <summary>
        /// dto must not be null. Keys are set one call at a time in the order below, so if a call
        /// throws, the earlier calls have already been made and the later ones are not.
        /// </summary>
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // bool.ToString gives "True" or "False", which Convert.ToBoolean in ReadPrintCnt reads
            // back regardless of case.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowTitle", dto.showTitle.ToString());
            // ToString is called on titlecCntent, titleSize, contentSize and memo, so a null in
            // any of them throws NullReferenceException. The text fields near the end are passed
            // as they are.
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
            // Written to "ShowShopName" to match the key ReadPrintCnt uses for showSellerShop.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowShopName", dto.showSellerShop.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", dto.showSellerMessage.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "TitleSize", dto.titleSize.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ContentSize", dto.contentSize.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", DataConvert.ToString(dto.showSalerAddress));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", DataConvert.ToString(dto.showShipCompany));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", DataConvert.ToString(dto.showLogisticsNo));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowMemo", DataConvert.ToString(dto.showMemo));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "Memo", dto.memo.ToString());
            // Paper, copy and offset values go back exactly as the DTO holds them, and that text
            // becomes what the next ReadPrintCnt returns.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperSize", dto.paperSize);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", dto.copiesPerPerper);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintCopies", dto.printCopies);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", DataConvert.ToString(dto.showCopyTitle));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle1", dto.copyTitle1);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle2", dto.copyTitle2);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle3", dto.copyTitle3);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle4", dto.copyTitle4);
            // Width and height use the "PaperWidth" and "PaperHigh" keys, the same keys
            // ReadPrintCnt reads with defaults "210" and "99".
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperWidth", dto.paperWidth);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperHigh", dto.paperHigh);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetL", dto.printOffsetL);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetR", dto.printOffsetR);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetT", dto.printOffsetT);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetB", dto.printOffsetB);
        }
    }
}
