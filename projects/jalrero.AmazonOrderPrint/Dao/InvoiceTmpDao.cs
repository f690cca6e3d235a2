using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using jalrero.AmazonOrderPrint.IDao;
using System.Collections.Generic;

namespace jalrero.AmazonOrderPrint.Dao
{
	/// <summary>
	/// 发货单模板DAO
	/// </summary>
	public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
	{
		/// <summary>
		/// 获得全部发货单模板
		/// </summary>
		/// <returns></returns>
		public IList<Sys_invoiceTmp> GetAllInvoiceTem()
		{
			// Templates flagged del=1 are left out.
			return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
		}

		/// <summary>
		/// 保存发货单模板
		/// </summary>
		/// <param name="invoiceTmp"></param>
		public void Save(Sys_invoiceTmp invoiceTmp)
		{
			new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Save(invoiceTmp);
		}

		/// <summary>
		/// 删除发货单模板
		/// </summary>
		/// <param name="invoiceTmp"></param>
		public void Delete(Sys_invoiceTmp invoiceTmp)
		{
			new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Delete(invoiceTmp);
		}
	}
}
