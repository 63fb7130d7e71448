using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace JSON.GTA.Logistics.GalnoVan.Properties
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
					Resources.resourceMan = new ResourceManager("JSON.GTA.Logistics.GalnoVan.Properties.Resources", typeof(Resources).Assembly);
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

		internal static string ContentLength
		{
			get
			{
				return Resources.ResourceManager.GetString("ContentLength", Resources.resourceCulture);
			}
		}

		internal static string CountryNull
		{
			get
			{
				return Resources.ResourceManager.GetString("CountryNull", Resources.resourceCulture);
			}
		}

		internal static string EmailLength
		{
			get
			{
				return Resources.ResourceManager.GetString("EmailLength", Resources.resourceCulture);
			}
		}

		internal static string HsCodeLength
		{
			get
			{
				return Resources.ResourceManager.GetString("HsCodeLength", Resources.resourceCulture);
			}
		}

		internal static string NotNull
		{
			get
			{
				return Resources.ResourceManager.GetString("NotNull", Resources.resourceCulture);
			}
		}

		internal static string PostCodeLength
		{
			get
			{
				return Resources.ResourceManager.GetString("PostCodeLength", Resources.resourceCulture);
			}
		}

		internal static string PostCodevalidation
		{
			get
			{
				return Resources.ResourceManager.GetString("PostCodevalidation", Resources.resourceCulture);
			}
		}

		internal static string ProductAmount
		{
			get
			{
				return Resources.ResourceManager.GetString("ProductAmount", Resources.resourceCulture);
			}
		}

		internal static string ProductContainsAtLeastOneCustoms
		{
			get
			{
				return Resources.ResourceManager.GetString("ProductContainsAtLeastOneCustoms", Resources.resourceCulture);
			}
		}

		internal static string ProductCount
		{
			get
			{
				return Resources.ResourceManager.GetString("ProductCount", Resources.resourceCulture);
			}
		}

		internal static string ProductEname
		{
			get
			{
				return Resources.ResourceManager.GetString("ProductEname", Resources.resourceCulture);
			}
		}

		internal static string ProductEnameLength
		{
			get
			{
				return Resources.ResourceManager.GetString("ProductEnameLength", Resources.resourceCulture);
			}
		}

		internal static string ProductNameLength
		{
			get
			{
				return Resources.ResourceManager.GetString("ProductNameLength", Resources.resourceCulture);
			}
		}

		internal static string RemarkLength
		{
			get
			{
				return Resources.ResourceManager.GetString("RemarkLength", Resources.resourceCulture);
			}
		}

		internal static string SellModelNull
		{
			get
			{
				return Resources.ResourceManager.GetString("SellModelNull", Resources.resourceCulture);
			}
		}

		internal static string ShipChnlSellerNotNull
		{
			get
			{
				return Resources.ResourceManager.GetString("ShipChnlSellerNotNull", Resources.resourceCulture);
			}
		}

		internal static string StorenumberNull
		{
			get
			{
				return Resources.ResourceManager.GetString("StorenumberNull", Resources.resourceCulture);
			}
		}

		internal static string TelLength
		{
			get
			{
				return Resources.ResourceManager.GetString("TelLength", Resources.resourceCulture);
			}
		}

		internal static string UserCodeNotNull
		{
			get
			{
				return Resources.ResourceManager.GetString("UserCodeNotNull", Resources.resourceCulture);
			}
		}

		internal static string UserToKenNotNull
		{
			get
			{
				return Resources.ResourceManager.GetString("UserToKenNotNull", Resources.resourceCulture);
			}
		}
	}
}
