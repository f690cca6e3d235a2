using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Renrafen.Tests
{
    /// <summary>
    /// Whether a control of a shown window can be seen and clicked as a user meets it: whole inside its panels and the window, and the control a
    /// click at its middle reaches. Gives what keeps it from that, or null (a test reads it once the dialog is closed).
    /// </summary>
    public static class ControlReach
    {
        public static string Fault(Control window, string name)
        {
            Control control = window.Controls.Find(name, true).FirstOrDefault(c => c.Visible);
            return control == null ? name + " is not shown" : Fault(control);
        }

        public static string Fault(Control control)
        {
            string name = control.Name + " '" + control.Text + "'";
            Rectangle bounds = control.Parent.RectangleToScreen(control.Bounds);
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                Rectangle client = parent.RectangleToScreen(parent.ClientRectangle);
                if (!client.Contains(bounds))
                {
                    return name + " at " + bounds + " is not whole inside " + parent.Name + " at " + client;
                }
            }
            Point middle = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
            Control hit = control.TopLevelControl;
            for (Control child = hit; child != null; child = hit.GetChildAtPoint(hit.PointToClient(middle), GetChildAtPointSkip.Invisible))
            {
                hit = child;
            }
            return hit == control ? null : "a click at the middle of " + name + " reaches " + hit.Name + " '" + hit.Text + "'";
        }
    }
}
