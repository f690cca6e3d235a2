/*
 * Holds one set of invoice print options as plain properties. The show-prefixed booleans switch
 * individual fields on or off, and the text and sizes sit beside them. Every size, count, copy
 * number and offset is a string, so whatever reads them must parse them and handle bad input
 * itself.
 */
namespace jalrero.WMOrderPrint.DbEntity
{
	public class InvoiceBillPrintSettingEntity
	{
		//标题
		public bool showTitle { get; set; }
		/// <summary>
		/// Title text, kept apart from the showTitle switch.
		/// </summary>
		public string titlecCntent { get; set; }
		//页码
		public bool showPage { get; set; }
		//交易号
		public bool showTradeCode { get; set; }
		//快递时间
		public bool showSendTime { get; set; }
		//买家姓名
		public bool showBuyerName { get; set; }
		//买家账号
		public bool showBuyerAccount { get; set; }
		//买家手机
		public bool showBuyerMobile { get; set; }
		//买家电话
		public bool showBuyerPhone { get; set; }
		//买家地址
		public bool showBuyerAddress { get; set; }
		//买家留言
		public bool showBuyerMessage { get; set; }
		//卖家名称
		public bool showSellerName { get; set; }
		//卖家账号
		public bool showSellerAccount { get; set; }
		//卖家手机
		public bool showSellerMobile { get; set; }
		//卖家电话
		public bool showSellerPhone { get; set; }
		//卖家店铺
		public bool showSellerShop { get; set; }
		//卖家留言
		public bool showSellerMessage { get; set; }
		//标题预样型号
		public string titleSize { get; set; }
		//内容预样型号
		public string contentSize { get; set; }
		//卖家地址
		public bool showSalerAddress { get; set; }
		//物流公司
		public bool showShipCompany { get; set; }
		//运单编号
		public bool showLogisticsNo { get; set; }
		//打印备注
		public bool showMemo { get; set; }
		/// <summary>
		/// Memo text, separate from the showMemo flag that governs whether it prints.
		/// </summary>
		public string memo { get; set; }
		//纸张大小
		public string paperSize { get; set; }
		//每张纸打印联数
		public string copiesPerPerper { get; set; }
		//打印份数
		public string printCopies { get; set; }
		//地址标题显示
		public bool showCopyTitle { get; set; }
		/// <summary>
		/// Four separate title strings, all under the single showCopyTitle switch.
		/// </summary>
		public string copyTitle1 { get; set; }
		public string copyTitle2 { get; set; }
		public string copyTitle3 { get; set; }
		public string copyTitle4 { get; set; }
		//纸张大小
		public string paperWidth { get; set; }
		/// <summary>
		/// Pairs with paperWidth, and both are strings like paperSize.
		/// </summary>
		public string paperHigh { get; set; }
		//打印偏移量
		public string printOffsetL { get; set; }
		/// <summary>
		/// These values are strings too, and nothing in this class checks their format.
		/// </summary>
		public string printOffsetR { get; set; }
		public string printOffsetT { get; set; }
		public string printOffsetB { get; set; }
	}
}
