/*
 * Picture-move filter states; with no access modifier the enum is internal to this assembly.
 */
namespace Renrafen.Tool.ComModule.UploadItemStep.ViewEntity
{
    enum PictureMoveStateEnum
    {
        //全部
        All,
        //必须移图
        MustMove,
        //不必须移图
        CanMove,
        //必须移图和不必须移图的商品
        CanAndMustMove
    }
}
