// OrderListView (factory part): the member that this tool's OrderListPresenter calls on start and the Douyin shop tool's list view has not.
namespace jalrero.DYDDOrderPrint.View
{
    public partial class OrderListView
    {
        /// <summary>
        /// 初始化查询信息名称：这个列表没有信息名称框（按信息查询在高级查询里）
        /// </summary>
        public void InitcmbInfoName()
        {
        }
    }
}
