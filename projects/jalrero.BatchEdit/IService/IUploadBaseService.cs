using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.IService
{
    /// <summary>
    /// 一个平台的商品修改服务，按UploadTypeEnum的名称注册（实现：ItemUpdateTaobaoService、ItemUpdatePaipaiService）
    /// </summary>
    public interface IUploadBaseService : ICommonServiceBase
    {
        /// <summary>
        /// 提交一条上传任务明细的商品修改
        /// </summary>
        UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail);

        /// <summary>
        /// 上传前是否要提醒移动图片
        /// </summary>
        bool IfNeedAlertMovePhoto();
    }
}
