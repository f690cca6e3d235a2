using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.Dao
{
	/// <summary>
	/// Most members pass straight through to the shared logistics template DAO, which is created
	/// anew on each call.
	/// </summary>
	public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao
	{
		#region 变量
		private int shipTemplateID;
		private int prototypeId;
		#endregion

		#region 方法
		public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
		{
			return Session.GetAllEntity<Bill_logisticsNo>();
		}
		/// <summary>
		/// 获取发货单标签
		/// </summary>
		/// <returns></returns>
		public IList<Sys_invoiceTmp> GetInvoiceTmp()
		{
			return Session.GetEntityListByWhere<Sys_invoiceTmp>("isSystemTmp=0");
		}

		public IList<Sys_shipTemplate> GetShipTemplate()
		{
			// Both branches require isBase=0, so this returns every non-base template whatever its
			// isSystemTemplate value.
			return Session.GetEntityListByWhere<Sys_shipTemplate>("(isBase=0 and (isSystemTemplate is null or isSystemTemplate=0)) or (isBase=0 and isSystemTemplate=1)");
		}

		public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
		{
			return Session.GetEntityListByWhere<Sys_shipTemplateLable>("sys_shipTemplate_id={0}", shipTemplateId);
		}


		public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
		{
			return Session.GetAllEntity<Bill_printerToTemplate>();
		}
		#endregion

		#region 快递模板相关操作
		/// <summary>
		/// 获取打印机与模板对应表
		/// </summary>
		/// <returns></returns>
		public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
		{
			var ShipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			return ShipTemplateDao.GetPrinterToTem();
		}

		/// <summary>
		/// 获取物流模板和物流商信息实体集合
		/// </summary>
		/// <returns></returns>
		public List<ShipTemplateEntity> GetShipTemplateEntity(bool? show)
		{
			var SipTmp = new List<ShipTemplateEntity>();
			var ShipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			return ShipTemplateDao.GetShipTemplateEntity(show);
		}

		/// <summary>
		/// 查询快递模板
		/// </summary>
		/// <returns></returns>
		public List<Sys_shipTemplate> GetAllShipTemplate(bool? show)
		{
			var ShipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			return ShipTemplateDao.GetAllShipTemplate(show);
		}

		/// <summary>
		/// 发还实体
		/// </summary>
		/// <returns></returns>
		public ShipTemplateEntity GetReducationData(int prototypeId)
		{
			var SipTmp = new ShipTemplateEntity();
			var ShipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			return ShipTemplateDao.GetReducationData(prototypeId);
		}

		/// <summary>
		/// 根据模板id返回物流单号
		/// </summary>
		/// <param name="templateId"></param>
		/// <returns></returns>
		public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, String printer)
		{
			var ShipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			return ShipTemplateDao.GetLogisticsNoByTemplateId(templateId, printer);
		}

		/// <summary>
		/// 获取非系统快递模板
		/// </summary>
		/// <returns></returns>
		public IList<Sys_shipTemplate> GetShipTemplateNoSystem()
		{
			var ShipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			return ShipTemplateDao.GetShipTemplateNoSystem();
		}

		/// <summary>
		/// 获取打印机与模板对应表
		/// </summary>
		/// <returns></returns>
		public IList<Bill_printerToTemplate> GetPrinterToTem()
		{
			var ShipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			return ShipTemplateDao.GetPrinterToTem();
		}
		/// <summary>
		///保存快递单模板
		/// </summary>
		/// <param name="template"></param>
		public void SaveShipTemplate(Sys_shipTemplate template)
		{
			var shipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			shipTemplateDao.SaveShipTemplate(template);
		}

		/// <summary>
		///保存快递单模板
		/// </summary>
		/// <param name="entity"></param>
		public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
		{
			var shipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			return shipTemplateDao.SaveShipTemplateAndLables(entity);
		}
		public void DeleteShipTemplateById(int templateId)
		{
			var shipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			shipTemplateDao.DeleteShipTemplateById(templateId);
		}

		public DataTable GetShowShipCompnay()
		{
			var shipTMpDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			return shipTMpDao.GetShowShipCompnay();
		}
		/// <summary>
		/// 根据模板Id返回模板实体
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public Sys_shipTemplate GetShipTemplateById(int id)
		{
			var shipTMpDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			return shipTMpDao.GetShipTemplateById(id);
		}

		/// <summary>
		/// 更新订单物流单号
		/// </summary>
		/// <param name="listOrder"></param>
		public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
		{
			var stringBuilder = new StringBuilder();
			// An order without a tracking number takes the one already stored under the same order
			// code, so saving it does not blank the stored number.
			foreach (var order in listOrder)
			{
				//没有物流单号
				if (string.IsNullOrEmpty(order.Logisticsno))
				{
					//获取订单实体
					var tmpOrder = Session.GetFristEntityByWhere<Bill_order>("Ordercode = {0}", order.Ordercode);
					if (tmpOrder != null
							&& !string.IsNullOrEmpty(tmpOrder.Logisticsno))
					{
						order.Logisticsno = tmpOrder.Logisticsno;
					}
				}

				// Every order is written back, whether or not a number was copied.
				Session.UpdateByKey(order);
			}
		}

		/// <summary>
		/// 更新订单物流单号
		/// </summary>
		/// <param name="listOrder"></param>
		public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
		{
			var stringBuilder = new StringBuilder();
			foreach (var order in listOrder)
			{
				// Orders are saved as given, so an empty tracking number here overwrites the
				// stored one.
				Session.UpdateByKey(order);
			}
		}
		//修改物流单号
		public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
		{
			var shipTMpDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			shipTMpDao.SaveShipTmpLogisticNo(bill_logisticsNo);
		}
		/// <summary>
		/// 保存打印机与模板对应表
		/// </summary>
		/// <param name="listPrinterToTmp"></param>
		public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
		{
			var shipTMpDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			shipTMpDao.SavePrinterToTmp(listPrinterToTmp);
		}
		/// <summary>
		/// 是否是第三方物流
		/// </summary>
		/// <param name="shipCompanyname"></param>
		/// <returns></returns>
		public bool IsDzmd(string shipCompanyname)
		{
			var shipTmpDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();

			return shipTmpDao.IsDzmd(shipCompanyname);
		}
		#endregion
	}
}
