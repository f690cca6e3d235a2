using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace jalrero.AutoRepair
{
	/// <summary>
	/// First wizard step, which shows the name of the tool to be repaired and a tip.
	/// </summary>
	public class UclWelComePanel : StepPanel
	{
		private Panel pnlMain;
		private Label lblTitle;
		private Label lblToolName;
		private Label lblTip;
		private Container components;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UclWelComePanel()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InitialView(string toolName)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}
	}
}
