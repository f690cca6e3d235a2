/*
 * Reads, writes and deletes Bill_districtScreening rows through the inherited Session.
 * GetAllDistrictScreening turns every row into a Bean whose Value packs the IsContain flag and the
 * Id into one string. CheckIsRepeat looks for a different row with the same IsContain and
 * FilterValue.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;

namespace jalrero.PelvaRix.Dao
{
    /// <summary>
    /// Stores region filter rules; every failure is logged. Insert and update failures are passed
    /// on; the others are swallowed, so callers get default values instead of exceptions.
    /// </summary>
    public class DistrictScreeningDao : CommonBaseDao,IDistrictScreeningDao
    {
        /// <summary>
        /// 获取单个地区筛选信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            // Pre-filled with a blank entity, so a query that throws returns an empty object
            // rather than null. A query that runs returns whatever GetFristEntityByWhere gives
            // back.
            Bill_districtScreening districtScreening = new Bill_districtScreening();

            try
            {
                districtScreening = Session.GetFristEntityByWhere<Bill_districtScreening>("id={0}", id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取地区筛选数据失败，原因：" + ex.ToString());
            }

            return districtScreening;
        }
        /// <summary>
        /// 获取所有地区筛选信息
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictScreening()
        {
            IList<Bean> beanList = new List<Bean>();

            try
            {
                IList<Bill_districtScreening> districtScreenings = new List<Bill_districtScreening>();
                districtScreenings = Session.GetAllEntity<Bill_districtScreening>();

                // A null or empty result gives an empty list.
                if (districtScreenings != null && districtScreenings.Count > 0)
                {
                    foreach (Bill_districtScreening item in districtScreenings)
                    {
                        Bean bean = new Bean();
                        bean.Name = item.FilterName;
                        // Value is "true;" or "false;" followed by the Id, so IsContain false with
                        // Id 12 gives "false;12". Both values travel in one string separated by
                        // ';'.
                        if (item.IsContain)
                        {
                            bean.Value = "true;" + item.Id.ToString();
                        }
                        else
                        {
                            bean.Value = "false;" + item.Id.ToString();
                        }
                        beanList.Add(bean);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取所有地区筛选的数据源失败，原因：" + ex.ToString());
            }

            return beanList;
        }
        /// <summary>
        /// 新增地区筛选条件
        /// </summary>
        /// <param name="bill_districtScreening"></param>
        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            try
            {
               Session.Insert<Bill_districtScreening>(bill_districtScreening);
            }
            catch (Exception ex)
            {
                Log.WriteLog("新增地区筛选条件失败，原因：" + ex.ToString());
                // throw; rethrows the same exception after logging and keeps its original stack
                // trace.
                throw;
            }
        }

        /// <summary>
        /// 修改地区筛选数据
        /// </summary>
        /// <param name="bill_districtScreening"></param>
        public void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            try
            {
                Session.UpdateByKey<Bill_districtScreening>(bill_districtScreening);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改地区筛选条件失败，原因：" + ex.ToString());
                throw;
            }
        }
        /// <summary>
        /// 删除地区筛选数据
        /// </summary>
        /// <param name="id"></param>
        public void DeleteDistrictScreening(int id)
        {
            try
            {
               // A failure here is only logged, so the caller cannot tell whether the row was
               // removed.
               Session.DeleteByWhere<Bill_districtScreening>("id={0}", id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除地区筛选条件失败，原因：" + ex.ToString());
            }
        }
        /// <summary>
        /// 检查是否有重复数据
        /// </summary>
        /// <param name="bill_districtScreening"></param>
        /// <returns></returns>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            bool isHave = false;

            try
            {
                // A duplicate is another row, one whose id differs from the given Id, with the
                // same IsContain and FilterValue. Excluding the given id lets an edited rule match
                // its own stored row without counting as a repeat.
                if (Session.GetFristEntityByWhere<Bill_districtScreening>(" id<>{0} and isContain={1} and filterValue={2}", bill_districtScreening.Id, bill_districtScreening.IsContain, bill_districtScreening.FilterValue) != null)
                {
                    isHave = true;
                }
            }
            catch (Exception ex)
            {
                // If the query throws, isHave stays false and the rule is reported as not a
                // duplicate.
                Log.WriteLog("检查是否有重复数据失败，原因：" + ex.ToString());
            }

            return isHave;
        }
    }
}
