// OrderListView (start, see OrderListView.cs): the members that OrderListPresenter.Start calls as the list starts, filled as the Mengtui tool's
// first-commit list view (part 232, a copy of this tool's: OrderListView.Initialization.cs, .SearchAndContextMenu.cs, .WaybillAndPaging.cs and .ExpressCheck.cs) fills them: the timed reminder, the
// tip on the order history, the sort by shop, the remark images, the offer window, and the e-waybill prompt that the reminder starts; and
// DisposeTimer, which stops their timers as the tool closes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.View.Properties;

namespace jalrero.PDDOrderPrint.View
{
    public partial class OrderListView
    {
        private System.Windows.Forms.Timer _timer;
        private System.Windows.Forms.Timer _timerStartPreferential;
        private System.Windows.Forms.Timer _pddUseCaiNiaoTimer;
        private bool _isFistIn = true;
        private int _totalCount;
        private int _monthCount;

        /// <summary>
        /// 订单提醒：开始约100毫秒后在后台线程查询（之后每3小时一次），有需要提醒的订单时显示提醒
        /// </summary>
        public void InitMessageShowView()
        {
            _timer = new System.Windows.Forms.Timer { Interval = 100 };
            _timer.Tick += delegate
            {
                _timer.Interval = 1000 * 60 * 180;
                new Thread(StartThread) { IsBackground = true }.Start();
            };
            _timer.Start();
        }

        /// <summary>
        /// 3 已在平台发货（本地待发货）、1 下单一天以上未发货、7 售后、8 物流异常（AppConfig/PDDExpressCheck/AutoCheck 为 true 时）的订单编号
        /// </summary>
        private void StartThread()
        {
            Dictionary<int, IList<string>> dicOrderCode = new Dictionary<int, IList<string>>();
            try
            {
                AddCodes(dicOrderCode, 3, OrderListPresenter.GetWaiDeliveryOrders());
                AddCodes(dicOrderCode, 1, OrderListPresenter.GetNoDeliveryOrder());
                AddCodes(dicOrderCode, 7, OrderListPresenter.GetAfterSaleOrdersCode());
                if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDExpressCheck", "AutoCheck", "false")))
                {
                    AddCodes(dicOrderCode, 8, OrderListPresenter.GetDeliveryOrdersExpressCheck());
                }
                if (dicOrderCode.Count > 0)
                {
                    BeginInvoke((MethodInvoker)delegate { OrderListPresenter.show(dicOrderCode, 10); });
                }
                else
                {
                    ShowPddUseCaiNiao(0);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }

        private static void AddCodes(Dictionary<int, IList<string>> dicOrderCode, int key, IList<string> codes)
        {
            if (codes != null && codes.Count > 0)
            {
                dicOrderCode.Add(key, codes);
            }
        }

        /// <summary>
        /// 开通拼多多电子面单的提示：只在第一次调用时安排，time 分钟又30秒后显示（0：立即）
        /// </summary>
        public void ShowPddUseCaiNiao(int time)
        {
            if (!_isFistIn)
            {
                return;
            }
            _isFistIn = false;
            if (time == 0)
            {
                StartShowPddUseCaiNiao();
                return;
            }
            _pddUseCaiNiaoTimer = new System.Windows.Forms.Timer { Interval = time * 60 * 1000 + 30000 };
            _pddUseCaiNiaoTimer.Tick += delegate { _pddUseCaiNiaoTimer.Stop(); StartShowPddUseCaiNiao(); };
            _pddUseCaiNiaoTimer.Start();
        }

        private void StartShowPddUseCaiNiao()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)StartShowPddUseCaiNiao);
                return;
            }
            OrderListPresenter.UserCaiNiaoShow();
        }

        /// <summary>
        /// 订单过多（5万以上）或有三个月前的订单时的提示，在“删除”按钮下（订单数在每次查询后统计）
        /// </summary>
        public void ShowTooltip()
        {
            Control delete = Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).First(c => c.Text == "删除");
            OrderListPresenter.TooltipViewShow(delete.PointToScreen(new Point(0, delete.Height)), _totalCount, _monthCount);
        }

        /// <summary>
        /// 按网店排序（列表有网店列且未合并显示时）
        /// </summary>
        public void sortingByShop()
        {
            if (grdOrders.Columns["colShop"] != null && ValueOf(cmbUnite, -1) != 1)
            {
                grdOrders.Sort(grdOrders.Columns["colShop"], ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// 备注旗帜图片（值 0..5 依次为 备注_0、_1、_4、_3、_2、_5）；与 part 232 相同，不交给任何控件
        /// </summary>
        public void InitcmbEvolateImage()
        {
            Bitmap[] images = { Resources.备注_0, Resources.备注_1, Resources.备注_4, Resources.备注_3, Resources.备注_2, Resources.备注_5 };
            IList<BeanWithImg> remarkImages = images.Select((image, i) => new BeanWithImg { Img = image, Value = i.ToString() }).ToList();
        }

        /// <summary>
        /// secondTime 秒后打开一次优惠页面
        /// </summary>
        public void OnStartPreferetialView(int secondTime)
        {
            _timerStartPreferential = new System.Windows.Forms.Timer { Interval = secondTime * 1000 };
            _timerStartPreferential.Tick += delegate { _timerStartPreferential.Stop(); OrderListPresenter.OnStartPreferentialView(); };
            _timerStartPreferential.Start();
        }

        public void DisposeTimer()
        {
            foreach (System.Windows.Forms.Timer timer in new[] { _timer, _timerStartPreferential, _pddUseCaiNiaoTimer }.Where(t => t != null))
            {
                timer.Stop();
                timer.Dispose();
            }
            _timer = _timerStartPreferential = _pddUseCaiNiaoTimer = null;
        }
    }
}
