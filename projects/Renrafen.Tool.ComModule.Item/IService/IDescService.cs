/*
 * Both methods rewrite the description through ref, and picture removal also returns a count by
 * ref.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface IDescService : ICommonServiceBase
    {
        void RemoveUselessPictures(ref string desc, ref int removeCount);
        void ClearATag(ref string desc);
    }
}
