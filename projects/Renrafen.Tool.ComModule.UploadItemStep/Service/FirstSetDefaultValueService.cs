/*
 * Validates and stores a shop's default listing values and passes other lookups through to its
 * DAO. Check builds one message string from the defaults and the system id. Systems 1 and 2 get
 * fee, template, category and location rules; maiziqiApp gets template, category, send-address and
 * a per-shop config rule. Any other id, or a null value, yields an empty string. The remaining
 * methods delegate to the DAO, or to ShopData for the two refresh calls, and add no logic of their
 * own.
 */
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemCheck.DbEntity.ItemCategary;

namespace Renrafen.Tool.ComModule.UploadItemStep.Service
{
    public class FirstSetDefaultValueService : CommonBaseService,IFirstSetDefaultValueService
    {
        private IFirstSetDefaultValueDao _firstSetDefaultValueDao = null;
        public FirstSetDefaultValueService(IFirstSetDefaultValueDao firstSetDefaultValueDao)
        {
            _firstSetDefaultValueDao = firstSetDefaultValueDao;
            RegisterDao(_firstSetDefaultValueDao);
        }

        /// <summary>
        /// The lookups from here through GetCityDt pass their arguments straight to the DAO.
        /// </summary>
        public IList<Sys_shopShip> OnGetShipTpl(int shopId)
        {
            return _firstSetDefaultValueDao.OnGetShipTpl(shopId);
        }

        public System.Data.DataTable GetShopSorts(int shopId)
        {
            return _firstSetDefaultValueDao.GetShopSorts(shopId);
        }

        public DataTable GetProvinceDt(int parentId,int sysId)
        {
            return this._firstSetDefaultValueDao.GetProvinceDt(parentId, sysId);
        }

        public DataTable GetCityDt(string parentCode,int sysId)
        {
            return _firstSetDefaultValueDao.GetCityDt(parentCode, sysId);
        }

