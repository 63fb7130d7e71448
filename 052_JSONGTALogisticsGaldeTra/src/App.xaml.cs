namespace JSON.GTA.Logistics.GaldeTra {
    using System.Windows;

    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application {
    }
}
