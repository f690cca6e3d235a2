/*
 * Service layer for the first-use default settings. Most methods pass straight through to
 * IFirstSetDefaultValueDao, and two refresh cached shop data through ShopData. Check is the only
 * method with its own logic: it validates a Sp_defaultValue and returns every problem found as
 * lines of one string, or an empty string. The three fee checks apply only when Shipway is "1",
 * and the template check only when it is "3". The custom category check applies only when
 * Shopsorttype is 3. Province and city are checked in every case.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using System.Data;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using IFirstSetDefaultValueService = Renrafen.Tool.ComModule.UploadTmallItemStep.IService.IFirstSetDefaultValueService;
using static Renrafen.ToolBox.Tool.ToolServer;


namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Service
{
    /// <summary>
    /// 首次使用设置[服务层]
    /// </summary>
    public class FirstSetDefaultValueService : CommonBaseService, IFirstSetDefaultValueService
    {
        private IFirstSetDefaultValueDao _firstSetDefaultValueDao = null;

        public FirstSetDefaultValueService(IFirstSetDefaultValueDao firstSetDefaultValueDao)
        {
            _firstSetDefaultValueDao = firstSetDefaultValueDao;
            // Registering the DAO with the base service ties it to the service's lifetime
            // handling, as the other services here do.
            RegisterDao(_firstSetDefaultValueDao);
        }

        /// <summary>
        /// 根据商品店铺ID获取运费模板
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_shopShip> OnGetShipTpl(int shopId)
        {
            return _firstSetDefaultValueDao.OnGetShipTpl(shopId);
        }
        /// <summary>
        /// 根据商品店铺ID获取自定义分类
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopSorts(int shopId)
        {

            return _firstSetDefaultValueDao.GetShopSorts(shopId);
        }
        /// <summary>
        /// 获取省份列表
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public DataTable GetProvinceDt(int parentId, int sysId)
        {
            return _firstSetDefaultValueDao.GetProvinceDt(parentId,sysId);
        }
        /// <summary>
        /// 获取市区列表
        /// </summary>
        /// <param name="parentCode"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public DataTable GetCityDt(string parentCode, int sysId)
        {
            return _firstSetDefaultValueDao.GetCityDt(parentCode, sysId);
        }
        /// <summary>
        /// 检查字符串是否符合要求
        /// </summary>
        /// <param name="SpDefaultValue"></param>
        /// <returns></returns>
        public string Check(Sp_defaultValue SpDefaultValue)
        {
            // Messages are added to this string. A null argument skips every check and returns the
            // empty string, the same result as a valid value.
            string errorMsg = string.Empty;
            if (SpDefaultValue != null)
            {
                // For each fee, the checks run in order: empty text, Validator.Num,
                // Validator.IsDBC, range 0.01 to 999999, then Validator.Float for two decimals. A
                // check runs only if all earlier checks passed, so each fee adds at most one
                // message.
                if (SpDefaultValue.Shipway == "1")//指定运费
                {
                    // Emptiness is tested on the ToString text of the value, and the same text
                    // feeds each later check.
                    if (string.IsNullOrEmpty(SpDefaultValue.Shipslow.ToString()))
                    {
                        errorMsg=errorMsg + "平邮不能为空"+ Environment.NewLine;
                    }
                    else
                    {
                        if (!Validator.Num(SpDefaultValue.Shipslow.ToString()))
                        {
                            errorMsg=errorMsg+"输入平邮错误，平邮必须为0.01至999,999元" + Environment.NewLine;
                        }
                        else
                        {
                            if (!Validator.IsDBC(SpDefaultValue.Shipslow.ToString()))
                            {
                                errorMsg=errorMsg+"输入平邮错误，平邮必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else
                            {
                                // Both bounds are inclusive: 0.01 and 999999 pass. For example,
                                // 0.005 reaching this test is below 0.01 and adds the range
                                // message.
                                if (Convert.ToDouble(SpDefaultValue.Shipslow.ToString().Trim()) < 0.01)
                                {
                                    errorMsg = errorMsg + "输入平邮错误，平邮必须为0.01至999,999元" + Environment.NewLine;
                                }
                                else if (Convert.ToDouble(SpDefaultValue.Shipslow.ToString().Trim()) > 999999)
                                {
                                    errorMsg = errorMsg + "输入平邮错误，平邮必须为0.01至999,999元" + Environment.NewLine;
                                }
                                else
                                {
                                    if (!Validator.Float(SpDefaultValue.Shipslow.ToString()))
                                    {
                                        errorMsg=errorMsg+"输入平邮错误，平邮最多保留两位小数" + Environment.NewLine;
                                    }

                                }
                            }
                        }
                    }
                    // The fast-delivery fee goes through the same chain as the surface-mail fee
                    // above, with its own messages.
                    if (string.IsNullOrEmpty(SpDefaultValue.Shipfast.ToString()))
                    {
                        errorMsg=errorMsg+"快递费用不能为空" + Environment.NewLine;
                    }
                    else
                    {
                        if (!Validator.Num(SpDefaultValue.Shipfast.ToString()))
                        {
                            errorMsg=errorMsg+"输入快递费用错误，快递费用必须为0.01至999,999元" + Environment.NewLine;
                        }
                        else
                        {
                            if (!Validator.IsDBC(SpDefaultValue.Shipfast.ToString()))
                            {
                                errorMsg=errorMsg+"输入快递费用错误，快递费用必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else
                            {
                                if (Convert.ToDouble(SpDefaultValue.Shipfast.ToString().Trim()) < 0.01)
                                {
                                    errorMsg = errorMsg + "输入快递费用错误，快递费用必须为0.01至999,999元" + Environment.NewLine;
                                }
                                else if (Convert.ToDouble(SpDefaultValue.Shipfast.ToString().Trim()) > 999999)
                                {
                                    errorMsg = errorMsg + "输入快递费用错误，快递费用必须为0.01至999,999元" + Environment.NewLine;
                                }
                                else
                                {
                                    if (!Validator.Float(SpDefaultValue.Shipfast.ToString()))
                                    {
                                        errorMsg=errorMsg+"输入快递费用错误，快递费用最多保留两位小数" + Environment.NewLine;
                                    }

                                }
                            }
                        }
                    }
                    // The EMS fee goes through the same chain, so all three fees are checked and
                    // up to three fee messages can appear.
                    if (string.IsNullOrEmpty(SpDefaultValue.Shipems.ToString()))
                    {
                        errorMsg=errorMsg+"EMS费用不能为空" + Environment.NewLine;
                    }
                    else
                    {
                        if (!Validator.Num(SpDefaultValue.Shipems.ToString()))
                        {
                            errorMsg=errorMsg+"输入EMS错误，EMS必须为0.01至999,999元" + Environment.NewLine;
                        }
                        else
                        {
                            if (!Validator.IsDBC(SpDefaultValue.Shipems.ToString()))
                            {
                                errorMsg=errorMsg+"输入EMS错误，EMS必须为0.01至999,999元" + Environment.NewLine;
                            }
                            else
                            {
                                if (Convert.ToDouble(SpDefaultValue.Shipems.ToString().Trim()) < 0.01)
                                {
                                    errorMsg = errorMsg + "输入EMS错误，EMS必须为0.01至999,999元" + Environment.NewLine;
                                }
                                else if (Convert.ToDouble(SpDefaultValue.Shipems.ToString().Trim()) > 999999)
                                {
                                    errorMsg = errorMsg + "输入EMS错误，EMS用必须为0.01至999,999元" + Environment.NewLine;
                                }
                                else
                                {
                                    if (!Validator.Float(SpDefaultValue.Shipems.ToString()))
                                    {
                                         errorMsg=errorMsg+"输入EMS错误，EMS最多保留两位小数" + Environment.NewLine;
                                    }
                                }
                            }
                        }
                    }
                }
                if (SpDefaultValue.Shipway == "3")//指定运费模版
                {
                    // A shipping template id of 0 or below counts as not chosen.
                    if (SpDefaultValue.Shiptplid <= 0)
                        errorMsg=errorMsg+"运费模版不能为空" + Environment.NewLine;
                }

                if (SpDefaultValue.Shopsorttype == 3)
                {
                    // Only negative ids fail here, so Shopsortid 0 passes. This differs from the
                    // template test above, which also rejects 0.
                    if (SpDefaultValue.Shopsortid < 0)
                        errorMsg=errorMsg+"自定义分类不能为空" + Environment.NewLine;
                }

                // Province and city are checked whatever the shipping way, so they can add
                // messages even when Shipway is "3" or any other value.
                if (string.IsNullOrEmpty(SpDefaultValue.Province))
                {
                    errorMsg=errorMsg+"省份不能为空" + Environment.NewLine;
                }
                if (string.IsNullOrEmpty(SpDefaultValue.City))
                {
                    errorMsg=errorMsg+"城市不能为空" + Environment.NewLine;
                }
            }
            // Each message ends with Environment.NewLine. For example, Shipway "3" with Shiptplid
            // 0 and an empty City returns two lines, the template message and the city message.
            return errorMsg;
        }
        /// <summary>
        /// 保存运费信息
        /// </summary>
        /// <param name="SpDefaultValue"></param>
        /// <returns></returns>
        public string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue)
        {
            // The DAO's returned string is passed back unchanged.
            return _firstSetDefaultValueDao.SaveSpDefaultValue(SpDefaultValue);
        }
        /// <summary>
        /// 根据商品店铺ID获取设置的默认值
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sp_defaultValue GetDefaulValue(int shopId)
        {
            return _firstSetDefaultValueDao.GetDefaulValue(shopId);
        }
        /// <summary>
        /// 将设置的默认值保存到任务商品中
        /// </summary>
        /// <param name="sp_task"></param>
        /// <param name="spDefaultValue"></param>
        public void InsertDefValueToSpItem(Sp_task sp_task, Sp_defaultValue spDefaultValue)
        {
            _firstSetDefaultValueDao.InsertDefValueToSpItem(sp_task,spDefaultValue);
        }
        /// <summary>
        /// 从京东拉下来的商品默认保存运费信息
        /// </summary>
        /// <param name="sp_task"></param>
        public void InsertJdDefValueToSpItem(Sp_task sp_task)
        {
            _firstSetDefaultValueDao.InsertJdDefValueToSpItem(sp_task);
        }

        public void RefreshShopTmp(int shopId)
        {
            // Unlike the DAO pass-throughs, these two methods refresh the shop's shipping or sort
            // data held by ShopData.
            ShopData.RefreshShopShip(shopId);
        }

        public void RefreshShopShopSort(int shopId)
        {
            ShopData.RefreshShopSort(shopId);
        }

        public IList<Sp_item> GetItemListByTaskId(int taskid)
        {
            return _firstSetDefaultValueDao.GetItemListByTaskId(taskid);
        }

        public void UpdateSpItemList(IList<Sp_item> itemList)
        {
            _firstSetDefaultValueDao.UpdateSpItemList(itemList);
        }
    }
}
