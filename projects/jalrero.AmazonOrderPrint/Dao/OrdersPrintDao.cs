using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using System.Collections.Generic;
using Renrafen.ToolBox.Winform;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;

namespace jalrero.AmazonOrderPrint.Dao
{
	public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
	{
		#region IOrdersPrintDao 成员

		/// <summary>
		/// 获得打印标签快捷配置
		/// </summary>
		/// <param name="shipTemplateId">物流模板ID</param>
		/// <returns></returns>
		public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
		{
			var loginsiticsLabelShowEntity = new LoginsiticsLabelShowEntity();
			var shipTemplateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();

			//含有商家编码的物流模板

			var tmpShipTemplateLable = shipTemplateDao
				.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", new object[] { shipTemplateId, "商家编码" });
			if (tmpShipTemplateLable != null)
			{
				loginsiticsLabelShowEntity.ProCodeIsShow = tmpShipTemplateLable.Show;
			}


			//含有商品名称的物流模板
			tmpShipTemplateLable = shipTemplateDao
				.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", new object[] { shipTemplateId, "商品名称" });
			if (tmpShipTemplateLable != null)
			{
				loginsiticsLabelShowEntity.ProNameIsShow = tmpShipTemplateLable.Show;
			}


			//含有数量的物流模板
			tmpShipTemplateLable = shipTemplateDao
				.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", new object[] { shipTemplateId, "数量/总计" });
			if (tmpShipTemplateLable != null)
			{
				loginsiticsLabelShowEntity.ProNumsIsShow = tmpShipTemplateLable.Show;
			}


			//含有销售属性的物流模板
			tmpShipTemplateLable = shipTemplateDao
				.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", new object[] { shipTemplateId, "销售属性（仅显示值）" });
			if (tmpShipTemplateLable != null)
			{
				loginsiticsLabelShowEntity.ProSellPropertyIsShow = tmpShipTemplateLable.Show;
			}


			//含有商品简称的物流模板
			tmpShipTemplateLable = shipTemplateDao
				.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", new object[] { shipTemplateId, "商品简称" });
			if (tmpShipTemplateLable != null)
			{
				loginsiticsLabelShowEntity.ProShortNameIsShow = tmpShipTemplateLable.Show;
			}
			return loginsiticsLabelShowEntity;
		}

		public IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId)
		{
			var shipTMpDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			// Matches labels whose name starts with 直接打印.
			return shipTMpDao.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}", shipTemplateId);
		}

		public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
		{
			return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
		}

		public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
		{
			return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
		}

		public string GetShortTitleByOnlineKey(string onlineKey)
		{
			var entity = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", onlineKey);
			if (entity != null)
			{
				return entity.Itemshortname;
			}

			// Returns an empty string, never null, when no short name is stored.
			return string.Empty;
		}
		/// <summary>
		/// 获取商品简称
		/// </summary>
		/// <returns></returns>
		public IList<Bill_itemShortName> GetAllShortName()
		{
			// The filter 0=0 is always true, so every short name is returned.
			return Session.GetEntityListByWhere<Bill_itemShortName>("0={0}", 0);
		}


		public string ToolCode { get; set; }
		//获取打印模式
		public Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint)
		{
			var billOrderRepository = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
			Sys_shipTemplate sys_shipTemplate = null;
			foreach (var item in dicPrinterNameAndSinglePrint.Keys)
			{
				sys_shipTemplate = billOrderRepository.GetShipTemplateById(dicPrinterNameAndSinglePrint[item][0].Logisticsprinttmpid);
				break;
			}
			return sys_shipTemplate;
		}
		/// <summary>
		/// 查询商品信息
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public string SelectDzmdPrdInfo(string id)
		{
			var tempPath = new DzmdSetPrintContentDao();
			return tempPath.SelectDzmdPrdInfo(id);
		}
		/// <summary>
		/// 获取物流单号数量
		/// </summary>
		/// <param name="orderCode"></param>
		/// <returns></returns>
		public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
		{
			return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
		}

		/// <summary>
		/// 保存打印数量
		/// </summary>
		/// <param name="bill_LogisticsNoCount"></param>
		public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
		{
			// An Id above zero means the row already exists and is updated. Otherwise it is
			// inserted.
			if (bill_LogisticsNoCount.Id > 0)
			{
				Session.UpdateByKey(bill_LogisticsNoCount);
			}
			else
			{
				Session.Insert(bill_LogisticsNoCount);
			}
		}

		/// <summary>
		/// 保存快递API打印物流单数量
		/// </summary>
		/// <param name="waybillCount"></param>
		public void SaveWaybillCount(Bill_waybillCount waybillCount)
		{
			var dao = new WaybillCountDao();
			dao.SaveWaybillCount(waybillCount);
		}

		/// <summary>
		/// 获取快递API打印物流单数量
		/// </summary>
		/// <param name="logisticsNo"></param>
		/// <param name="operationType"></param>
		public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
		{
			var dao = new WaybillCountDao();
			return dao.GetWaybillCount(logisticsNo, operationType);
		}
		/// <summary>
		/// 清理指定日期之前的数量
		/// </summary>
		/// <param name="time"></param>
		public void DeleteCount(string time)
		{
			var dao = new WaybillCountDao();
			dao.DeleteCount(time);
		}
		/// <summary>
		/// 查询当日打印的单号和剩余打印的次数
		/// </summary>
		/// <param name="logisticsNo"></param>
		/// <param name="operationType"></param>
		/// <returns></returns>
		public bool GetWaybillCount(string logisticsNo, int operationType, string str)
		{
			var dao = new WaybillCountDao();
			return dao.GetWaybillCount(logisticsNo, operationType, str);
		}
		#endregion
	}
}
