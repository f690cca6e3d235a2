/*
 * Loads and saves the delivery-bill print settings as strings under the "AppConfig" / "Logistics"
 * section of the user configuration, through ConfigData. ReadPrintCnt builds a
 * LogisiticsBillPrintSettingDTO by reading one key per field, passing a default string for each
 * key. WritePrintCnt writes each field back under the same key, so any key renamed in one method
 * must be renamed in the other. Display flags are turned into bool values. Sizes, paper
 * dimensions, copy counts and offsets stay strings and are not parsed here.
 */
using System;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderSaleQuery.Service
{
    public class DeleverBillSetCntService : IDeleverBillSetCntService
    {
        /// <summary>
        ///读取配置
        /// </summary>
        public LogisiticsBillPrintSettingDTO ReadPrintCnt()
        {
            LogisiticsBillPrintSettingDTO dto = new LogisiticsBillPrintSettingDTO();
            // Convert.ToBoolean accepts only "true" or "false" in any letter case, with
            // surrounding spaces trimmed, and throws FormatException for any other stored text.
            // WritePrintCnt stores bool.ToString() output ("True"/"False"), and that output reads
            // back correctly.
            dto.showTitle = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true"));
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
            // The DTO field showSellerShop is stored under the key "ShowShopName", not a key built
            // from its own name. WritePrintCnt uses the same key, so the value round-trips.
            dto.showSellerShop = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true"));
            dto.showSellerMessage = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true"));
            // Font sizes come back as raw strings, for example "18" and "10" when unset.
            // Converting them to numbers is left to whoever uses the DTO.
            dto.titleSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "TitleSize", "18");
            dto.contentSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "ContentSize", "10");
            // From here on, the flags go through DataConvert.ToBoolean rather than
            // Convert.ToBoolean. They are paired with DataConvert.ToString on the write side.
            dto.showSalerAddress = Renrafen.CommonUtil.DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true"));
            dto.showShipCompany = Renrafen.CommonUtil.DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true"));
            dto.showLogisticsNo = Renrafen.CommonUtil.DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true"));
            dto.showMemo = Renrafen.CommonUtil.DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true"));
            dto.memo = ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！");
            dto.paperSize = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4");
            // The key is spelled "CopiesPerPerper" and must match the key written in
            // WritePrintCnt. GetGoodsPrintBaseService reads "PrintCopies" and "CopyTitle1" to
            // "CopyTitle4" directly, with its own defaults, to decide how many copies of each
            // goods row to print.
            dto.copiesPerPerper = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1");
            dto.printCopies = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1");
            dto.showCopyTitle = Renrafen.CommonUtil.DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true"));
            dto.copyTitle1 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联");
            dto.copyTitle2 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联");
            dto.copyTitle3 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联");
            dto.copyTitle4 = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联");
            // The paper dimensions and the four print offsets are kept as the text that was
            // stored, for example "210", "99", "4.0" and "5.0" when unset.
            dto.paperWidth = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210");
            dto.paperHigh = ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99");
            dto.printOffsetL = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0");
            dto.printOffsetR = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0");
            dto.printOffsetT = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0");
            dto.printOffsetB = ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0");
            return dto;
        }
        /// <summary>
        ///写入配置
        /// </summary>
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // Each setting is written by its own SetUserConfig call, in this order. If dto is
            // null, the first dereference throws NullReferenceException before anything is
            // written.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowTitle", dto.showTitle.ToString());
            // Calling ToString() on titlecCntent throws NullReferenceException when the title is
            // null. The same holds for memo below. The string fields from PaperSize onward are
            // passed as they are.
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
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowShopName", dto.showSellerShop.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", dto.showSellerMessage.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "TitleSize", dto.titleSize.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ContentSize", dto.contentSize.ToString());
            // These flags are written with DataConvert.ToString, to match the
            // DataConvert.ToBoolean reads in ReadPrintCnt.
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", Renrafen.CommonUtil.DataConvert.ToString(dto.showSalerAddress));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", Renrafen.CommonUtil.DataConvert.ToString(dto.showShipCompany));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", Renrafen.CommonUtil.DataConvert.ToString(dto.showLogisticsNo));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowMemo", Renrafen.CommonUtil.DataConvert.ToString(dto.showMemo));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "Memo", dto.memo.ToString());
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperSize", dto.paperSize);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", dto.copiesPerPerper);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintCopies", dto.printCopies);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", Renrafen.CommonUtil.DataConvert.ToString(dto.showCopyTitle));
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle1", dto.copyTitle1);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle2", dto.copyTitle2);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle3", dto.copyTitle3);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle4", dto.copyTitle4);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperWidth", dto.paperWidth);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperHigh", dto.paperHigh);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetL", dto.printOffsetL);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetR", dto.printOffsetR);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetT", dto.printOffsetT);
            ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetB", dto.printOffsetB);
           
        }
    }
}
