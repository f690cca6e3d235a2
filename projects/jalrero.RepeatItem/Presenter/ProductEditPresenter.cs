/*
 * Opens a dialog to edit the name or the code of one duplicate item, checks new values for
 * existing duplicates, and saves them. Start reads the item by id and loads it into the name
 * dialog for editType 1 or into the code dialog otherwise. The dialogs call the check and save
 * methods through the presenter reference set when they are created. After a save, the dialog
 * closes and the result presenter removes the item from its list, so CheckResultPresenter must be
 * set first.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.RepeatItem.DbEntity;
using jalrero.RepeatItem.IPresenter;
using jalrero.RepeatItem.IService;
using System.Collections.Generic;
using jalrero.RepeatItem.View;

namespace jalrero.RepeatItem.Presenter
{
    public class ProductEditPresenter : IProductEditPresenter
    {
        private IEditProductService _editProductService;
        private EditProductCode _editProductCode;
        private EditProductName _editProductName;

        

        public ProductEditPresenter(IEditProductService editProductService)
        {
            _editProductService = editProductService;
        }
        /// <summary>
        /// Set by the result presenter when it creates this presenter, and called by both save
        /// methods.
        /// </summary>
        public ICheckResultPresenter CheckResultPresenter
        {
            get;
            set;
        }

        #region 初始化视图
        /// <summary>
        /// 初始化商品编码编辑
        /// </summary>
        private EditProductCode EditProductCode
        {
            get
            {
                // Each dialog is created once and reused for later edits. Start reloads it with
                // LoadInfo before each showing.
                if (_editProductCode == null)
                {
                    _editProductCode = new EditProductCode();
                    _editProductCode.ProductEditPresenter = this;
                }
                return _editProductCode;
            }
        }
        /// <summary>
        /// 初始化商品名称编码
        /// </summary>
        private EditProductName EditProductName
        {
            get
            {
                if (_editProductName == null)
                {
                    _editProductName = new EditProductName();
                    _editProductName.ProductEditPresenter = this;
                }
                return _editProductName;
            }
        }
        #endregion

        #region 启动
        /// <summary>
        /// 启动
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="editType">1名称，2编码</param>
        public void Start(int itemId, int editType)
        {
            Sp_repeatItem repeatItem = _editProductService.GetRepeatItemById(itemId);
            // Only 1 selects the name dialog; 2 and every other value open the code dialog.
            if (editType == 1)
            {
                EditProductName.LoadInfo(repeatItem);
                this.EditProductName.ShowDialog();
            }
            else
            {
                EditProductCode.LoadInfo(repeatItem);
                this.EditProductCode.ShowDialog();
            }
        }
        #endregion

        #region 检验

        /// <summary>
        /// 检验待上传的商品编码是否已被
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool CheckCodeIsExists(string code)
        {
            return _editProductService.CheckCodeIsExists(code);
        }
        /// <summary>
        /// 检验待上传的商品名称是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool CheckNameIsExists(string name)
        {
            return _editProductService.CheckNameIsExists(name);
        }

        #endregion

        #region 保存并上传

        /// <summary>
        /// 保存并上传商品名称
        /// </summary>
        /// <param name="sp_repeatItem"></param>
        public void SaveAndUpLoadName(Sp_repeatItem sp_repeatItem)
        {
            // The saved item's id is wrapped in a one-element list because RefreshRepeatItemList
            // takes a list of ids.
            IList<int> list = new List<int>();
            list.Add(sp_repeatItem.Id);

            // The save runs before the dialog closes and before the list refresh. If the service
            // throws, the dialog stays open and the item stays in the result list.
            _editProductService.SaveAndUploadName(sp_repeatItem);
            this.EditProductName.Close();
            CheckResultPresenter.RefreshRepeatItemList(list);

        }

        /// <summary>
        /// 保存并上传商品编码
        /// </summary>
        /// <param name="sp_repeatItem"></param>
        public void SaveAndUpLoadCode(Sp_repeatItem sp_repeatItem)
        {
            // Same order as the name save: save, close the code dialog, then remove the item's id
            // from the result list.
            IList<int> list = new List<int>();
            list.Add(sp_repeatItem.Id);

            _editProductService.SaveAndUploadCode(sp_repeatItem);
            this.EditProductCode.Close();
            CheckResultPresenter.RefreshRepeatItemList(list);
        }

        #endregion

    }
}
