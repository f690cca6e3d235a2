// DownloadOfBELTETRAOrderDetailService: the caller of the tool's download Dao (part 023), which no part of this tool holds; written after the
// Chuchujie tool's DownloadOfCCJOrderDetailService (part 022): by order codes, or by create time in windows of six days, each state on its own
// (none: every state, "0"), page by page (50 a page, pages from 0), through the shell's Chuchutong API (ToolServer.BELTETRA); each order is
// saved by the Dao on this thread.
using System;
using System.Collections.Generic;
using BELTETRA.Api.Request;
using BELTETRA.Api.Response;
using jalrero.BELTETRAOrderPrint.DbEntity.ViewEntity;
using jalrero.BELTETRAOrderPrint.IDao;
using jalrero.BELTETRAOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.BELTETRAOrderPrint.Service
{
    public class DownloadOfBELTETRAOrderDetailService : IDownloadBaseService, Renrafen.ToolBox.Common.IServiceBase
    {
        //下载订单详细接口
        private readonly IDownloadOfBELTETRADetailDao _downloadOfBELTETRADetailDao;

        /// <summary>
        /// 当前下载工具的唯一标识
        /// </summary>
        public string ToolCode { get; set; }

        public DownloadOfBELTETRAOrderDetailService(IDownloadOfBELTETRADetailDao downloadOfBELTETRADetailDao)
        {
            _downloadOfBELTETRADetailDao = downloadOfBELTETRADetailDao;
        }

        /// <summary>
        /// 根据订单号或下单时间条件下载订单，并保存到数据库中
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            DownloadMessage message = new DownloadMessage();
            try
            {
                if (orderConditionEntity.IsSearchByCode)
                {
                    message.IsOk = true;
                    foreach (string code in orderConditionEntity.OrderCodes.Trim(';').Split(';'))
                    {
                        OrdersGetRequest request = new OrdersGetRequest();
                        request.OrderCode = code.Replace("\r\n", "").Trim();
                        SaveOrderDetail(message, request, sysShop, orderConditionEntity.IsCoverProperty);
                        if (!message.IsOk)
                        {
                            break;
                        }
                    }
                    return message;
                }
                DateTime start = orderConditionEntity.StartTime;
                while (start < orderConditionEntity.EndTime)
                {
                    // windows of at most six days
                    DateTime end = (orderConditionEntity.EndTime - start).TotalMinutes > 8640 ? start.AddDays(6) : orderConditionEntity.EndTime;
                    string states = string.IsNullOrEmpty(orderConditionEntity.State) ? "0" : orderConditionEntity.State.Trim(';');
                    foreach (string state in states.Split(';'))
                    {
                        OrdersGetRequest request = new OrdersGetRequest();
                        request.StartTime = start.ToString("yyyy-MM-dd HH:mm:ss");
                        request.EndTime = end.ToString("yyyy-MM-dd HH:mm:ss");
                        request.PageSize = 50;
                        request.OrderStatus = state;
                        SaveOrderDetail(message, request, sysShop, orderConditionEntity.IsCoverProperty);
                        if (!message.IsOk)
                        {
                            return message;
                        }
                    }
                    start = end;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 按请求逐页取订单并保存；请求失败（如权限验证失败）时 IsOk 为 false，带平台的提示
        /// </summary>
        void SaveOrderDetail(DownloadMessage message, OrdersGetRequest request, Sys_shop sysShop, bool isCover)
        {
            int currentPage = 0;
            long pages = 1;
            while (currentPage < pages)
            {
                request.CurPage = currentPage;
                OrdersGetResponse orderListResponse = ToolServer.BELTETRA.Order.OrderListGet(request, sysShop.Id);
                if (orderListResponse == null || orderListResponse.Code != "0")
                {
                    message.IsOk = false;
                    message.ErrorMessage = orderListResponse == null ? "楚楚通orderListResponse请求失败" : orderListResponse.message;
                    Log.WriteLog("获取订单列表第" + currentPage + "页出错,原因:" + message.ErrorMessage);
                    return;
                }
                message.IsOk = true;
                foreach (Info info in orderListResponse.Info ?? new List<Info>())
                {
                    _downloadOfBELTETRADetailDao.SaveOrderDetail(info, sysShop, isCover);
                    message.TotalResults++;
                }
                if (request.PageSize > 0)
                {
                    pages = DataConvert.ToLong(Math.Ceiling(((decimal)orderListResponse.Total_Num) / ((decimal)request.PageSize)));
                }
                currentPage++;
            }
        }
    }
}
