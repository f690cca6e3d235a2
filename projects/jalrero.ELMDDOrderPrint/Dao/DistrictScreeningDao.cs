/*
 * Reads and writes district filter records (Bill_districtScreening) through the inherited Session.
 * The two reads, the delete and CheckIsRepeat log a failure and then return a default or nothing,
 * while insert and update log it and rethrow it. GetAllDistrictScreening turns every record into a
 * Bean whose value packs the contain flag and the id together. CheckIsRepeat lets a caller test a
 * record against the other stored records before saving it.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.ELMDDOrderPrint.IDao;
using jalrero.ELMDDOrderPrint.DbEntity;

namespace jalrero.ELMDDOrderPrint.Dao
{
    /// <summary>
    /// 地区筛选dao
    /// </summary>
    public class DistrictScreeningDao : CommonBaseDao, IDistrictScreeningDao
    {
        #region IDistrictScreeningDao 成员

        /// <summary>
        /// 获取地区筛选实体
        /// </summary>
        /// <param name="id">筛选的主键id</param>
        /// <returns>地区筛选实体</returns>
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            // Callers get this empty entity if the query throws; a successful query replaces it
            // with whatever the lookup returns.
            Bill_districtScreening district = new Bill_districtScreening();
            try
            {
                // The id is passed as a format argument to the where template, not concatenated
                // into the string.
                district = Session.GetFristEntityByWhere<Bill_districtScreening>("id={0}",id);             
            }
            catch (Exception ex)
            {
                // The read methods here swallow exceptions after logging, so callers cannot tell a
                // failed query from an empty or default result.
                Log.WriteLog("获取地区筛选数据失败，原因：" + ex.ToString());
            }
            return district;
        }

        /// <summary>
        /// 获得全部的地区筛选 地区筛选、包含还是不包含
        /// </summary>
        /// <returns>地区的名字作为bean 的 name包含和不包含做为bean 的 value:是（true；id）否（false；id）</returns>
        public IList<Bean> GetAllDistrictScreening()
        {
            // The list starts empty, so a table with no rows, or a failed read, gives an empty
            // list rather than null.
            IList<Bean> beanList = new List<Bean>();
            try
            {
                IList<Bill_districtScreening> districtList = new List<Bill_districtScreening>();
                districtList = Session.GetAllEntity<Bill_districtScreening>();
                if (districtList != null && districtList.Count > 0)
                {
                    foreach (Bill_districtScreening district in districtList)
                    {
                        Bean bean = new Bean();
                        bean.Name = district.FilterName;
                        // The value has the form "flag;id". A containing filter with Id 5 becomes
                        // "true;5" and a non-containing one becomes "false;5", so a consumer
                        // splits on the semicolon to get both parts.
                        if (district.IsContain)
                        {                       
                            bean.Value = "true"+";"+ district.Id.ToString();
                        }
                        else
                        {
                            bean.Value = "false" +";"+ district.Id.ToString();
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
         /// <param name="bill_districtScreening">地区筛选实体</param>         
        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening)
         {
             try
             {
                 // A failed insert is logged and passed on to the caller.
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
         /// <param name="bill_districtScreening">地区筛选实体</param>         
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
         /// 根据地区筛选的id来删除，id为地区筛选实例的主键 
         /// </summary>
         /// <param name="id">地区筛选实体（模板）的主键id</param>         
         public void DeleteDistrictScreening(int id)
         {
             try
             {
                 // Unlike insert and update, a failed delete is only logged and not rethrown, so
                 // the caller sees no error.
                 Session.DeleteByWhere<Bill_districtScreening>("id={0}", id);
             }
             catch (Exception ex)
             {
                 Log.WriteLog("删除地区筛选条件失败，原因：" + ex.ToString());
             }
         }

         /// <summary>
         /// 检查重复数据(主要是按 物流公司和快递单模板组合的中的含有还是不含有 和地区检查是否有重复数据)
         /// </summary>
         /// <param name="bill_districtScreening">地区筛选实体</param>         
         /// <returns>true：是重复数据；false：不是重复数据</returns>
         public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
         {
             bool isRepeat = false;
             try
             {
               
                 // Excluding the record's own id lets an edited record be checked without matching
                 // itself. Any other row with the same contain flag and filter value counts as a
                 // duplicate.
                 if (Session.GetFristEntityByWhere<Bill_districtScreening>(" id<>{0} and isContain={1} and filterValue={2}", bill_districtScreening.Id, bill_districtScreening.IsContain,bill_districtScreening.FilterValue) != null)
                 {
                     isRepeat = true;
                 }
             }
             catch (Exception ex)
             {
                 // If the check throws, the false set above is returned, so the record is treated
                 // as not repeated.
                 Log.WriteLog("检查是否有重复数据失败，原因：" + ex.ToString());
             }
             return isRepeat;
         }

        #endregion

    }
}
