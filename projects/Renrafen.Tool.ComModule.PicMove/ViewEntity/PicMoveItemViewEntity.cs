// Renrafen.Tool.ComModule.PicMove.ViewEntity.PicMoveItemViewEntity: one item's row in the picture move list and its result, written from PicMoveService, the platform services and the view.
namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    public class PicMoveItemViewEntity
    {
        /// <summary>
        /// 搬家状态
        /// </summary>
        public enum MoveStateEnum
        {
            Waiting,
            Moving,
            AllSuccess,
            PartialFailed
        }

        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public MoveStateEnum MoveState { get; set; }
        public string MovedMsg { get; set; }
        public string ModifyText { get; set; }
        public string RegainMoveText { get; set; }
        public string RemoveText { get; set; }
        public int SuccessMoveCount { get; set; }
        public int FailedMoveCount { get; set; }
        /// <summary>
        /// 出现不能继续搬家的错误（如相册已满），搬家停止
        /// </summary>
        public bool UrgentErrOccor { get; set; }
        public string UrgentErrInfo { get; set; }
    }
}
