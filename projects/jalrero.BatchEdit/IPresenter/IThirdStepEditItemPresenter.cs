/*
 * Presenter contract for the third editing step: besides going back home, it pairs a call
 * returning the Sp_item list to upload with a call that starts that upload.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.IPresenter
{
    public interface IThirdStepEditItemPresenter : IPresenterBase
    {
        void Start();

        /// <summary>
        /// 回到首页
        /// </summary>
        void GoHomePage();

        /// <summary>
        /// 获取上传的商品
        /// </summary>
        /// <returns></returns>
        IList<Sp_item> GetItemUpload();

        /// <summary>
        /// 开始上传
        /// </summary>
        void StartUpload();
    }
}
