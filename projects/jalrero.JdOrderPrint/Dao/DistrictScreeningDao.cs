// DistrictScreeningDao: the order list's region filters (table bill_districtScreening, which ToolService.CreateDistrictScreening makes);
// no part of this tool holds it, written after the Taobao tool's (part 174).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.Dao
{
    public class DistrictScreeningDao : CommonBaseDao, IDistrictScreeningDao
    {
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return Session.GetFristEntityByWhere<Bill_districtScreening>("id={0}", id);
        }

        /// <summary>
        /// 所有筛选条件：名称，值为 "是否包含;id"
        /// </summary>
        public IList<Bean> GetAllDistrictScreening()
        {
            IList<Bean> beanList = new List<Bean>();
            foreach (Bill_districtScreening districtScreening in Session.GetAllEntity<Bill_districtScreening>())
            {
                beanList.Add(new Bean { Name = districtScreening.FilterName, Value = (districtScreening.IsContain ? "true;" : "false;") + districtScreening.Id });
            }
            return beanList;
        }

        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            Session.Insert(bill_districtScreening);
        }

        public void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            Session.UpdateByKey(bill_districtScreening);
        }

        public void DeleteDistrictScreening(int id)
        {
            Session.DeleteByWhere<Bill_districtScreening>("id={0}", id);
        }

        /// <summary>
        /// 另有相同包含方式与省份的条件
        /// </summary>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            return Session.GetFristEntityByWhere<Bill_districtScreening>(" id<>{0} and isContain={1} and filterValue={2}", bill_districtScreening.Id,
                bill_districtScreening.IsContain, bill_districtScreening.FilterValue) != null;
        }
    }
}
