/*
 * Manages remote-area settings. It lists provinces, cities and districts from the shared district
 * data as name/code pairs, checks a list of areas for duplicates or overlaps, and saves, lists and
 * deletes remote-area rows. One row whose province, city and district are all "-1" holds the
 * special-address text: the list query leaves it out, and the special-address methods read and
 * write only that row. Every method except InsertOrUpdateByKey catches exceptions, logs them and
 * returns an empty, partial or default result. InsertOrUpdateByKey rolls back its transaction and
 * rethrows.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;

namespace jalrero.PDDOrderPrint.Dao
{ 
    /// <summary>
    /// 偏远地区设置类
    /// </summary>
    public class RemoteAreaSetDao:CommonBaseDao, IRemoteAreaSetDao
    {
        #region 获取省级数据

        /// <summary>
        /// 获取省级数据
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProvince()
        {
            // On any exception the error is logged and the list built so far is returned, so a
            // failure can look like an empty or shortened province list.
            var beanList = new List<Bean>();
            try
            {
                Bean bean = null;
                // Only rows with system id 26, parent id 1 and del=0 are returned; this method
                // treats them as provinces.
                var districts = ToolServer.BaseData.GetDistrictWhereSql("  sysid=26 and parentId=1 and del=0 ");
                if (districts != null)
                {
                    foreach (var district in districts)
                    {
                        bean = new Bean();
                        bean.Name = district.District;
                        bean.Value = district.Districtcode.ToString();
                        beanList.Add(bean); 
                    }
                }   
            }
            catch (Exception ex)
            {
                 Log.WriteLog("获取省级数据报错，原因是：" + ex.Message);
            }
            return beanList;
        }

        #endregion

        #region 根据省Id获取市

        /// <summary>
        /// 根据省Id获取市
        /// </summary>
        /// <param name="provinceId">省Id</param>
        /// <returns></returns>
        public IList<Bean> GetCityByProvinceId(string provinceId)
        {
            var beanList = new List<Bean>();
            try
            {
                Bean bean = null;
                // The province id goes into the where clause as a parameter. GetDistrictByCityId
                // uses the same query shape, and only the parent id changes.
                var districts = ToolServer.BaseData.GetDistrictWhereSql(" sysid=26 and parentId={0} and del=0  ", provinceId);
                if (districts != null)
                {
                    foreach (var district in districts)
                    {
                        bean = new Bean();
                        bean.Name = district.District;
                        bean.Value = district.Districtcode.ToString();
                        beanList.Add(bean);
                    }
                }
            }
            catch (Exception ex)
            {
                 Log.WriteLog("获取市级数据报错，原因是：" + ex.Message);
            }
            return beanList;
        }

        #endregion

        #region 根据市Id获取区

        /// <summary>
        /// 根据市Id获取区
        /// </summary>
        /// <param name="cityId">市Id</param>
        /// <returns></returns>
        public IList<Bean> GetDistrictByCityId(string cityId)
        {
            var beanList = new List<Bean>();
            try
            {
                Bean bean = null;
                // Same query as the city lookup, with the city id as the parent; failures are
                // logged and leave the list empty or partial.
                var districts = ToolServer.BaseData.GetDistrictWhereSql(" sysid=26 and parentId={0} and del=0  ", cityId);
                if (districts != null)
                {
                    foreach (var district in districts)
                    {
                        bean = new Bean();
                        bean.Name = district.District;
                        bean.Value = district.Districtcode.ToString();
                        beanList.Add(bean);
                    }
                }
            }
            catch (Exception ex)
            {
                 Log.WriteLog("获取区级数据报错，原因是：" + ex.Message);
            }
            return beanList;
        }

        #endregion

        #region 校验数据是否重复

        /// <summary>
        /// 校验数据是否重复
        /// </summary>
        /// <returns></returns>
        public bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList)
        {
            //定义返回值
            bool bol = false;
            //定义Int值与Key对应该值字典
            int keyCount = 0;
            // The dictionary serves only as a set of area keys through ContainsValue. Its integer
            // keys are a running counter that is never read, and they stay unique because keyCount
            // grows once per area.
            var provinceCityDictionary = new Dictionary<int, string>();
            // Each area becomes a "province,city,district" key, where "0" in the city or district
            // slot stands for the whole level above. An area conflicts with an earlier one if it
            // repeats it, lies inside it, or contains it.
            foreach (var remoteArea in remoteAreaList)
            {
                //重复地区
                string remoteAreaId = remoteArea.ProvinceId + "," + remoteArea.CityId + "," + remoteArea.DistrictId;
                //判断当前字典里是否已有元素，如没有那么把第一个元素添加进字典
                if (provinceCityDictionary.Count == 0)
                {
                    // The first area cannot conflict with anything, so it is stored without
                    // checks.
                    provinceCityDictionary.Add(keyCount, remoteAreaId);
                }
                else
                {
                    // The three checks look for an exact repeat, an already stored whole province
                    // ("P,0,0"), or an already stored whole city ("P,C,0"). For example, with
                    // "1,0,0" stored, area 1/5/7 conflicts through the second check.
                    if (provinceCityDictionary.ContainsValue(remoteAreaId))
                    {
                        bol = true;
                    }
                    //省有向下包含关系
                    else if (provinceCityDictionary.ContainsValue(remoteArea.ProvinceId + ",0,0"))
                    {
                        bol = true;
                    }
                    //市有向上包含关系
                    else if (provinceCityDictionary.ContainsValue(remoteArea.ProvinceId + "," + remoteArea.CityId + ",0"))
                    {
                        bol = true;
                    }
                    else
                    {
                        // This loop catches the opposite direction, where a new whole city or
                        // whole province covers an area already stored. Example: with "1,5,7"
                        // stored, a new 1/5/0 matches the prefix "1,5," with district "0", so it
                        // conflicts. A new 1/0/0 fails the "1,0," prefix but matches "1," with
                        // city "0", so it also conflicts.
                        foreach (var value in provinceCityDictionary.Values)
                        {
                            //市有向下包含关系
                            string city = remoteArea.ProvinceId + "," + remoteArea.CityId + ",";
                            if (value.StartsWith(city))
                            {
                                if (remoteArea.DistrictId == "0")
                                {
                                    bol = true;
                                }
                                // The scan stops at the first stored value that shares the city
                                // prefix, whether or not it conflicts. The values after it are not
                                // checked against this area.
                                break;
                            }
                            //省有向上包含关系
                            string province = remoteArea.ProvinceId + ",";
                            if (value.StartsWith(province))
                            {
                                if (remoteArea.CityId == "0")
                                {
                                    bol = true;
                                    break;
                                }
                            }
                        }
                        //如没有重复地区，添加进字典
                        if (!bol)
                        {
                            // Only areas found free of conflict are stored, so later areas are
                            // compared only against accepted ones.
                            provinceCityDictionary.Add(keyCount, remoteAreaId);
                        }

                    }
                }
                keyCount++;
                //如有重复地区，跳出循环
                if (bol)
                {
                    // The scan stops at the first conflict, so true means at least one overlap. An
                    // empty or conflict-free list returns false.
                    break;
                }
            }
            return bol;
        }

        #endregion

        #region 保存或更新偏远地区设置

        /// <summary>
        /// 保存或更新偏远地区设置
        /// </summary>
        public void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList)
        {
            Session session = Session;
            // All rows are written in one transaction, so either the whole list is saved or, after
            // the rollback below, none of it is.
            session.BeginTransaction();
            try
            {
                foreach (var remoteArea in remoteAreaList)
                {
                    // A non-zero Id is updated with the entity's current values. A zero Id is
                    // inserted with CreateTime set to now and ModifyTime set to DateTime.MinValue.
                    if (remoteArea.Id != 0)
                    {
                        session.UpdateByKey(remoteArea);
                    }
                    else
                    {
                        remoteArea.CreateTime = DateTime.Now;
                        remoteArea.ModifyTime = DateTime.MinValue;
                        session.Insert(remoteArea);
                    }
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                 Log.WriteLog("更新偏远地区数据报错，原因是：" + ex.Message);
                 // The exception is logged and rethrown after the rollback, so callers see that
                 // the save failed.
                 session.Rollback();
                 throw;
            }
        }

        #endregion

        #region 更新特殊地址

        /// <summary>
        /// 更新特殊地址
        /// </summary>
        public void UpdateSpecialAddress(string specialAddress)
        {
            // Failures are only logged, so the caller cannot tell whether the special address was
            // saved.
            try
            {
                // The update targets only the special-address row, whose three ids are "-1". A
                // null address becomes an empty string, and single quotes are doubled so the text
                // stays inside the SQL string literal.
                var sql = "UPDATE bill_remoteArea SET specialAddress='" + (specialAddress ?? string.Empty).Replace("'", "''") +
                          "',modifyTime='" +
                          DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                          "' WHERE provinceId='-1' AND cityId='-1' AND districtId='-1'";
                int row = Session.ExecuteNonQuery(sql);
                // Zero affected rows means the special-address row does not exist yet. It is then
                // inserted with the address as passed, so a null value is stored as null here
                // rather than as an empty string.
                if (row <= 0)
                {
                    var remoteArea = new Bill_remoteArea();
                    remoteArea.ProvinceId = "-1";
                    remoteArea.CityId = "-1";
                    remoteArea.DistrictId = "-1";
                    remoteArea.CreateTime = DateTime.Now;
                    remoteArea.ModifyTime = DateTime.MinValue;
                    remoteArea.SpecialAddress = specialAddress;
                    Session.Insert(remoteArea);
                }
            }
            catch (Exception ex)
            {
                 Log.WriteLog("更新特殊地址报错，原因是：" + ex.Message);
            }
        }

        #endregion
        #region 根据ID删除偏远地区设置

        /// <summary>
        /// 根据ID删除偏远地区设置
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            try
            {
                // A failed delete is logged and not reported to the caller.
                Session.DeleteByKey<Bill_remoteArea>(id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除偏远地区数据报错，原因是：" + ex.Message);
            }
        }

        #endregion

        #region 获取全部偏远地区数据

        /// <summary>
        /// 获取全部偏远地区数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_remoteArea> GetRemoteAreaList()
        {
            IList<Bill_remoteArea> remoteAreaList = new List<Bill_remoteArea>();
            try
            {
                // The filter leaves out the special-address row. If the query throws, the empty
                // list created above is returned.
                remoteAreaList =
                    Session.GetEntityListByWhere<Bill_remoteArea>(
                        " provinceId<>'-1' and  cityId<>'-1' and districtId<>'-1'");
            }
            catch (Exception ex)
            {
                 Log.WriteLog("获取全部偏远地区数据报错，原因是：" + ex.Message);
            }
            return remoteAreaList;
        }

        #endregion

        #region 获取特殊地址数据

        /// <summary>
        /// 获取特殊地址数据
        /// </summary>
        /// <returns></returns>
        public Bill_remoteArea GetSpecialAddress()
        {
            var remoteArea = new Bill_remoteArea();
            try
            {
                // The new entity created above is returned only when the query throws. Otherwise
                // the query result replaces it, even when that result is null.
                remoteArea = Session.GetFristEntityByWhere<Bill_remoteArea>(
                        " provinceId='-1' and  cityId='-1' and districtId='-1'");
            }
            catch (Exception ex)
            {
                 Log.WriteLog("获取特殊地址数据报错，原因是：" + ex.Message);
            }
            return remoteArea;
        }

        #endregion
    }
}
