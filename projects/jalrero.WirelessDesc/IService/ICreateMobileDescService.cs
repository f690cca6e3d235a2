using System.Collections.Generic;
using jalrero.WirelessDesc.DbEntity;

namespace jalrero.WirelessDesc.IService
{
    /// <summary>
    /// CreateMobileDescService的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ICreateMobileDescService
    {
        event ProgressChangedEventHandler CreateMobileDescProgressChanged;
        event CreateMobileDescEndEventHandler CreateMobileDescEnd;
        event InitalCreateMobileDescEventHandler InitalCreateMobileDescEventHanlder;
        void Start();
        void Stop();
        void ReGenerateMobileDesc(IList<string> listOnlineKeys);
        void InsertHistoryData(int taskId, int shopId);
    }
}
