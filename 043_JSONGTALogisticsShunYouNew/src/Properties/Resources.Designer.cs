using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace JSON.GTA.Logistics.ShunYouNew.Properties
{
	[CompilerGenerated, DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (Resources.resourceMan == null)
				{
					Resources.resourceMan = new ResourceManager("JSON.GTA.Logistics.ShunYouNew.Properties.Resources", typeof(Resources).Assembly);
				}
				return Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		internal static string AddTitle
		{
			get
			{
				return Resources.ResourceManager.GetString("AddTitle", Resources.resourceCulture);
			}
		}

		internal static string ConfirmTheRemovalTheCurrentCustomsProducts
		{
			get
			{
				return Resources.ResourceManager.GetString("ConfirmTheRemovalTheCurrentCustomsProducts", Resources.resourceCulture);
			}
		}

		internal static string ContactLength
		{
			get
			{
				return Resources.ResourceManager.GetString("ContactLength", Resources.resourceCulture);
			}
		}

		internal static string DeclareCnNameSetAsTitle
		{
			get
			{
				return Resources.ResourceManager.GetString("DeclareCnNameSetAsTitle", Resources.resourceCulture);
			}
		}

		internal static string DeclareEnNameSetAsTitle
		{
			get
			{
				return Resources.ResourceManager.GetString("DeclareEnNameSetAsTitle", Resources.resourceCulture);
			}
		}

		internal static string DeclarePiecesTitleFormat
		{
			get
			{
				return Resources.ResourceManager.GetString("DeclarePiecesTitleFormat", Resources.resourceCulture);
			}
		}

		internal static string DeclarePriceTitleFormat
		{
			get
			{
				return Resources.ResourceManager.GetString("DeclarePriceTitleFormat", Resources.resourceCulture);
			}
		}

		internal static string DivideTitle
		{
			get
			{
				return Resources.ResourceManager.GetString("DivideTitle", Resources.resourceCulture);
			}
		}

		internal static string MultiplyTitle
		{
			get
			{
				return Resources.ResourceManager.GetString("MultiplyTitle", Resources.resourceCulture);
			}
		}

		internal static string NotNull
		{
			get
			{
				return Resources.ResourceManager.GetString("NotNull", Resources.resourceCulture);
			}
		}

		internal static string ProductContainsAtLeastOneCustoms
		{
			get
			{
				return Resources.ResourceManager.GetString("ProductContainsAtLeastOneCustoms", Resources.resourceCulture);
			}
		}

		internal static string ProductSetAsTitle
		{
			get
			{
				return Resources.ResourceManager.GetString("ProductSetAsTitle", Resources.resourceCulture);
			}
		}

		internal static string RecipientAddressBeyond
		{
			get
			{
				return Resources.ResourceManager.GetString("RecipientAddressBeyond", Resources.resourceCulture);
			}
		}

		internal static string ReplaceTitle
		{
			get
			{
				return Resources.ResourceManager.GetString("ReplaceTitle", Resources.resourceCulture);
			}
		}

		internal static string SKUSetAsTitle
		{
			get
			{
				return Resources.ResourceManager.GetString("SKUSetAsTitle", Resources.resourceCulture);
			}
		}

		internal static string SubtractTitle
		{
			get
			{
				return Resources.ResourceManager.GetString("SubtractTitle", Resources.resourceCulture);
			}
		}

		internal static string UserCodeNotNull
		{
			get
			{
				return Resources.ResourceManager.GetString("UserCodeNotNull", Resources.resourceCulture);
			}
		}

		internal static string UserNameNotNull
		{
			get
			{
				return Resources.ResourceManager.GetString("UserNameNotNull", Resources.resourceCulture);
			}
		}

		internal static string WarehouseOrderSenderInvalidIsConfig
		{
			get
			{
				return Resources.ResourceManager.GetString("WarehouseOrderSenderInvalidIsConfig", Resources.resourceCulture);
			}
		}

		internal static string WeightSetAsTitle
		{
			get
			{
				return Resources.ResourceManager.GetString("WeightSetAsTitle", Resources.resourceCulture);
			}
		}
	}
}
