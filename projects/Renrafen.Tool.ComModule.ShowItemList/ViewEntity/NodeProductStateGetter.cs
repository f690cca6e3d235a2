/*
 * Maps a NodeProductStateEnum value to the display name shown for that product state. It is a
 * stateless static lookup with one fixed string per known state.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    public class NodeProductStateGetter
    {
        /// <summary>
        /// Each of the six listed states has its own name; any other value returns string.Empty,
        /// never null.
        /// </summary>
        public static string GetNodeProductStateName( NodeProductStateEnum state)
        {
            string stateName = string.Empty;
            switch (state)
            {
                case NodeProductStateEnum.OnSell:
                    stateName = "在售商品";
                    break;
                case NodeProductStateEnum.InStore:
                    stateName = "库存商品";
                    break;
                case NodeProductStateEnum.HasSell :
                    stateName = "售完商品";
                    break;
                case NodeProductStateEnum.HasQuestion:
                    stateName = "违规商品";
                    break;
                case NodeProductStateEnum.WaitUpload:
                    stateName = "待上传新商品";
                    break;
                case NodeProductStateEnum.HasDelete:
                    stateName = "已删除商品";
                    break;
                // An unlisted state falls through here and keeps the empty initial value.
                default:
                    break;
            }
            return stateName;
        }
    }
}
