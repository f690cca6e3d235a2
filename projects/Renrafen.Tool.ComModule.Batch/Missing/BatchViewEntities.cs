// Renrafen.Tool.ComModule.Batch.ViewEntity: the view entities that this module's views, presenters and services name and no part holds, written from their callers (only the members they call).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class PriceJingDongViewEntity : ViewEntityBase
    {
        public enum ChangeTypeEnum
        {
            None = 0,
            NewPrice = 1,
            Formula = 2
        }
    }

    public class NameTaobaoViewEntity : ViewEntityBase
    {
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        public ChangeTypeEnum ChangeType { get; set; }

        public string Prefix { get; set; }

        public string Suffix { get; set; }

        public string FindText { get; set; }

        public string ReplaceText { get; set; }

        public string NewItemName { get; set; }

        public enum ChangeTypeEnum
        {
            None = 0,
            Add = 1,
            FindAndReplace = 2,
            ReplaceAll = 3
        }
    }

    public class OnSellPaipaiViewEntity : ViewEntityBase
    {
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        public string OnSell { get; set; }

        public OnSellTypeEnum OnSellType { get; set; }

        public ChangeTypeEnum ChangeType { get; set; }

        public System.DateTime Date { get; set; }

        public bool EditHourAndMinute { get; set; }

        public string Hour { get; set; }

        public string Minute { get; set; }

        public bool Interval { get; set; }

        public IntervalTypeEnum IntervalType { get; set; }

        public string IntervalNum { get; set; }

        public enum IntervalTypeEnum
        {
            Day = 0,
            Hour = 1,
            Minute = 2
        }

        public enum OnSellTypeEnum
        {
            None = 0,
            ForSale = 1,
            InStore = 2,
            SaleOnTime = 3
        }

        public enum ChangeTypeEnum
        {
            None = 0,
            NewDate = 1,
            Formula = 2
        }
    }

    public class IxvonexViewEntity : ViewEntityBase
    {
    }

    public class PricePaipaiViewEntity : ViewEntityBase
    {
        public enum ChangeTypeEnum
        {
            None = 0,
            NewPrice = 1,
            Formula = 2
        }
    }

    public class JDPriceJingDongViewEntity : ViewEntityBase
    {
        public enum ChangeTypeEnumJD
        {
            None = 0,
            NewPrice = 1,
            Formula = 2
        }
    }

    public class OnSellTaobaoViewEntity : ViewEntityBase
    {
    }

    public class CodeTaobaoViewEntity : ViewEntityBase
    {
    }

    public class CodePaipaiViewEntity : ViewEntityBase
    {
    }

    public class BatchItemViewJingDongEntity : ViewEntityBase
    {
    }

    public class SysSortPaipaiViewEntity : ViewEntityBase
    {
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        public Sys_sysSort SysSysSort { get; set; }
    }

    public class ShopSortPaipaiViewEntity : ViewEntityBase
    {
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        public IList<Sys_shopSort> SysShopSortList { get; set; }
    }

    public class ValidDateTaobaoViewEntity : ViewEntityBase
    {
    }

    public class SysSortTaobaoViewEntity : ViewEntityBase
    {
    }

    public class Property_ListTmallProductViewEntity : ViewEntityBase
    {
        public int SortId { get; set; }

        public string SortName { get; set; }

        public IList<int> ItemIdList { get; set; }

        public string SortKeys { get; set; }
    }

    public class Property_ListPaipaiViewEntity : ViewEntityBase
    {
        public int SortId { get; set; }

        public string SortName { get; set; }

        public IList<int> ItemIdList { get; set; }
    }

    public class PropertyTmallItemViewEntity : ViewEntityBase
    {
        public IList<int> ItemIdList { get; set; }

        public IList<Renrafen.Tool.ComModule.Item.ViewEntity.PropertyItem> PropertyValueList { get; set; }
    }

    public class PropertyPaipaiViewEntity : ViewEntityBase
    {
        public IList<int> ItemIdList { get; set; }

        public IList<Sp_property> PropertyValueList { get; set; }
    }

    public class NumsTaobaoViewEntity : ViewEntityBase
    {
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        public string Nums { get; set; }
    }

    public class NumsPaipaiViewEntity : ViewEntityBase
    {
    }

    public class Property_ListTmallItemViewEntity : ViewEntityBase
    {
    }

    public class Property_ListTaobaoViewEntity : ViewEntityBase
    {
    }

    public class Property_ListJingDongViewEntity : ViewEntityBase
    {
    }

    public class PropertyJingDongViewEntity : ViewEntityBase
    {
    }

    public class PropertyTmallProductViewEntity : ViewEntityBase
    {
        public bool HasNext { get; set; }
    }

}
