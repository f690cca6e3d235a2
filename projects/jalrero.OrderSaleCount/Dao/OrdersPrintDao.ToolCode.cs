// OrdersPrintDao.ToolCode: the tool code of ICommonDaoBase, which the print services' RegisterDao takes this dao as (part 064's OrdersPrintDao
// has it not; the order query tool's copy, projects/jalrero.OrderSaleQuery/Dao/OrdersPrintDao.cs, holds it as this auto-property).
namespace jalrero.OrderSaleCount.Dao
{
    public partial class OrdersPrintDao
    {
        public string ToolCode { get; set; }
    }
}
