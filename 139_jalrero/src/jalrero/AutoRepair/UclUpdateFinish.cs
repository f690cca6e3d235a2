using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace jalrero.AutoRepair
{
	/// <summary>
	/// Final wizard step that shows the repair outcome, a message and the latest version's notes.
	/// </summary>
	public class UclUpdateFinish : StepPanel
	{
		private Label lblResult;
		private Label lblMessage;
		private Label lblVersionDesc;
		private Container components;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UclUpdateFinish()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// The color argument lets the caller mark the outcome visually alongside the updateSuc
		/// flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowUclFinish(bool updateSuc, string message, string lastestVerDesc, Color color)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UclUpdateFinish_Load(object sender, EventArgs e)
		{
		}
	}
}
