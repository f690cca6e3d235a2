/*
 * WinForms helpers: recursive, lazily yielded searches of a control tree; a toggle that flips
 * Enabled on each descendant; and ShowForms, which shows, focuses and raises a form and can attach
 * a closing callback. ReverseEnabled relies on GetAllControls to reach nested levels.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;


namespace Jalrero.OrderCommon.Common.Extension
{
	public static class FormExtension
	{
        #region 获取所有控件
        /// <summary>
        /// 获取所有控件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="control"></param>
        /// <returns></returns>
        public static IEnumerable<T> GetAllControls<T>(this T control) where T : Control
        {
            // T is both the receiver type and the result filter: called on a variable typed
            // Control it yields every descendant, on a Form only nested Forms. The recursion
            // infers T as Control, so all depths are visited and filtered here, and a child's
            // descendants come before the child itself.
            foreach (Control c in control.Controls)
            {
                if (c.Controls.Count > 0)
                {
                    foreach (Control item in c.GetAllControls())
                    {
                        if (item is T) yield return (T)item;
                    }
                }
                if (c is T) yield return (T)c;
            }
        }

        /// <summary>
        /// 获取所有控件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="control"></param>
        /// <returns></returns>
        public static IEnumerable<T> GetAllControls<T>(this T control, Func<Control, bool> filter) where T : Control
        {
            foreach (Control c in control.Controls)
            {
                if (c.Controls.Count > 0)
                {
                    foreach (Control item in c.GetAllControls(filter))
                    {
                        if (item is T) yield return (T)item;
                    }
                }
                // filter is applied at every depth without stopping the descent, so a matching
                // control is returned even when its parent fails filter.
                if (c is T && filter(c)) yield return (T)c;
            }
        }

        #endregion


        public static T ReverseEnabled<T>(this T control) where T:Control
        {
            foreach (Control c in control.Controls)
            {
                if (c.Controls.Count > 0)
                {
                    foreach (var item in c.GetAllControls())
                    {
                        item.Enabled =!item.Enabled;
                    }
                }
                // Each descendant is flipped exactly once, nested ones through GetAllControls and
                // direct children here; the receiver itself is not changed.
                c.Enabled = !c.Enabled;
            }
            return control;
        }

        /// <summary>
        /// 窗体显示
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static Form ShowForms(this Form form)
        {
            form.Show();
            form.Focus();
            form.BringToFront();
            return form;
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="form"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public static Form ShowForms(this Form form, Func func)
        {
            form.ShowForms();
            // Each call adds another FormClosing handler, so func runs every time the form raises
            // FormClosing.
            if (func != null)
                form.FormClosing += (sender, e) =>
                {
                    func.Invoke();
                };
            return form;
        }
	}
}
