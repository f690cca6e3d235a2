using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;


namespace jalrero.AutoRepair.Properties
{
	[CompilerGenerated]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager { [MethodImpl(MethodImplOptions.NoInlining)] get { if (resourceMan == null) { resourceMan = new ResourceManager("jalrero.AutoRepair.Properties.Resources", typeof(Resources).Assembly); } return resourceMan; } }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture { [MethodImpl(MethodImplOptions.NoInlining)] get { return resourceCulture; } [MethodImpl(MethodImplOptions.NoInlining)] set { resourceCulture = value; } }

		internal static Bitmap LoadIcon { [MethodImpl(MethodImplOptions.NoInlining)] get { return (Bitmap)ResourceManager.GetObject("LoadIcon", resourceCulture); } }
	}
}
