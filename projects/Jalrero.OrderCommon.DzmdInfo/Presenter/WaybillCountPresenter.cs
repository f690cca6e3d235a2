/*
 * Backs the waybill count dialog: it lazily creates the view and passes each query and the delete
 * straight to the injected IWaybillCountService without changing arguments or results. Start loads
 * both the count data and the log for a sysId before showing the dialog modally, so the view must
 * be filled before ShowDialog blocks.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.DbEntityDataSet;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using OBLALIA.Response.dzmd;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Request.waybilllog;
using Renrafen.ApiClient.Request.waybillrecord;
using Renrafen.ApiClient.Response.Login;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.BaseInfo;
using Renrafen.DataUtil;
using Renrafen.DataUtil.Sysconfig;
using Renrafen.ExpressMsg;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.EnumEntity;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Windows.Forms;
using Yd.SDK.Request;
using Yd.SDK.Response;
using Top.Api.Response;
using Top.Api;
using Jalrero.OrderCommon.Common;
using Renrafen.ApiClient.Response.Order;
using Renrafen.ApiClient.Request.Order;
using Newtonsoft.Json;
using JALDATRO.Response;
using Interop.CaiNiaoPrint;
using YTOSDK.Request.WayBill;
using YTOSDK.Response.WayBill;
using YTOSDK.Response.WareHouse;
using YTOSDK.Response;
using System.Web;
using BeltaRel.cloudPrint;
using Jalrero.OrderCommon.Common.WayBill;
using OBLALIA.Response.report;
using Renrafen.ToolBox.Common.Model.WaybillTemplate;
using JALDATRO.Request;
using OBLALIA.Request.dzmd;
using ANSDK.Response;
using BSSDK.Request;
using BSSDK.Response;
using RenrafenDataUtil.PrintService;
using RenrafenDataUtil.ShopData;
using RenrafenDataUtil;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class WaybillCountPresenter : IWaybillCountPresenter, IPresenterBase
    {
        private IWaybillCountService _waybillCountService;
        private WaybillCountView _view;
        /// <summary>
        /// Created on first read with Presenter set to this. The setter can replace it, and setting
        /// it to null makes the next read build a fresh view.
        /// </summary>
        public WaybillCountView View {
            get
            {
                if (_view == null)
                {
                    _view = new WaybillCountView();
                    _view.Presenter = this;
                }
                return _view;
            }
            set
            {
                _view = value;
            }
        }
        /// <summary>
        /// Both loads must run before ShowDialog, because ShowDialog does not return until the
        /// dialog closes.
        /// </summary>
        public void Start(int sysId)
        {
            this.View.InitialData(sysId);
            this.View.InitialLog(sysId);
            View.ShowDialog();
        }
        public WaybillCountPresenter(IWaybillCountService waybillCountService)
        {
            _waybillCountService = waybillCountService;
        }
        public IList<Bill_waybillCount> GetWaybillCountBySysId(int sysId, string startTime, string endTime)
        {
            return _waybillCountService.GetWaybillCountBySysId(sysId, startTime, endTime);
        }
        /// <summary>
        /// pageNum is passed through unchanged. Page size and numbering are decided by the service.
        /// </summary>
        public IList<Bill_waybillCount> GetWaybillCountLog(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, int pageNum)
        {
            return _waybillCountService.GetWaybillCountLog(sysId, startTime, endTime, logisticsNo, orderCode, pageNum);
        }
        /// <summary>
        /// Returns the page count and puts the total number of log records in logCount. Both values
        /// come from the service for the same filters used by GetWaybillCountLog.
        /// </summary>
        public int GetLogPageCount(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, out int logCount)
        {
            return _waybillCountService.GetLogPageCount(sysId, startTime, endTime, logisticsNo, orderCode, out logCount);
        }
        /// <summary>
        /// The time string is forwarded as-is. What gets removed for that time is decided by the
        /// service.
        /// </summary>
        public void DeleteCount(string time)
        {
            _waybillCountService.DeleteCount(time);
        }
        public IList<Bill_waybillCount> GetWaybillCount()
        {
            return _waybillCountService.GetWaybillCount();
        }
    }
}
