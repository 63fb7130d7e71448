namespace JSON.GTA.Logistics.BRATALIX.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("JSON.GTA.Logistics.BRATALIX.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AddTitle
        {
            get { return ResourceManager.GetString("AddTitle", resourceCulture); }
        }

        internal static string ApiTokenNotNull
        {
            get { return ResourceManager.GetString("ApiTokenNotNull", resourceCulture); }
        }

        internal static string ConfirmTheRemovalTheCurrentCustomsProducts
        {
            get { return ResourceManager.GetString("ConfirmTheRemovalTheCurrentCustomsProducts", resourceCulture); }
        }

        internal static string DeclareCnNameSetAsTitle
        {
            get { return ResourceManager.GetString("DeclareCnNameSetAsTitle", resourceCulture); }
        }

        internal static string DeclareEnNameSetAsTitle
        {
            get { return ResourceManager.GetString("DeclareEnNameSetAsTitle", resourceCulture); }
        }

        internal static string DeclarePiecesTitleFormat
        {
            get { return ResourceManager.GetString("DeclarePiecesTitleFormat", resourceCulture); }
        }

        internal static string DeclarePriceTitleFormat
        {
            get { return ResourceManager.GetString("DeclarePriceTitleFormat", resourceCulture); }
        }

        internal static string DeclareWeightTitleFormat
        {
            get { return ResourceManager.GetString("DeclareWeightTitleFormat", resourceCulture); }
        }

        internal static string DivideTitle
        {
            get { return ResourceManager.GetString("DivideTitle", resourceCulture); }
        }

        internal static string KeyNotNull
        {
            get { return ResourceManager.GetString("KeyNotNull", resourceCulture); }
        }

        internal static string MultiplyTitle
        {
            get { return ResourceManager.GetString("MultiplyTitle", resourceCulture); }
        }

        internal static string NotNull
        {
            get { return ResourceManager.GetString("NotNull", resourceCulture); }
        }

        internal static string Overlength
        {
            get { return ResourceManager.GetString("Overlength", resourceCulture); }
        }

        internal static string ProductContainsAtLeastOneCustoms
        {
            get { return ResourceManager.GetString("ProductContainsAtLeastOneCustoms", resourceCulture); }
        }

        internal static string ReplaceTitle
        {
            get { return ResourceManager.GetString("ReplaceTitle", resourceCulture); }
        }

        internal static string SubtractTitle
        {
            get { return ResourceManager.GetString("SubtractTitle", resourceCulture); }
        }
    }
}