        /// <summary>
        /// Returns every problem found, each followed by Environment.NewLine, so an empty result
        /// means the values passed. The checks do not stop at the first error: on system 1, a value
        /// with Shipway "3", template id 0 and an empty city gets two lines.
        /// </summary>
        public string Check(Sp_defaultValue SpDefaultValue, int sysId)
        {
            string message = string.Empty;
            if (SpDefaultValue != null)
            {
                if (sysId == 1 || sysId == 2)
                {
                    // Only Shipway "1" carries the three fixed fees and "3" needs a template; any
                    // other way checks neither.
                    if (SpDefaultValue.Shipway == "1")
                    {
                        // Each fee runs the else-if chain Num, IsDBC, range, Float. At most one
                        // message is added per fee, and the first check that fails decides which
                        // one.
                        if (string.IsNullOrEmpty(SpDefaultValue.Shipslow.ToString()))
                        {
                            message += "平邮不能为空" + Environment.NewLine;
                        }
                        else
                        {
                            if (!Validator.Num(SpDefaultValue.Shipslow.ToString()))
                            {
                                message += "输入平邮错误，平邮必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else if (!Validator.IsDBC(SpDefaultValue.Shipslow.ToString()))
                            {
                                message += "输入平邮错误，平邮必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else if (Convert.ToDouble(SpDefaultValue.Shipslow.ToString().Trim()) < 0.01 ||
                                Convert.ToDouble(SpDefaultValue.Shipslow.ToString().Trim()) > 999999)
                            {
                                message += "输入平邮错误，平邮必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else if (!Validator.Float(SpDefaultValue.Shipslow.ToString()))
                            {
                                // Float is checked last, so an in-range value that fails it gets
                                // the decimal-places message rather than the range one.
                                message += "输入平邮错误，平邮最多保留两位小数" + Environment.NewLine;
                            }
                        }

                        // Shipfast follows the same chain as Shipslow, with its own messages.
                        if (string.IsNullOrEmpty(SpDefaultValue.Shipfast.ToString()))
                        {
                            message += "快递费用不能为空" + Environment.NewLine;
                        }
                        else
                        {
                            if (!Validator.Num(SpDefaultValue.Shipfast.ToString()))
                            {
                                message += "输入快递费用错误，快递费用必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else if (!Validator.IsDBC(SpDefaultValue.Shipfast.ToString()))
                            {
                                message += "输入快递费用错误，快递费用必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else if (Convert.ToDouble(SpDefaultValue.Shipfast.ToString().Trim()) < 0.01 ||
                                Convert.ToDouble(SpDefaultValue.Shipfast.ToString().Trim()) > 999999)
                            {
                                message += "输入快递费用错误，快递费用必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else if (!Validator.Float(SpDefaultValue.Shipfast.ToString()))
                            {
                                message += "输入快递费用错误，快递费用最多保留两位小数" + Environment.NewLine;
                            }
                        }

                        // Shipems repeats the chain once more.
                        if (string.IsNullOrEmpty(SpDefaultValue.Shipems.ToString()))
                        {
                            message += "EMS费用不能为空" + Environment.NewLine;
                        }
                        else
                        {
                            if (!Validator.Num(SpDefaultValue.Shipems.ToString()))
                            {
                                message += "输入EMS错误，EMS必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else if (!Validator.IsDBC(SpDefaultValue.Shipems.ToString()))
                            {
                                message += "输入EMS错误，EMS必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else if (Convert.ToDouble(SpDefaultValue.Shipems.ToString().Trim()) < 0.01 ||
                                Convert.ToDouble(SpDefaultValue.Shipems.ToString().Trim()) > 999999)
                            {
                                message += "输入EMS错误，EMS用必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else if (!Validator.Float(SpDefaultValue.Shipems.ToString()))
                            {
                                message += "输入EMS错误，EMS最多保留两位小数" + Environment.NewLine;
                            }
                        }
                    }
                    else if (SpDefaultValue.Shipway == "3")
                    {
                        // Any template id of zero or below counts as missing.
                        if (SpDefaultValue.Shiptplid <= 0)
                        {
                            message += "运费模版不能为空" + Environment.NewLine;
                        }
                    }

                    // Only the customized shop-sort type needs a sort id. A negative id counts as
                    // missing, while 0 passes.
                    if (SpDefaultValue.Shopsorttype == (int)ShopSortType.CustomizeSort)
                    {
                        if (SpDefaultValue.Shopsortid < 0)
                        {
                            message += "自定义分类不能为空" + Environment.NewLine;
                        }
                    }

                    if (string.IsNullOrEmpty(SpDefaultValue.Province))
                    {
                        message += "省份不能为空" + Environment.NewLine;
                    }

                    if (string.IsNullOrEmpty(SpDefaultValue.City))
                    {
                        message += "城市不能为空" + Environment.NewLine;
                    }
                }
                else if (sysId == (int)EnumSystemType.maiziqiApp)
                {
                    // For maiziqiApp no fee amounts or location text are checked, and Shipway "1"
                    // adds nothing here.
                    if (SpDefaultValue.Shipway == "3")
                    {
                        if (SpDefaultValue.Shiptplid <= 0)
                        {
                            message += "运费模版不能为空" + Environment.NewLine;
                        }
                    }
                    if (SpDefaultValue.Shopsorttype == (int)ShopSortType.CustomizeSort)
                    {
                        if (SpDefaultValue.Shopsortid < 0)
                        {
                            message += "自定义分类不能为空" + Environment.NewLine;
                        }
                    }
                    // Only the exact value 0 means no send address.
                    if (SpDefaultValue.SendGoodsAddressId == 0)
                    {
                        message += "发货地址不能为空" + Environment.NewLine;
                    }
                    // The image category is read from user config under AppConfig/SpaceCategary
                    // with the key shop_ plus the shop id, for example shop_42 for Shopid 42.
                    // Because the default is empty, a missing entry is reported as an error.
                    string SaveCategory = ConfigData.GetUserConfig("AppConfig", "SpaceCategary", "shop_" + SpDefaultValue.Shopid, "");
                    if (string.IsNullOrEmpty(SaveCategory))
                    {
                        message += "图片存放分类不能为空" + Environment.NewLine;
                    }
                }
            }

            return message;
        }

        public string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue)
        {
            return this._firstSetDefaultValueDao.SaveSpDefaultValue(SpDefaultValue);
        }

        public Sp_defaultValue GetDefaulValue(int shopId)
        {
            return this._firstSetDefaultValueDao.GetDefaulValue(shopId);
        }

        public void InsertDefValueToSpItem(Sp_task sp_task, Sp_defaultValue spDefaultValue)
        {
            _firstSetDefaultValueDao.InsertDefValueToSpItem(sp_task, spDefaultValue);
        }

        /// <summary>
        /// Takes only the task, unlike InsertDefValueToSpItem, which also passes a set of defaults.
        /// </summary>
        public void InsertJdDefValueToSpItem(Sp_task sp_task)
        {
            _firstSetDefaultValueDao.InsertJdDefValueToSpItem(sp_task);
        }

        /// <summary>
        /// The refresh calls go to ShopData rather than the DAO.
        /// </summary>
        public void RefreshShopTmp(int shopId)
        {
            ShopData.RefreshShopShip(shopId);
        }

        public void RefreshShopShopSort(int shopId)
        {
            ShopData.RefreshShopSort(shopId);
        }

        public IList<Sp_item> GetItemListByTaskId(int taskid)
        {
            return this._firstSetDefaultValueDao.GetItemListByTaskId(taskid);
        }

        public void UpdateSpItemList(IList<Sp_item> itemList)
        {
            _firstSetDefaultValueDao.UpdateSpItemList(itemList);
        }
    }
}
