// PackageDeliveryInfo of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/PackageDeliveryInfo.cs (the same class of another order tool) and fitted to this tool.
using System.Collections;

namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// Tracking result with public fields. Here ischeck, status and state are ints and condition is
    /// text.
    /// </summary>
    public class PackageDeliveryInfo
    {
    public string message;
    /**
     * 表单号
     */
    public string nu;
    /**
     * 是否查询到
     */
    public int ischeck;
    /**
     * 快递公司编码
     */
    public string com;
    /**
     * 更新时间
     */
    public string updatetime;
    /**
     * 包裹状态
     */
    public int status;
    /**
     * 状态值
     */
    public string condition;
    /**
     * 三态 :
     * 1、在途中
     * 2、签收
     * 3、问题件
     * 4、待发货
     */
    public int state;
    /// <summary>
    /// An untyped list. The element type is set by whatever fills it, so readers must cast each
    /// item.
    /// </summary>
    public ArrayList data;
}

}
