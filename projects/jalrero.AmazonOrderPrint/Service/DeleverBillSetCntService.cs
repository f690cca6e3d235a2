/*
 * Loads and saves the delivery-note print settings as text entries in the user config, called with
 * "AppConfig" and "Logistics" plus one key per field of LogisiticsBillPrintSettingDTO.
 * ReadPrintCnt builds a DTO from those keys and uses a built-in default for any key not yet
 * stored. WritePrintCnt writes the same keys back, so a save followed by a read returns the saved
 * values. The two methods share no state beyond the config store. Their key names must stay in
 * step, or a saved value is replaced by its default on the next read.
 */
using System;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.IService;

namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// Holds no fields; each call reads or writes ToolServer.ConfigData directly.
    /// </summary>
    public class DeleverBillSetCntService : IDeleverBillSetCntService
    {
        /// <summary>
        /// Builds a new DTO on each call by reading every setting from the user config, passing a
        /// default for keys that have no stored value. Every show flag defaults to "true", so each
        /// section appears until the user turns it off. Font sizes default to 18 for the title and
        /// 10 for body text. Paper defaults to A4 at 210 by 99, margins to 4.0 left, 5.0 right, 5.0
        /// top and 4.0 bottom, and both copy counts to "1".
        /// </summary>
        public LogisiticsBillPrintSettingDTO ReadPrintCnt()
        {
            // The first group of flags is parsed with Convert.ToBoolean, which accepts "True" or
            // "False" in any letter case and throws FormatException for other text. Flags from
            // showSalerAddress onward go through DataConvert.ToBoolean instead. Sizes, paper
            // values, offsets, copy counts and titles are assigned without conversion, so parsing
            // is left to their users. showSellerShop is read from the key "ShowShopName", which
            // WritePrintCnt also writes, so the two must change together.
            LogisiticsBillPrintSettingDTO result = new LogisiticsBillPrintSettingDTO
            {
                showTitle =Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowTitle", "true")),
                titlecCntent = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Title", "发货单"),
                showPage = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowPage", "true")),
                showTradeCode = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowTradeCode", "true")),
                showSendTime = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowSendTime", "true")),
                showBuyerName = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowBuyerName", "true")),
                showBuyerAccount = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowBuyerAccount", "true")),
                showBuyerMobile = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowBuyerMobile", "true")),
                showBuyerPhone = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowBuyerPhone", "true")),
                showBuyerAddress = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowBuyerAddress", "true")),
                showBuyerMessage = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowBuyerMessage", "true")),
                showSellerName = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowSellerName", "true")),
                showSellerAccount = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowSellerAccount", "true")),
                showSellerMobile = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowSellerMobile", "true")),
                showSellerPhone = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowSellerPhone", "true")),
                showSellerShop = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowShopName", "true")),
                showSellerMessage = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowSellerMessage", "true")),
                
                titleSize = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "TitleSize", "18"),
                contentSize = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ContentSize", "10"),

                showSalerAddress = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowSalerAddress", "true")),
                showShipCompany = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowShipCompany", "true")),
                showLogisticsNo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowLogisticsNo", "true")),
                showMemo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowMemo", "true")),
                memo = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！"),
                paperSize = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "PaperSize", "A4"),
                copiesPerPerper = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "CopiesPerPerper", "1"),
                printCopies = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "PrintCopies", "1"),
                showCopyTitle = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "ShowCopyTitle", "true")),
                copyTitle1 = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "CopyTitle1", "第1联"),
                copyTitle2 = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "CopyTitle2", "第2联"),
                copyTitle3 = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "CopyTitle3", "第3联"),
                copyTitle4 = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "CopyTitle4", "第4联"),
                paperWidth = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "PaperWidth", "210"),
                paperHigh = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "PaperHigh", "99"),
                printOffsetL = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "PrintOffsetL", "4.0"),
                printOffsetR = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "PrintOffsetR", "5.0"),
                printOffsetT = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "PrintOffsetT", "5.0"),
                printOffsetB = ToolServer.ConfigData.GetUserConfig("AppConfig","Logistics", "PrintOffsetB", "4.0")
            };
            // PrintCopies is the same key that GetGoodsPrintBaseService reads on its own to decide
            // how many copy blocks, from one to four, go onto the goods list, each titled by
            // CopyTitle1 to CopyTitle4.
            return result;
        }
        #region 写配置项
        /// <summary>
        /// 写打印设置到用户配置
        /// </summary>
        /// <param name="dto">打印设置</param>
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {

            // bool.ToString writes "True" or "False", which Convert.ToBoolean in ReadPrintCnt
            // parses back, so these flags keep their values across a save and read. The title is
            // written via ToString, so titlecCntent must be non-null.
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowTitle", dto.showTitle.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "Title", dto.titlecCntent.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowPage", dto.showPage.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowTradeCode", dto.showTradeCode.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowSendTime", dto.showSendTime.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowBuyerName", dto.showBuyerName.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowBuyerAccount", dto.showBuyerAccount.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowBuyerMobile", dto.showBuyerMobile.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowBuyerPhone", dto.showBuyerPhone.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowBuyerAddress", dto.showBuyerAddress.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowBuyerMessage", dto.showBuyerMessage.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowSellerName", dto.showSellerName.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowSellerAccount", dto.showSellerAccount.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowSellerMobile", dto.showSellerMobile.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowSellerPhone", dto.showSellerPhone.ToString());
            // The key "ShowShopName" must match the one ReadPrintCnt reads for showSellerShop.
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowShopName", dto.showSellerShop.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowSellerMessage", dto.showSellerMessage.ToString());
            // Font sizes are saved as given with no numeric check, and ReadPrintCnt hands them
            // back unchanged.
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "TitleSize", dto.titleSize.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ContentSize", dto.contentSize.ToString());

            // These flags are written with DataConvert.ToString, matching the
            // DataConvert.ToBoolean that ReadPrintCnt uses for the same keys.
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowSalerAddress", DataConvert.ToString(dto.showSalerAddress));
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowShipCompany", DataConvert.ToString(dto.showShipCompany));
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowLogisticsNo", DataConvert.ToString(dto.showLogisticsNo));
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowMemo", DataConvert.ToString(dto.showMemo));
            // memo.ToString requires memo to be non-null.
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "Memo", dto.memo.ToString());
            // Paper, copy-count, copy-title and offset values pass straight through as text;
            // GetGoodsPrintBaseService later parses PrintCopies as an int.
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "PaperSize", dto.paperSize);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "CopiesPerPerper", dto.copiesPerPerper);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "PrintCopies", dto.printCopies);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "ShowCopyTitle", DataConvert.ToString(dto.showCopyTitle));
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "CopyTitle1", dto.copyTitle1);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "CopyTitle2", dto.copyTitle2);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "CopyTitle3", dto.copyTitle3);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "CopyTitle4", dto.copyTitle4);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "PaperWidth", dto.paperWidth);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "PaperHigh", dto.paperHigh);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "PrintOffsetL", dto.printOffsetL);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "PrintOffsetR", dto.printOffsetR);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "PrintOffsetT", dto.printOffsetT);
            ToolServer.ConfigData.SetUserConfig("AppConfig","Logistics", "PrintOffsetB", dto.printOffsetB);
        }
        #endregion
    }
}
