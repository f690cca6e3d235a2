/*
 * Groups the data one picture-move screen needs: a map from integer item IDs to names, and the
 * picture-move settings entity.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    public class PicMoveInfo
    {
        /// <summary>
        /// Null until assigned; the property hands out the stored dictionary itself, so changes
        /// made by callers are seen here.
        /// </summary>
        private IDictionary<int, string> itemIdToNameMap;
        public IDictionary<int, string> itemIdToNames
        {
            get { return itemIdToNameMap; }
            set { itemIdToNameMap = value; }
        }
        private PicMoveViewEntity picMoveViewEntity;
        public PicMoveViewEntity picMoveEntity
        {
            get { return picMoveViewEntity; }
            set { picMoveViewEntity = value; }
        }
    }
}
