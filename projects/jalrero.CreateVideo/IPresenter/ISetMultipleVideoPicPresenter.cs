using jalrero.CreateVideo.IPresenter;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// SetMultipleVideoPicPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ISetMultipleVideoPicPresenter
    {
    }
}
