// Renrafen.Tool.ComModule.Item.View.MainPicUpdateView: the JD item's picture page that MainPicUpdatePresenter takes by IMainPicUpdateView and no part holds, written from its calls: it shows the item's SKU pictures and the colours of its sell properties, and hands the entity it was given back.
using System.Linq;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 京东商品图片：各颜色的SKU图片
    /// </summary>
    public class MainPicUpdateView : UserControl, IMainPicUpdateView, IViewBase
    {
        private readonly ComboBox _colors = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly ListBox _pictures = new ListBox { Dock = DockStyle.Fill };
        private MainPicJingDongViewEntity _viewEntity;

        public MainPicUpdateView()
        {
            Controls.Add(_pictures);
            Controls.Add(_colors);
        }

        public IMainPicUpdatePresenter MainPicUpdatePresenter { get; set; }

        public string ToolCode { get; set; }

        public void ShowView(MainPicJingDongViewEntity mainPicJingDongViewEntity)
        {
            _viewEntity = mainPicJingDongViewEntity ?? new MainPicJingDongViewEntity();
            _pictures.Items.Clear();
            if (_viewEntity.SpJdSkuPicJingDongViewEntity != null)
            {
                _pictures.Items.AddRange(_viewEntity.SpJdSkuPicJingDongViewEntity.Values.Select(p => (object)(p.Colorname + "  " + p.Url)).ToArray());
            }
        }

        public MainPicJingDongViewEntity GetMainPicJingDongViewEntity()
        {
            return _viewEntity;
        }

        /// <summary>
        /// 颜色取自销售属性页
        /// </summary>
        public void LoadComBoxBox()
        {
            _colors.Items.Clear();
            if (MainPicUpdatePresenter != null && MainPicUpdatePresenter.SellPropertyJingDongPresenter != null)
            {
                _colors.Items.AddRange(MainPicUpdatePresenter.SellPropertyJingDongPresenter.GetColorProList().Cast<object>().ToArray());
            }
        }
    }
}
