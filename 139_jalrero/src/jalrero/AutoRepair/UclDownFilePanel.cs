using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace jalrero.AutoRepair
{
	/// <summary>
	/// Wizard step that reports download progress through a progress bar and a text line.
	/// </summary>
	public class UclDownFilePanel : StepPanel
	{
		private GroupBox grpDownload;
		private ProgressBar progressBar;
		private Label lblProgressInfo;
		private IContainer components;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UclDownFilePanel()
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
		/// The maxValue and curValue arguments are in the same unit, and curValue is expected to
		/// stay within 0 to maxValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProgressInfo(int maxValue, int curValue, string progressInfo)
		{
		}
	}
}
