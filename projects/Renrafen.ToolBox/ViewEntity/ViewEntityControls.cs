using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox
{
    /// <summary>
    /// 界面实体的属性与界面控件的对应：出错的属性名可换成其控件
    /// Ties a view entity's property names to the controls that edit them, so that an error set
    /// on a property name can be shown on its control.
    /// </summary>
    public static class ViewEntityControls
    {
        private static readonly ConditionalWeakTable<ViewEntityBase, Dictionary<string, Control>> _controls =
            new ConditionalWeakTable<ViewEntityBase, Dictionary<string, Control>>();

        public static void RelativePropertyToControl(this ViewEntityBase viewEntity, string propertyName, Control control)
        {
            if (viewEntity == null || string.IsNullOrEmpty(propertyName))
            {
                return;
            }
            _controls.GetOrCreateValue(viewEntity)[propertyName] = control;
        }

        /// <summary>
        /// 属性对应的控件；没有对应时为 null
        /// </summary>
        public static Control GetRelativeControl(this ViewEntityBase viewEntity, string propertyName)
        {
            Dictionary<string, Control> map;
            Control control;
            if (viewEntity != null && propertyName != null && _controls.TryGetValue(viewEntity, out map) && map.TryGetValue(propertyName, out control))
            {
                return control;
            }
            return null;
        }
    }
}
