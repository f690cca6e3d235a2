/*
 * Declares a service with one operation that performs a detail transfer from a TransDetailInfo
 * argument.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    public interface ICommonTransDetailService : ICommonServiceBase
    {
        void TransDetail(TransDetailInfo transDetailInfo);
    }
}
