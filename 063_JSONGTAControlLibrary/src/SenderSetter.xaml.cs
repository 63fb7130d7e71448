/*
 * Dialog that edits the current shop's default sender address. The constructor loads the shop's
 * addresses through AddresserBLL and binds a clone of the default one, or a new default, as
 * DataContext. Save writes the list back with the edited sender first, and the static ShowDialog
 * returns true only after a save.
 */
using System.Linq;
using System.Windows;
using JSON.GTA.BLL;
using JSON.GTA.Entity;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// 发件人设置：编辑当前店铺的默认发件人并保存（AddresserBLL），保存后调用方重新读取默认发件人。
    /// </summary>
    public partial class SenderSetter : BaseWindow
    {
        private readonly OnlineShop _shop;
        private readonly Addresser[] _addressers;
        private readonly Addresser _sender;

        private SenderSetter(OnlineShop shop)
        {
            InitializeComponent();
            _shop = shop;
            _addressers = AddresserBLL.EnsureInstance().GetShopAddresses(shop);
            var current = _addressers.FirstOrDefault(a => a.IsDefault);
            // 编辑副本，取消时不改动已保存的发件人
            _sender = current == null ? new Addresser { IsDefault = true } : current.Clone();
            this.DataContext = _sender;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Drops every address marked default and then inserts the edited sender at index 0.
            // The saved list therefore leads with the edited sender, and no other entry in it is
            // marked default.
            var list = _addressers.Where(a => !a.IsDefault).ToList();
            list.Insert(0, _sender);
            AddresserBLL.EnsureInstance().SaveShopAddresses(_shop, list);
            this.DialogResult = true;
        }

        /// <summary>
        /// 打开当前店铺的发件人设置，保存后返回 true
        /// </summary>
        public static bool ShowDialog(Window owner)
        {
            var window = new SenderSetter(AppContext.CurrentShop) { Owner = owner };
            // The cast calls Window's instance ShowDialog. Inside this class, the name resolves to
            // the static ShowDialog overloads declared here.
            return ((Window)window).ShowDialog() == true;
        }

        /// <summary>
        /// 打开当前店铺的发件人设置，保存后返回 true
        /// </summary>
        public static new bool ShowDialog()
        {
            return ShowDialog(null);
        }
    }
}
