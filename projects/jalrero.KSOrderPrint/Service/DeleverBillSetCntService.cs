// DeleverBillSetCntService: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// DeleverBillSetCntService: no part of this tool holds it; written after the 1688 order tool's DeleverBillSetCntService (projects/jalrero.IxvonexOrderPrint/Service/DeleverBillSetCntService.cs), in this tool's namespace.
using System;

using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.Common;

using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    /// Loads and saves the delivery-slip print settings as string values in the user configuration,
    /// all under the "AppConfig" / "Logistics" section.
    /// </summary>
    public class DeleverBillSetCntService : IDeleverBillSetCntService, IServiceBase
    {
        /// <summary>
        /// Builds a settings object from user configuration, using the literal default for any key
        /// that has no stored value yet, so a fresh install prints with every field shown.
        /// </summary>
        public LogisiticsBillPrintSettingDTO ReadPrintCnt()
        {
            
            LogisiticsBillPrintSettingDTO dto = new LogisiticsBillPrintSettingDTO();
            // Convert.ToBoolean throws FormatException on any stored text other than "True" or
            // "False" (case-insensitive), so a hand-edited flag here fails the whole read.
            dto.showTitle = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true"));
            dto.titlecCntent = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Title", "发货单");
            dto.showPage = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowPage", "true"));
            dto.showTradeCode = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowTradeCode", "true"));
            dto.showSendTime = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSendTime", "true"));
            dto.showBuyerName = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerName", "true"));
            dto.showBuyerAccount = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", "true"));
            dto.showBuyerMobile = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", "true"));
            dto.showBuyerPhone = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", "true"));
            dto.showBuyerAddress = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", "true"));
            dto.showBuyerMessage = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", "true"));
            dto.showSellerName = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerName", "true"));
            dto.showSellerAccount = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", "true"));
            dto.showSellerMobile = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", "true"));
            dto.showSellerPhone = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", "true"));
            // The property is showSellerShop but the key is "ShowShopName"; WritePrintCnt uses the
            // same key, and both sides must change together or the saved value is lost.
            dto.showSellerShop = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true"));
            
            dto.showSellerMessage = Convert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true"));
            // Font sizes, paper size, copy counts, dimensions and offsets are kept as strings;
            // parsing them into numbers is left to the caller.
            dto.titleSize = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "TitleSize", "18");
            dto.contentSize = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ContentSize", "10");
         
            // From here the flags go through DataConvert.ToBoolean instead of Convert.ToBoolean,
            // so how bad values are handled may differ between the two groups.
            dto.showSalerAddress = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true"));
            dto.showShipCompany = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true"));

            dto.showLogisticsNo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true"));
            dto.showMemo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true"));
            dto.memo = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！");
            dto.paperSize = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4");
            // The key keeps the spelling "CopiesPerPerper" to match what WritePrintCnt stores.
            dto.copiesPerPerper = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1");
            dto.printCopies = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1");
            dto.showCopyTitle = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true"));
            dto.copyTitle1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联");
            dto.copyTitle2 = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联");
            dto.copyTitle3 = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联");
            dto.copyTitle4 = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联");
            // Default slip is 210 wide by 99 high, in the same units as the offsets below.
            dto.paperWidth = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210");
            dto.paperHigh = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99");
            dto.printOffsetL = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0");
            dto.printOffsetR = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0");
            dto.printOffsetT = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0");
            dto.printOffsetB = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0");

            return dto;
        }

        /// <summary>
        /// Writes every setting back under the same keys ReadPrintCnt reads; a key renamed on one
        /// side alone silently falls back to its default on the next read.
        /// </summary>
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {

            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowTitle", dto.showTitle.ToString());
            // A null title or memo throws NullReferenceException on ToString() here, after the
            // earlier keys are already written, leaving the configuration partly updated.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "Title", dto.titlecCntent.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowPage", dto.showPage.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowTradeCode", dto.showTradeCode.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSendTime", dto.showSendTime.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerName", dto.showBuyerName.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", dto.showBuyerAccount.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", dto.showBuyerMobile.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", dto.showBuyerPhone.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", dto.showBuyerAddress.ToString());

            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", dto.showBuyerMessage.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerName", dto.showSellerName.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", dto.showSellerAccount.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", dto.showSellerMobile.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", dto.showSellerPhone.ToString());
            // Stored under "ShowShopName" to match ReadPrintCnt.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowShopName", dto.showSellerShop.ToString());

            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", dto.showSellerMessage.ToString());

            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "TitleSize", dto.titleSize.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ContentSize", dto.contentSize.ToString());

            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", DataConvert.ToString(dto.showSalerAddress));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", DataConvert.ToString(dto.showShipCompany));

            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", DataConvert.ToString(dto.showLogisticsNo));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowMemo", DataConvert.ToString(dto.showMemo));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "Memo", dto.memo.ToString());
            // String settings from here are stored as given, without checking that they parse as
            // numbers.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperSize", dto.paperSize);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", dto.copiesPerPerper);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintCopies", dto.printCopies);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", DataConvert.ToString(dto.showCopyTitle));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle1", dto.copyTitle1);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle2", dto.copyTitle2);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle3", dto.copyTitle3);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "CopyTitle4", dto.copyTitle4);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperWidth", dto.paperWidth);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "PaperHigh", dto.paperHigh);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetL", dto.printOffsetL);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetR", dto.printOffsetR);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetT", dto.printOffsetT);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "PrintOffsetB", dto.printOffsetB);

        }

    }
}
