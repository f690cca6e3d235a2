/*
 * Loads and saves the bill print settings as string values in user configuration under
 * AppConfig/Logistics. ReadPrintCnt reads every key with a default for each and converts the
 * on/off switches to bool. SaveSettings writes the same keys back from the entity. Both go through
 * GetUserConfig and SetUserConfig, which forward to the injected IUserConfigDao, so all storage
 * happens in the DAO. The two methods must use the same key for each property, or a saved value is
 * never read back.
 */
using System;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// GetUserConfig and SetUserConfig take the section group and section as parameters, so they
    /// can reach keys beyond the AppConfig/Logistics ones used by the two settings methods.
    /// </summary>
    public class UserConfigService : IUserConfigService, IServiceBase
    {
        /// <summary>
        /// Assigned only in the constructor, and every read and write of settings passes through
        /// it.
        /// </summary>
        private IUserConfigDao _dao;

        /// <summary>
        /// The DAO is stored as given and used by every method.
        /// </summary>
        public UserConfigService(IUserConfigDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// Keys are read in the order the properties appear in the initializer. The switches up to
        /// ShowSellerMessage are parsed with Convert.ToBoolean, which accepts "true" or "false" in
        /// any letter case and throws FormatException on other text. One bad stored value therefore
        /// aborts the whole read and no entity is returned. The switches from ShowSalerAddress on
        /// go through DataConvert.ToBoolean instead. Title text, memo, font sizes, paper size,
        /// dimensions, margins and copy counts are returned as the stored strings, with no parsing
        /// or range checks here.
        /// </summary>
        public InvoiceBillPrintSettingEntity ReadPrintCnt()
        {
            // The defaults make every switch true, set title size 18 and content size 10, paper A4
            // at 210 by 99, and both copy counts 1. The property showSellerShop is read from the
            // key ShowShopName, which SaveSettings also writes.
            return new InvoiceBillPrintSettingEntity()
            {
                //显示标题
                showTitle = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTitle", "true")),
                titlecCntent = GetUserConfig("AppConfig", "Logistics", "Title", "发货单"),
                //显示页码
                showPage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowPage", "true")),
                //显示订单号
                showTradeCode = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowTradeCode", "true")),
                //显示发货时间
                showSendTime = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSendTime", "true")),
                //显示买家昵称
                showBuyerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerName", "true")),
                //显示买家账户
                showBuyerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", "true")),
                //显示买家手机
                showBuyerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", "true")),
                //显示买家电话
                showBuyerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", "true")),
                //显示买家地址
                showBuyerAddress = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", "true")),
                //显示买家留言
                showBuyerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", "true")),
                //显示卖家姓名
                showSellerName = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerName", "true")),
                //显示卖家账户
                showSellerAccount = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", "true")),
                //显示卖家手机
                showSellerMobile = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", "true")),
                //显示卖家电话
                showSellerPhone = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", "true")),
                //显示卖家旺铺名
                showSellerShop = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShopName", "true")),
                //显示卖家留言
                showSellerMessage = Convert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", "true")),

                //标题字体大小
                titleSize = GetUserConfig("AppConfig", "Logistics", "TitleSize", "18"),
                //内容字体大小
                contentSize = GetUserConfig("AppConfig", "Logistics", "ContentSize", "10"),
                //显示卖家地址
                showSalerAddress = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", "true")),
                //显示物流公司名称
                showShipCompany = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowShipCompany", "true")),
                //显示物流单号
                showLogisticsNo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", "true")),
                //显示备忘
                showMemo = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowMemo", "true")),
                //备忘内容
                memo = GetUserConfig("AppConfig", "Logistics", "Memo", "感谢您的惠顾，如果您满意，请告诉您的朋友，小店将更加竭诚为您提供服务！"),
                //纸张
                paperSize = GetUserConfig("AppConfig", "Logistics", "PaperSize", "A4"),
                //一张纸打印份数
                copiesPerPerper = GetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", "1"),
                printCopies = GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"),
                //联单显示
                showCopyTitle = DataConvert.ToBoolean(GetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", "true")),
                // 第一联显示文字               
                copyTitle1 = GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第1联"),
                // 第二联显示文字              
                copyTitle2 = GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第2联"),
                // 第三联显示文字                
                copyTitle3 = GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第3联"),
                // 第四联显示文字                
                copyTitle4 = GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第4联"),
                //纸张宽度
                paperWidth = GetUserConfig("AppConfig", "Logistics", "PaperWidth", "210"),

                //纸张高度
                paperHigh = GetUserConfig("AppConfig", "Logistics", "PaperHigh", "99"),
                //打印左边距
                printOffsetL = GetUserConfig("AppConfig", "Logistics", "PrintOffsetL", "4.0"),
                //打印右边距              
                printOffsetR = GetUserConfig("AppConfig", "Logistics", "PrintOffsetR", "5.0"),
                //打印上边距
                printOffsetT = GetUserConfig("AppConfig", "Logistics", "PrintOffsetT", "5.0"),
                //打印下边距           
                printOffsetB = GetUserConfig("AppConfig", "Logistics", "PrintOffsetB", "4.0"),
            };
        }

        /// <summary>
        /// Each key is written by its own SetUserConfig call in the order listed, so an exception
        /// part way leaves the earlier keys saved and the later ones unchanged. Switches up to
        /// ShowSellerMessage are written with bool.ToString as "True" or "False", which
        /// Convert.ToBoolean in ReadPrintCnt reads back regardless of letter case. The later
        /// switches go through DataConvert.ToString, and string settings such as paper size,
        /// dimensions and margins are stored exactly as given. showSellerShop is saved under
        /// ShowShopName to match ReadPrintCnt.
        /// </summary>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            //显示标题
            SetUserConfig("AppConfig", "Logistics", "ShowTitle", printSettingEntity.showTitle.ToString());
            // Calling ToString on a null title throws NullReferenceException here, after ShowTitle
            // has already been saved; the memo is written the same way further down.
            SetUserConfig("AppConfig", "Logistics", "Title", printSettingEntity.titlecCntent.ToString());
            //显示页码
            SetUserConfig("AppConfig", "Logistics", "ShowPage", printSettingEntity.showPage.ToString());
            //显示订单号
            SetUserConfig("AppConfig", "Logistics", "ShowTradeCode", printSettingEntity.showTradeCode.ToString());
            //显示发货时间
            SetUserConfig("AppConfig", "Logistics", "ShowSendTime", printSettingEntity.showSendTime.ToString());
            //显示买家昵称
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerName", printSettingEntity.showBuyerName.ToString());
            //显示买家账户
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerAccount", printSettingEntity.showBuyerAccount.ToString());
            //显示买家手机
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerMobile", printSettingEntity.showBuyerMobile.ToString());
            //显示买家电话
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerPhone", printSettingEntity.showBuyerPhone.ToString());
            //显示买家地址
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerAddress", printSettingEntity.showBuyerAddress.ToString());
            //显示买家留言
            SetUserConfig("AppConfig", "Logistics", "ShowBuyerMessage", printSettingEntity.showBuyerMessage.ToString());
            //显示卖家姓名
            SetUserConfig("AppConfig", "Logistics", "ShowSellerName", printSettingEntity.showSellerName.ToString());
            //显示卖家账户
            SetUserConfig("AppConfig", "Logistics", "ShowSellerAccount", printSettingEntity.showSellerAccount.ToString());
            //显示卖家手机
            SetUserConfig("AppConfig", "Logistics", "ShowSellerMobile", printSettingEntity.showSellerMobile.ToString());
            //显示卖家电话
            SetUserConfig("AppConfig", "Logistics", "ShowSellerPhone", printSettingEntity.showSellerPhone.ToString());
            //显示卖家旺铺名
            SetUserConfig("AppConfig", "Logistics", "ShowShopName", printSettingEntity.showSellerShop.ToString());
            //显示卖家留言
            SetUserConfig("AppConfig", "Logistics", "ShowSellerMessage", printSettingEntity.showSellerMessage.ToString());

            //标题字体大小
            SetUserConfig("AppConfig", "Logistics", "TitleSize", printSettingEntity.titleSize.ToString());
            //内容字体大小
            SetUserConfig("AppConfig", "Logistics", "ContentSize", printSettingEntity.contentSize.ToString());

            //显示卖家地址
            SetUserConfig("AppConfig", "Logistics", "ShowSalerAddress", DataConvert.ToString(printSettingEntity.showSalerAddress));
            //显示物流公司名称
            SetUserConfig("AppConfig", "Logistics", "ShowShipCompany", DataConvert.ToString(printSettingEntity.showShipCompany));
            //显示物流单号
            SetUserConfig("AppConfig", "Logistics", "ShowLogisticsNo", DataConvert.ToString(printSettingEntity.showLogisticsNo));
            //显示备忘
            SetUserConfig("AppConfig", "Logistics", "ShowMemo", DataConvert.ToString(printSettingEntity.showMemo));
            //备忘内容
            SetUserConfig("AppConfig", "Logistics", "Memo", printSettingEntity.memo.ToString());

            //纸张
            SetUserConfig("AppConfig", "Logistics", "PaperSize", printSettingEntity.paperSize);
            //一张纸打印份数
            SetUserConfig("AppConfig", "Logistics", "CopiesPerPerper", printSettingEntity.copiesPerPerper);
            // PrintCopies is stored next to CopiesPerPerper and read back with the default "1".
            SetUserConfig("AppConfig", "Logistics", "PrintCopies", printSettingEntity.printCopies);
            //联单显示
            SetUserConfig("AppConfig", "Logistics", "ShowCopyTitle", DataConvert.ToString(printSettingEntity.showCopyTitle));
            // 第一联显示文字               
            SetUserConfig("AppConfig", "Logistics", "CopyTitle1", printSettingEntity.copyTitle1);
            // 第二联显示文字              
            SetUserConfig("AppConfig", "Logistics", "CopyTitle2", printSettingEntity.copyTitle2);
            // 第三联显示文字                
            SetUserConfig("AppConfig", "Logistics", "CopyTitle3", printSettingEntity.copyTitle3);
            // 第四联显示文字                
            SetUserConfig("AppConfig", "Logistics", "CopyTitle4", printSettingEntity.copyTitle4);
            //纸张宽度
            SetUserConfig("AppConfig", "Logistics", "PaperWidth", printSettingEntity.paperWidth);

            //纸张高度
            SetUserConfig("AppConfig", "Logistics", "PaperHigh", printSettingEntity.paperHigh);
            //打印左边距
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetL", printSettingEntity.printOffsetL);
            //打印右边距             
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetR", printSettingEntity.printOffsetR);
            //打印上边距
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetT", printSettingEntity.printOffsetT);
            //打印下边距                 
            SetUserConfig("AppConfig", "Logistics", "PrintOffsetB", printSettingEntity.printOffsetB);
        }

        /// <summary>
        /// The default is passed to the DAO together with the section group, section and key, and
        /// ReadPrintCnt supplies one for every key it reads.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// Values are stored as strings, so callers convert other types before writing, as
        /// SaveSettings does for its switches.
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
