/*
 * Entry point for a copy run: it loads the shop-selection step into the shared CommonForm and
 * shows that form modally. After the form closes, it returns CommonForm.UploadTaskId through the
 * out parameter.
 */
using System.Windows.Forms;

using Renrafen.ToolBox.Common;

using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.View;


namespace jalrero.CopyTool.Presenter
{
    /// <summary>
    /// 开始复制产品的主导航器
    ///     首先选择复制的店铺
    ///     复制的产品列表 -> 选择产品
    ///     搜索产品、开始下载产品 -> 
    ///     产品属性匹配 -> 
    ///     开始复制 -> 复制完成
    /// </summary>
    public class StartCopyItemPresenter : IStartCopyItemPresenter
    {
        public void StartCopyItem(out int uploadTaskId)
        {
            //选择复制的店铺 -> 
            ISetShopPresenter setShopPresenter = ObjectGetter.GetPresenter<ISetShopPresenter>();
            setShopPresenter.Start();

            //展现界面
            CommonForm.UploadTaskId = 0;
            // UploadTaskId is reset to 0 just before the modal form opens, so a run closed without
            // any step setting it returns 0.
            CommonForm.GetInstance().ShowDialog();
            uploadTaskId = CommonForm.UploadTaskId;
        }
    }
}
