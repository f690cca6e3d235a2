/*
 * Backs the SMS send-log page. Start discards any earlier view, fills its combo boxes from fixed
 * option lists and from the send batches stored for template type 6, and returns the fresh control
 * for the caller to host. Queries and resends take the account name from the log service rather
 * than from a parameter, and resending runs under a progress bar. The log service's balance event
 * is re-raised as UpdateSmsUserMessageed, which the order-list presenter uses to refresh the
 * displayed balance.
 */
using System.Collections.Generic;
using jalrero.OrderCRM.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common;

namespace jalrero.OrderCRM.Presenter
{
    /// <summary>
    /// Keeps at most one send-log view at a time and replaces it on each Start.
    /// </summary>
    public class SMSSendLogPresenter : ISMSSendLogPresenter
    {
        #region 成员变量

        /// <summary>
        /// 短信日志页面
        /// </summary>
        private SMSSendLogView _smssendLogview;

        /// <summary>
        /// 短信日志业务逻辑层操作对象
        /// </summary>
        private ISMSSendLogService _smsSendLogService;
        /// <summary>
        /// 导出订单展示
        /// </summary>
        private IExportOrderPresenter _exportOrderPresenter;
        #endregion

        #region 构造方法

        public SMSSendLogPresenter(ISMSSendLogService smsSendLogService)
        {
            _smsSendLogService = smsSendLogService;
            // Subscribed for the presenter's lifetime. From then on, every UpdateUserMessageed
            // from the service is re-raised through UpdateSmsUserMessage.
            _smsSendLogService.UpdateUserMessageed += new UpdateUserMessage(_smsSendLogService_UpdateUserMessageed);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 导出订单展示
        /// </summary>
        public IExportOrderPresenter ExportOrderPresenter
        {
            get
            {
                // Created on the first export and reused for later ones.
                if (_exportOrderPresenter == null)
                {
                    _exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
                }
                return _exportOrderPresenter;
            }
        }

        private void _smsSendLogService_UpdateUserMessageed()
        {
            UpdateSmsUserMessage();
        }

        /// <summary>
        /// 短信日志页面
        /// </summary>
        private SMSSendLogView View
        {
            get
            {
                // Built on the first read after construction or after Dispose, with its presenter
                // pointing back here; Dispose clears both.
                if (_smssendLogview == null)
                {
                    _smssendLogview = new SMSSendLogView();
                    _smssendLogview.presenter = this;
                }
                return _smssendLogview;
            }
        }

        /// <summary>
        /// 初始化下拉列表编辑框
        /// </summary>
        private IList<Bean> InitcmbSendState()
        {
            // Two states with the string values "0" for failed and "1" for succeeded.
            IList<Bean> _vBeans = new List<Bean>();
            Bean vBean0 = new Bean();
            vBean0.Name = "发送失败";
            vBean0.Value = "0";
            _vBeans.Add(vBean0);

            Bean vBean = new Bean();
            vBean.Name = "发送成功";
            vBean.Value = "1";
            _vBeans.Add(vBean);
            return _vBeans;
        }

        /// <summary>
        /// 初始化下拉列表编辑框
        /// </summary>
        private IList<Bean> InitcmbTemplateType()
        {
            // Starts with an all-types entry valued "-1", followed by types 1 to 5 as the strings
            // "1" to "5".
            IList<Bean> _vBeans = new List<Bean>();
            Bean vBean0 = new Bean();
            vBean0.Name = "全部";
            vBean0.Value = "-1";
            _vBeans.Add(vBean0);

            Bean vBean1 = new Bean();
            vBean1.Name = "催付短信";
            vBean1.Value = "1";
            _vBeans.Add(vBean1);

            Bean vBean2 = new Bean();
            vBean2.Name = "发货短信";
            vBean2.Value = "2";
            _vBeans.Add(vBean2);

            Bean vBean3 = new Bean();
            vBean3.Name = "好评短信";
            vBean3.Value = "3";
            _vBeans.Add(vBean3);

            Bean vBean4 = new Bean();
            vBean4.Name = "营销短信";
            vBean4.Value = "4";
            _vBeans.Add(vBean4);

            Bean vBean5 = new Bean();
            vBean5.Name = "营销短信";
            vBean5.Value = "5";
            _vBeans.Add(vBean5);
            return _vBeans;
        }

        /// <summary>
        /// 初始化下拉列表编辑框
        /// </summary>
        private IList<Bean> InitcmbSendTime()
        {
            // Four ranges valued "0" to "3". The value is the option's index, not a day count.
            IList<Bean> _vBeans = new List<Bean>();

            Bean vBean0 = new Bean();
            vBean0.Name = "最近3天";
            vBean0.Value = "0";
            _vBeans.Add(vBean0);


            Bean vBean = new Bean();
            vBean.Name = "最近7天";
            vBean.Value = "1";
            _vBeans.Add(vBean);

            Bean vBean1 = new Bean();
            vBean1.Name = "最近15天";
            vBean1.Value = "2";
            _vBeans.Add(vBean1);

            Bean vBean2 = new Bean();
            vBean2.Name = "最近30天";
            vBean2.Value = "3";
            _vBeans.Add(vBean2);
            return _vBeans;
        }

        /// <summary>
        /// 短信类型
        /// </summary>
        private IList<Bean> GetTemplateType()
        {
            // Six types valued "1" to "6" with no all-types entry; Start uses this list for the
            // template-type combo box.
            IList<Bean> _vBeans = new List<Bean>();

            Bean vBean1 = new Bean();
            vBean1.Name = "催付短信";
            vBean1.Value = "1";
            _vBeans.Add(vBean1);

            Bean vBean2 = new Bean();
            vBean2.Name = "发货短信";
            vBean2.Value = "2";
            _vBeans.Add(vBean2);

            Bean vBean3 = new Bean();
            vBean3.Name = "好评短信";
            vBean3.Value = "3";
            _vBeans.Add(vBean3);

            Bean vBean4 = new Bean();
            vBean4.Name = "营销短信（短信群发）";
            vBean4.Value = "4";
            _vBeans.Add(vBean4);

            Bean vBean5 = new Bean();
            vBean5.Name = "延迟发货短信";
            vBean5.Value = "5";
            _vBeans.Add(vBean5);


            Bean vBean6 = new Bean();
            vBean6.Name = "指定号码发送";
            vBean6.Value = "6";
            _vBeans.Add(vBean6);

            return _vBeans;
        }

        /// <summary>
        /// 发送批次
        /// </summary>
        public IList<Bean> GetSendBatch(int templateType)
        {
            // An all-batches entry valued "0" always comes first. Each batch follows with its
            // batch number as both label and value, so a null or empty result leaves only that
            // first entry.
            IList<Bean> _vBeans = new List<Bean>();
            IList<Sys_SmsSendBatch> sendBatchs = _smsSendLogService.GetSmsSendBatchByTemplateType(templateType);
            _vBeans.Add(new Bean() { Name = "全部", Value = "0" });
            if (sendBatchs != null && sendBatchs.Count > 0)
            {
                foreach (Sys_SmsSendBatch info in sendBatchs)
                {
                    Bean SendBatchBean = new Bean();
                    SendBatchBean.Name = info.SendBatchNo;
                    SendBatchBean.Value = info.SendBatchNo;
                    _vBeans.Add(SendBatchBean);
                }
            }

            return _vBeans;
        }
        #endregion

        #region 公有方法

        /// <summary>
        /// 获取短信日志
        /// </summary>
        /// <param name="sendMobile">手机号</param>
        /// <param name="SendState">发送状态</param>
        /// <param name="sendTime">时间</param>
        public Dictionary<int, IList<SMSSendLog>> GetSendLog(string sendMobile, string SendState, string sendTime, string templateType, string sendBatchNo)
        {
            // The account comes from the service, so results are always for the account the
            // service currently reports.
            string userName = _smsSendLogService.GetUserInfo();
            return _smsSendLogService.GetSendLog(userName, sendMobile, SendState, sendTime, templateType, sendBatchNo);
        }

        #endregion

        #region IPresenterBase 成员

        /// <summary>
        ///显示短信日志页面
        /// </summary>
        public UserControl Start(string userName)
        {
            // Disposing first means each Start builds a new view and reloads every list, rather
            // than reusing the previous control and its state.
            Dispose();
            //初始化下拉列表编辑框发送状态
            View.InitcmbSendState(InitcmbSendState());
            //初始化下拉列表编辑框时间
            View.InitcmbSendTime(InitcmbSendTime());
            //初始化下拉列表编辑框模版类型
            View.InitcmbTemplateType(GetTemplateType());
            //初始化发送批次
            View.InitcmbSendBatch(GetSendBatch(6));
            // The returned control is the same instance that the lines above just filled.
            View.InitView();
            return View;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void Dispose()
        {
            // Clears the view's presenter before disposing it, so the old view no longer refers
            // back here; the next read of View builds a new one.
            if (_smssendLogview != null)
            {
                _smssendLogview.presenter = null;
                _smssendLogview.Dispose();
                _smssendLogview = null;
            }
        }
        #endregion

        /// <summary>
        /// 重发短信
        /// </summary>
        public string SendMessage(IList<SMSSendLog> sendLogList)
        {
            string vText = "正在重发短信";
            // Passing SendMessage here resolves to the private params overload, which runs under
            // the progress bar. Its object result is converted to the string returned to the
            // caller.
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(vText, SendMessage, sendLogList));
        }

        private object SendMessage(params object[] parms)
        {
            string userName = _smsSendLogService.GetUserInfo();
            // parms[0] is the list passed through Excute; the as-cast yields null when it is not
            // an IList<SMSSendLog>.
            return _smsSendLogService.SendMessage(parms[0] as IList<SMSSendLog>, userName);
        }
        #region 事件

        /// <summary>
        /// 更新用户余额
        /// </summary>
        public event UpdateSmsUserMessage UpdateSmsUserMessageed;

        /// <summary>
        /// 通知更新用户余额
        /// </summary>
        private void UpdateSmsUserMessage()
        {
            // Raised only when there is at least one subscriber; with none, balance changes
            // reported by the service go nowhere.
            if (UpdateSmsUserMessageed != null)
            {
                UpdateSmsUserMessageed();
            }
        }
        #endregion

        /// <summary>
        /// 导出短信日志
        /// </summary>
        public void StartExport(IList<SMSSendLog> sendLogList,int sendState)
        {
            // The list and send state are assigned before Start, so the export presenter already
            // holds them when it starts.
            ExportOrderPresenter.ExportOrderIdList = sendLogList;
            ExportOrderPresenter.SendState = sendState;
            ExportOrderPresenter.Start();
        }
    }
}
