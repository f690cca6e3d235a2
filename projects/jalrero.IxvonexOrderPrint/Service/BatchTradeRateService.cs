/*
 * Loads orders for a batch rating view and posts a buyer rating for each order in a list on a
 * background thread, reporting progress and a final per-order result list through two events.
 * TradeRate with a list resets the counters and starts a worker running Trade, which resolves each
 * order's shop, calls the single-order TradeRate overload to submit the rating through the
 * platform API, and on success updates the stored appraisal state. Both events are raised on the
 * thread that owns ToolServer.InvokeLabel when the worker is not already on it. Stop clears a flag
 * that the loop checks before each order. The shop and image dictionaries are caches filled by the
 * view loader and read by the worker.
 */
using Ixvonex.Api.Domain;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace jalrero.IxvonexOrderPrint.Service
{
	public class BatchTradeRateService : IBatchTradeRateService
	{
		#region 属性
		/// <summary>
		/// Counts processed orders, failed or successful; with _totalCount it gives the remaining
		/// count in the progress text and decides when the finished event fires.
		/// </summary>
		private int _curIndex;
		/// <summary>
		/// Set true by TradeRate and false by Stop; the worker reads it before each order and, once
		/// it is false, raises the finished event with the results gathered so far.
		/// </summary>
		private Boolean _inExc;
		private int _totalCount;
		private int _successCount = 0;
		private int _failCount;

		private IBatchSendItemDao _dao;
		private IBatchTradeRateDao _tradeRateDao;
		private IBatchEditPrintInfoDao _editPrintInfoDao;

		/// <summary>
		/// Shops by shop id, filled only by GetShopAndSysImage; Trade reads it but does not store
		/// the shops it fetches itself.
		/// </summary>
		Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
		/// <summary>
		/// Keyed by the shop's Sysid, not by shop id, and filled in the same step as dicIdAndShop,
		/// so a cached shop has an image entry.
		/// </summary>
		Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
		/// <summary>
		/// Per-order results of the current run, cleared when Trade starts and handed by reference
		/// to the finished event.
		/// </summary>
		List<TradeRateStateEntity> listTradeState = new List<TradeRateStateEntity>();

		public event TradeRateProgressChanged TradeRateProgressChanged;
		public event TradeRateFinished TradeRateFinished;
		#endregion 属性

		#region 构造函数
		public BatchTradeRateService(IBatchSendItemDao dao, IBatchTradeRateDao tradeRateDao, IBatchEditPrintInfoDao editPrintInfoDao)
		{
			_dao = dao;
			_tradeRateDao = tradeRateDao;
			_editPrintInfoDao = editPrintInfoDao;
		}
		#endregion 构造函数

		#region IBatchTradeRateService 成员

		/// <summary>
		/// 获取订单
		/// </summary>
		/// <param name="listOrderId">订单Id</param>
		/// <returns></returns>
		public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
		{
			// Null or empty input returns null rather than an empty list.
			if (listOrderId == null || listOrderId.Count == 0)
			{
				return null;
			}
			IList<BatchTradeRateViewEntity> listBatchTradeRateViewEntity = new List<BatchTradeRateViewEntity>();
			IList<Bill_order> listOrder = _dao.GetBillOrder(listOrderId);
			if (listOrder != null && listOrder.Count > 0)
			{

				BatchTradeRateViewEntity entity = null;
				foreach (Bill_order order in listOrder)
				{
					entity = new BatchTradeRateViewEntity();
					entity.OrderId = order.Id;
					entity.ShopId = order.Shopid;
					entity.OrderCode = order.Ordercode;
					entity.BuyerNick = order.Buyernick;
					entity.OrderState = GetOrderState(order.State);
					entity.OrderStateId = order.State;
					// Fills ShopName and SysImage from the caches or a fresh lookup; if the shop
					// is not found, both stay unset.
					GetShopAndSysImage(order.Shopid, entity);

					entity.appraiseStateId = order.Appraisestate;
					entity.appraiseName = GetAppraiseStatus(order.Appraisestate);

					entity.ItemName = order.Productname;
					listBatchTradeRateViewEntity.Add(entity);
				}
			}
			return listBatchTradeRateViewEntity;
		}


		/// <summary>
		/// 修改打印订单
		/// </summary>
		/// <param name="billOrders"></param>
		public void UpdateBillOrder(IList<Bill_order> billOrders)
		{
			_dao.UpdateBillOrder(billOrders);
		}


		/// <summary>
		/// 评价
		/// </summary>
		/// <param name="listOrder">订单</param>
		/// <param name="level">评价等级</param>
		/// <param name="content">评价内容</param>
		public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
		{
			// Counters are reset on the caller's thread before the worker starts, so the first
			// progress report of a new run counts from zero.
			_totalCount = 0;
			_successCount = 0;
			_curIndex = 0;
			_failCount = 0;

			_totalCount = listOrder.Count;
			_inExc = true;

			TradeRateEntity entity = new TradeRateEntity();
			entity.listOrder = listOrder;
			entity.level = level;
			entity.content = content;

			// The three arguments travel as one TradeRateEntity because the thread start delegate
			// takes a single object; a background thread does not keep the process alive.
			Thread thread = new Thread(Trade) { IsBackground = true };
			thread.Start(entity);
		}

		private void Trade(object tradeRateEntity)
		{
			TradeRateEntity entity = tradeRateEntity as TradeRateEntity;
			if (entity == null)
			{
				return;
			}

			listTradeState.Clear();

			IList<Bill_order> listOrder = entity.listOrder;
			AppraiseLevelEnum level = entity.level;
			string content = entity.content;

			Sys_shop shop = null;
			TradeRateStateEntity traderateState = null;

			foreach (Bill_order order in listOrder)
			{

				// Orders already handled stay in listTradeState; the order being rated when Stop
				// is called still finishes.
				if (!this._inExc)
				{

					FireUpdateFinishedSafe(listTradeState);

					return;
				}
				traderateState = new TradeRateStateEntity();
				traderateState.orderId = order.Id;
				// Assumed successful until the shop lookup or the API call reports an error.
				traderateState.Success = true;
				//获取店铺
				if (dicIdAndShop.ContainsKey(order.Shopid))
				{

					shop = dicIdAndShop[order.Shopid];
				}
				else
				{
					shop = ToolServer.ShopData.GetShopById(order.Shopid);
				}

				// A missing shop counts as a failure and the API is not called for that order.
				if (shop == null)
				{

					Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
					this._failCount++;
					this._curIndex++;
					traderateState.Success = false;
					traderateState.Errors = "获取网店数据失败";
					listTradeState.Add(traderateState);
					FireProgressChangedSafe();
				}
				else
				{
					string errors = string.Empty;
					// An empty string means success; only then is the stored appraisal state
					// updated.
					errors = TradeRate(shop, order, level, content);
					if (errors.Length > 0)
					{
						traderateState.Success = false;
					}
					else
					{
						// If the order cannot be reloaded, UpdateOrderTrade logs and returns, and
						// the result still counts as a success.
						this.UpdateOrderTrade(DataConvert.ToInt(order.Id), traderateState);
					}
					traderateState.Errors = errors;
					if (traderateState.Success)
					{

						_successCount++;
					}
					else
					{

						_failCount++;
					}
					_curIndex++;
					listTradeState.Add(traderateState);
					// On the last order SendProgressChanged also raises the finished event; with
					// an empty list neither event is raised.
					FireProgressChangedSafe();
				}
			}
		}

		/// <summary>
		/// 调用Api评价
		/// </summary>
		/// <param name="shop">网店</param>
		/// <param name="order">订单</param>
		/// <param name="level">评价等级</param>
		/// <param name="content">评价内容</param>
		/// <returns>失败原因</returns>
		public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
		{
			// Stays empty, meaning success, when the response is null or no failed-order text is
			// longer than two characters.
			string result = string.Empty;
			Ixvonex.Api.Request.TradeOrderBatchRateRequest request = new Ixvonex.Api.Request.TradeOrderBatchRateRequest();
			// JsonConvert.ToString quotes and escapes the content. Example: order code 123, level
			// 5, content "good" gives {"123":[{"starLevel" : "5","content" : "good" }]}.
			request.Orders = "{\"" + order.Ordercode + "\":[{\"starLevel\" : \"" + ((int)level).ToString() + "\",\"content\" : " + Newtonsoft.Json.JsonConvert.ToString(content ?? string.Empty) + " }]}";

			Ixvonex.Api.Response.TradeOrderBatchRateResponse response = new Ixvonex.Api.Response.TradeOrderBatchRateResponse();
			response = ToolServer.Ixvonex.Order.TradeOrderBatchRate(request, shop.Id);
			if (response != null)
			{
				Log.WriteLog("测试"+response.Body);
				// When several sub-responses carry a failure, the text parsed last is returned.
				foreach (BatchRateResponse x in response.Responses)
				{
					if (x.Result.FailedOrder != null)
					{
						string bacthResult = x.Result.FailedOrder;
						if (bacthResult != null && !string.IsNullOrEmpty(bacthResult))
						{
							string temp = bacthResult.Trim();
							// The reason is cut between the order code's closing quote and the
							// first quote-brace; for order 123 and text {"123":"bad"} the result
							// is bad.
							if (temp.Length > 2)
							{
								string worrName = order.Ordercode + "\":\"";
								Int32 firstIndex = temp.IndexOf(worrName) + worrName.Length;
								Int32 secIndex = temp.IndexOf("\"}");
								result = temp.Substring(firstIndex, secIndex - firstIndex);
						
						
								Log.WriteLog("阿里巴巴评价订单失败(TraderateAddRequest)(shopId=" + shop.Id + ",orderCode=" + order.Ordercode + ")," + response.Body);
							}
						}
					}
				}
							
			}
			return result;
		}

		/// <summary>
		/// Only clears the flag; the worker notices it before its next order.
		/// </summary>
		public void Stop()
		{
			this._inExc = false;
		}

		private void SendProgressChanged()
		{
			if (this.TradeRateProgressChanged != null)
			{
				// For 10 orders with 3 successes and 1 failure, _curIndex is 4 and the text
				// reports 6 remaining.
				this.TradeRateProgressChanged(this._curIndex, "共 " + this._totalCount + " 条订单待评价,成功评价" + this._successCount + " 条,失败" + this._failCount + "条，剩余 " + (this._totalCount - this._curIndex) + "条!");
			}

			if (_curIndex >= _totalCount)
			{
				FireUpdateFinishedSafe(listTradeState);
			}
		}

		private void FireProgressChangedSafe()
		{

			// Invoke blocks the worker until the handler has run on the owning thread, so handlers
			// see counters that do not change under them.
			if (ToolServer.InvokeLabel.InvokeRequired)
			{

				TradeRateProgressChangedDel del = () => SendProgressChanged();
				ToolServer.InvokeLabel.Invoke(del);
				return;
			}
			SendProgressChanged();
		}


		private delegate void TradeRateFinishedDel(List<TradeRateStateEntity> listState);
		private delegate void TradeRateProgressChangedDel();

		private void FireUpdateFinishedSafe(List<TradeRateStateEntity> listSendState)
		{

			if (ToolServer.InvokeLabel.InvokeRequired)
			{

				TradeRateFinishedDel del = (s) => SendFinished(s);
				ToolServer.InvokeLabel.Invoke(del, listSendState);
				return;
			}
			SendFinished(listSendState);
		}
		private void SendFinished(List<TradeRateStateEntity> listSendState)
		{

			if (this.TradeRateFinished != null)
			{

				TradeRateFinished(listSendState);
			}
		}

		/// <summary>
		/// 修改评价状态
		/// </summary>
		/// <param name="orderId"></param>
		/// <param name="entity"></param>
		private void UpdateOrderTrade(int orderId, TradeRateStateEntity entity)
		{
			// Reloads the order so the update starts from the stored appraisal state.
			Bill_order order = _tradeRateDao.GetOrderById(orderId);
			if (order == null)
			{
				Renrafen.CommonUtil.Log.WriteLog("获取订单失败(id=" + orderId + ")");
				return;
			}
			// State 1 becomes Appraise_BuyerRealted and any other value becomes
			// Appraise_Available; the new value is also copied onto the result entry.
			if (order.Appraisestate == 1)
			{
				order.Appraisestate = (int)AppraiseStateEnum.Appraise_BuyerRealted;
				entity.AppraiseState = order.Appraisestate;
			}
			else
			{
				order.Appraisestate = (int)AppraiseStateEnum.Appraise_Available;
				entity.AppraiseState = order.Appraisestate;
			}

			order.Modifytime = System.DateTime.Now;
			_tradeRateDao.UpdateOrder(order);
		}
		#endregion 方法

		#region 获取Shop和SysImage
		private void GetShopAndSysImage(int shopId, BatchTradeRateViewEntity entity)
		{
			Sys_shop shop = null;
			Image image = null;

			// The cached path reads the image by the shop's Sysid, which was stored together with
			// the shop.
			if (dicIdAndShop.ContainsKey(shopId))
			{

				shop = dicIdAndShop[shopId];
				image = dicSysIdAndImageUrl[shop.Sysid];

			}
			else
			{

				shop = ToolServer.ShopData.GetShopById(shopId);
				if (shop != null)
				{
					dicIdAndShop[shop.Id] = shop;

					image = ToolServer.GetSysImg(shop.Sysid);
					dicSysIdAndImageUrl[shop.Sysid] = image;
				}
			}

			if (shop != null)
			{
				entity.ShopName = shop.Name;
				entity.SysImage = image;
			}
		}
		#endregion  获取Shop和SysImage

		public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
		{
			return _tradeRateDao.GetAppraiseTemplate();
		}

		public void SaveTemplate(Bill_appraiseTemplate template)
		{
			_tradeRateDao.SaveTemplate(template);
		}

		public void DeleteTemplateById(int templateId)
		{
			_tradeRateDao.DeleteTemplateById(templateId);
		}

		/// <summary>
		/// 获取订单状态
		/// </summary>
		/// <param name="state"></param>
		/// <returns></returns>
		private string GetOrderState(int state)
		{

			// Only the listed states get a text from OrderStateGetter; any other value yields an
			// empty string.
			if (state == (int)OrderStateEnum.Send_GoodsAwaiting)
			{
				return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Send_GoodsAwaiting);
			}
			if (state == (int)OrderStateEnum.Send_GoodsConsigning)
			{

				return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Send_GoodsAwaiting);

			}
			if (state == (int)OrderStateEnum.Send_GoodsIng)
			{

				return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Send_GoodsIng);
			}
			if (state == (int)OrderStateEnum.Send_GoodsFinished)
			{

				return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Send_GoodsFinished);
			}
			if (state == (int)OrderStateEnum.Send_GoodsPayOff)
			{
				return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Send_GoodsPayOff);
			}
			if (state == (int)OrderStateEnum.Invalided)
			{
				return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Invalided);
			}
			return "";

		}

		private string GetAppraiseStatus(int apraiseState)
		{

			// States 0 and 1 show as awaiting rating, every other value as rated.
			if (apraiseState == 0 || apraiseState == 1)
			{
				return "待评价";
			}
			else
			{
				return "已评价";
			}
		}

		public IList<Bill_order> GetBillOrder(IList<int> orderIdList)
		{
			return _dao.GetBillOrder(orderIdList);
		}
	}
}
