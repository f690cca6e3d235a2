namespace jalrero.JdOrderPrint.View
{
	using DevExpress.XtraEditors;
	using DevExpress.XtraTab;
	using jalrero.JdOrderPrint.DbEntity;
	using jalrero.JdOrderPrint.DbEntity.ViewEntity;
	using jalrero.JdOrderPrint.IPresenter;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using jalrero.OrderCommon.Common.PublicControl;
	using Renrafen.CommonUtil;
	using Renrafen.ToolBox.DbEntity;
	using Renrafen.ToolBox.Controls;

	/// <summary>
	/// 发货管理
	/// </summary>
	public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// 高亮前缀
		/// </summary>
		string _highLight;

		/// <summary>
		/// 订单打印时的查询条件
		/// </summary>
		string _printFilter;
		

		private IList<Bill_remoteArea> _remoteAreaList;

		private string _specialAddress;

		/// <summary>
		/// 发货管理presenter
		/// </summary>
		public IOrderListPresenter OrderListPresenter { get; set; }
		/// <summary>
		/// 订单Id
		/// </summary>
		private int _orderId;

		private readonly List<string> _allColumns = new List<string>();

		/// <summary>
		/// 发货管理构造方法
		/// </summary>
		public OrderListView()
		{
			this.InitializeComponent();
			// InitializeComponent must run first, because the frozen-column setup works on the
			// grid it creates.
			InitFrozenColumn();
			// the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
			// makes taller than the 250 px that splitContainerForAll_Paint pins it at
			Jalrero.OrderCommon.Common.DetailPane.Pin(this.splitContainerForAll, this.splitContainerForAll_Paint, this.btnSave);
		}
        IList<Sys_shop> _shopList;
        int _sysId;

		/// <summary>
		/// 判断店铺信息是都更新了
		/// </summary>
		/// <param name="shopListImg"></param>
		/// <returns></returns>
		private bool ShopHasChange(IList<BeanWithImg> shopListImg)
		{
			// A null DataSource with a non-null new list means the combo was never filled and must
			// be filled now.
			if (cmbShop.DataSource == null && shopListImg != null) {
				return true;
			}
			var originalDataSouce = cmbShop.DataSource as IList<BeanWithImg>;
			if ((shopListImg == null && originalDataSouce != null) || (shopListImg != null && originalDataSouce == null)) {
				return true;
			}
			// Both sides are null, so there is nothing to rebind.
			if (originalDataSouce == null) {
				return false;
			}

			// Both lists are non-null here: a null on either side returned earlier. The equal
			// count lets the loop below check only one direction.
			if (originalDataSouce.Count != shopListImg.Count) {
				return true;
			}
			// Compares by Value only, ignoring order and names, so a renamed shop with the same
			// Value counts as unchanged. Each stored entry must have a match in the new list;
			// duplicate Values can hide an entry that is missing from the new list.
			for (int i = 0; i < originalDataSouce.Count; i++) {
				bool flag = false;
				for (int j = 0; j < shopListImg.Count; j++) {
					if (originalDataSouce[i].Value == shopListImg[j].Value) {
						flag = true;
						break;
					}
				}
				if (!flag) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 初始化店铺下拉框
		/// </summary>
		/// <param name="shopListImg"></param>
		public void InitcmbShop(IList<BeanWithImg> shopListImg)
		{
			// Rebinding resets the selection and fires change events, so the combo is left alone
			// unless the set of shop Values differs.
			if (!ShopHasChange(shopListImg)) {
				return;
			}

			#region 获取原来选中的值

			string orignialValue = string.Empty;
			try {
				// Detached so that rebinding and restoring the old selection below do not run the
				// handler. Removing a handler that was never added does not throw, and the handler
				// is always added again at the end.
				this.cmbShop.SelectedIndexChanged -= cmbShop_SelectedIndexChanged;
			} catch {
				//ignore
			}
			// The selection is read before DataSource is replaced, because rebinding changes
			// SelectedIndex.
			if (cmbShop.SelectedIndex != -1) {
				orignialValue = Renrafen.CommonUtil.DataConvert.ToString(cmbShop.SelectedValue);
			}

			#endregion

			if (shopListImg != null) {
				// Setting an empty list first makes the control drop its old binding, so the new
				// list is rebound even if it is the same instance as before.
				this.cmbShop.DataSource = new List<BeanWithImg>();
				this.cmbShop.DataSource = shopListImg;
				// Index 0 is used when nothing was selected before and the new list is not
				// empty; an empty list is left with no selection.
				if (string.IsNullOrEmpty(orignialValue)) {
					if (shopListImg.Count > 0) {
						cmbShop.SelectedIndex = 0;
					}
				}
				else {
					// Restores the previous shop by Value. If that shop is no longer in the list,
					// the resulting selection depends on the control.
					cmbShop.SelectedValue = orignialValue;
				}
			}
			// Added back even when shopListImg is null, so the handler stays attached exactly
			// once.
			this.cmbShop.SelectedIndexChanged += cmbShop_SelectedIndexChanged;
		}

		/// <summary>
		/// 初始化地域筛选下拉框
		/// </summary>
		/// <param name="districtScreeningList"></param>
		public void InitcmbDistrictScreening(IList<Bean> districtScreeningList)
		{
			if (districtScreeningList != null) {
				// Detached while the items are rebuilt, so drawing the panel does not start a
				// search.
				cmbDistrictScreening.SelectedIndexChanged -= cmbDistrictScreening_SelectedIndexChanged;
				Bean cityBean = new Bean();
				cityBean.Name = "设置筛选条件";
				cityBean.Value = "-2";
				

				// The "设置筛选条件" entry (Value "-2") is added to the end of the caller's own list,
				// which is mutated. Calling this twice with the same list adds the extra entries
				// again.
				districtScreeningList.Add(cityBean);

				cityBean = new Bean();
				cityBean.Name = "所有省份";
				cityBean.Value = "-1";
				// "所有省份" (Value "-1") is put first so it is the default. The handler treats "-2"
				// as the entry that opens the screening dialog.
				districtScreeningList.Insert(0,cityBean);

				this.cmbDistrictScreening.DrawPanel(districtScreeningList);
				this.cmbDistrictScreening.SelectedIndexChanged += cmbDistrictScreening_SelectedIndexChanged;
			}
		}

		/// <summary>
		/// 初始化订单状态下拉框
		/// </summary>
		/// <param name="orderStateList"></param>
		public void InitcmbOrderState(IList<Bean> orderStateList)
		{
			if (orderStateList != null) {
				this.cmbOrderState.DrawPanel(orderStateList);
				// Default state is "1", set before the handler is attached, so no search runs on
				// startup.
				this.cmbOrderState.SelectedValue = "1";
			}
			// Attached even when the list is null. Calling this method more than once adds the
			// handler again, and the search would then run once per attachment.
			this.cmbOrderState.SelectedIndexChanged += cmbOrderState_SelectedIndexChanged;
		}

		/// <summary>
		/// 初始化配送方式下拉框
		/// </summary>
		/// <param name="shipCompanyList"></param>
		public void InitcmbShipCompany(IList<Bean> shipCompanyList)
		{
			if (shipCompanyList != null) {
				this.cmbship.DrawPanel(shipCompanyList);
				// "-1" is the default value. It is set before the handler is attached, so no
				// search is triggered.
				this.cmbship.SelectedValue = "-1";
			}
			// Attached outside the null check, the same as the other Init methods. Calling it
			// again subscribes twice.
			this.cmbship.SelectedIndexChanged += cmbship_SelectedIndexChanged;
		}
		/// <summary>
		/// 初始化订单排序下拉框
		/// </summary>
		public void InitcmbSorting()
		{
			// DataSource is cleared before the panel is redrawn, so old items are not left in the
			// list.
			this.cmbSorting.DataSource = null;
			IList<Bean> orderSortList = new List<Bean>();
			// The Value strings "0"–"6" are sort codes read elsewhere. Keep them stable when
			// reordering or adding entries.
			orderSortList.Add(new Bean("按下单时间排序", "0"));
            orderSortList.Add(new Bean("按付款时间排序", "1"));
            orderSortList.Add(new Bean("按付款方式排序", "2"));
			orderSortList.Add(new Bean("按收货人所在地区排序", "3"));
			orderSortList.Add(new Bean("按快递公司排序", "4"));
			orderSortList.Add(new Bean("按快递单打印状态排序", "5"));
			orderSortList.Add(new Bean("按发货单打印状态排序", "6"));

			this.cmbSorting.DrawPanel(orderSortList);
			this.cmbSorting.SelectedIndexChanged += cmbSorting_SelectedIndexChanged;
		}

		/// <summary>
		/// 初始化订单查询条件下拉框
		/// </summary>
		public void InitcmbSearchCondition()
		{
			this.cmbSearchCondition.DataSource = null;
			IList<Bean> searchConditionList = new List<Bean>();
			// An empty name with Value "0" means no grouping. Value "1" is not offered in this
			// list.
			searchConditionList.Add(new Bean("", "0"));
			searchConditionList.Add(new Bean("相同销售属性订单排在一起", "2"));

			this.cmbSearchCondition.DrawPanel(searchConditionList);
			this.cmbSearchCondition.SelectedIndexChanged += cmbSearchCondition_SelectedIndexChanged;
		}

		/// <summary>
		/// 初始化合并订单下拉框
		/// </summary>
		public void InitcmbUnite()
		{
			this.cmbUnite.DataSource = null;
			IList<Bean> uniteList = new List<Bean>();
			// The Value codes "0"–"8" are the filter codes read elsewhere. The display text can
			// change, but the codes should not.
			uniteList.Add(new Bean("全部订单", "0"));
			uniteList.Add(new Bean("仅显示可合并订单", "1"));
			uniteList.Add(new Bean("仅显示不可合并订单", "2"));
			uniteList.Add(new Bean("仅显示有卖家备注订单", "3"));
			uniteList.Add(new Bean("仅显示无卖家备注订单", "4"));
			uniteList.Add(new Bean("仅显示数量大于1的订单", "5"));
			uniteList.Add(new Bean("仅显示数量等于1订单", "6"));
			uniteList.Add(new Bean("仅显示京品试订单", "7"));
			uniteList.Add(new Bean("仅显示非京品试订单", "8"));

			this.cmbUnite.DrawPanel(uniteList);
			this.cmbUnite.SelectedIndexChanged += cmbUnite_SelectedIndexChanged;
		}

		/// <summary>
		/// 初始化打印状态下拉框
		/// </summary>
		/// <param name="printStateList"></param>
		public void InitcmbPrintState(IList<Bean> printStateList)
		{
			if (printStateList != null) {
				this.cmbPrintState.DrawPanel(printStateList);
				// "-1" is the default value. It is set before the handler is attached, so
				// initialising does not start a search.
				this.cmbPrintState.SelectedValue = "-1";
			}
			this.cmbPrintState.SelectedIndexChanged += cmbPrintState_SelectedIndexChanged;
		}

		/// <summary>
		/// 初始化时间db
		/// </summary>
		/// <param name="allOrderTimeList"></param>
		public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
		{
			if (allOrderTimeList != null) {
				this.cmbOrderTime.DrawPanel(allOrderTimeList);
				// "-1" is the default value. It is set before the handler is attached, as with the
				// other filters.
				this.cmbOrderTime.SelectedValue = "-1";
			}
			this.cmbOrderTime.SelectedIndexChanged += cmbOrderTime_SelectedIndexChanged;
		}

		/// <summary>
		/// 初始化快递公司下拉框
		/// </summary>
		/// <param name="expressCompanyList"></param>
		public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
		{
			if (expressCompanyList != null) {
				// Setting an empty list first forces the control to rebind even if the same list
				// instance is passed again.
				cmbExpressCompany.DataSource = new List<Bean>();
				cmbExpressCompany.DataSource = expressCompanyList;
				// DisplayMember and ValueMember are set after DataSource; they name the Bean
				// properties Name and Value.
				cmbExpressCompany.DisplayMember = "Name";
				cmbExpressCompany.ValueMember = "Value";
				// No SelectedIndexChanged handler is attached here.
				if (expressCompanyList.Count > 0)
				{
					cmbExpressCompany.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// 地域筛选改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void cmbDistrictScreening_SelectedIndexChanged(object sender, EventArgs e)
		{
			Bean selectedBean = this.cmbDistrictScreening.SelectedItem as Bean;
			if (selectedBean != null) {
				// Any value other than "-2" is a real region and runs the search right away. "-2"
				// opens the screening dialog instead, and no search is run.
				if (selectedBean.Value != "-2") {
					SearchData();
					return;
				}
				// OrderListPresenter must be set before this entry is chosen.
				OrderListPresenter.ShowDistrictScreeningView();
			}
		}

		/// <summary>
		/// 快递公司id
		/// </summary>
		private int _expressCompanyId;

		/// <summary>
		/// 页数
		/// </summary>
		private int _pageCount;

		/// <summary>
		/// 第几页
		/// </summary>
		private int _pageNum;

		/// <summary>
		/// 是否转页
		/// </summary>
		private bool _isTurnPage;

		/// <summary>
		/// 当前查询的总订单数
		/// </summary>
		private int _orderCount;

		/// <summary>
		/// 每页显示订单数
		/// </summary>
		private int _pageSize;

		/// <summary>
		/// 延迟启动计时器
		/// </summary>
		private Timer _timerStartPreferential;

		private string _expressCompany = string.Empty;
		private string _sendGoodsTime = string.Empty;

		/// <summary>
		/// 第一个合并颜色
		/// </summary>
		Color defaultColorForFirst = Color.White;
		/// <summary>
		/// 第二个合并颜色
		/// </summary>
		Color defaultColorForSecond = Color.White;
		/// <summary>
		/// 是否合并选择状态
		/// </summary>
		private bool _isUnite;

		private bool _isShowReceiver;

		Dictionary<string, string> _dicUnite = new Dictionary<string, string>();

		/// <summary>
		/// 缓存信息（快递公司，送货时间的配置，列表进入该时候，发货操作产生该内容信息）
		/// </summary>
		Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>
			expressInfoDic = new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();

		/// <summary>
		/// 订单数据实体model
		/// </summary>
		public static OrderAndProductDetailEntity preOrderEntity;


		/// <summary>
		/// 省份ID
		/// </summary>
		public Dictionary<bool, string> _dicProvinceId = new Dictionary<bool, string>();

    }
}
