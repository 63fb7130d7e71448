using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace JSON.GTA.Logistics.CydaTix
{
	/// <summary>
	/// The strings of the EUB order window (CreateEUBOrders, OrderEUB), kept in ResxInfo.resx.
	/// </summary>
	[CompilerGenerated, DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class ResxInfo
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (ResxInfo.resourceMan == null)
				{
					ResxInfo.resourceMan = new ResourceManager("JSON.GTA.Logistics.CydaTix.ResxInfo", typeof(ResxInfo).Assembly);
				}
				return ResxInfo.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return ResxInfo.resourceCulture;
			}
			set
			{
				ResxInfo.resourceCulture = value;
			}
		}

		internal static string AddTitle
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("AddTitle", ResxInfo.resourceCulture);
			}
		}

		internal static string DeclareCnNameSetAsTitle
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("DeclareCnNameSetAsTitle", ResxInfo.resourceCulture);
			}
		}

		internal static string DeclareEnNameSetAsTitle
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("DeclareEnNameSetAsTitle", ResxInfo.resourceCulture);
			}
		}

		internal static string DeclarePiecesTitleFormat
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("DeclarePiecesTitleFormat", ResxInfo.resourceCulture);
			}
		}

		internal static string DeclarePriceTitleFormat
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("DeclarePriceTitleFormat", ResxInfo.resourceCulture);
			}
		}

		internal static string DeclareWeightTitleFormat
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("DeclareWeightTitleFormat", ResxInfo.resourceCulture);
			}
		}

		internal static string DivideTitle
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("DivideTitle", ResxInfo.resourceCulture);
			}
		}

		internal static string MultiplyTitle
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("MultiplyTitle", ResxInfo.resourceCulture);
			}
		}

		internal static string NotNull
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("NotNull", ResxInfo.resourceCulture);
			}
		}

		internal static string Overlength
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("Overlength", ResxInfo.resourceCulture);
			}
		}

		internal static string ReplaceTitle
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("ReplaceTitle", ResxInfo.resourceCulture);
			}
		}

		internal static string SubtractTitle
		{
			get
			{
				return ResxInfo.ResourceManager.GetString("SubtractTitle", ResxInfo.resourceCulture);
			}
		}
	}
}
