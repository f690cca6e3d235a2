namespace Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity
{
    /*
        1，“必须搬家”的图片：不管这两个选项都不在这类
        2，“可以搬家”的图片: 包括可以“搬家”且不必须“搬家”的类
        3，“可以和必需搬家”的图片：1、2所包含的两类
     */
    internal enum PictureMoveStateEnum
    {
        /// <summary>
        /// 3
        /// </summary>
        All,
        /// <summary>
        /// 1
        /// </summary>
        MustMove,
        /// <summary>
        /// 2 
        /// </summary>
        CanMove,
        /// <summary>
        /// The numbers in the member comments refer to the categories in the block comment, not to
        /// enum values; All has the underlying value 0. This member has no category number.
        /// </summary>
        CanAndMustMove
    }
}
