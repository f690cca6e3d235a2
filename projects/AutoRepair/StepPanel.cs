/*
 * Base page for the wizard steps, a UserControl with font auto-scaling and a 480×240 design size.
 * FrmDown docks each derived page to fill its content area, so the real size follows the form.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace jalrero.AutoRepair
{
	public class StepPanel : UserControl
	{
		private Container components;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StepPanel()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
			Size = new System.Drawing.Size(480, 240);
		}
	}
}
