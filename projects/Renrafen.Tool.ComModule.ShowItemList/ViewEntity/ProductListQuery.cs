using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    /// <summary>
    /// 宝贝列表查询实体
    /// </summary>
    public class ProductListQuery
    {
        /// <summary>
        /// itemid
        /// </summary>
        private string _itemid;
        /// <summary>
        /// 店铺ID
        /// </summary>
        private int _shopid;
        /// <summary>
        /// 系统分类
        /// </summary>
        private int _sysid;   
        /// <summary>
        /// 商品标题
        /// </summary>
        private string _name;
        /// <summary>
        /// 系统分类
        /// </summary>
        private string _code;
        /// <summary>
        /// 宝贝分类
        /// </summary>
        private string _itemsort;
        /// <summary>
        /// 宝贝状态
        /// </summary>
        private int _itemstate;
        /// <summary>
        /// 宝贝状态搜索条件
        /// </summary>
        private string _itemstateSerch;
        /// <summary>
        /// 销售方式
        /// </summary>
        private string _sellType;
       
        /// <summary>
        /// 新旧
        /// </summary>
        private string _newOrOld;    
        /// <summary>
        /// 推荐款
        /// </summary>
        private string _IsRmd;
       
        /// <summary>
        /// 宝贝是否是正在修改的宝贝
        /// </summary>
        private string _IsRepair;
       
        /// <summary>
        /// 宝贝批量改价减价的关联类型  IsTicket
        /// </summary>
        private string _IsTicket;
       
        /// <summary>
        /// 折扣
        /// </summary>
        private string _Discount;
       
        /// <summary>
        /// 店铺分类
        /// </summary>
        private IList<int> _shopsort;
       
        /// <summary>
        /// 最低价
        /// </summary>
        private string _minPrice;
       
        /// <summary>
        /// 最高价
        /// </summary>
        private string _maxPrice;
        /// <summary>
        /// 最小数量
        /// </summary>
        private string _minNum;

        /// <summary>
        /// 最大数量
        /// </summary>
        private string _maxNum;

        /// <summary>
        /// 开始时间
        /// </summary>
        private string _startTime;
       
        /// <summary>
        /// 结束时间
        /// </summary>
        private string _endTime;
        /// <summary>
        /// 列排序字段
        /// </summary>
        private string _ColunmSortSQL;

        /// <summary>
        /// 亚马逊标识号开始
        /// </summary>
        private string _AmazonStandard_Code;
        /// <summary>
        /// 库存管理和订单处理模式
        /// </summary>
        private string _Amazon_Fulfillment;
        /// <summary>
        /// 原产国
        /// </summary>
        private string _Amazon_CountryOfOrigin;
        /// <summary>
        /// 制造商
        /// </summary>
        private string _Amazon_Manufacturer;
        /// <summary>
        /// 商品分类ID
        /// </summary>
        private string _Amazon_BrowseNode;
        /// <summary>
        /// ItemId
        /// </summary>
        public string ItemId
        {
            // Every criterion here is plain storage. No setter validates, trims or converts
            // anything, so all checks fall to the code that reads this query. Unset strings stay
            // null, not empty.
            set { _itemid = value; }
            get { return _itemid; }
        }
        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopId
        {
            // Int criteria hold 0 when never set, so 0 cannot be told apart from an unset value in
            // this class.
            set { _shopid = value; }
            get { return _shopid; }
        }
        /// <summary>
        /// 系统分类ID
        /// </summary>
        public int SysId
        {
            set { _sysid = value; }
            get { return _sysid; }
        }
        
        /// <summary>
        /// 商品标题
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 系统分类
        /// </summary>
        public string code
        {
            // Separate from SysId: this holds a string, SysId an int. Nothing here keeps the two
            // in step.
            set { _code = value; }
            get { return _code; }
        }
        /// <summary>
        /// 宝贝分类
        /// </summary>
        public string ItemSort
        {
            set { _itemsort = value; }
            get { return _itemsort; }
        }
        /// <summary>
        /// 宝贝状态
        /// </summary>
        public int ItemState
        {
            // ItemState and ItemStateSerch are independent. Setting one never changes the other.
            set { _itemstate = value; }
            get { return _itemstate; }
        }
        /// <summary>
        ///  宝贝状态搜索条件
        /// </summary>
        public string ItemStateSerch
        {
            set { _itemstateSerch = value; }
            get { return _itemstateSerch; }
        }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string SellType
        {
            set { _sellType = value; }
            get { return _sellType; }
        }
        
        /// <summary>
        /// 新旧
        /// </summary>
        public string NewOrOld
        {
            set { _newOrOld = value; }
            get { return _newOrOld; }
        }
        /// <summary>
        /// 推荐款
        /// </summary>
        public string IsRmd
        {
            set { _IsRmd = value; }
            get { return _IsRmd; }
        }
        
        /// <summary>
        /// 宝贝是否是正在修改的宝贝
        /// </summary>
        public string IsRepair
        {
            set { _IsRepair = value; }
            get { return _IsRepair; }
        }
        
        /// <summary>
        /// 宝贝批量改价减价的关联类型  IsTicket
        /// </summary>
        public string IsTicket
        {
            set { _IsTicket = value; }
            get { return _IsTicket; }
        }
       
        /// <summary>
        /// 折扣
        /// </summary>
        public string Discount
        {
            set { _Discount = value; }
            get { return _Discount; }
        }
        
        /// <summary>
        /// 店铺分类
        /// </summary>
        public IList<int> ShopSort
        {
            // The caller's list reference is stored, not a copy. Later changes the caller makes to
            // that list show up in this query. It stays null when never set.
            set { _shopsort = value; }
            get { return _shopsort; }
        }

        /// <summary>
        /// 最低价
        /// </summary>
        public string MinPrice
        {
            // Prices are kept as text. There is no parsing and no check that MinPrice is not above
            // MaxPrice.
            set { _minPrice = value; }
            get { return _minPrice; }
        }
        
        /// <summary>
        /// 最高价
        /// </summary>
        public string MaxPrice
        {
            set { _maxPrice = value; }
            get { return _maxPrice; }
        }

        /// <summary>
        /// 最小数量
        /// </summary>
        public string MinNum
        {
            // Quantity bounds are text as well. Neither a numeric form nor MinNum not above MaxNum
            // is enforced here.
            set { _minNum = value; }
            get { return _minNum; }
        }

        /// <summary>
        /// 最大数量
        /// </summary>
        public string MaxNum
        {
            set { _maxNum = value; }
            get { return _maxNum; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartTime
        {
            // StartTime and EndTime are strings with no format enforced. Their order is not
            // checked here.
            set { _startTime = value; }
            get { return _startTime; }
        }
        
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime
        {
            set { _endTime = value; }
            get { return _endTime; }
        }

        /// <summary>
        /// 列排序字段
        /// </summary>
        public string ColunmSortSQL
        {
            // Stored exactly as set. This class does not look at its content.
            set { _ColunmSortSQL = value; }
            get { return _ColunmSortSQL; }
        }

        /// <summary>
        /// 亚马逊标识号开始
        /// </summary>
        public string AmazonStandardCode
        {
            // The Amazon criteria follow the same rule: null when unset, with no validation in the
            // setters.
            get { return _AmazonStandard_Code; }
            set { _AmazonStandard_Code = value; }
        }

        /// <summary>
        /// 库存管理和订单处理模式
        /// </summary>
        public string AmazonFulfillment
        {
            get { return _Amazon_Fulfillment; }
            set { _Amazon_Fulfillment = value; }
        }

        /// <summary>
        /// 原产国
        /// </summary>
        public string AmazonCountryOfOrigin
        {
            get { return _Amazon_CountryOfOrigin; }
            set { _Amazon_CountryOfOrigin = value; }
        }

        /// <summary>
        /// 制造商
        /// </summary>
        public string AmazonManufacturer
        {
            get { return _Amazon_Manufacturer; }
            set { _Amazon_Manufacturer = value; }
        }

        /// <summary>
        /// 商品分类ID
        /// </summary>
        public string AmazonBrowseNode
        {
            get { return _Amazon_BrowseNode; }
            set { _Amazon_BrowseNode = value; }
        }
    }
}
