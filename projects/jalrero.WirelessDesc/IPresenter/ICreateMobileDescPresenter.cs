using System.Windows.Forms;

namespace jalrero.WirelessDesc.IPresenter
{
    /// <summary>
    /// CreateMobileDescPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ICreateMobileDescPresenter
    {
        void Start(UserControl progressControl);
        void Stop();
    }
}
