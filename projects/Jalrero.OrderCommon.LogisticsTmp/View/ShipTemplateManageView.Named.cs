// ShipTemplateManageView's start on a named template (no part holds it), which ShipTemplateManagePresenter.Start(templateName,
// isCaiNiaoPrint) calls from a print dialog's 快递单模板管理: the manager opens with that dialog's template selected. This view has
// no Cainiao print part, so the flag changes nothing in it.
namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public partial class ShipTemplateManageView
    {
        public void InitalView(string templateName, bool isCaiNiaoPrint)
        {
            shipTemplateName = templateName;
            InitalView();
        }
    }
}
