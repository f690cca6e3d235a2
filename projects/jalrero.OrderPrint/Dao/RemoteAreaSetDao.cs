/*
 * Manages the remote-area list used in order printing. Province, city and district choices come
 * from CommonHelper, and Bill_remoteArea rows are checked, saved, deleted and read through the
 * inherited Session. One row with "-1" in provinceId, cityId and districtId holds the special
 * address instead of an area. CheckRepeat treats "0" in cityId or districtId as covering the whole
 * province or city. The save, delete and read methods catch exceptions, log them and return
 * normally.
 */
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;

namespace jalrero.OrderPrint.Dao
{
    public class RemoteAreaSetDao : CommonBaseDao, IRemoteAreaSetDao
    {
        /// <summary>
        /// 获取省份
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProvince()
        {
            return CommonHelper.GetProvince();
        }

        /// <summary>
        /// 获取城市
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Bean> GetCityByProvinceId(string provinceId)
        {
            return CommonHelper.GetCityByProvinceId(provinceId);
        }

        /// <summary>
        /// 获取区县
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetDistrictByCityId(string cityId)
        {
            return CommonHelper.GetDistrictByCityId(cityId);
        }

        /// <summary>
        /// 检测重复的地址
        /// </summary>
        /// <param name="remoteAreaList"></param>
        /// <returns></returns>
        public bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList)
        {
            //是否有重复元素
            bool hasRepeat = false;
            // count is only a dictionary key. It grows on every pass, so keys never collide.
            int count = 0;
            Dictionary<int, string> tempDic = new Dictionary<int, string>();
            foreach (Bill_remoteArea remoteArea in remoteAreaList)
            {
                //当前需要添加的一项
                string currentStr = remoteArea.ProvinceId + "," + remoteArea.CityId + "," + remoteArea.DistrictId;

                // The first entry has nothing to compare with, so it is stored directly.
                if (tempDic.Count == 0)
                {
                    tempDic.Add(count, currentStr);
                }
                else
                {
                    //检测是否重复
                    if (tempDic.ContainsValue(currentStr))
                    {
                        hasRepeat = true;
                        break;
                    }
                    //检测是否省份重复 如果已有 省份,0,0 存在 则不加入当前项
                    if (tempDic.ContainsValue(remoteArea.ProvinceId + ",0,0"))
                    {
                        hasRepeat = true;
                        break;
                    }
                    //检测是否市区重复 如果已有 省份,市,0,则不加入当前项
                    if (tempDic.ContainsValue(remoteArea.ProvinceId + "," + remoteArea.CityId + ",0"))
                    {
                        hasRepeat = true;
                        break;
                    }
                    //检测部分重合
                    foreach (var str in tempDic.Values)
                    {
                        string target = remoteArea.ProvinceId + "," + remoteArea.CityId + ",";
                        if (str.StartsWith(target))
                        {
                            if (remoteArea.DistrictId != "0")
                            {
                                // This break leaves the inner loop, so stored keys after this one
                                // are not checked for the current entry.
                                break;
                            }
                            else
                            {
                                hasRepeat = true;
                                break;
                            }
                        }
                        target = remoteArea.ProvinceId + ",";
                        if (str.StartsWith(target))
                        {
                            if (remoteArea.CityId != "0")
                            {
                                continue;
                            }
                            else
                            {
                                hasRepeat = true;
                                break;
                            }
                        }
                    }
                    // Only entries that passed every check are kept for comparison with later
                    // entries.
                    if (!hasRepeat)
                    {
                        tempDic.Add(count, currentStr);
                    }
                }
                count++;
                if (hasRepeat)
                {
                    break;
                }
            }
            return hasRepeat;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="remoteAreaList"></param>
        public void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList)
        {
            var entity = base.Session;
            // All rows are written in one transaction: a nonzero Id is updated by key, and a zero
            // Id is inserted with CreateTime set to now and ModifyTime set to DateTime.MinValue.
            // Any failure is logged, rolls back the whole batch and is not passed on to the
            // caller.
            entity.BeginTransaction();
            try
            {

                foreach (Bill_remoteArea remoteArea in remoteAreaList)
                {
                    if (remoteArea.Id != 0)
                    {
                        entity.UpdateByKey(remoteArea);
                    }
                    else
                    {
                        remoteArea.CreateTime = DateTime.Now;
                        remoteArea.ModifyTime = DateTime.MinValue;
                        entity.Insert(remoteArea);
                    }
                }
                entity.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新偏远地区数据报错，原因是：" + ex.Message.ToString());
                entity.Rollback();
            }
        }
        /// <summary>
        /// 更新特殊地址
        /// </summary>
        /// <param name="specialAddress"></param>
        public void UpdateSpecialAddress(string specialAddress)
        {
            try
            {
                // A null address is stored as empty, and single quotes are doubled before the
                // value is put into the SQL text.
                string sql = "UPDATE bill_remoteArea SET specialAddress='" + (specialAddress ?? string.Empty).Replace("'", "''") + "',modifyTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE provinceId='-1' AND cityId='-1' AND districtId='-1'";
                int result = Session.ExecuteNonQuery(sql);
                // Zero affected rows means the "-1" row does not exist yet, so it is inserted with
                // the given address.
                if (result <= 0)
                {
                    Bill_remoteArea model = new Bill_remoteArea();
                    model.ProvinceId = "-1";
                    model.CityId = "-1";
                    model.DistrictId = "-1";
                    model.CreateTime = DateTime.Now;
                    model.ModifyTime = DateTime.MinValue;
                    model.SpecialAddress = specialAddress;
                    Session.Insert<Bill_remoteArea>(model);
                }

            }
            catch (Exception ex)
            {

                Log.WriteLog("更新特殊地址报错，原因是：" + ex.Message.ToString());
            }

        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            try
            {
                // A failure is logged and not rethrown.
                Session.DeleteByKey<Bill_remoteArea>(id);
            }
            catch (Exception ex)
            {

                Log.WriteLog("删除偏远地区数据报错，原因是：" + ex.Message.ToString());
            }

        }
        /// <summary>
        /// 获取所有偏远地区
        /// </summary>
        /// <returns></returns>
        public IList<Bill_remoteArea> GetRemoteAreaList()
        {
            // The list starts empty, so a failed query returns an empty list rather than null.
            IList<Bill_remoteArea> list = new List<Bill_remoteArea>();
            try
            {
                // Rows with "-1" in any of the three id columns, including the special-address
                // row, are left out.
                list = Session.GetEntityListByWhere<Bill_remoteArea>(" provinceId<>'-1' and  cityId<>'-1' and districtId<>'-1'");
            }
            catch (Exception ex)
            {

                Log.WriteLog("获取全部偏远地区数据报错，原因是：" + ex.Message.ToString());
            }
            return list;

        }

        public Bill_remoteArea GetSpecialAddress()
        {
            // If the query throws, the new empty Bill_remoteArea is returned instead of a stored
            // row.
            Bill_remoteArea model = new Bill_remoteArea();
            try
            {
                model = Session.GetFristEntityByWhere<Bill_remoteArea>(" provinceId='-1' and  cityId='-1' and districtId='-1'");

            }
            catch (Exception ex)
            {

                Log.WriteLog("获取特殊地址数据报错，原因是：" + ex.Message.ToString());
            }
            return model;
        }
    }
}
