// Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao: the delivery-note templates in the order database (sys_invoiceTmp), written from its callers (the order tools' own InvoiceTmpDao and this module's service).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.Dao
{
    /// <summary>
    /// 发货单模板数据层
    /// </summary>
    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao, IDaoBase
    {
        /// <summary>
        /// 订单数据库（建好本模块的表）
        /// </summary>
        private Session OpenSession()
        {
            return ModuleTables.Apply(Session, typeof(InvoiceTmpDao).Assembly, "deliverytmp.sql");
        }

        /// <summary>
        /// 按条件获取发货单模板
        /// </summary>
        public IList<Sys_invoiceTmp> GetAllInvoiceTem(string strWhere)
        {
            return OpenSession().GetEntityListByWhere<Sys_invoiceTmp>(strWhere);
        }

        /// <summary>
        /// 保存：新模板插入，已有模板按主键更新
        /// </summary>
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            if (invoiceTmp.Id > 0)
            {
                OpenSession().UpdateByKey(invoiceTmp);
            }
            else
            {
                Insert(invoiceTmp);
            }
        }

        /// <summary>
        /// 删除：置删除标记（查询只取 del=0 的模板）
        /// </summary>
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            invoiceTmp.Del = 1;
            OpenSession().UpdateByKey(invoiceTmp);
        }

        public void Insert(Sys_invoiceTmp invoiceTmp)
        {
            OpenSession().Insert(invoiceTmp);
        }
    }
}
