/*
 * Runs the shipping dialog for main and sub orders: it binds Bill_orderProduct rows, ships
 * Bill_order lists through the sub-item service, and passes query calls through to the services.
 * The constructor subscribes to the service's progress and finished events, and these drive the
 * lazily created dialog. When the service finishes, the dialog shows the results,
 * shipping-reminder SMS are sent behind a progress bar, and success and failure counts are
 * uploaded. No order-trace messages are posted here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using IShipTemplateService = Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService;
using jalrero.AliC2MOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    public class BatchSendSubItemPresenter : IBatchSendSubItemPresenter, IPresenterBase
    {
        #region 字段

        /// <summary>
        /// 订单集
        /// </summary>
        private IList<Bill_order> _billOrderList;

        //主子单发货
        private readonly IBatchSendSubItemServer _BatchSendSubItemServer;

        //发单模板
        private readonly IShipTemplateService _IShipTemplateService;

        //发送短信服务
        private readonly ISmsSendMessageService _smsSendMessageService;

        /// <summary>
        /// 主子单列表
        /// </summary>
        private IList<Bill_orderProduct> _orderProduct;
        #endregion 结束 字段

        #region 构造函数
        public BatchSendSubItemPresenter(IBatchSendSubItemServer IBatchSendSubItemServer, IShipTemplateService IShipTemplateService, ISmsSendMessageService ISmsSendMessageService)
        {
            _BatchSendSubItemServer = IBatchSendSubItemServer;
            _IShipTemplateService = IShipTemplateService;
            _smsSendMessageService = ISmsSendMessageService;

            // These are subscribed once per presenter, so every run on this service reports to
            // these handlers.
            _BatchSendSubItemServer.SendItemProgressChanged += _batchProductSendItemService_SendItemProgressChanged;
            _BatchSendSubItemServer.SendItemFinished += _batchProductSendSendItemService_SendItemFinshed;
        }
        #endregion 结束 构造函数


        #region 用户交互及视图显示

        /// <summary>
        /// 批量发货用户界面
        /// </summary>
        private BatchSendSubItemView _batchSendSubItemView;
        private BatchSendSubItemView View
        {
            get
            {
                // The dialog is built once and linked back through _Presenter, and every later
                // access reuses it.
                if (_batchSendSubItemView == null)
                {
                    _batchSendSubItemView = new BatchSendSubItemView();
                    _batchSendSubItemView._Presenter = this;
                }
                return _batchSendSubItemView;
            }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="cannotSendCount"></param>
        /// <param name="orderList"></param>
        public void Start(int cannotSendCount, IList<Bill_orderProduct> orderList)
        {
            // The dialog is bound and the product list stored before ShowDialog, which blocks
            // until the dialog closes.
            View.BindView(cannotSendCount, orderList);
            _orderProduct = orderList;
            View.ShowDialog();
        }

        /// <summary>
        /// 根据订单编号查询订单
        /// </summary>
        /// <param name="ordercode">订单编号</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderList(string ordercode)
        {
            return _BatchSendSubItemServer.GetOrderList(ordercode);
        }

        /// <summary>
        /// 获取发货模板
        /// </summary>
        /// <returns>发货模板信息</returns>
        public DataTable GetShowShipCompnay()
        {
            return _IShipTemplateService.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="id">店铺id</param>
        /// <returns>店铺信息</returns>
        public Sys_shop GetShopById(int id)
        {
            return _BatchSendSubItemServer.GetShopById(id);
        }
        /// <summary>
        /// 获取图片模板
        /// </summary>
        /// <param name="sysid"></param>
        /// <returns></returns>
        public Image GetSysImage(int sysid)
        {
            return _BatchSendSubItemServer.GetSysImage(sysid);
        }

        /// <summary>
        /// 拆分订单物流单号
        /// </summary>
        /// <param name="Ordercode">订单号</param>
        /// <returns>拆分订单物流单号</returns>
        public string GetSpilitLogisticsNo(string Ordercode)
        {
            return _BatchSendSubItemServer.GetSpilitLogisticsNo(Ordercode);
        }

        /// <summary>
        /// 判断物流单号在订单中是否存在
        /// </summary>
        /// <param name="logisticNo">物流单号</param>
        /// <returns>订单集</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _BatchSendSubItemServer.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 获取订单商品
        /// </summary>
        /// <param name="OrderCode">订单编号</param>
        /// <returns>商品集合</returns>
        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            return _BatchSendSubItemServer.GetOrderProduct(OrderCode);
        }


        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="listOrder">订单集合</param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            View.InitialView("正在发货中,请稍后", listOrder.Count, 0);
            View.IsSendItem = true;//发货中
            // The list is assigned before the service call so the finished handler can choose SMS
            // recipients from exactly this list.
            _billOrderList = listOrder;
            _BatchSendSubItemServer.SendItem(listOrder);
        }

        /// <summary>
        /// 批量发货进度条
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        public void _batchProductSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            // Progress is forwarded unchanged to the dialog.
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 原先方法批量发货结束事件
        /// </summary>
        /// <param name="listSendState">订单状态集</param>
        public void _batchProductSendSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // Results are shown before the SMS step, which runs behind its own progress bar.
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);
            string remind = SendSmsMessage(listSendState, _billOrderList, 2);//发货提醒发送
            if (!string.IsNullOrEmpty(remind))
            {
                // Text containing either substring is shown to the user. Any other non-empty
                // result, including the no-data text, is written to the log.
                if (remind.Contains("短信余额不足") || remind.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(remind);
                }
                else
                {
                    Log.WriteLog(remind);
                }
            }
            //上传到通用软件功能表集群数量
            var successCount = 0;
            // The failed count is the remainder, so the total uploaded equals listSendState.Count.
            // Example: 4 entries with 1 Success upload a total of 4, 1 succeeded and 3 failed.
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    successCount++;
                }
            }
            var failedCount = listSendState.Count - successCount;
            ToolServer.RenrafenData.UploadFunDataNum("AliC2MOrderPrint", "订单发货数量", successCount + failedCount, successCount, failedCount, DateTime.Now); 
        }
        #endregion


        #region 发送短信

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="listSendState">订单状态集</param>
        /// <param name="orderList">订单集</param>
        /// <param name="templateType">模版类型</param>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            string rm = string.Empty;
            // A templateType of 2 picks the shipping-reminder caption, and every other value picks
            // the other caption.
            if (templateType == 2)
            {
                rm = "发送发货提醒短信";
            }
            else
            {
                rm = "发送好评提醒短信";
            }
            // The method group resolves to the private params-array overload, which reads the
            // three arguments back by position, so their order must match.
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(rm, SendSmsMessage, listSendState, orderList, templateType));
        }


        private object SendSmsMessage(params object[] parms)
        {
            string result = "";
            // These as casts give null instead of throwing. A null or empty order list yields the
            // no-data result.
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);
            if (orderList != null && orderList.Count > 0)
            {
                IList<Bill_orders> listOrder = new List<Bill_orders>();//需要发送短信的订单集合
                foreach (var order in orderList)
                {
                    // A null or empty state list sends to every order. Otherwise an order
                    // qualifies when its first matching entry is Success or when it has no entry
                    // at all. Example: A Success, B failed and C absent send to A and C.
                    if (listSendState != null && listSendState.Count > 0)
                    {
                        SendItemStateEntity item = listSendState.Find(p => p.orderId == order.Id);
                        if (item == null || item.Success)
                        {
                            // Only these eight fields are copied into the Bill_orders handed to
                            // the SMS service.
                            Bill_orders o = new Bill_orders
                            {
                                //赋值
                                Ordercode = order.Ordercode,
                                Receivermobile = order.Receivermobile,
                                Buyernick = order.Buyernick,
                                Logisticscompany = order.Logisticscompany,
                                Logisticsno = order.Logisticsno,
                                Shopid = order.Shopid,
                                Deliverytime = order.Deliverytime,
                                Receivername = order.Receivername
                            };
                            listOrder.Add(o);
                        }
                    }
                    else
                    {
                        Bill_orders o = new Bill_orders
                        {
                            //赋值
                            Ordercode = order.Ordercode,
                            Receivermobile = order.Receivermobile,
                            Buyernick = order.Buyernick,
                            Logisticscompany = order.Logisticscompany,
                            Logisticsno = order.Logisticsno,
                            Shopid = order.Shopid,
                            Deliverytime = order.Deliverytime,
                            Receivername = order.Receivername
                        };
                        listOrder.Add(o);
                    }
                }
                if (listOrder != null && listOrder.Count > 0)
                {
                    // The SMS service runs only with a non-empty list, and its text becomes the
                    // result.
                    result = _smsSendMessageService.SendSmsMessage(listOrder, templateType);
                }
                else
                {
                    result = "无发送数据";
                }
            }
            else
            {
                result = "无发送数据";
            }
            return result;
        }

        #endregion 结束 发送短信
    }
}
