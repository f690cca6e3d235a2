// Renrafen.Tool.ComModule.Export.ViewEntity.ProductItem: one item as the export reads it (sp_item with its description and category), written from ExportPackageDao and the export services.
using System;

namespace Renrafen.Tool.ComModule.Export.ViewEntity
{
    /// <summary>
    /// 导出的商品（商品、描述、平台类目）
    /// </summary>
    public class ProductItem
    {
        public string ActualShipTpl { get; set; }
        public string BarCode { get; set; }
        public string City { get; set; }
        public string CityName { get; set; }
        public string Code { get; set; }
        public string Content { get; set; }
        public DateTime CrtDate { get; set; }
        public int Del { get; set; }
        public string DetailUrl { get; set; }
        public string Discount { get; set; }
        public int Id { get; set; }
        public string IsAutoPub { get; set; }
        public string IsRepair { get; set; }
        public string IsReturn { get; set; }
        public string IsRmd { get; set; }
        public string IsTicket { get; set; }
        public string IsVirtual { get; set; }
        public string ItemSize { get; set; }
        public string ItemWeight { get; set; }
        public int KcItemId { get; set; }
        public string KcItemName { get; set; }
        public int LimitNums { get; set; }
        public DateTime ModifyDate { get; set; }
        public string Name { get; set; }
        public string NewOrOld { get; set; }
        public int Nums { get; set; }
        public string OnSell { get; set; }
        public DateTime OnSellDate { get; set; }
        public string OnSellHour { get; set; }
        public string OnSellMin { get; set; }
        public string OnlineKey { get; set; }
        public string OperateTypes { get; set; }
        public string PayType { get; set; }
        public string Photo { get; set; }
        public int PhotoModified { get; set; }
        public decimal Price { get; set; }
        public decimal PriceRise { get; set; }
        public string Province { get; set; }
        public string ProvinceName { get; set; }
        public string RenrafenUserName { get; set; }
        public string RepairName { get; set; }
        public string SellPoint { get; set; }
        public string SellType { get; set; }
        public string SellTypeName { get; set; }
        public decimal ShipEMS { get; set; }
        public decimal ShipFast { get; set; }
        public decimal ShipSlow { get; set; }
        public int ShipTplId { get; set; }
        public string ShipWay { get; set; }
        public string ShipWayName { get; set; }
        public int ShopId { get; set; }
        public string ShopSortIds { get; set; }
        public string ShopSortNames { get; set; }
        public string ShowUrl { get; set; }
        public int State { get; set; }
        public string SubStock { get; set; }
        public int SynchState { get; set; }
        public int SysId { get; set; }
        public int SysSortId { get; set; }
        public string TicketName { get; set; }
        public string UseShipTpl { get; set; }
        public string Wirelessdesc { get; set; }
        public string validDate { get; set; }
        public bool IsTaobao5 { get; set; }
        public bool IsExportWirelessDesc { get; set; }
    }
}
