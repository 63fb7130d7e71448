using System.Windows;
using System.Windows.Markup;

// Default styles of the controls live in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
// XAML files name DataGridControlColumn without a prefix, in the presentation namespace.
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "JSON.GTA.ControlLibrary")]
