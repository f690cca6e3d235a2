// DeliveryDetails of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/DeliveryDetails.cs (the same class of another order tool) and fitted to this tool.
namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// One step of a parcel's tracking history. It holds public fields rather than properties, so
    /// anything that binds only to properties will not see them.
    /// </summary>
    public class DeliveryDetails {
    /**
     * 时间，原始格式
     */
    public string time;
    /**
     * 格式化后时间
     */
    public string ftime;
    /**
     * 本次物流的所在地
     */
    public string context;
}
}
