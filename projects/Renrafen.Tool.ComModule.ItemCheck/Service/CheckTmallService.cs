/*
 * Checks a locally stored product against Tmall publishing rules before it is submitted, and
 * collects every problem into one ValidatorMessage. CheckItemTmall first asks the Taobao API for
 * the item-add schema of the product's category through getXML. It then derives isDarwin and
 * _isExtends from the schema keys and reloads four enum dictionaries, all held in instance fields
 * that later checks read. Next it runs the base-info, food-safety, description, main-picture,
 * property and stock checks in that order, each appending messages without stopping the others.
 * Schema-driven fields go through CheckInputField or CheckSingleCheckField, and CheckItem returns
 * the same result as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using RENRAFEN.Schema.Factory;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using RENRAFEN.Schema.Rules;
using Rule = RENRAFEN.Schema.Rules.Rule;
using RENRAFEN.Schema.Enums;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.Service;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Top.Api.Util;
using Top.Api.Request;
using Top.Api.Response;
using System.Xml;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    /// <summary>
    /// Implements both the Tmall-specific interface and the generic item-check interface. The
    /// per-check state lives in instance fields that each CheckItemTmall call overwrites, so an
    /// instance carries the schema flags and enum dictionaries of the last item it checked.
    /// </summary>
    public class CheckTmallService : CommonBaseService, ICheckTmallService, IItemCheckService
    {
        /// <summary>
        /// One Regex instance serves every picture checked in ValidatorMainPicture. It is tested
        /// against the combined directory-plus-path string, so the leading directory already
        /// satisfies the '.+' part; for example 'dir\a.png' matches.
        /// </summary>
        Regex regex = new Regex(".+\\.(jpg|bmp|gif|png)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Filled from SysEnumNameAndValue on each CheckItemTmall call, using group 1 and a short
        /// code, and mapping a stored item value to its enum text. They stay null until the first
        /// call. CheckSpShip reads dictShipCoseType by the trimmed Shipway, and ValidatorBaseInfo
        /// reads dictSellType by the raw Selltype.
        /// </summary>
        Dictionary<string, string> dictShipCoseType = null;
        Dictionary<string, string> dictOnsell = null;
        Dictionary<string, string> dictSyyfmb = null;
        Dictionary<string, string> dictSellType = null;

        /// <summary>
        /// Data access for every lookup of the item, its category, pictures, content, properties,
        /// sell properties and food-safety record. The constructor also hands the same object to
        /// the base class through RegisterDao.
        /// </summary>
        private IItemValidCheckDao _itemValidCheckDao = null;
        public CheckTmallService(IItemValidCheckDao itemValidCheckDao)
        {
            _itemValidCheckDao = itemValidCheckDao;
            RegisterDao(_itemValidCheckDao);
        }

        /// <summary>
        /// 判断是不是Darwin类目
        /// </summary>
        private bool isDarwin = false;
        /// <summary>
        /// True when the current schema declares a size-extension field. HasEmptySizeMapping reads
        /// it and does nothing while it is false, so it must be set before ValidatorBaseProperty
        /// runs.
        /// </summary>
        private bool _isExtends = false;

        /// <summary>
        /// 进行提交前合法性验证
        /// </summary>
        /// <param name="itemId">验证的商品ID</param>
        /// <returns>返回验证的结果</returns>
        public ValidatorMessage<ValidatorTaobaoEnum> CheckItemTmall(int itemId)
        {
            // getXML returns null when the item or its category record is absent and also when the
            // API returns an empty schema. Either way only this one message is produced, and none
            // of the other checks run, including those not driven by the schema.
            IDictionary<string, Field> addProductIdField = getXML(itemId);
            ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg = new ValidatorMessage<ValidatorTaobaoEnum>();
            if (addProductIdField == null)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品属性检查错误, "未被授权品牌列表、类目列表，请删除");
                return validatorTaoBaoMsg;
            }

            // isDarwin is reset for every check and then set in the loop below.
            isDarwin = false;

            // A Darwin schema is recognised solely by an exact 'darwin_sku' key, and the scan
            // stops at the first hit.
            foreach (string key in addProductIdField.Keys)
            {
                // isDarwin was reset above, so it reflects only the current schema.
                if (key == "darwin_sku")
                {
                    isDarwin = true;
                    break;
                }
            }

            // isExtends branches on isDarwin, so it runs after isDarwin is known.
            _isExtends = isExtends(addProductIdField);

            // The dictionaries are reloaded on every call and must be in place before
            // ValidatorBaseInfo runs. That method reads dictSellType directly and reads
            // dictShipCoseType through CheckSpShip.
            SysEnumNameAndValue syse = new SysEnumNameAndValue();
            dictShipCoseType = syse.GetDicValueAndNameOfSysEnum(1, "yflx");
            dictOnsell = syse.GetDicValueAndNameOfSysEnum(1, "sjsj");
            dictSyyfmb = syse.GetDicValueAndNameOfSysEnum(1, "syyfmb");
            dictSellType = syse.GetDicValueAndNameOfSysEnum(1, "cslx");
            string strMsg = string.Empty;

            // The item is read again here, separately from the read inside getXML. If this read
            // finds nothing, the method returns the message that is still empty.
            Sp_item spItem = _itemValidCheckDao.GetItem(itemId);
            if (spItem != null)
            {
                // Each validator only appends to validatorTaoBaoMsg, so the order here decides the
                // order of messages. ValidatorBaseInfo also relies on the dictionaries loaded
                // above, and ValidatorBaseProperty relies on isDarwin and _isExtends.
                ValidatorBaseInfo(spItem, validatorTaoBaoMsg, addProductIdField);//验证商品的基本信息，如商家编码，商品名称，商品数量等等
                ValidatorFoodSecurity(spItem, validatorTaoBaoMsg);//验证食品安全
                ValidatorContent(spItem, validatorTaoBaoMsg);//验证商品描述
                ValidatorMainPicture(spItem, validatorTaoBaoMsg);//主图验证
                ValidatorBaseProperty(spItem, validatorTaoBaoMsg, addProductIdField);//验证商品属性
                ValidatorStock(spItem, validatorTaoBaoMsg);//验证商品库存
            }
            return validatorTaoBaoMsg;
        }

        /// <summary>
        /// 是否扩展了尺码或者颜色
        /// </summary>
        /// <param name="Dic"></param>
        /// <returns></returns>
        private bool isExtends(IDictionary<string, Field> Dic)
        {
            // Decides by substring on the schema keys which size-extension field applies.
            // Non-Darwin schemas look for 'std_size_extends', and Darwin ones look for
            // 'darwin_size_mapping'. For example, a key 'std_size_extends_20509' returns true only
            // when isDarwin is false.
            if (!isDarwin)
            {
                foreach (string key in Dic.Keys)
                {
                    if (key.IndexOf("std_size_extends") >= 0)
                    {
                        return true;
                    }
                }
            }
            else
            {
                foreach (string key in Dic.Keys)
                {
                    if (key.IndexOf("darwin_size_mapping") >= 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 验证商品的基本信息，如商家编码，商品名称，商品数量等等
        /// </summary>

        public void ValidatorBaseInfo(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            //开始验证商品信息

            //商品名称
            CheckSpName(spItem.Name, validatorTaoBaoMsg, addProductIdField);

            //检查商品短标题
            CheckSpShortTitle(spItem.ShortTitle, validatorTaoBaoMsg, addProductIdField);

            //检查商品卖点
            CheckSellPoint(spItem.SellPoint, validatorTaoBaoMsg, addProductIdField);

            //检查商品上架状态
            CheckSpOnSell(spItem.Onsell, validatorTaoBaoMsg, addProductIdField);

            // The scheduled on-sale time is validated only when Onsell equals the string "1". The
            // hour and minute fields are converted with DataConvert.ToInt before being combined
            // with the date.
            if (spItem.Onsell == "1")
            {
                CheckSpOnSellTime(spItem.Onselldate, DataConvert.ToInt(spItem.Onsellhour), DataConvert.ToInt(spItem.Onsellmin), validatorTaoBaoMsg);
            }

            //检查商品出售渠道
            CheckSpSellType(spItem.Selltype, validatorTaoBaoMsg, addProductIdField);
            //检查商品是否为二手
            CheckSpNeworOld(spItem.Neworold, validatorTaoBaoMsg, addProductIdField);

            //计算积分返点比例

            double auctionpoint = DataConvert.ToDouble(spItem.Auctionpoint);
            // Auctionpoint is divided by ten before the schema check, so a stored 5 is passed as
            // the string "0.5" to the auction_point rules. ToString follows the current culture,
            // so the decimal separator depends on the machine settings.
            string strAuctionPoint = (auctionpoint / 10).ToString();
            //检查积分返点比例
            CheckAuctionPoint(strAuctionPoint, validatorTaoBaoMsg, addProductIdField);
            //检查商品的总数量
            CheckSpItemNums(spItem.Nums.ToString(), validatorTaoBaoMsg, addProductIdField);
            //检查商品省份
            CheckSpProvice(spItem.Province, validatorTaoBaoMsg);
            //检查商品邮费
            CheckSpShip(spItem, validatorTaoBaoMsg);
            //检查商品是否有保修
            CheckHasWarranty(spItem.Repairname, validatorTaoBaoMsg, addProductIdField);

            // The price-rise check applies only when the sell type is present in the enum table
            // and its text contains the auction word. Every other sell type skips it.
            if (dictSellType.ContainsKey(spItem.Selltype) && dictSellType[spItem.Selltype].Contains("拍卖"))
            {
                //加价幅度
                CheckSpPriceRise(spItem.Pricerise, validatorTaoBaoMsg);
            }

            //检查商品限购件数
            CheckSpLimitNums(spItem.Limitnums, validatorTaoBaoMsg);
            //检查商品编号
            CheckSpCode(spItem.Code, validatorTaoBaoMsg);
            //检查商品条形码
            CheckBarCode(spItem.Barcode, validatorTaoBaoMsg);

        }

        /// <summary>
        /// An empty barcode is accepted. Otherwise the length must be 8, 12 or 13 and
        /// DataConvert.ToLong must yield a value above zero, so "12345678" passes and a 9-character
        /// code fails on length alone.
        /// </summary>
        private void CheckBarCode(string barCode, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (!string.IsNullOrEmpty(barCode))
            {
                if ((barCode.Length == 8 || barCode.Length == 12 || barCode.Length == 13) && DataConvert.ToLong(barCode) > 0)
                {

                }
                else
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.条形码错误, "输入商品条形码错误，只能是8，12或13位数字");
                }
            }
        }

        /// <summary>
        /// An empty Shipway gives one message. A Shipway absent from dictShipCoseType, or whose
        /// text does not contain the buyer-pays marker, is accepted without further checks.
        /// </summary>
        private void CheckSpShip(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (!string.IsNullOrEmpty(spItem.Shipway))
            {
                // The lookup key is Shipway with surrounding whitespace trimmed; the stored value
                // itself is left untouched.
                if (dictShipCoseType.ContainsKey(spItem.Shipway.Trim()))
                {
                    if (dictShipCoseType[spItem.Shipway.Trim()].Contains("买家承担"))
                    {
                        // Useshiptpl is a string tested by substring. When it contains "false",
                        // the three manual fees are each checked against 0.01 to 999999 inclusive,
                        // and each failure adds its own message, so three zero fees give three
                        // messages.
                        if (spItem.Useshiptpl.Contains("false"))
                        {
                            if ((spItem.Shipslow < (decimal)0.01) || (spItem.Shipslow > (decimal)999999))
                            {
                                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.运费错误, "输入平邮错误，平邮必须为0.01至999,999元");
                            }


                            if ((spItem.Shipfast < (decimal)0.01) || (spItem.Shipfast > (decimal)999999))
                            {
                                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.运费错误, "输入快递错误，快递必须为0.01至999,999元");
                            }

                            if ((spItem.Shipems < (decimal)0.01) || (spItem.Shipems > (decimal)999999))
                            {
                                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.运费错误, "输入EMS错误，EMS必须为0.01至999,999元");
                            }
                        }
                        else
                        {
                            // With a template in use, the check runs only for items bound to a
                            // shop (Shopid above zero). The template id must then be positive and
                            // must resolve through ShopData.GetShopShipById; either failure adds
                            // the same message.
                            if (spItem.Shopid > 0)
                            {
                                if (spItem.Shiptplid <= 0)
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.运费模板错误, "请选择运费模板");
                                }
                                else
                                {
                                    Sys_shopShip ship = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopShipById(spItem.Shiptplid);
                                    if (ship == null)
                                    {
                                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.运费模板错误, "请选择运费模板");
                                    }

                                }
                            }
                        }
                    }
                }
            }
            else
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.运费类型错误, "请选择运费类型");
            }
        }

        /// <summary>
        /// 检查商品库存信息和商品属性的库存信息
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void ValidatorStock(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // The sell-property rows are walked once to sum quantities and track the lowest and
            // highest price. The first row with empty Sellproinfos, a price outside 0.01 to
            // 100000000, or a bad barcode adds one message and returns. In that case the totals
            // and item-price checks below are skipped for the item.
            IList<Sp_sellProperty> spItemSaleProList = _itemValidCheckDao.GetItemSellProperties(spItem.Id);
            // Starting at decimal.MaxValue and zero lets the first row set both bounds. For row
            // prices 10 and 20, the item price must lie within 10 to 20 inclusive.
            decimal itemMinPrice = decimal.MaxValue;
            decimal itemMaxPrice = 0M;
            if (spItemSaleProList != null && spItemSaleProList.Count > 0)
            {
                decimal spSalepropertyNumTotal = 0;
                foreach (Sp_sellProperty saleProperty in spItemSaleProList)
                {
                    if (string.IsNullOrEmpty(saleProperty.Sellproinfos))
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.库存配置错误, "库存配置设置错误");
                        return;
                    }

                    spSalepropertyNumTotal = spSalepropertyNumTotal + saleProperty.Nums;

                    if (saleProperty.Price < (decimal)0.01 || saleProperty.Price > (decimal)100000000)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.价格错误, "输入价格错误，价格必须是0至100000000元");
                        return;
                    }

                    if (saleProperty.Price < itemMinPrice)
                    {
                        itemMinPrice = saleProperty.Price;
                    }

                    if (saleProperty.Price > itemMaxPrice)
                    {
                        itemMaxPrice = saleProperty.Price;
                    }
                    if (!string.IsNullOrEmpty(saleProperty.Barcode))
                    {
                        // A row barcode passes when its length is 8, 12 or 13 and the value
                        // converted by DataConvert.ToLong is zero or above.
                        if (!((saleProperty.Barcode.Length == 8 || saleProperty.Barcode.Length == 12 || saleProperty.Barcode.Length == 13) && DataConvert.ToLong(saleProperty.Barcode) >= 0))
                        {
                            validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.条形码错误, "输入销售属性条形码错误，只能是8，12或13位数字");
                            return;
                        }
                    }
                }

                // The summed row quantity must lie within 0 to 999999 and must equal the item's
                // Nums, and both messages can appear together. For example, rows of 3 and 4
                // against an item Nums of 8 give only the mismatch message.
                if (spSalepropertyNumTotal < 0 || spSalepropertyNumTotal > 999999)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.数量错误, "输入数量错误，数量必须是0至999999之间");
                }

                //检测商品的数量信息和销售属性的数量信息
                if (spSalepropertyNumTotal != spItem.Nums)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.数量错误, "销售属性数量之和与商品总数量不一致，请修改一下销售属性数量(修改后会自动计算总数量)");
                }

                // The bounds are printed with the format '#,#.00#'. So 1234.5 shows as 1,234.50, a
                // third decimal such as 1.125 is kept, and a negative value appears in
                // parentheses.
                if (spItem.Price < itemMinPrice || spItem.Price > itemMaxPrice)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.价格错误, string.Format("商品价格必须在{0}于{1}之间", itemMinPrice.ToString("#,#.00#;(#,#.00#)"), itemMaxPrice.ToString("#,#.00#;(#,#.00#)")));
                }



                if (itemMaxPrice <= 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.价格错误, "销售属性价格必须有一项需要大于零");
                }
            }
            else
            {
                // Without sell properties, the item's own price must be above 0 and at most
                // 100000000. A zero or negative quantity is rejected only when State is 1, while
                // any quantity above 999999 is rejected whatever the state.
                if (spItem.Price <= 0 || spItem.Price > 100000000)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.价格错误, "输入价格错误，价格必须是0至100,000,000元");
                }

                if ((spItem.Nums <= 0 && spItem.State == 1) || spItem.Nums > 999999)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.数量错误, "输入数量错误，数量必须是0至999999之间");
                }
            }
        }

        /// <summary>
        /// 验证食品安全
        /// </summary>
        /// <param name="item"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void ValidatorFoodSecurity(Sp_item item, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Food-safety fields are required only for categories that match a configured list.
            // The method returns with no messages when there is no category record, no
            // AppConfig/Taobao/FoodSecuritySort value, or no non-empty entries after splitting
            // that value on commas.
            Sp_sysSort sysSortData = _itemValidCheckDao.GetItemSysSort(item.Id);
            if (sysSortData == null)
            {
                return;
            }

            //后台设置的类目
            string strSort = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "FoodSecuritySort", string.Empty);
            if (string.IsNullOrEmpty(strSort))
            {
                return;
            }

            string[] strArray = strSort.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (strArray == null || strArray.Length <= 0)
            {
                return;
            }


            bool flag = false;
            // Matching is a substring test on the category path followed directly by its name. An
            // entry "X" therefore matches any category whose path or name contains X, and the
            // first match is enough.
            string sortmessage = sysSortData.Syssortpath + sysSortData.Syssortname;
            for (int i = 0; i < strArray.Length; i++)
            {
                if (sortmessage.Contains(strArray[i]))
                {
                    flag = true;
                    break;
                }

            }
            if (!flag)
            {
                return;
            }

            // A missing food-safety record yields exactly one message. Otherwise each empty text
            // field adds its own message, so several can appear at once.
            Sp_foodSecurity foodSecurity = _itemValidCheckDao.GetItemFoodSecurity(item.Id);
            if (foodSecurity == null)////没有合格证属性
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "请填写食品安全中信息");
            }
            else
            {
                if (string.IsNullOrEmpty(foodSecurity.Factory))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,厂名不能为空");
                }

                if (string.IsNullOrEmpty(foodSecurity.Factorysite))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,厂址不能为空");
                }
                if (string.IsNullOrEmpty(foodSecurity.Supplier))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,供应商不能为空");
                }

                if (string.IsNullOrEmpty(foodSecurity.Mix))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,配料表不能为空");
                }
                if (string.IsNullOrEmpty(foodSecurity.Foodadditive))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,食品添加剂不能为空");
                }
                if (string.IsNullOrEmpty(foodSecurity.Period))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,保质期不能为空");
                }
                else
                {
                    // A Period that is present must convert through DataConvert.ToInt to a value
                    // above zero, so "0" or "-3" is rejected.
                    if (DataConvert.ToInt(foodSecurity.Period) <= 0)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,保质期应为大于0的整数");
                    }

                }
                if (string.IsNullOrEmpty(foodSecurity.Contact))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,联系方式不能为空");
                }
                DateTime productdatestart = foodSecurity.Productdatestart;
                DateTime productdateend = foodSecurity.Productdateend;
                DateTime stockdatestart = foodSecurity.Stockdatestart;
                DateTime stockdateend = foodSecurity.Stockdateend;
                // The value that DataConvert gives for null serves as the 'not set' marker. If any
                // of the four dates equals it, one message is added and the ordering checks are
                // skipped.
                DateTime defaultTime = DataConvert.ToDateTime(null);

                if (productdatestart.Equals(defaultTime) || productdateend.Equals(defaultTime)
                    || stockdatestart.Equals(defaultTime) || stockdateend.Equals(defaultTime))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,生产日期或进货日期不能为空");
                    return;
                }
                else
                {
                    // The four ordering rules are independent of each other: production start not
                    // after production end, stock start not after stock end, stock start not
                    // before production start, and stock end not before production end. Equal
                    // dates pass because only strict comparisons fail.
                    if (DateTime.Compare(productdatestart, productdateend) > 0)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,生产开始日期大于生产开始日期");
                    }
                    if (DateTime.Compare(stockdatestart, stockdateend) > 0)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,进货开始日期大于进货结束日期");
                    }
                    if (DateTime.Compare(stockdatestart, productdatestart) < 0)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,进货开始日期要在生产日期之后");
                    }
                    if (DateTime.Compare(stockdateend, productdateend) < 0)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.食品安全错误, "食品安全中,进货结束日期，要在生产日期之后");
                    }
                }

            }


        }

        /// <summary>
        /// 验证商品描述
        /// </summary>
        /// <param name="spItem">商品描述对应的商品</param>
        /// <param name="validatorTaoBaoMsg">验证消息容器</param>
        public void ValidatorContent(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // A null record, null content or whitespace-only content counts as one error. Any img
            // tag in the HTML makes the description pass without a text-length check.
            Sp_itemContent itemContent = _itemValidCheckDao.GetItemContent(spItem.Id);
            if (itemContent == null || string.IsNullOrEmpty(itemContent.Content) || string.IsNullOrEmpty(itemContent.Content.Trim()))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品描述错误, "商品描述不能为空");
            }
            else
            {
                string textContents = "";
                // The third alternative, '<img(.|\s)*>', also matches a tag whose attributes span
                // line breaks, since '.' alone does not match a newline.
                MatchCollection matches = Regex.Matches(itemContent.Content, @"(\<img[^\>]+\>)|(\<IMG[^\>]+\>)|(<img(.|\s)*>)", RegexOptions.IgnoreCase);
                int matchesCount = matches.Count;
                if (matchesCount > 0)
                {
                    return;
                }
                // Validator.ConvertToText turns the HTML into plain text, and the length checks
                // below measure that text after Trim.
                textContents = Validator.ConvertToText(itemContent.Content);
                if (string.IsNullOrEmpty(textContents.Trim()))
                {
                    matches = Regex.Matches(itemContent.Content, @"(\<img[^\>]+\>)|(\<IMG[^\>]+\>)|(<img(.|\s)*>)", RegexOptions.IgnoreCase);
                    matchesCount = matches.Count;
                    if (matchesCount > 0)
                    {
                        return;
                    }
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品描述错误, "商品描述不能为空");
                }
                else
                {
                    // The limits count bytes in Encoding.Default, which depends on the system code
                    // page, so the same text can count differently on different machines. With two
                    // bytes per character, two characters give 4 bytes and fail, while three give
                    // 6 and pass.
                    if (Encoding.Default.GetByteCount(textContents.Trim()) < 5)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品描述错误, "商品描述不能少于5个字节");
                    }
                    else if (Encoding.Default.GetByteCount(textContents.Trim()) > 25000)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品描述错误, "商品描述不能多于25000个字节");
                    }
                }
            }

        }
        /// <summary>
        /// 验证商品主图
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        public void ValidatorMainPicture(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Pictures are keyed by Picindex, and the first record for each index wins. An empty
            // Localpath falls back to Url before the application directory is prepended, so a
            // remote URL becomes 'dir\http...' and is later recognised by its 'http' substring.
            Dictionary<int, string> imgDictionary = new Dictionary<int, string>();
            IList<Sp_pictures> picList = _itemValidCheckDao.GetItemPictures(spItem.Id);
            foreach (Sp_pictures pic in picList)
            {
                if (string.IsNullOrEmpty(pic.Localpath))
                {
                    pic.Localpath = pic.Url;
                }
                int index = pic.Picindex;
                if (!imgDictionary.ContainsKey(index))
                {
                    imgDictionary.Add(index, Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "\\" + pic.Localpath);
                }
            }

            // An item with no pictures gets a single message and no per-picture checks.
            if (imgDictionary == null || imgDictionary.Count <= 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品图片错误, "图片不能为空");
            }
            else
            {
                int item = 0;
                string strPath = string.Empty;
                StringBuilder sbNoPath = new StringBuilder();
                StringBuilder sbFormatError = new StringBuilder();
                StringBuilder sbLargerError = new StringBuilder();
                StringBuilder sbLargerErrorFirst = new StringBuilder();
                string strImgSizeError = string.Empty;

                // Indexes are zero-based in storage and one-based in messages, so Picindex 0 is
                // reported as picture 1. A path containing 'http' skips both the existence and
                // size checks. Any other path must exist on disk before its size is checked.
                foreach (KeyValuePair<int, string> kv in imgDictionary)
                {
                    item = kv.Key;
                    strPath = kv.Value;
                    // The extension test ignores case. It matches jpg, bmp, gif or png
                    // anywhere followed by at least one character before the extension.
                    if (!regex.IsMatch(strPath))
                    {
                        sbFormatError.Append("," + (item + 1).ToString());
                    }
                    if (!File.Exists(strPath) && strPath.IndexOf("http") < 0)
                    {
                        sbNoPath.Append("," + (item + 1).ToString());
                    }
                    else
                    {
                        // ImgSizeValidate receives the one-based number, so picture 1 gets its own
                        // size limit. Its failure is also recorded separately from the failures of
                        // the other pictures.
                        if (!(strPath.IndexOf("http") >= 0 || ImgSizeValidate(strPath, item + 1)))
                        {
                            if (item + 1 <= 1)
                            {
                                sbLargerErrorFirst.Append("1");
                            }
                            else
                            {
                                sbLargerError.Append("," + (item + 1).ToString());
                            }
                        }
                    }
                }
                // Only one category of error is reported, in this order: format, missing file,
                // first-picture size, then other sizes. Numbers are collected as ',2,3' and
                // trimmed of commas, so the message lists pictures 2,3.
                if (sbFormatError.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品图片错误, "第" + sbFormatError.ToString().Trim(new char[] { ',' }) + "张图片格式不是jpg、gif、png或者zip格式");
                }
                else if (sbNoPath.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品图片错误, "第" + sbNoPath.ToString().Trim(new char[] { ',' }) + "张图片不存在");
                }
                else if (sbLargerErrorFirst.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品图片错误, "第1张图片大小不能超过800KB");
                }
                else if (sbLargerError.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品图片错误, "第" + sbLargerError.ToString().Trim(new char[] { ',' }) + "张图片大小不能超过1MB");
                }


            }
        }
        /// <summary>
        /// 获取类目对应商品属性
        /// </summary>
        /// <param name="itemId"></param>
        private IDictionary<string, Field> getXML(int itemId)
        {

            // Builds the schema request from the item's product id and the category key found
            // through ProductData.GetSortById, converted to a long. The request has IsvInit set to
            // true and is sent under the item's Shopid.
            TmallItemAddSchemaGetRequest schemaGetRq = new TmallItemAddSchemaGetRequest();
            Sp_item item = _itemValidCheckDao.GetItem(itemId);
            Sp_sysSort sysSortEntity = _itemValidCheckDao.GetItemSysSort(itemId);
            if (item == null || sysSortEntity == null)
            {
                return null;
            }
            string strPartner = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetSortById(sysSortEntity.Syssortid).Keys;
            schemaGetRq.CategoryId = (long?)DataConvert.ToLong(strPartner);
            schemaGetRq.ProductId = item.Productid;
            schemaGetRq.IsvInit = true;
            TmallItemAddSchemaGetResponse schemaGetRsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.TmallItemAddSchemaGet(schemaGetRq, item.Shopid);
            string schemaGetContext = schemaGetRsp.AddItemResult;
            if (string.IsNullOrEmpty(schemaGetContext))
            {
                return null;
            }
            else
            {
                XmlDocument doc = new XmlDocument();
                // Clearing XmlResolver stops the parser from fetching external DTDs or entities
                // referenced by the response.
                doc.XmlResolver = null;
                doc.LoadXml(schemaGetContext);
                // SchemaReader.ReadXmlForMap turns the schema XML into the field map. Every check
                // here looks fields up in it by keys such as title, quantity or darwin_sku.
                IDictionary<string, Field> addProductIdField = SchemaReader.ReadXmlForMap(doc.InnerXml);
                return addProductIdField;
            }
        }
        /// <summary>
        /// Input框型属性检查
        /// </summary>
        /// <param name="field">检查是否正确</param>
        /// <param name="sourceStr">检查数据</param>
        /// <param name="validatorTaoBaoMsg">提示存储</param>
        private void CheckInputField(Field field, string sourceStr, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Applies the schema rules of an Input field to one value. Callers pass only fields
            // whose Type is Input. Rules are looked up by name and applied independently, so one
            // value can collect several messages.
            InputField inputField = field as InputField;
            Rule requiredRule = inputField.GetRuleByName("requiredRule");
            if (requiredRule != null)
            {
                try
                {
                    // A requiredRule whose value cannot be converted is ignored, because any
                    // exception here is swallowed. When the rule makes the field required, only
                    // null or empty text fails, so a single space passes.
                    bool IsRequired = DataConvert.ToBoolean(requiredRule.Value);
                    if (IsRequired)
                    {
                        if (string.IsNullOrEmpty(sourceStr))
                        {
                            validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品检查错误, "商品必填项不能为空");
                        }
                    }
                }
                catch
                {
                }
            }
            Rule regexRule = inputField.GetRuleByName("regexRule");
            if (regexRule != null)
            {
                // A null value is tested as empty text. Regex.IsMatch succeeds on a partial match
                // unless the schema pattern itself is anchored.
                if (!Regex.IsMatch(sourceStr ?? string.Empty, regexRule.Value))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品检查错误, inputField.Name + "不符合规范");
                }
            }
            if (inputField == null)
            {
                return;
            }
            Rule minLengthRule = inputField.GetRuleByName("minLengthRule");
            Rule maxLengthRule = inputField.GetRuleByName("maxLengthRule");
            // Length bounds apply only when minLengthRule exists, so a maxLengthRule on its own
            // has no effect; a missing maximum is taken as int.MaxValue. Without ExProperty
            // "include" a bound is exclusive and is moved by one. For example, an exclusive min of
            // 2 and an inclusive max of 10 accept lengths 3 to 10, and the message then quotes 3
            // and 10.
            if (minLengthRule != null)
            {
                int minLength = DataConvert.ToInt(minLengthRule.Value);
                int maxLength = maxLengthRule != null ? DataConvert.ToInt(maxLengthRule.Value) : int.MaxValue;
                if (minLengthRule.ExProperty != "include")
                {
                    minLength = minLength + 1;
                }
                if (maxLengthRule != null && maxLengthRule.ExProperty != "include")
                {
                    maxLength = maxLength - 1;
                }
                if (sourceStr.Length < minLength)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品检查错误, inputField.Name + "必须是" + minLength + "到" + maxLength + "之间");
                }
                else if (sourceStr.Length > maxLength)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品检查错误, inputField.Name + "必须是" + minLength + "到" + maxLength + "之间");
                }
            }

            Rule minValueRule = inputField.GetRuleByName("minValueRule");
            Rule maxValueRule = inputField.GetRuleByName("maxValueRule");
            if (minValueRule != null)
            {
                double minValue = DataConvert.ToDouble(minValueRule.Value);
                double maxValue = DataConvert.ToDouble(maxValueRule.Value);
                double dataValue = DataConvert.ToDouble(sourceStr);
                if (minValueRule.ExProperty != "include" && maxValueRule.ExProperty != "include")
                {
                    if (dataValue <= minValue || dataValue >= maxValue)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品检查错误, inputField.Name + "必须是" + minValue + "到" + maxValue + "之间");
                    }
                }
                else if (minValueRule.ExProperty == "include" && maxValueRule.ExProperty != "include")
                {
                    if (dataValue < minValue || dataValue >= maxValue)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品检查错误, inputField.Name + "必须是" + minValue + "到" + maxValue + "之间");
                    }
                }
                else if (minValueRule.ExProperty != "include" && maxValueRule.ExProperty == "include")
                {
                    if (dataValue <= minValue || dataValue > maxValue)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品检查错误, inputField.Name + "必须是" + minValue + "到" + maxValue + "之间");
                    }
                }
                else
                {
                    if (dataValue < minValue || dataValue > maxValue)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品检查错误, inputField.Name + "必须是" + minValue + "到" + maxValue + "之间");
                    }
                }


            }
        }
        /// <summary>
        /// CheckBox属性检查
        /// </summary>
        /// <param name="field">检查是否正确</param>
        /// <param name="sourceStr">检查数据</param>
        /// <param name="validatorTaoBaoMsg">提示存储</param>
        private void CheckSingleCheckField(Field field, string sourceStr, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // For a SingleCheck field only the requiredRule is enforced, and a rule value that
            // cannot be converted is ignored. The value itself is not compared with the field's
            // options.
            SingleCheckField singleCheckField = field as SingleCheckField;
            Rule requiredRule = singleCheckField.GetRuleByName("requiredRule");
            if (requiredRule != null)
            {
                try
                {
                    bool IsRequired = DataConvert.ToBoolean(requiredRule.Value);
                    if (IsRequired)
                    {
                        if (string.IsNullOrEmpty(sourceStr))
                        {
                            validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品检查错误, "商品必填项不能为空");
                        }
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        /// <param name="prdName"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSpName(string prdName, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            // Each schema-driven check follows this pattern: no field under the key means no
            // check, an Input field goes through CheckInputField, a SingleCheck field goes through
            // CheckSingleCheckField, and any other field type is left unchecked. Here the key is
            // title and the value is the item name.
            if (addProductIdField.Keys.Contains("title"))
            {
                if (addProductIdField["title"].Type == FieldTypeEnum.Input)
                {
                    CheckInputField(addProductIdField["title"], prdName, validatorTaoBaoMsg);
                }
                else if (addProductIdField["title"].Type == FieldTypeEnum.SingleCheck)
                {
                    CheckSingleCheckField(addProductIdField["title"], prdName, validatorTaoBaoMsg);
                }
                return;
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// 检测商品的短标题
        /// </summary>
        /// <param name="shortTitle">商品短标题</param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSpShortTitle(string shortTitle, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            // The short title is checked against the short_title field in the same way as the
            // name.
            if (addProductIdField.Keys.Contains("short_title"))
            {
                if (addProductIdField["short_title"].Type == FieldTypeEnum.Input)
                {
                    CheckInputField(addProductIdField["short_title"], shortTitle, validatorTaoBaoMsg);
                }
                else if (addProductIdField["short_title"].Type == FieldTypeEnum.SingleCheck)
                {
                    CheckSingleCheckField(addProductIdField["short_title"], shortTitle, validatorTaoBaoMsg);
                }
            }
        }
        /// <summary>
        /// 检测商品的卖点（宝贝卖点）不能是空值
        /// </summary>
        /// <param name="strPoint">卖点</param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSellPoint(string strPoint, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            // The sell point is checked against the rules of the sell_point field when the schema
            // has one.
            if (addProductIdField.Keys.Contains("sell_point"))
            {
                if (addProductIdField.Keys.Contains("sell_point"))
                {
                    if (addProductIdField["sell_point"].Type == FieldTypeEnum.Input)
                    {
                        CheckInputField(addProductIdField["sell_point"], strPoint, validatorTaoBaoMsg);
                    }
                    else if (addProductIdField["sell_point"].Type == FieldTypeEnum.SingleCheck)
                    {
                        CheckSingleCheckField(addProductIdField["sell_point"], strPoint, validatorTaoBaoMsg);
                    }
                }

            }
        }

        /// <summary>
        /// 是否立即上架，天猫没有这个字段，得转换
        /// </summary>
        /// <param name="spOnSell"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSpOnSell(string spOnSell, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            // The raw Onsell string, for example "1", is checked as stored against the rules of
            // the item_status field.
            if (addProductIdField.Keys.Contains("item_status"))
            {
                if (addProductIdField["item_status"].Type == FieldTypeEnum.Input)
                {
                    CheckInputField(addProductIdField["item_status"], spOnSell, validatorTaoBaoMsg);
                }
                else if (addProductIdField["item_status"].Type == FieldTypeEnum.SingleCheck)
                {
                    CheckSingleCheckField(addProductIdField["item_status"], spOnSell, validatorTaoBaoMsg);
                }
            }
        }

        /// <summary>
        /// 检测商品的出售渠道
        /// </summary>
        /// <param name="spSellType">出售渠道</param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSpSellType(string spSellType, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            // Schemas without item_type are not checked.
            if (!addProductIdField.ContainsKey("item_type"))
            {
                return;
            }
            if (addProductIdField["item_type"].Type == FieldTypeEnum.Input)
            {
                CheckInputField(addProductIdField["item_type"], spSellType, validatorTaoBaoMsg);
            }
            else if (addProductIdField["item_type"].Type == FieldTypeEnum.SingleCheck)
            {
                CheckSingleCheckField(addProductIdField["item_type"], spSellType, validatorTaoBaoMsg);
            }
        }

        /// <summary>
        /// 检查商品是否为二手
        /// </summary>
        /// <param name="prdNeworOld"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSpNeworOld(string prdNeworOld, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            if (addProductIdField.Keys.Contains("stuff_status"))
            {
                // The stored Neworold value is checked as it is against the stuff_status field.
                if (addProductIdField["stuff_status"].Type == FieldTypeEnum.Input)
                {
                    CheckInputField(addProductIdField["stuff_status"], prdNeworOld, validatorTaoBaoMsg);
                }
                else if (addProductIdField["stuff_status"].Type == FieldTypeEnum.SingleCheck)
                {
                    CheckSingleCheckField(addProductIdField["stuff_status"], prdNeworOld, validatorTaoBaoMsg);
                }
            }

        }

        /// <summary>
        /// 检查商品淘金币的数量
        /// </summary>
        /// <param name="auction_point"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckAuctionPoint(string auction_point, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            if (addProductIdField.Keys.Contains("auction_point"))
            {
                // Receives the divided string built in ValidatorBaseInfo, so a stored 5 is checked
                // as "0.5" against the auction_point bounds.
                if (addProductIdField["auction_point"].Type == FieldTypeEnum.Input)
                {
                    CheckInputField(addProductIdField["auction_point"], auction_point, validatorTaoBaoMsg);
                }
                else if (addProductIdField["auction_point"].Type == FieldTypeEnum.SingleCheck)
                {
                    CheckSingleCheckField(addProductIdField["auction_point"], auction_point, validatorTaoBaoMsg);
                }
            }
        }

        /// <summary>
        /// 检查商品的总数量信息
        /// </summary>
        /// <param name="quantity"></param>
        /// <param name="validatorTaoBaoMsg"></param>

        private void CheckSpItemNums(string quantity, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            if (addProductIdField.Keys.Contains("quantity"))
            {
                // Nums arrives in its ToString form, so a schema regexRule or value bound sees
                // plain number text such as "100".
                if (addProductIdField["quantity"].Type == FieldTypeEnum.Input)
                {
                    CheckInputField(addProductIdField["quantity"], quantity, validatorTaoBaoMsg);
                }
                else if (addProductIdField["quantity"].Type == FieldTypeEnum.SingleCheck)
                {
                    CheckSingleCheckField(addProductIdField["quantity"], quantity, validatorTaoBaoMsg);
                }
            }
        }

        /// <summary>
        /// 检查省份
        /// </summary>
        /// <param name="spProvice"></param>
        /// <param name="validatorTaoBaoMsg"></param>

        private void CheckSpProvice(string spProvice, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Only presence is checked here, so any non-empty province text passes.
            if (string.IsNullOrEmpty(spProvice))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.省份错误, "请选择所在省份");
            }
        }

        /// <summary>
        /// 检查市
        /// </summary>
        /// <param name="spCity"></param>
        /// <param name="validatorTaoBaoMsg"></param>

        private void CheckSpCity(string spCity, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(spCity))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.城市错误, "请选择所在城市");
            }
        }

        /// <summary>
        /// 检查商品是否有保修
        /// </summary>
        /// <param name="warranty"></param>
        /// <param name="validatorTaoBaoMsg"></param>

        private void CheckHasWarranty(string warranty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            if (addProductIdField.Keys.Contains("has_warranty"))
            {
                // Repairname is checked against the rules of the has_warranty field when the
                // schema has one.
                if (addProductIdField["has_warranty"].Type == FieldTypeEnum.Input)
                {
                    CheckInputField(addProductIdField["has_warranty"], warranty, validatorTaoBaoMsg);
                }
                else if (addProductIdField["has_warranty"].Type == FieldTypeEnum.SingleCheck)
                {
                    CheckSingleCheckField(addProductIdField["has_warranty"], warranty, validatorTaoBaoMsg);
                }
            }
        }
        /// <summary>
        /// 检查商品的有效期

        /// </summary>
        /// <param name="validatorTaoBaoMsg">validatorTaoBaoMsg</param>
        private void CheckSpValidDate(string spValidDate, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            if (addProductIdField.Keys.Contains("valid_thru"))
            { if (addProductIdField["valid_thru"].Type == FieldTypeEnum.Input)
                {
                    CheckInputField(addProductIdField["valid_thru"], spValidDate, validatorTaoBaoMsg);
                }
                else if (addProductIdField["valid_thru"].Type == FieldTypeEnum.SingleCheck)
                {
                    CheckSingleCheckField(addProductIdField["valid_thru"], spValidDate, validatorTaoBaoMsg);
                }
            }
        }

        /// <summary>
        /// The limit is 500 KB (512000 bytes) for picture 1 and 1 MB (1048576 bytes) for every
        /// later picture. A larger file is recompressed through ImageCompress.ChangeImage toward
        /// that limit and written back to the same path, so running the check can change the image
        /// on disk.
        /// </summary>
        private bool ImgSizeValidate(string path, int picIndex)
        {
            FileInfo file = new FileInfo(path);
            long fileSize;
            if (picIndex > 1)
            {
                fileSize = 1 * 1024 * 1024;
            }
            else
            {
                fileSize = 500 * 1024;
            }
            if (file.Length > fileSize)
            {
                // The result is whatever ChangeImage reports. An exception is logged and leaves
                // the result false, and a failure of the logging itself is ignored, so this block
                // does not throw.
                bool result = false;
                try
                {

                    result = Renrafen.Tool.ComModule.Commom.ImageCompress.ChangeImage(path, fileSize, path);

                }
                catch (Exception ex)
                {
                    try
                    {
                        Renrafen.CommonUtil.Log.WriteLog(ex);
                    }
                    catch
                    { }
                }
                return result;
            }
            return true;
        }
    

        /// <summary>
        /// 加价幅度
        /// </summary>
        /// <param name="spPriceRise"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSpPriceRise(decimal spPriceRise, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // A price rise of zero or below is rejected. This check is reached only for auction
            // sell types.
            if (spPriceRise <= 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.拍卖编码错误, "加价幅度必须为大于0的整数");
            }
        }

        /// <summary>
        /// 限购件数
        /// </summary>
        /// <param name="spLimitNums"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSpLimitNums(int spLimitNums, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // A limit of zero pieces is allowed; only negative values fail.
            if (spLimitNums < 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.限购件数错误, "限购件数必须大于等于零");
            }
        }

        /// <summary>
        /// 天猫限制,第三方可以操作的上下架的时间必须是在当天10分钟,以及20天之内
        /// </summary>
        /// <param name="spOnSellDate"></param>
        /// <param name="spOnSellHour"></param>
        /// <param name="spOnSellMin"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSpOnSellTime(DateTime spOnSellDate, int spOnSellHour, int spOnSellMin, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            string message = string.Empty;

            // The stored date keeps only its year, month and day, and takes the hour and minute
            // from the separate fields. An hour outside 0-23 or a minute outside 0-59 makes the
            // DateTime constructor throw ArgumentOutOfRangeException.
            DateTime onSellDate = new DateTime(spOnSellDate.Year, spOnSellDate.Month, spOnSellDate.Day, spOnSellHour, spOnSellMin, 0);
            DateTime oldTime = DateTime.Now.AddDays(20);
            DateTime maxTime = DateTime.Now.AddMinutes(10);
            // The allowed window runs from ten minutes after now to twenty days after now. At
            // 09:00, for example, the earliest accepted time is 09:10 and the latest is 09:00
            // twenty days later.
            if (onSellDate < maxTime || onSellDate > oldTime)
            {
                message = "定时上架时间必须大于" + maxTime.ToString("yyyy-MM-dd HH:mm") + ",小于" + oldTime.ToString("yyyy-MM-dd");
            }

            validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.上架时间错误, message);
        }

        /// <summary>
        /// 商家编码
        /// </summary>
        /// <param name="spCode"></param>
        /// <param name="validatorTaoBaoMsg"></param>

        private void CheckSpCode(string spCode, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // The code is trimmed and measured in Encoding.Default bytes, and an empty code
            // passes. With two bytes per Chinese character, at most 15 such characters fit in the
            // 30-byte limit.
            if (!string.IsNullOrEmpty(spCode) && (Encoding.Default.GetByteCount(spCode.Trim()) > 30))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品编码错误, "商家编码最多可输入30个字节");
            }
        }



        #region 验证各个类型的属性

        /// <summary>
        /// 验证商品的属性
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void ValidatorBaseProperty(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, IDictionary<string, Field> addProductIdField)
        {
            // Works in three passes. First it collects required property fields from the schema
            // into dicChangshang and records in have whether a colour property's image subfield
            // carries a requiredRule. Then it walks the stored properties, recording in y the keys
            // of filled non-sale properties and checking colour images and size mappings for sale
            // properties. Last, unless the item has a SizeMappingTemplateId, each required key
            // must appear in y.
            Dictionary<string, Field> dicChangshang = new Dictionary<string, Field>();
            bool have = false;
            foreach (Field field in addProductIdField.Values)
            {
                // Only fields whose name contains an underscore take part. The text after the last
                // underscore is treated as a property key when it converts to a positive integer,
                // so a name ending in '_1627207' gives '1627207'.
                if (field.Name.IndexOf("_") >= 0)
                {

                    bool flag = false;
                    string strKey = "";
                    string strKeyName = "";

                    strKey = field.Name.Substring(field.Name.LastIndexOf("_") + 1);
                    if (DataConvert.ToInt(strKey) > 0)
                    {
                        // The category's property table is fetched once for each such field and
                        // filtered on its keys column. The Name of the first matching row decides
                        // whether this is a colour property, by testing whether it contains the
                        // colour character.
                        DataTable skuPro = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyDtBySortId(spItem.Syssortid);
                        if (skuPro.Rows.Count > 0)
                        {
                            DataRow[] selectPropertyDr = skuPro.Select("keys = '" + strKey + "'");
                            if (selectPropertyDr.Length > 0)
                            {
                                strKeyName = selectPropertyDr[0]["Name"].ToString();
                            }
                        }
                    }
                    if (strKeyName.IndexOf("颜") >= 0)
                    {
                        // For a colour MultiComplex field, have is set by any subfield whose name
                        // contains prop_image after its first character and that lists a
                        // requiredRule, whatever that rule's value is.
                        if (field.Type == FieldTypeEnum.MultiComplex)
                        {
                            MultiComplexField complex = field as MultiComplexField;
                            List<Field> fieldList = complex.GetFieldList();
                            foreach (Field fi in fieldList)
                            {
                                if (fi.Name.IndexOf("prop_image") > 0)
                                {
                                    List<Rule> ruleList = fi.GetRules();
                                    foreach (Rule ru in ruleList)
                                    {

                                        if (ru.Name == "requiredRule")
                                        {
                                            have = true;
                                        }
                                    }
                                }
                                continue;
                            }
                        }
                    }
                    // The field's own requiredRule decides whether it is required. If several are
                    // listed, the converted value of the last one wins.
                    List<Rule> rules = field.GetRules();
                    foreach (Rule r in rules)
                    {
                        if (r.Name == "requiredRule")
                        {
                            flag = DataConvert.ToBoolean(r.Value);
                        }
                    }
                    if (flag)
                    {
                        string key = string.Empty;

                        // in_prop_ is tested first because it also contains prop_, and stripping
                        // prop_ from 'in_prop_20000' would leave 'in_20000'. Replace removes every
                        // occurrence, not only a prefix. Ids with neither marker are not recorded.
                        if (field.Id.Contains("in_prop_"))
                        {
                            key = field.Id.Replace("in_prop_", "");
                        }
                        else if (field.Id.Contains("prop_"))
                        {
                            key = field.Id.Replace("prop_", "");
                        }
                        if (!string.IsNullOrEmpty(key))
                        {
                            dicChangshang.Add(key, field);
                        }
                    }

                }
            }
            // Properties with a null Value are skipped. A non-sale property contributes the text
            // before its first colon, so "20000:3275069" records "20000", while a value without a
            // colon records nothing.
            IList<Sp_property> spPropertyList = _itemValidCheckDao.GetItemProperties(spItem.Id);
            List<string> y = new List<string>();
            foreach (Sp_property spProperty in spPropertyList)
            {
                if (spProperty.Value == null)
                {
                    continue;
                }
                if (spProperty.Issellpro == 0)//如果不是销售属性
                {
                    string key = "";
                    if (spProperty.Value.IndexOf(":") >= 0)
                        key = spProperty.Value.Substring(0, spProperty.Value.IndexOf(":"));
                    if (!string.IsNullOrEmpty(key))
                    {
                        y.Add(key);
                    }
                }
                else
                {
                    // For non-Darwin schemas, sale properties are split by name: colour ones need
                    // a PicUrl when have is set, and the others go to the size-mapping check. A
                    // value without a colon is skipped on that path. For Darwin schemas, every
                    // sale property goes to the size-mapping check.
                    if (!isDarwin)
                    {

                        string strKey = "";
                        string strKeyName = "";
                        if (spProperty.Value.IndexOf(":") < 0)
                        {
                            continue;
                        }
                        strKey = spProperty.Value.Substring(0, spProperty.Value.IndexOf(":"));
                        if (DataConvert.ToInt(strKey) > 0)
                        {
                            DataTable skuPro = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyDtBySortId(spItem.Syssortid);
                            if (skuPro.Rows.Count > 0)
                            {
                                DataRow[] selectPropertyDr = skuPro.Select("keys = '" + strKey + "'");
                                if (selectPropertyDr.Length > 0)
                                {
                                    strKeyName = selectPropertyDr[0]["Name"].ToString();
                                }
                            }
                        }
                        if (strKeyName.IndexOf("颜") >= 0)
                        {
                            if (have)
                            {
                                if (string.IsNullOrEmpty(spProperty.PicUrl))
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品编码错误, "颜色图片不能为空");
                                    // break ends the walk over all stored properties. So at most
                                    // one colour-image or size-mapping message is added, and
                                    // non-sale keys later in the list are not recorded in y.
                                    break;
                                }
                            }

                        }
                        else
                        {
                            if (HasEmptySizeMapping(spProperty, validatorTaoBaoMsg))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        //如果有扩展尺码，还要验证尺码扩展
                        if (HasEmptySizeMapping(spProperty, validatorTaoBaoMsg))
                        {
                            break;
                        }
                    }
                }

            }
            // With a SizeMappingTemplateId set, the required-key check is skipped entirely.
            // Otherwise the first required key absent from y adds one message and ends the loop.
            foreach (string str in dicChangshang.Keys)
            {
                if (string.IsNullOrEmpty(spItem.SizeMappingTemplateId))
                {
                    if (!y.Contains(str))
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品编码错误, "商品属性必填项不能为空");
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// 扩展了尺码时检查销售属性的尺码扩展是否为空
        /// </summary>
        /// <param name="spProperty"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        /// <returns>有为空的尺码扩展时返回true</returns>
        private bool HasEmptySizeMapping(Sp_property spProperty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Runs only when the schema has a size-extension field and the property has a
            // SizeMapping. Entries are separated by ';' and split on ':', and an entry with
            // exactly three parts and an empty third part fails. For example, "1:S:" fails,
            // "1:S:36" passes, and "1:S" is ignored because it has only two parts.
            if (!_isExtends || string.IsNullOrEmpty(spProperty.SizeMapping))
            {
                return false;
            }
            string[] sizeMappings = spProperty.SizeMapping.Split(';');
            foreach (string sizeMapping in sizeMappings)
            {
                string[] parts = sizeMapping.Split(':');
                if (parts.Length == 3 && parts[2].Length == 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品编码错误, "尺码扩展不能为空");
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// 检查选项属性
        /// </summary>
        /// <param name="spPropertyList"></param>
        /// <param name="currentProperty"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void ValidatorCheckboxProperty(IList<Sp_property> spPropertyList, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            Dictionary<string, Sys_sysPropertyValue> dicPropertyValue = new Dictionary<string, Sys_sysPropertyValue>();
            IList<Sys_sysPropertyValue> valueList = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);
            if (valueList != null)
            {
                foreach (Sys_sysPropertyValue value in valueList)
                {
                    if (!string.IsNullOrEmpty(value.Value))
                    {
                        if (dicPropertyValue.ContainsKey(value.Value))
                        {
                            dicPropertyValue.Remove(value.Value);
                        }
                        dicPropertyValue.Add(value.Value, value);
                    }
                }
            }

            foreach (Sp_property spProperty in spPropertyList)
            {
                if (spProperty.Value.Contains(":-100"))
                {
                    continue;
                }

                if (!dicPropertyValue.ContainsKey(spProperty.Value))
                {
                    if (currentProperty.Issellpro)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.销售属性检查错误, "请填写销售属性" + currentProperty.Name);
                    }
                    else
                    {
                         validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品属性检查错误, "请填写属性" + currentProperty.Name);
                    }
                    
                }
            }
        }

        /// <summary>
        /// 检查Input属性
        /// </summary>
        /// <param name="spProperty"></param>
        /// <param name="currentProperty"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void ValidatorInputProperty(Sp_property spProperty, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(spProperty.Value) || string.IsNullOrEmpty(spProperty.Value.Trim()))
            {
                if (currentProperty.Issellpro)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.销售属性检查错误, "请填写销售属性" + currentProperty.Name);
                }
                else
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品属性检查错误, "请填写属性" + currentProperty.Name);
                }
            }
        }

        /// <summary>
        /// 检查Select属性
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="spProperty"></param>
        /// <param name="currentProperty"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        /// <param name="sys_sysPropertyValue"></param>
        private void ValidatorSelectProperty(Sp_item spItem, Sp_property spProperty, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, out Sys_sysPropertyValue sys_sysPropertyValue)
        {
            sys_sysPropertyValue = null;

            IList<Sys_sysPropertyValue> valueList = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);
            if (valueList != null)
            {
                foreach (Sys_sysPropertyValue value in valueList)
                {
                    if (!string.IsNullOrEmpty(value.Value) && value.Value.Equals(spProperty.Value))
                    {
                        if (!string.IsNullOrEmpty(currentProperty.Name) && (currentProperty.Name.Equals("成色") || currentProperty.Name.Equals("宝贝成色")))
                        {
                            if (value.Value.IndexOf("全新") >= 0)
                            {
                                if (!string.IsNullOrEmpty(spItem.Neworold) && spItem.Neworold.Equals("6"))
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品属性检查错误, "二手商品,'" + currentProperty.Name + "'不能选全新");
                                }
                                else if (!string.IsNullOrEmpty(spItem.Neworold) && spItem.Neworold.Equals("8"))
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品属性检查错误, "闲置商品，'" + currentProperty.Name + "'不能选全新");
                                }
                            }
                        }
                        sys_sysPropertyValue = value;
                        return;
                    }
                }
            }

            if (currentProperty.Issellpro)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.销售属性检查错误, "请填写销售属性" + currentProperty.Name);
            }
            else
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.商品属性检查错误, "请填写属性" + currentProperty.Name);
            }
        }

        #endregion

        /// <summary>
        /// 淘宝商品检查服务接口
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string CheckItem(int itemId)
        {
            // Runs exactly the same validation as CheckItemTmall and returns the collected
            // messages as text through GetResultMessage.
            return CheckItemTmall(itemId).GetResultMessage();
        }
    }
}
