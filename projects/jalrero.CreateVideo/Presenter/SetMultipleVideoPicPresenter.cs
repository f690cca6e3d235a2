/*
 * Implements ISetMultipleVideoPicPresenter; its Start accepts an item picture entity and returns
 * without acting.
 */
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.ViewEntity;

namespace jalrero.CreateVideo.Presenter
{
    public class SetMultipleVideoPicPresenter : ISetMultipleVideoPicPresenter
    {
        public void Start(ItemPicViewEntity viewEntity)
        {
        }
    }
}
