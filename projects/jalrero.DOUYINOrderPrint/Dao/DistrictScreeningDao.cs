/*
 * Reads and edits the district filter rows stored as Bill_districtScreening through the shared
 * Session. The read methods log failures and fall back to a default: an empty object, an empty
 * list or false. Insert, update and delete log the failure and then rethrow it. CheckIsRepeat
 * looks for another row that has the same contain flag and filter value.
 */
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 地区设置
    /// </summary>
    public class DistrictScreeningDao : CommonBaseDao, IDistrictScreeningDao
    {
        /// <summary>
        /// 获取单个地区筛选数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            // Starts as an empty instance, which is what the caller gets if the query throws.
            // Otherwise the query result replaces it.
            Bill_districtScreening bill_DistrictScreening = new Bill_districtScreening();

            try
            {
                bill_DistrictScreening = Session.GetFristEntityByWhere<Bill_districtScreening>("id={0}",id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取地区筛选数据失败，原因：" + ex.ToString());
            }
            return bill_DistrictScreening;
        }

        /// <summary>
        /// 获取所有的地区筛选数据源
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictScreening()
        {
            IList<Bean> daBeans = new List<Bean>();
            try
            {
                IList<Bill_districtScreening> billDistrictScreening = new List<Bill_districtScreening>();
                billDistrictScreening = Session.GetAllEntity<Bill_districtScreening>();

                // A null or empty table yields an empty list rather than null.
                if (billDistrictScreening != null && billDistrictScreening.Count > 0)
                {
                    foreach (Bill_districtScreening districtScreening in billDistrictScreening)
                    {
                        Bean bean = new Bean();
                        bean.Name = districtScreening.FilterName;

                        // Value packs the contain flag and the row id, separated by a semicolon.
                        // For example, IsContain true with Id 7 gives "true;7", and false with Id
                        // 12 gives "false;12".
                        if (districtScreening.IsContain)
                        {
                            bean.Value = "true;" + districtScreening.Id.ToString();
                        }
                        else
                        {
                            bean.Value = "false;" + districtScreening.Id.ToString();
                        }

                        daBeans.Add(bean);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取所有地区筛选的数据源失败，原因：" + ex.ToString());
            }
            return daBeans;
        }

        /// <summary>
        /// 新增地区筛选条件
        /// </summary>
        /// <param name="bill_districtScreening"></param>
        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            try
            {
                // Insert, update and delete failures are logged and then passed on to the caller.
                Session.Insert<Bill_districtScreening>(bill_districtScreening);
            }
            catch (Exception ex)
            {
                Log.WriteLog("新增地区筛选条件失败，原因：" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// 修改地区筛选条件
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
        /// 删除地区筛选条件
        /// </summary>
        /// <param name="id"></param>
        public void DeleteDistrictScreening(int id)
        {
            try
            {
                Session.DeleteByWhere<Bill_districtScreening>("id={0}", id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除地区筛选条件失败，原因：" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// 检查数据是否重复
        /// </summary>
        /// <param name="bill_districtScreening"></param>
        /// <returns></returns>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            bool isRepeat = false;

            try
            {
                // Excludes the row's own id so that an edited filter does not match itself. A
                // repeat is any other row whose isContain and filterValue both match.
                Bill_districtScreening bill_District = Session.GetFristEntityByWhere<Bill_districtScreening>(" id<>{0} and isContain={1} and filterValue={2}",
                                                                                                                 bill_districtScreening.Id, bill_districtScreening.IsContain, bill_districtScreening.FilterValue);
                if (bill_District != null)
                {
                    isRepeat = true;
                }
            }
            catch (Exception ex)
            {
                // A failed query is logged and reported as not repeated.
                Log.WriteLog("检查是否有重复数据失败，原因：" + ex.ToString());
            }

            return isRepeat;
        }
    }
}
