/*
 * Stores and reads district filter rules. The list form turns each rule into a Bean whose Value
 * packs the include flag and row id, which a caller can split to load one rule by id. Reads and
 * deletes log failures and return defaults, while insert and update log and rethrow so the caller
 * sees the error; CheckIsRepeat reports whether another rule already has the same flag and filter
 * value.
 */
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.IxvonexOrderPrint.Dao
{
    public class DistrictScreeningDao : CommonBaseDao, IDistrictScreeningDao
    {
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            // On an exception the caller gets this empty entity; when no row matches, the query
            // result replaces it and may be null.
            Bill_districtScreening entity = new Bill_districtScreening();
            try
            {
                entity = Session.GetFristEntityByWhere<Bill_districtScreening>("id={0}", id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取地区筛选数据失败，原因：" + ex.ToString());
            }
            return entity;
        }

        /// <summary>
        /// 获取所有地区筛选数据
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<Bean> GetAllDistrictScreening()
        {
            System.Collections.Generic.IList<Bean> beans = new System.Collections.Generic.List<Bean>();
            try
            {
                System.Collections.Generic.IList<Bill_districtScreening> entities =
                    new System.Collections.Generic.List<Bill_districtScreening>();
                // The empty list created above is replaced by the query result.
                entities = Session.GetAllEntity<Bill_districtScreening>();
                if (entities != null && entities.Count > 0)
                {
                    foreach (Bill_districtScreening item in entities)
                    {
                        Bean bean = new Bean();
                        bean.Name = item.FilterName;
                        // A rule with Id 7 and IsContain true gives Value "true;7"; with IsContain
                        // false it gives "false;7".
                        if (item.IsContain == true)
                        {
                            bean.Value = "true;" + item.Id;
                        }
                        else
                        {
                            bean.Value = "false;" + item.Id;
                        }
                        beans.Add(bean);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取所有地区筛选的数据源失败，原因：" + ex.ToString());
            }
            return beans;
        }
        /// <summary>
        /// 插入地区筛选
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
                // Rethrows the original exception after logging, so the caller's insert fails
                // visibly.
                throw;
            }
        }

        /// <summary>
        /// 修改地区筛选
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
                // Same rule as insert: logged, then passed on to the caller.
                throw;
            }
        }

        public void DeleteDistrictScreening(int id)
        {
            try
            {
                // A failed delete is only logged; the caller cannot tell it failed.
                this.Session.DeleteByWhere<Bill_districtScreening>("id={0}", id);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除地区筛选条件失败，原因：" + ex.ToString());
            }
        }

        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            bool result = false;
            try
            {
                // The rule's own id is excluded, so saving an existing rule without changing its
                // flag or value is not reported as a repeat of itself.
                var entity = Session.GetFristEntityByWhere<Bill_districtScreening>(" id<>{0} and isContain={1} and filterValue={2}", bill_districtScreening.Id,
                    bill_districtScreening.IsContain, bill_districtScreening.FilterValue);
                if (entity != null)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("检查是否有重复数据失败，原因：" + ex.ToString());
            }
            // If the query throws, false comes back and the rule is treated as not repeated.
            return result;
        }
    }
}
