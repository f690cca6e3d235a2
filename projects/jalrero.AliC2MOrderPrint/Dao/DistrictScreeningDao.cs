// DistrictScreeningDao: no part of this tool holds it; written after the Taobao order tool's DistrictScreeningDao (projects/jalrero.OrderPrint/Dao/DistrictScreeningDao.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.Dao
{
    /// <summary>
    /// Data access for regional order filters. Every method catches and logs its own exceptions;
    /// insert and update pass them on, the others give callers a default result instead.
    /// </summary>
    public class DistrictScreeningDao : CommonBaseDao, IDistrictScreeningDao
    {
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            // Stays the fresh empty entity only if the lookup throws; a lookup that finds nothing
            // replaces it with whatever the session returns for no match.
            var districtScreening = new Bill_districtScreening();
            try
            {
                districtScreening = Session.GetFristEntityByWhere<Bill_districtScreening>("id={0}", id);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取地区筛选数据失败，原因：" + ex);
            }
            return districtScreening;
        }

        /// <summary>
        /// Builds list items for the filter picker, one per stored filter, so an empty or failed
        /// read yields an empty list, never null.
        /// </summary>
        public IList<Bean> GetAllDistrictScreening()
        {
            IList<Bean> beanList = new List<Bean>();
            try
            {
                IList<Bill_districtScreening> districtScreeningList = new List<Bill_districtScreening>();
                districtScreeningList = Session.GetAllEntity<Bill_districtScreening>();
                if (districtScreeningList != null && districtScreeningList.Count > 0)
                {
                    foreach (var districtScreening in districtScreeningList)
                    {
                        var bean = new Bean();
                        bean.Name = districtScreening.FilterName;
                        if (districtScreening.IsContain)
                        {
                            // Value packs two fields as "flag;id", for example "true;12", and
                            // readers must split on the semicolon to get the include flag and the
                            // key back.
                            bean.Value = "true;" + districtScreening.Id;
                        }
                        else
                        {
                            bean.Value = "false;" + districtScreening.Id;
                        }
                        beanList.Add(bean);
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取所有地区筛选的数据源失败，原因：" + ex);
            }

            return beanList;
        }

        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            try
            {
                Session.Insert(bill_districtScreening);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("新增地区筛选条件失败，原因：" + ex);
                throw;
            }
        }

        public void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            try
            {
                Session.UpdateByKey(bill_districtScreening);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("修改地区筛选条件失败，原因：" + ex);
                throw;
            }
        }

        public void DeleteDistrictScreening(int id)
        {
            try
            {
                Session.DeleteByWhere<Bill_districtScreening>("id={0}", id);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("删除地区筛选条件失败，原因：" + ex);
            }
        }

        /// <summary>
        /// A filter counts as a repeat when another row, with a different id, has the same include
        /// flag and filter value. Comparing against its own id lets an edit keep its unchanged
        /// values.
        /// </summary>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            var isRepeat = false;
            try
            {
                var districtScreening =
                    Session.GetFristEntityByWhere<Bill_districtScreening>(
                        " id<>{0} and isContain={1} and filterValue={2}", bill_districtScreening.Id,
                        bill_districtScreening.IsContain, bill_districtScreening.FilterValue);
                if (districtScreening != null)
                {
                    isRepeat = true;
                }

            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("检查是否有重复数据失败，原因：" + ex);
            }
            // On a query failure this reports false, so a duplicate can slip through when the
            // check itself fails.
            return isRepeat;
        }
    }
}
