using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Item.ViewEntity;
namespace Renrafen.Tool.ComModule.Item.Dao
{
    public class ProductTmallDao : CommonBaseDao, IProductTmallDao
    {

        /// <summary>
        ///  根据cpItem的Id获取商品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Cp_item GetCpItemById(int id)
        {
            return Session.GetFristEntityByWhere<Cp_item>(" id={0} ", id);
        }

        /// <summary>
        /// 修改cp_item
        /// </summary>
        /// <param name="list"></param>
        public void UpdateCpItem(List<Cp_item> list)
        {
            // Passing null or an empty list does nothing and opens no transaction.
            if (list == null || list.Count <= 0) { return; };
            Session session = Session;
            try
            {
                session.BeginTransaction();
                foreach (Cp_item item in list)
                {
                    session.UpdateByKey<Cp_item>(item);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                // The transaction is rolled back after logging so that none of the rows in the
                // list stay updated. Rethrowing with "throw ex" resets the stack trace to this
                // point.
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 根据cpitem的id获取销售属性列表
        /// </summary>
        /// <param name="cpItemId"></param>
        /// <returns></returns>
        public IList<Cp_Spec> getCpSpecListByCpId(int cpItemId)
        {
            return Session.GetEntityListByWhere<Cp_Spec>(" cpItemId={0} ", cpItemId);
        }

        /// <summary>
        /// 根据cpitem的id获取销售属性列表
        /// </summary>
        /// <param name="cpItemId"></param>
        /// <returns></returns>
        public IList<Cp_sellpro> getCpSellProListByCpId(int cpItemId)
        {
            return Session.GetEntityListByWhere<Cp_sellpro>(" cpItemId={0} ", cpItemId);
        }

        /// <summary>
        /// 保存sp_Specitu专拍
        /// </summary>
        /// <param name="specList"></param>
        /// <param name="cpSellProList"></param>
        public void saveSpecListAndCpSellPro(IList<Cp_Spec> specList, IList<Cp_sellpro> cpSellProList, int cpItemId)
        {
            // The specs and sale attributes are replaced wholesale: every existing row for the
            // item is deleted, then the given lists are inserted. These four calls run inside
            // one transaction, so a failure partway through rolls back the deletes as well.
            Session session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<Cp_Spec>(" cpItemId={0} ", cpItemId);
                session.DeleteByWhere<Cp_sellpro>(" cpItemId={0} ", cpItemId);
                session.InsertList<Cp_Spec>(specList);
                session.InsertList<Cp_sellpro>(cpSellProList);
                session.Commit();
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                session.Rollback();
                throw;
            }
        }
    }
}
