/*
 * Manages district filter rows: reading one, listing all as name and value pairs, inserting,
 * updating, deleting and checking for duplicates. The read, the listing and the duplicate check
 * log errors and return a fallback, while the three writes log and rethrow, so only write failures
 * reach the caller.
 */
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.Dao
{
    public class DistrictScreeningDao : CommonBaseDao, IDistrictScreeningDao, IDaoBase
    {
        /// <summary>
        /// 根据id获取数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_districtScreening GetDistrictScreening(int id) 
        {
            // This empty entity is returned only when the query throws; otherwise the query's
            // result replaces it.
            Bill_districtScreening bill_districtScreening = new Bill_districtScreening();

            try
            {
                bill_districtScreening = Session.GetFristEntityByWhere<Bill_districtScreening>("id={0}", new object[] { id });
            }
            catch(Exception exc)
            {
                Log.WriteLog("获取地区筛选数据失败，原因：" + exc.ToString());
            }
            return bill_districtScreening;
        }

        /// <summary>
        /// 获取所有地区筛选的数据
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictScreening()
        {
            // Returns an empty list, never null, when there are no rows or the read fails.
            IList<Bean> beanList = new List<Bean>();
            try
            {
                IList<Bill_districtScreening> billDistrictScreeningList = new List<Bill_districtScreening>();
                billDistrictScreeningList = Session.GetAllEntity<Bill_districtScreening>();
                if (billDistrictScreeningList != null && billDistrictScreeningList.Count > 0)
                {
                    foreach (Bill_districtScreening billDistrictScreening in billDistrictScreeningList) 
                    {
                        Bean bean = new Bean();
                        bean.Name = billDistrictScreening.FilterName;
                        // Value packs the contain flag and the id as "flag;id", so a containing
                        // filter with id 5 gives "true;5" and an excluding one gives "false;5".
                        if (billDistrictScreening.IsContain)
                        {
                            bean.Value = "true;" + billDistrictScreening.Id.ToString();
                        }
                        else
                        {
                            bean.Value = "false;" + billDistrictScreening.Id.ToString();
                        }
                        beanList.Add(bean);
                    }
                }
            }
            catch(Exception exc)
            {
                Log.WriteLog("获取所有地区筛选的数据源失败，原因：" + exc.ToString());
            }
            return beanList;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="bill_districtScreening"></param>
        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening) 
        {
            try
            {
                Session.Insert<Bill_districtScreening>(bill_districtScreening);
            }
            catch(Exception exc)
            {
                Log.WriteLog("新增地区筛选条件失败，原因：" + exc.ToString());
                // Rethrown after logging, unlike the reads, so the caller learns that nothing was
                // inserted.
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
            catch(Exception exc)
            {
                Log.WriteLog("修改地区筛选条件失败，原因：" + exc.ToString());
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
                Session.DeleteByWhere<Bill_districtScreening>("id={0}", new object[] { id });

            }
            catch(Exception exc)
            {
                Log.WriteLog("删除地区筛选条件失败，原因：" + exc.ToString());
                throw;
            }
        }

        /// <summary>
        /// 查询是否有重复数据
        /// </summary>
        /// <returns></returns>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            bool flag=false;
            try
            {
                // A duplicate is another row, with a different id, that has the same isContain
                // flag and filterValue, so a filter being edited never matches itself.
                Bill_districtScreening tempFilter = Session.GetFristEntityByWhere<Bill_districtScreening>(" id<>{0} and isContain={1} and filterValue={2}", new object[] { bill_districtScreening.Id, bill_districtScreening.IsContain, bill_districtScreening.FilterValue });
                if (tempFilter != null) 
                {
                    flag = true;
                }
            }
            catch(Exception exc)
            {
                // A failed check is logged and returns false, the same result as finding no
                // duplicate.
                Log.WriteLog("检查是否有重复数据失败，原因：" + exc.ToString());
            }
            return flag;
        }
    }
}
