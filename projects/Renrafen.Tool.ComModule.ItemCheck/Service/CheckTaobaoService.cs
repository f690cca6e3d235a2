/*
 * Checks a stored product item against the listing rules for Taobao uploads and collects every
 * problem as a categorised message instead of stopping at the first one. CheckItemTaobao loads the
 * item through the injected DAO and refreshes four enum lookup dictionaries held in fields. It
 * then runs six validator groups in a fixed order, each appending to one shared ValidatorMessage,
 * and CheckItem turns that collector into one result string. Besides the DAO, the checks read
 * category, property and shop-shipping data from ProductData and ShopData, and category lists from
 * ConfigData. Picture checking has side effects: it may overwrite a picture's Localpath in memory
 * and can compress oversized image files in place.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using System.IO;

using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using Renrafen.Tool.ComModule.ItemCheck.ViewEntity;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.IService;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    /// <summary>
    /// 商品上传验证服务类
    /// </summary>
    public class CheckTaobaoService : CommonBaseService, ICheckTaobaoService, IItemCheckService
    {
        /// <summary>
        /// Used by the main-picture check on local paths. The pattern is not anchored at the end
        /// and is case-sensitive, so "a.jpg" and "a.jpgx" match while "a.JPG" does not.
        /// </summary>
        Regex regex = new Regex(@".+\.(jpg|bmp|gif|png)");
        /// <summary>
        /// These four lookups map stored enum values to their label text, and later checks test
        /// those labels with Contains. They stay null until CheckItemTaobao fills them and are
        /// overwritten on every call.
        /// </summary>
        private Dictionary<string, string> dictShipCoseType = null;
        private Dictionary<string, string> dictOnsell = null;
        private Dictionary<string, string> dictSyyfmb = null;
        private Dictionary<string, string> dictSellType = null;

        /// <summary>
        /// Source of every per-item row these checks read: the item itself, its properties, sell
        /// properties, category, content, pictures and food-safety record.
        /// </summary>
        IItemValidCheckDao _itemValidCheckDao = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CheckTaobaoService(IItemValidCheckDao itemValidCheckDao)
        {
            this._itemValidCheckDao = itemValidCheckDao;
            this.RegisterDao(this._itemValidCheckDao);
        }

        /// <summary>
        /// 验证商品
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public ValidatorMessage<ValidatorTaobaoEnum> CheckItemTaobao(int itemId)
        {
            // One collector is shared by every validator below. Each validator only appends, so
            // messages from all groups accumulate in the order the groups run.
            ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg = new ValidatorMessage<ValidatorTaobaoEnum>();

            SysEnumNameAndValue sneav = new SysEnumNameAndValue();

            // Reloaded on each call before any validator runs, because ValidatorBaseInfo and the
            // shipping check it calls read these fields. Calling the public ValidatorBaseInfo on
            // its own, before any CheckItemTaobao call, would find them null.
            dictShipCoseType = sneav.GetDicValueAndNameOfSysEnum(1, "yflx"); //运费类型
            dictOnsell = sneav.GetDicValueAndNameOfSysEnum(1, "sjsj");       //上架时间
            dictSyyfmb = sneav.GetDicValueAndNameOfSysEnum(1, "syyfmb");     //使用运费模板
            dictSellType = sneav.GetDicValueAndNameOfSysEnum(1, "cslx");     //出售类型

            string strConfigValue = string.Empty;

            Sp_item spItem = _itemValidCheckDao.GetItem(itemId);

            // An unknown id runs no checks and returns the collector with nothing added.
            if (spItem != null)
            {
                // Every group runs even when an earlier one has reported problems. Several groups
                // fetch the item's category from the DAO again on their own.
                ValidatorBaseInfo(spItem, validatorTaoBaoMsg);

                ValidatorFoodSecurity(spItem, validatorTaoBaoMsg);

                ValidatorContent(spItem, validatorTaoBaoMsg);

                ValidatorMainPicture(spItem, validatorTaoBaoMsg);

                ValidatorBaseProperty(spItem, validatorTaoBaoMsg);

                ValidatorStock(spItem, validatorTaoBaoMsg);           
            }
            return validatorTaoBaoMsg;
        }

        #region 商品信息验证

        /// <summary>
        /// 商品信息验证
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        public void ValidatorBaseInfo(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            CheckSpName(spItem.Name, validatorTaoBaoMsg);                      //验证商品名称
            CheckSpNeworOld(spItem.Neworold, validatorTaoBaoMsg);              //验证新旧程度
            CheckSpProvice(spItem.Province, validatorTaoBaoMsg);               //验证所在地
            CheckSpCity(spItem.City, validatorTaoBaoMsg);                      //验证所在城市
            CheckSpSellType(spItem.Selltype, validatorTaoBaoMsg);              //验证出售方式
            // The null guard matters because Dictionary.ContainsKey throws ArgumentNullException
            // on a null key. The price-rise check applies only when the sell type's label contains
            // 拍卖.
            if (spItem.Selltype != null && dictSellType.ContainsKey(spItem.Selltype))
            {
                if (dictSellType[spItem.Selltype].Contains("拍卖"))
                {
                    CheckSpPriceRise(spItem.Pricerise, validatorTaoBaoMsg);        //验证加价幅度
                }
            }

            CheckSpItemNums(spItem, validatorTaoBaoMsg);                      //验证商品数量
            CheckSpLimitNums(spItem.Limitnums, validatorTaoBaoMsg);            //验证限购件数
            CheckSpShip(spItem, validatorTaoBaoMsg);                           //验证运费
            CheckSpOnSell(spItem.Onsell, validatorTaoBaoMsg);                  //验证上架方式

            // Timed listing is checked only when the on-sell label contains 设定. Hour and minute
            // are stored separately and converted with DataConvert.ToInt before being combined
            // with the date.
            if (spItem.Onsell != null && dictOnsell.ContainsKey(spItem.Onsell) && dictOnsell[spItem.Onsell].Contains("设定"))
            {
                CheckSpOnSellTime(spItem.Onselldate, DataConvert.ToInt(spItem.Onsellhour), DataConvert.ToInt(spItem.Onsellmin), validatorTaoBaoMsg);      //验证定时上架时间
            }
            CheckSpCode(spItem.Code, validatorTaoBaoMsg);                      //验证商家编码 
            // Rule-driven 3C check; it reads the item's properties and category from the DAO
            // itself rather than from spItem.
            CheckSp3CNumber(spItem, validatorTaoBaoMsg);                       //验证3C证书编号
            CheckBarCode(spItem.Barcode, validatorTaoBaoMsg);                  //商品条形码
            CheckSellPoint(spItem.SellPoint, validatorTaoBaoMsg);              //商品卖点
        }

        /// <summary>
        /// 商品条形码验证
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckBarCode(string barCode, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // An empty barcode is optional and skipped. Otherwise the length must be exactly 8, 12
            // or 13 and DataConvert.ToLong of the text must be positive, so a 10-character value
            // is rejected on length alone. ValidatorStock repeats the same rule for each sell
            // property.
            if (!string.IsNullOrEmpty(barCode))
            {
                if ((barCode.Length == 8 || barCode.Length == 12 || barCode.Length == 13) && DataConvert.ToLong(barCode) > 0)
                {

                }
                else
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BarCode, "输入商品条形码错误，只能是8，12或13位数字");
                }
            }
        }

        /// <summary>
        /// 验证3C证书编号
        /// </summary>
        /// <param name="item"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSp3CNumber(Sp_item item, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Properties are read before the category guard, so the DAO is queried for them even
            // for an item without a category.
            IList<Sp_property> spPropertyList = _itemValidCheckDao.GetItemProperties(item.Id);
            Sp_sysSort sort = _itemValidCheckDao.GetItemSysSort(item.Id);

            // Without a category no configured 3C rule can match, so the check ends here.
            if (sort == null)
            {
                return;
            }

            // Two config keys are joined with nothing in between, so the comma separating the last
            // entry of 3cSort1 from the first of 3cSort2 has to come from the config text itself.
            // Each entry is a category path, optionally followed by | and a semicolon-separated
            // list of property values.
            string config3CSort = ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort1", "") +
                ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort2", "");

            string[] config3CSorts = config3CSort.Split(',');
            if (config3CSorts != null && config3CSorts.Length > 0)
            {
                List<string> list3CSort = new List<string>(config3CSorts);

                // Built to match the category paths in the config entries: with Syssortpath "A"
                // and Syssortname "B" it is "A>>B"; with an empty path it is just "B".
                string itemSortPath = string.IsNullOrEmpty(sort.Syssortpath) ? sort.Syssortname : sort.Syssortpath + ">>" + sort.Syssortname;

                // Every entry whose path equals the item's path is evaluated, so a category listed
                // twice can add the same message twice.
                foreach (var tempSort in list3CSort)
                {
                    string[] tempSortInfo = tempSort.Split('|');//类目｜规格
                    if (tempSortInfo != null && tempSortInfo.Length > 0 && tempSortInfo[0].Equals(itemSortPath))//验证类目
                    {
                        //是不是3C老规则内
                        bool has3CPropertyCieq = false;
                        bool has3CPropertyValueCieq = false;

                        // One pass over all properties sets two flags. The first is set when a
                        // property named 中国大陆 has a value containing ":27772". The second is set
                        // when any property value exactly equals one of the entry's listed values.
                        // Both flags start false again for each matching config entry.
                        foreach (var tempProperty in spPropertyList)
                        {
                            if (tempProperty.Name == "中国大陆" && tempProperty.Value.Contains(":27772"))
                            {
                                has3CPropertyCieq = true;
                            }

                            if (tempSortInfo.Length == 2)
                            {
                                string[] tempSortPropertyInfo = tempSortInfo[1].Split(';');

                                if (tempSortPropertyInfo != null && tempSortPropertyInfo.Length > 0)
                                {
                                    List<string> listSortPropertyInfo = new List<string>(tempSortPropertyInfo);

                                    if (listSortPropertyInfo.Contains(tempProperty.Value))
                                    {
                                        has3CPropertyValueCieq = true;
                                    }
                                }
                            }
                        }

                        // Applies only when Operatetypes is empty. An entry with a value list
                        // needs both flags; an entry with only a path needs just the first. An
                        // entry containing more than one | splits into three or more parts and
                        // never produces the message.
                        if (string.IsNullOrEmpty(item.Operatetypes))//发布时验证
                        {
                            if (has3CPropertyCieq)//类目ok属性带上了3C老标准
                            {
                                if (tempSortInfo.Length == 2 && has3CPropertyValueCieq)//指定了3C老标准规格
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BasicProperty, "请填写3C证书编号");
                                }
                                else if (tempSortInfo.Length == 1)
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BasicProperty, "请填写3C证书编号");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 验证运费
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSpShip(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            Sys_shopShip sysShopShip;

            // A null or empty ship type is reported. A ship type missing from the lookup, or whose
            // label lacks 买家承担, passes with no further shipping checks.
            if (string.IsNullOrEmpty(spItem.Shipway))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.ShipType, "请选择运费类型");
            }
            else
            {
                if (dictShipCoseType.ContainsKey(spItem.Shipway.Trim()))//如果在运费类型里面
                {
                    if (dictShipCoseType[spItem.Shipway.Trim()].Contains("买家承担"))//如果运费类型是买家承担，那平邮快递EMS必须大于零，否则不用判断
                    {
                        // The template flag is tested as text. Any Useshiptpl containing "false"
                        // means manual fees, and each of the three fees must then lie in 0.01 to
                        // 999999 inclusive, so a fee of 0 adds a message while 0.01 passes. Any
                        // other value means a template is in use.
                        if (spItem.Useshiptpl.Contains("false"))
                        {
                            if ((spItem.Shipslow < (decimal)0.01) || (spItem.Shipslow > 999999))
                            {
                                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Freight, "输入平邮错误，平邮必须为0.01至999,999元");
                            }
                            if ((spItem.Shipfast < (decimal)0.01) || (spItem.Shipfast > 999999))
                            {
                                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Freight, "输入快递错误，快递必须为0.01至999,999元");
                            }
                            if ((spItem.Shipems < (decimal)0.01) || (spItem.Shipems > 999999))
                            {
                                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Freight, "输入EMS错误，EMS必须为0.01至999,999元");
                            }
                        }
                        else
                        {
                            // Template validation applies only to items tied to a shop; with
                            // Shopid 0 or less nothing is checked. A positive Shiptplid must also
                            // resolve through ShopData, and both failures add the same message.
                            if (spItem.Shopid > 0)
                            {
                                if (!(spItem.Shiptplid > 0))
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.ShipTemplate, "请选择运费模板");
                                }
                                else
                                {
                                    sysShopShip = ShopData.GetShopShipById(spItem.Shiptplid);
                                    if (sysShopShip == null)
                                    {
                                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.ShipTemplate, "请选择运费模板");
                                    }
                                }                                
                            }
                        }
                    }
                }
            }
        }

        /*用户自定义属性验证*/
        private void ValidatorCustom(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Reports at most one message. The loop breaks at the first sell property (Issellpro
            // 1) whose system property has a Valuetype below Input and whose value contains a
            // hyphen. Entries with Propertyid 0, or with no matching system property, are passed
            // over.
            IList<Sp_property> spPropertyList = _itemValidCheckDao.GetItemProperties(spItem.Id);

            foreach (Sp_property tempSpProperty in spPropertyList)
            {
                if (tempSpProperty == null)
                {
                    
                }              
                else if (tempSpProperty.Issellpro == 1)
                {
                    if (tempSpProperty.Propertyid != 0)
                    {
                        Sys_sysProperty sysProperty = ProductData.GetPropertyById(tempSpProperty.Propertyid);

                        if (sysProperty != null)
                        {
                            if (sysProperty.Valuetype < (int)HtmlInputTypeEnum.Input)
                            {
                                if (tempSpProperty.Value.IndexOf("-") >= 0)
                                { 
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BasicProperty,"慧店通暂不支持自定义颜色或者尺码的商品上传。建议编辑销售属性选择标准的颜色、尺码，以提高商品的搜索几率，或者直接导出淘宝助理上传！");
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 验证库存
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void ValidatorStock(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Works in two modes. With sell-property rows, quantities and prices are checked
            // against those rows; with none, the item's own price and quantity are checked.
            IList<Sp_sellProperty> spSellPropertyList = _itemValidCheckDao.GetItemSellProperties(spItem.Id);
            // These seeds make the first row's price both the minimum and the maximum.
            decimal minPrice = decimal.MaxValue;
            decimal maxPrice = 0;

            if (spSellPropertyList != null && spSellPropertyList.Count>0)
            {
                decimal totalNums = 0;

                // Each per-row failure (missing Sellproinfos, out-of-range price or bad barcode)
                // adds one message and returns at once. Later rows and all the total checks below
                // are then skipped for that call.
                foreach (Sp_sellProperty tempProperty in spSellPropertyList)
                {
                    if (string.IsNullOrEmpty(tempProperty.Sellproinfos))
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Stock, "库存配置设置错误");
                        return;
                    }

                    totalNums += tempProperty.Nums;

                    // A row price must lie in 0.01 to 100000000 inclusive.
                    if ((tempProperty.Price < (decimal)0.01) || (tempProperty.Price > 100000000))
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Price, "输入价格错误，价格必须是0至100000000元");
                        return;
                    }

                    if (tempProperty.Price < minPrice)
                    {
                        minPrice = tempProperty.Price;
                    }

                    if (tempProperty.Price > maxPrice)
                    {
                        maxPrice = tempProperty.Price;
                    }

                    if (!string.IsNullOrEmpty(tempProperty.Barcode))
                    {
                        if ((tempProperty.Barcode.Length == 8 || tempProperty.Barcode.Length == 12 || tempProperty.Barcode.Length == 13) && DataConvert.ToLong(tempProperty.Barcode) > 0)
                        {
                        }
                        else
                        {
                            validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BarCode, "输入销售属性条形码错误，只能是8，12或13位数字");
                            return;
                        }
                    }
                }

                // Quantities are summed as decimals over all rows. The sum must be 0 to 999999 and
                // must equal the item's Nums.
                if ((totalNums < 0) || (totalNums > 999999))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.NumsError, "输入数量错误，数量必须是0至999999之间");
                }

                if ((totalNums != spItem.Nums))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.NumsError, "销售属性数量之和与商品总数量不一致，请修改一下销售属性数量(修改后会自动计算总数量)");
                }

                //必须在最大值和最小值之间，效验是不准确，关键是传入的值的对比，不是仔细计算的，so...
                if ((spItem.Price < minPrice) || (spItem.Price > maxPrice))
                {
                    // Example: rows priced 10 and 25 with an item price of 30 fail here. The
                    // format "#,#.00#" renders the bounds as 10.00 and 25.00, and larger values
                    // get thousands grouping, as in 1,234.50.
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Price, string.Format("商品价格必须在{0}于{1}之间",minPrice.ToString("#,#.00#;(#,#.00#)"),maxPrice.ToString("#,#.00#;(#,#.00#)")));
                }

                if (maxPrice <= 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Price, "销售属性价格必须有一项需要大于零");
                }
            }
            else
            {
                // Without rows, the price must be above 0 and at most 100000000, and Nums must be
                // at most 999999. Nums of 0 or less is rejected only when State is 1.
                // CheckSpItemNums checks the same Nums condition, so such an item gets a NumsError
                // message from both places.
                if ((spItem.Price <= 0) || (spItem.Price > 100000000))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Price, "输入价格错误，价格必须是0至100,000,000元");
                }

                //添加店铺精选，数量等于0可以
                if ((spItem.Nums <= 0 && spItem.State == 1) || (spItem.Nums>999999))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.NumsError, "输入数量错误，数量必须是0至999999之间");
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
            // Food-safety fields are required only for categories listed in the FoodSecuritySort
            // config. No category, an empty setting or a list with only empty entries means the
            // check does nothing.
            Sp_sysSort sort = _itemValidCheckDao.GetItemSysSort(item.Id);

            if (sort == null)
            {
                return;
            }

            string foodSecuritySort = ConfigData.GetSysConfig(@"AppConfig", @"Taobao", @"FoodSecuritySort", string.Empty);

            if (string.IsNullOrEmpty(foodSecuritySort))
            {
                return;
            }

            string[] foodSecuritySortArry = foodSecuritySort.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            if ((foodSecuritySortArry == null) || (foodSecuritySortArry.Length <= 0))
            {
                return;
            }

            bool isFoodSecuritySort = false;
            // Path and name are joined with no separator, and each config entry is matched as a
            // substring of the result.
            string fullSort = sort.Syssortpath + sort.Syssortname;

            // The first entry found in the path decides and stops the loop. Inside a matched path,
            // 零食/坚果/特产 counts only when 豆干制品/蔬菜干 is also present, and 新鲜蔬果 never counts. Every
            // other match counts.
            for (int i = 0; i < foodSecuritySortArry.Length; i++)
            {
                if (fullSort.Contains(foodSecuritySortArry[i]))
                {
                    if (fullSort.Contains("零食/坚果/特产"))
                    {
                        if (!fullSort.Contains("豆干制品/蔬菜干"))
                        {
                            isFoodSecuritySort = false;
                            break;
                        }
                    }
                    else if (fullSort.Contains("新鲜蔬果"))
                    {
                        isFoodSecuritySort = false;
                        break;
                    }

                    isFoodSecuritySort = true;
                    break;
                }                
            }

            if (isFoodSecuritySort == false)
            {
                return;
            }

            // A missing record adds one message and stops. Otherwise each empty text field adds
            // its own message.
            Sp_foodSecurity foodSecurity = _itemValidCheckDao.GetItemFoodSecurity(item.Id);

            if (foodSecurity == null)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "请填写食品安全中信息");
                return;
            }

            if (string.IsNullOrEmpty(foodSecurity.Factory))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,厂名不能为空");
            }

            if (string.IsNullOrEmpty(foodSecurity.Factorysite))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,厂址不能为空");
            }

            if (string.IsNullOrEmpty(foodSecurity.Supplier))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,供应商不能为空");
            }

            if (string.IsNullOrEmpty(foodSecurity.Mix))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,配料表不能为空");
            }

            if (string.IsNullOrEmpty(foodSecurity.Foodadditive))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,食品添加剂不能为空");
            }

            if (string.IsNullOrEmpty(foodSecurity.Period))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,保质期不能为空");
            }
            else
            {
                // Period must convert to a positive integer through DataConvert.ToInt, so a value
                // of 0 is rejected.
                if (DataConvert.ToInt(foodSecurity.Period) <= 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,保质期应为大于0的整数");
                }
            }

            if (string.IsNullOrEmpty(foodSecurity.Contact))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,联系方式不能为空");
            }

            DateTime productDateStart = foodSecurity.Productdatestart;
            DateTime productDateEnd = foodSecurity.Productdateend;
            DateTime stockDateStart = foodSecurity.Stockdatestart;
            DateTime stockDateEnd = foodSecurity.Stockdateend;
            // DataConvert.ToDateTime(null) serves as the marker for an unset date. If any of the
            // four dates equals it, one message is added and the ordering checks are skipped.
            DateTime defaultDate = DataConvert.ToDateTime(null);

            if (productDateStart.Equals(defaultDate) || productDateEnd.Equals(defaultDate) || stockDateStart.Equals(defaultDate) || stockDateEnd.Equals(defaultDate))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,生产日期或进货日期不能为空");
                return;
            }

            // There are four order rules: production start no later than production end, stock
            // start no later than stock end, stock start no earlier than production start, and
            // stock end no earlier than production end. For example, production from day 1 to day
            // 10 with stock ending on day 8 fails only the last rule.
            if (DateTime.Compare(productDateStart, productDateEnd) > 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,生产开始日期大于生产结束日期");
            }

            if (DateTime.Compare(stockDateStart, stockDateEnd) > 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,进货开始日期大于进货结束日期");
            }

            if (DateTime.Compare(stockDateStart, productDateStart) < 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,进货开始日期要在生产日期之后");
            }

            if (DateTime.Compare(stockDateEnd, productDateEnd) < 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.FoodSecurity, "食品安全中,进货结束日期，要在生产日期之后");
            }
        }

        /// <summary>
        /// 验证商品描述
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        public void ValidatorContent(Sp_item spItem,  ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Blank or whitespace-only content fails first. After that, any img tag found anywhere
            // in the raw HTML, matched case-insensitively, passes the description whatever its
            // text length.
            Sp_itemContent spItemContent = _itemValidCheckDao.GetItemContent(spItem.Id);

            if (string.IsNullOrEmpty(spItemContent.Content) || string.IsNullOrEmpty(spItemContent.Content.Trim()))//商品描述为空
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Content, "商品描述不能为空");
                return;
            }
            else
            {
                string content = "";
                //处理图片检测
                MatchCollection ms = System.Text.RegularExpressions.Regex.Matches(spItemContent.Content, @"(\<img[^\>]+\>)|(\<IMG[^\>]+\>)|(<img(.|\s)*>)", RegexOptions.IgnoreCase);
                int count = ms.Count;
                if (count > 0)//如果有图片，验证通过
                {
                    return;
                }

                // Length is judged on the plain text that Validator.ConvertToText produces from
                // the HTML.
                content = Validator.ConvertToText(spItemContent.Content);

                if (string.IsNullOrEmpty(content.Trim()))
                {
                    //处理图片检测
                     ms = System.Text.RegularExpressions.Regex.Matches(spItemContent.Content, @"(\<img[^\>]+\>)|(\<IMG[^\>]+\>)|(<img(.|\s)*>)", RegexOptions.IgnoreCase);
                     count = ms.Count;
                     if (count > 0)//如果有图片，验证通过
                     {
                        return;
                     }

                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Content, "商品描述不能为空");
                    return;
                }
                else
                {
                    // The trimmed text must be 5 to 25000 bytes as counted by Encoding.Default, so
                    // the count depends on the process's default encoding. Under a double-byte
                    // Chinese code page each Chinese character counts 2; under UTF-8 it counts 3.
                    // "abcd" is 4 bytes and too short.
                    if (System.Text.Encoding.Default.GetByteCount(content.Trim()) < 5)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Content, "商品描述不能少于5个字节");
                        return;
                    }
                    else if (System.Text.Encoding.Default.GetByteCount(content.Trim()) > 25000)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Content, "商品描述不能多于25000个字节");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 验证主图
        /// </summary>
        public void ValidatorMainPicture(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Keyed by Picindex; when several pictures share an index, only the first one kept is
            // checked.
            Dictionary<int, string> dicUrl = new Dictionary<int, string>();
            IList<Sp_pictures> spPictureList = _itemValidCheckDao.GetItemPictures(spItem.Id);

            foreach (var spPic in spPictureList)
            {
                // An empty Localpath is replaced by Url on the loaded picture entity itself.
                if (string.IsNullOrEmpty(spPic.Localpath))
                {
                    spPic.Localpath = spPic.Url;
                }

                int KeyIndex = spPic.Picindex;

                if (!dicUrl.ContainsKey(KeyIndex))
                {
                    // Paths starting with http are kept as remote; anything else is resolved under
                    // AppConfig.CurrentDomainDirectory.
                    if (spPic.Localpath.IndexOf("http") == 0)
                    {
                        dicUrl.Add(KeyIndex, spPic.Localpath);
                    }
                    else
                    {
                        /*本地预览查看的实现方式*/
                        dicUrl.Add(KeyIndex, AppConfig.CurrentDomainDirectory + "\\" + spPic.Localpath);
                    }
                }
            }

            // An item with no pictures leaves this dictionary empty and gets the missing-image
            // message.
            if ((dicUrl == null) || (dicUrl.Count <= 0))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.ProductImage, "图片不能为空");
            }
            else//判断图片是否存在
            {
                int count = 0;
                string path = string.Empty;
                StringBuilder unExistsPath = new StringBuilder();
                StringBuilder PicturesNotExists = new StringBuilder();
                StringBuilder BigImgDesc = new StringBuilder();
                StringBuilder BigImg = new StringBuilder();
                string errorMsg = string.Empty;

                // Positions are reported one-based, so Picindex 0 is picture 1 and Picindex 2 is
                // picture 3. Remote paths skip all three checks.
                foreach (KeyValuePair<int, string> keyValue in dicUrl)
                {
                    count = keyValue.Key;
                    path = keyValue.Value;

                    //1、图片为http开头，则直接认为是远程图片
                    if (path.IndexOf("http") == 0)
                    {
                        continue;
                    }
                    else
                    {
                        //1图片格式
                        if (!regex.IsMatch(path))
                        {
                            // Format is checked with the class-level regex. A file that fails here
                            // still goes on to the existence and size checks, but only the format
                            // message will be reported.
                            unExistsPath.Append("," + (count + 1).ToString());
                        }
                    }


                    //2图片文件是否存在
                    if (!(File.Exists(path) || path.IndexOf("http") >= 0))
                    {
                        // A local path fails existence unless File.Exists finds it. A path
                        // containing http anywhere, not only at the start, counts as present and
                        // also skips the size check.
                        PicturesNotExists.Append("," + (count + 1).ToString());
                    }
                    else
                    {
                        //3判断图片大小是否大于指定值
                        if (!(path.IndexOf("http") >= 0 || ImgSizeValidate(path, count + 1)))
                        {
                            // Picindex 0 or below maps to position 1, which has the tighter size
                            // limit and its own message.
                            if (count + 1 <= 1)
                            {
                                BigImg.Append("1");
                            }
                            else
                            {
                                BigImgDesc.Append("," + (count + 1).ToString());
                            }
                        }
                    }
                }
                // Only one picture message is added, chosen by priority: format, then missing
                // file, then the first picture too large, then other pictures too large. The lists
                // are built with a leading comma that is trimmed off, so Picindex 0 and 2 both
                // missing gives "第1,3张图片不存在".
                if (unExistsPath.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.ProductImage, "第" + unExistsPath.ToString().Trim(new char[] { ',' }) + "张图片格式不是jpg、gif、png或者zip格式");
                }
                else if (PicturesNotExists.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.ProductImage, "第" + PicturesNotExists.ToString().Trim(new char[] { ',' }) + "张图片不存在");
                }
                else if (BigImg.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.ProductImage, "第1张图片大小不能超过800KB");
                }
                else if (BigImgDesc.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.ProductImage, "第" + BigImgDesc.ToString().Trim(new char[] { ',' }) + "张图片大小不能超过1MB");
                }
            }
        }
        private void CheckSpName(string prdName, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // The name is required. It may take at most 60 bytes after trimming, counted with
            // Encoding.Default. Under a double-byte code page, 30 Chinese characters give 60 bytes
            // and pass, while 31 give 62 and fail.
            if (string.IsNullOrEmpty(prdName))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Name, "商品名称不能为空");
            }
            else
            {
                if (System.Text.Encoding.Default.GetByteCount(prdName.Trim()) > 60)
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Name, "商品名称不能大于60个字节，一个汉字为两个字节");
            }
        }

        /// <summary>
        /// 验证商品卖点
        /// </summary>
        /// <param name="strPoint"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void CheckSellPoint(string strPoint, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg) 
        {
            // Counts characters, not bytes, of the trimmed text and reports under the Name
            // category. An empty selling point is allowed.
            if (!string.IsNullOrEmpty(strPoint) && strPoint.Trim().Length > 150)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Name, "商品卖点长度不能大于150个字");
            }
        }

        private void CheckSpNeworOld(string prdNeworOld, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(prdNeworOld))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.NewOrOld, "请选择新旧程度");
            }
        }

        /// <summary>
        /// Fails only when Nums is 0 or less and State is 1; for example, State 2 with Nums 0
        /// passes.
        /// </summary>
        private void CheckSpItemNums(Sp_item item, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            //添加店铺精选，数量等于0可以
            if (!(item.Nums > 0 || item.State != 1))
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.NumsError, "商品总数必须为大于0的整数");
        }

        private void CheckSpProvice(string spProvice, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(spProvice))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Province, "请选择所在省份");
            }
        }

        private void CheckSpCity(string spCity, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(spCity))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.City, "请选择所在城市");
            }
        }

        /// <summary>
        /// Returns true when the file is within its limit: 512000 bytes for position 1 or below and
        /// 1048576 bytes otherwise. A larger file goes to ImageCompress.ChangeImage with the same
        /// path as source and target, so any compression replaces the file on disk, and the method
        /// returns that call's result. The caller checks File.Exists first because FileInfo.Length
        /// throws for a missing file.
        /// </summary>
        private bool ImgSizeValidate(string path, int picIndex)
        {
            FileInfo tempFileInfo = new FileInfo(path);
            long lenthKB;

            if (picIndex <= 1)
            {
                lenthKB = 512000;
            }
            else
            {
                lenthKB = 1024 * 1024;
            }


            if (tempFileInfo.Length > lenthKB)
            {
                bool compressFlag = false;
                try
                {
                    compressFlag = ImageCompress.ChangeImage(path, lenthKB, path);
                }
                catch (Exception e)
                {
                    // A compression exception is logged and the method returns false. A failure
                    // while logging is swallowed, so validation still completes.
                    try
                    {
                        CommonUtil.Log.WriteLog(e);
                    }
                    catch
                    {
                    }
                }

                return compressFlag;
            }
            else
            {
                return true;
            }
        }

        private void CheckSpSellType(string spSellType, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(spSellType))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.SellType, "请选择出售方式");
            }
        }

        /// <summary>
        /// Called only for auction sell types; any positive value passes.
        /// </summary>
        private void CheckSpPriceRise(decimal spPriceRise, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (spPriceRise <= 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.PriceRise, "加价幅度必须为大于0的整数");
            }
        }

        /// <summary>
        /// Zero is accepted; only negative limits fail.
        /// </summary>
        private void CheckSpLimitNums(int spLimitNums, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (spLimitNums < 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.LimitNums, "限购件数必须大于等于零");
            }
        }
        private void CheckSpValidDate(string spValidDate, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(spValidDate))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.ValidDate, "请选择有效期");
            }
        }
        private void CheckSpOnSell(string spOnSell, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(spOnSell))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.OnSell, "上架时间不能为空");
            }
        }
        /// <summary>
        /// The date's day is combined with the separate hour and minute, and new DateTime throws
        /// ArgumentOutOfRangeException for an hour outside 0 to 23 or a minute outside 0 to 59. The
        /// result must fall between now plus 10 minutes and now plus 20 days, both read from the
        /// local clock. At 09:00 the earliest allowed time is 09:10.
        /// </summary>
        private void CheckSpOnSellTime(DateTime spOnSellDate, int spOnSellHour, int spOnSellMin, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            string errorMsg = string.Empty;

            DateTime onSellTime = new DateTime(spOnSellDate.Year, spOnSellDate.Month, spOnSellDate.Day, spOnSellHour, spOnSellMin, 0);
            DateTime maxTimer = DateTime.Now.AddDays(20);
            DateTime minTimer = DateTime.Now.AddMinutes(10);

            if ((onSellTime < minTimer) || (onSellTime > maxTimer))
            {
                errorMsg = "定时上架时间必须大于" + minTimer.ToString("yyyy-MM-dd HH:mm") + ",小于" + maxTimer.ToString("yyyy-MM-dd");
            }

            validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.TimingDate, errorMsg);
        }
        /// <summary>
        /// An empty code is optional. A non-empty one may take at most 30 bytes after trimming,
        /// counted with Encoding.Default like the name.
        /// </summary>
        private void CheckSpCode(string spCode, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (!string.IsNullOrEmpty(spCode))
            {
                if (System.Text.Encoding.Default.GetByteCount(spCode.Trim()) > 30)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Code, "商家编码最多可输入30个字节");
                }
            }
        }

        #endregion

        #region 基本属性验证
        /// <summary>
        /// 基本属性验证
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorTaoBaoMsg"></param>
        private void ValidatorBaseProperty(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // A missing category row, or a category that ProductData cannot resolve, stops the
            // property checks with one Sort message.
            Sp_sysSort spSort = _itemValidCheckDao.GetItemSysSort(spItem.Id);

            Sys_sysSort currentSort = new Sys_sysSort();
            // A missing category row or a null result is reported as an invalid category, and the
            // property checks below are skipped.
            currentSort = spSort == null ? null : ProductData.GetSortById(spSort.Syssortid);

            if (currentSort == null)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.Sort, "请选择有效的淘宝商品类目");
            }
            else
            {
                // A queue drives a breadth-first walk. Required top-level sell properties go in
                // first, then required basic properties, and required child properties are
                // appended as selected values reveal them. The walk ends once no dequeued
                // selection adds more children.
                Queue<Sys_sysProperty> sysPropertyQueue = new Queue<Sys_sysProperty>();

                //有效的基础属性
                IList<Sys_sysProperty> sysBasicPropertyList = ProductData.GetBasicPropertyBySortIdOnlyTopLevel(currentSort.Id);

                //有效的销售属性
                IList<Sys_sysProperty> sysSellPropertyList = ProductData.GetSellPropertyBySortId(spSort.Syssortid);

                if (sysSellPropertyList != null && sysSellPropertyList.Count > 0)
                {
                    foreach (var tempProperty in sysSellPropertyList)
                    {
                        // Only sell properties with Allownull false and Parentid 0 are seeded.
                        // Child sell properties enter only through a selected parent value.
                        if (!tempProperty.Allownull && tempProperty.Parentid == 0)//顶级销售属性
                        {
                            sysPropertyQueue.Enqueue(tempProperty);
                        }
                    }
                }

                if (sysBasicPropertyList != null && sysBasicPropertyList.Count > 0)
                {
                    foreach (var tempProperty in sysBasicPropertyList)
                    {
                        if (!tempProperty.Allownull)//基础属性必须项
                        {
                            sysPropertyQueue.Enqueue(tempProperty);
                        }
                    }
                }

                Sys_sysProperty currentProperty;
                IList<Sp_property> spPropertyList;

                while (sysPropertyQueue.Count > 0)
                {
                    currentProperty = sysPropertyQueue.Dequeue();//出队
                    // Item values are fetched per property from the DAO, so each queued property
                    // costs one query.
                    spPropertyList = _itemValidCheckDao.GetItemProperties(spItem.Id, currentProperty.Id);

                    if (spPropertyList != null && spPropertyList.Count > 0)//有填
                    {
                        // Select and input properties check only the first stored value, while
                        // checkbox properties check every stored value. Any other Valuetype passes
                        // once anything is stored.
                        if (currentProperty.Valuetype == (int)HtmlInputTypeEnum.Select)//select
                        {
                            Sys_sysPropertyValue validatorPropertyValue = null;
                            ValidatorSelectProperty(spItem,spPropertyList[0], currentProperty, validatorTaoBaoMsg, out validatorPropertyValue);

                            // Children are enqueued only when the selection matched a known value
                            // flagged Haschildproperty. An unmatched selection comes back null and
                            // adds no children.
                            if (validatorPropertyValue != null && validatorPropertyValue.Haschildproperty)
                            {
                                IList<Sys_sysProperty> sysChildPropertyList = ProductData.GetChildProperty(currentProperty.Id, spPropertyList[0].Value);
                                if (sysChildPropertyList != null && sysChildPropertyList.Count > 0)
                                {
                                    foreach (var tempProperty in sysChildPropertyList)
                                    {
                                        if (!tempProperty.Allownull)//必须项
                                        {
                                            sysPropertyQueue.Enqueue(tempProperty);
                                        }
                                    }
                                }
                            }
                        }

                        if (currentProperty.Valuetype == (int)HtmlInputTypeEnum.Input)//Input
                        {
                            ValidatorInputProperty(spPropertyList[0], currentProperty, validatorTaoBaoMsg);
                        }


                        if (currentProperty.Valuetype == (int)HtmlInputTypeEnum.Checkbox)//Checkbox
                        {
                            ValidatorCheckboxProperty(spPropertyList, currentProperty, validatorTaoBaoMsg);
                        }
                    }
                    else//验证发布必填项
                    {
                        // Nothing is stored for this required property; the message kind follows
                        // Issellpro.
                        if (currentProperty.Issellpro == true)
                        {
                            validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.SellProperty, "请填写销售属性" + currentProperty.Name);
                        }
                        else
                        {
                            validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BasicProperty, "请填写属性" + currentProperty.Name);
                        }
                    }
                }
            }
        }

        private void ValidatorCheckboxProperty(IList<Sp_property> spPropertyList, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Allowed values are keyed by their Value text; when two values share the same text,
            // the later one replaces the earlier.
            Dictionary<string, Sys_sysPropertyValue> dictionaryManayChoose = new Dictionary<string, Sys_sysPropertyValue>();
            IList<Sys_sysPropertyValue> sysPropertyValueList = ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);

            if (sysPropertyValueList != null)
            {
                foreach (Sys_sysPropertyValue tempPropertyValue in sysPropertyValueList)
                {
                    if (!string.IsNullOrEmpty(tempPropertyValue.Value))
                    {
                        if (dictionaryManayChoose.ContainsKey(tempPropertyValue.Value))
                        {
                            dictionaryManayChoose.Remove(tempPropertyValue.Value);
                        }
                        dictionaryManayChoose.Add(tempPropertyValue.Value, tempPropertyValue);
                    }
                }
            }

            // Each stored value is checked separately, so several unknown values add several
            // messages for the same property.
            foreach (Sp_property tempProperty in spPropertyList)
            {
                //不填时商品提交，将自主输入属性值0位-10，独此忽略判断
                if (tempProperty.Value.Contains(":-10"))
                {
                    continue;
                }

                if (!dictionaryManayChoose.ContainsKey(tempProperty.Value))
                {
                    if (currentProperty.Issellpro)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.SellProperty, "请填写销售属性" + currentProperty.Name);
                    }
                    else
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BasicProperty, "请填写属性" + currentProperty.Name);
                    }
                }
            }
        }

        private void ValidatorInputProperty(Sp_property spProperty, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Null, empty or whitespace-only text counts as not filled in.
            if (string.IsNullOrEmpty(spProperty.Value) || string.IsNullOrEmpty(spProperty.Value.Trim()))
            {
                if (currentProperty.Issellpro)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.SellProperty, "请填写销售属性" + currentProperty.Name);
                }
                else
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BasicProperty, "请填写属性" + currentProperty.Name);
                }
            }
        }

        private void ValidatorSelectProperty(Sp_item spItem,Sp_property spProperty, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg,out Sys_sysPropertyValue  sys_sysPropertyValue)
        {
            sys_sysPropertyValue = null;

            IList<Sys_sysPropertyValue> sysPropertyValueList = ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);

            if (sysPropertyValueList != null)
            {
                foreach (Sys_sysPropertyValue tempPropertyValue in sysPropertyValueList)
                {
                    // Matching is exact and case-sensitive on Value text. The first match wins and
                    // is returned through the out parameter, even when a condition message below
                    // is added.
                    if (!string.IsNullOrEmpty(tempPropertyValue.Value) && tempPropertyValue.Value.Equals(spProperty.Value))
                    {

                        //闲置商品判断是否选中了全新,闲置商品(标题里包含全新,属性出现全新)
                        if (!string.IsNullOrEmpty(currentProperty.Name) && (currentProperty.Name.Equals("成色") || currentProperty.Name.Equals("宝贝成色")))
                        {
                            if (tempPropertyValue.Value.IndexOf("全新") >= 0)
                            {
                                if (!string.IsNullOrEmpty(spItem.Neworold) && spItem.Neworold.Equals("6"))
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BasicProperty, "二手商品,'" + currentProperty.Name + "'不能选全新");
                                }
                                else if (!string.IsNullOrEmpty(spItem.Neworold) && spItem.Neworold.Equals("8"))
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BasicProperty, "闲置商品，'" + currentProperty.Name + "'不能选全新");
                                }
                            }
                        }

                        sys_sysPropertyValue = tempPropertyValue;
                        return;
                    }
                }
            }


            // Reached only when no allowed value matched, so the out value stays null.
            if (currentProperty.Issellpro)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.SellProperty, "请填写销售属性" + currentProperty.Name);
            }
            else
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.BasicProperty, "请填写属性" + currentProperty.Name);
            }
        }

        #endregion

        /// <summary>
        /// 检查宝贝
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns>验证信息</returns>
        public string CheckItem(int itemId)
        {
            // Runs the full check and returns the collector's combined message text.
            return CheckItemTaobao(itemId).GetResultMessage();
        }
    }
}
