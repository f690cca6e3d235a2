/*
 * Reads and saves the delivery-note print settings as string values in the user configuration, all
 * under section group AppConfig and section Logistics, through IUserConfigDao. ReadPrintCnt
 * requests each key with a default value and converts flags to bool. SaveSettings writes the same
 * keys back from an InvoiceBillPrintSettingEntity. The two methods must stay in step: a key
 * renamed in only one of them makes that setting read its default from then on.
 */
using System;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.AmazonOrderPrint.Service
{
    public class UserConfigService : IUserConfigService
    {
        private IUserConfigDao _dao;
        public UserConfigService(IUserConfigDao dao)
        {
            _dao = dao;
        }
        #region IUserConfigService 成员

        public InvoiceBillPrintSettingEntity ReadPrintCnt()
        {
            // A new entity is filled on every call and nothing is cached, so each call reads every
            // key again.
            InvoiceBillPrintSettingEntity entity = new InvoiceBillPrintSettingEntity();

            // Convert.ToBoolean accepts only True or False text, in any letter case and with
            // surrounding white space; any other stored text throws FormatException and stops the
            // whole read.
            entity.showTitle = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true"));
            // The title text is held in titlecCntent but stored under the key Title, with 发货单 as
            // its default.
            entity.titlecCntent = this.GetUserConfig("AppConfig", "Logistics", "Title", "发货单");
            entity.showPage = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowPage", "true")); //  "需要打印的发货单显示第x/y页
            entity.showTradeCode = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowTradeCode", "true")); //显示客户单号
            entity.showSendTime = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSendTime", "true")); //显示发货时间


            // Buyer flags all default to true, so a fresh configuration turns on every buyer
            // detail.
            entity.showBuyerName = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerName", "true")); //需要打印买家信息中的姓名
            entity.showBuyerAccount = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", "true")); //需要打印账号
            entity.showBuyerMobile = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", "true"));//需要打印手机
            entity.showBuyerPhone = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", "true")); //需要打印固定电话
            entity.showBuyerAddress = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", "true")); //需要打印买家地址
            entity.showBuyerMessage = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", "true")); //需要打印买家留言

            entity.showSellerName = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSellerName", "true")); //需要打印卖家信息中的姓名
            entity.showSellerAccount = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", "true")); //需要打印账号
            entity.showSellerMobile = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", "true"));//需要打印手机
            entity.showSellerPhone = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", "true")); //需要打印固定电话
            // The shop-name flag is held in showSellerShop but stored under the key ShowShopName;
            // SaveSettings uses the same pairing.
            entity.showSellerShop = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true")); //需要打印网店名称           
            entity.showSellerMessage = Convert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true")); //需要打印卖家备注


            // Font sizes are kept as text, 18 for the title and 10 for content by default; nothing
            // here checks that they are numbers.
            entity.titleSize = this.GetUserConfig("AppConfig", "Logistics", "TitleSize", "18");
            entity.contentSize = this.GetUserConfig("AppConfig", "Logistics", "ContentSize", "10");
            // From here the flags use DataConvert.ToBoolean instead of Convert.ToBoolean, so how
            // unexpected text is handled depends on that helper.
            entity.showSalerAddress = DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true")); ; //需要打印卖家地址  
            entity.showShipCompany = DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true"));//需要打印发货公司
            entity.showLogisticsNo = DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true")); ; //需要打印物流单号
            entity.showMemo = DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true"));//需要打印备注信息
            // Memo defaults to a thank-you message to the buyer.
            entity.memo = this.GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！");

            // Paper settings stay strings, with A4, one copy per sheet and one print as defaults.
            entity.paperSize = this.GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4");
            entity.copiesPerPerper = this.GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1");
            entity.printCopies = this.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1");
            entity.showCopyTitle = DataConvert.ToBoolean(this.GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true"));
            // Up to four copy titles are stored, defaulting to 第1联 through 第4联.
            entity.copyTitle1 = this.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联");
            entity.copyTitle2 = this.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联");
            entity.copyTitle3 = this.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联");
            entity.copyTitle4 = this.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联");
            // Default width 210 and height 99 are kept as text, for whichever code reads them to
            // parse.
            entity.paperWidth = this.GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210");
            entity.paperHigh = this.GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99");
            // The four margins default to 4.0, 5.0, 5.0 and 4.0 for left, right, top and bottom.
            entity.printOffsetL = this.GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0");
            entity.printOffsetR = this.GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0");
            entity.printOffsetT = this.GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0");
            entity.printOffsetB = this.GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0");


            // The entity is returned with every field set from configuration or default.
            return entity;
        }

        /// <summary>
        /// Writes every key that ReadPrintCnt reads, one DAO call per key, in the same order; if a
        /// write throws, earlier keys stay saved and later ones are not written.
        /// </summary>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            // bool.ToString writes True or False, which Convert.ToBoolean in ReadPrintCnt reads
            // back.
            this.SetUserConfig("AppConfig", "Logistics", "ShowTitle", printSettingEntity.showTitle.ToString());
            // Calling ToString on a null title or memo throws NullReferenceException and stops the
            // save at that key.
            this.SetUserConfig("AppConfig", "Logistics", "Title", printSettingEntity.titlecCntent.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ShowPage", printSettingEntity.showPage.ToString()); // "需要打印的发货单显示第x/y页
            this.SetUserConfig("AppConfig", "Logistics", "ShowTradeCode", printSettingEntity.showTradeCode.ToString()); //显示客户单号
            this.SetUserConfig("AppConfig", "Logistics", "ShowSendTime", printSettingEntity.showSendTime.ToString()); //显示发货时间


            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerName", printSettingEntity.showBuyerName.ToString()); //需要打印买家信息中的姓名
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", printSettingEntity.showBuyerAccount.ToString()); //需要打印账号
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", printSettingEntity.showBuyerMobile.ToString());//需要打印手机
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", printSettingEntity.showBuyerPhone.ToString()); //需要打印固定电话
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", printSettingEntity.showBuyerAddress.ToString()); //需要打印买家地址
            this.SetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", printSettingEntity.showBuyerMessage.ToString()); //需要打印买家留言

            this.SetUserConfig("AppConfig", "Logistics", "ShowSellerName", printSettingEntity.showSellerName.ToString()); //需要打印卖家信息中的姓名
            this.SetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", printSettingEntity.showSellerAccount.ToString()); //需要打印账号
            this.SetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", printSettingEntity.showSellerMobile.ToString());//需要打印手机
            this.SetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", printSettingEntity.showSellerPhone.ToString()); //需要打印固定电话
            this.SetUserConfig("AppConfig", "Logistics", "ShowShopName", printSettingEntity.showSellerShop.ToString()); //需要打印网店名称           
            this.SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", printSettingEntity.showSellerMessage.ToString()); //需要打印卖家备注

            this.SetUserConfig("AppConfig", "Logistics", "TitleSize", printSettingEntity.titleSize.ToString());
            this.SetUserConfig("AppConfig", "Logistics", "ContentSize", printSettingEntity.contentSize.ToString());
            // These flags are turned into text by DataConvert.ToString, matching the
            // DataConvert.ToBoolean reads.
            this.SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", Renrafen.CommonUtil.DataConvert.ToString(printSettingEntity.showSalerAddress)); ; //需要打印卖家地址  
            this.SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", Renrafen.CommonUtil.DataConvert.ToString(printSettingEntity.showShipCompany)); //需要打印发货公司
            this.SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", Renrafen.CommonUtil.DataConvert.ToString(printSettingEntity.showLogisticsNo)); ; //需要打印物流单号
            this.SetUserConfig("AppConfig", "Logistics", "ShowMemo", Renrafen.CommonUtil.DataConvert.ToString(printSettingEntity.showMemo)); //需要打印备注信息
            this.SetUserConfig("AppConfig", "Logistics", "Memo", printSettingEntity.memo.ToString());

            // Paper, copy and margin values are already strings and are written as given.
            this.SetUserConfig("AppConfig", "Logistics", "PaperSize", printSettingEntity.paperSize);
            this.SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", printSettingEntity.copiesPerPerper);
            this.SetUserConfig("AppConfig", "Logistics", "PrintCopies", printSettingEntity.printCopies);
            this.SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", Renrafen.CommonUtil.DataConvert.ToString(printSettingEntity.showCopyTitle));
            this.SetUserConfig("AppConfig", "Logistics", "CopyTitle1", printSettingEntity.copyTitle1);
            this.SetUserConfig("AppConfig", "Logistics", "CopyTitle2", printSettingEntity.copyTitle2);
            this.SetUserConfig("AppConfig", "Logistics", "CopyTitle3", printSettingEntity.copyTitle3);
            this.SetUserConfig("AppConfig", "Logistics", "CopyTitle4", printSettingEntity.copyTitle4);
            this.SetUserConfig("AppConfig", "Logistics", "PaperWidth", printSettingEntity.paperWidth);
            this.SetUserConfig("AppConfig", "Logistics", "PaperHigh", printSettingEntity.paperHigh);
            this.SetUserConfig("AppConfig", "Logistics", "PrintOffsetL", printSettingEntity.printOffsetL);
            this.SetUserConfig("AppConfig", "Logistics", "PrintOffsetR", printSettingEntity.printOffsetR);
            this.SetUserConfig("AppConfig", "Logistics", "PrintOffsetT", printSettingEntity.printOffsetT);
            this.SetUserConfig("AppConfig", "Logistics", "PrintOffsetB", printSettingEntity.printOffsetB);

        }

        /// <summary>
        /// Both helpers pass straight to the DAO; their arguments are section group, section, key,
        /// and either a default or a new value.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
        #endregion
    }
}
