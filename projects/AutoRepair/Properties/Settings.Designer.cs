using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;


namespace jalrero.AutoRepair.Properties
{
	[CompilerGenerated]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		public static Settings Default { [MethodImpl(MethodImplOptions.NoInlining), DebuggerHidden] get { return Settings.defaultInstance; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Settings()
		{
		}

		private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
	}
}
