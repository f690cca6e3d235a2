/*
 * Declares the per-item move step, which returns a result entity for one item id and name pair.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.PicMove.IService
{
    public delegate void CheckProgressChanged(int uploadedCount, string uploadProgressInfo);
    public interface IPicMoveBaseService : ICommonServiceBase
    {
        /// <summary>
        /// Because movedPhotos is passed by ref, the implementation may replace the list instance
        /// itself, not only add to it.
        /// </summary>
        PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos);
    }
}
