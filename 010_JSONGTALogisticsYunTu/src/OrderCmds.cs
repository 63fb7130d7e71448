/*
 * Defines shared routed commands, each with keyboard gestures, for adding and removing rows,
 * committing an edit, querying logistics info and printing labels. Each command is created once in
 * the static constructor with CreateOrder as its owner type, and command bindings elsewhere refer
 * to these single instances.
 */
using System.Windows.Input;

namespace JSON.GTA.Logistics.YunTu
{
    class OrderCmds
    {
        static OrderCmds()
        {
            AddNewRow = new RoutedCommand("AddNewRow", typeof(YunTu.CreateOrder));

            // Ctrl+N, Ctrl with the main plus key and Ctrl with the keypad plus each add a row.
            AddNewRow.InputGestures.Add(new KeyGesture(Key.N, ModifierKeys.Control));
            AddNewRow.InputGestures.Add(new KeyGesture(Key.OemPlus, ModifierKeys.Control));
            AddNewRow.InputGestures.Add(new KeyGesture(Key.Add, ModifierKeys.Control));

            EditCommitted = new RoutedCommand("EditCommitted", typeof(YunTu.CreateOrder));
            // Key.Return and Key.Enter are the same enum value, so both gestures bind the one key,
            // with no modifier.
            EditCommitted.InputGestures.Add(new KeyGesture(Key.Return));
            EditCommitted.InputGestures.Add(new KeyGesture(Key.Enter));

            RemoveSelectedRow = new RoutedCommand("RemoveSelectedRow", typeof(YunTu.CreateOrder));
            // Delete alone, without Ctrl, also removes the selected row, alongside Ctrl+minus,
            // Ctrl+T and Ctrl with the keypad minus.
            RemoveSelectedRow.InputGestures.Add(new KeyGesture(Key.OemMinus, ModifierKeys.Control));
            RemoveSelectedRow.InputGestures.Add(new KeyGesture(Key.T, ModifierKeys.Control));
            RemoveSelectedRow.InputGestures.Add(new KeyGesture(Key.Subtract, ModifierKeys.Control));
            RemoveSelectedRow.InputGestures.Add(new KeyGesture(Key.Delete));
            QueryLogisticsInfo = new RoutedCommand("QueryLogisticsInfo", typeof(YunTu.CreateOrder));
            QueryLogisticsInfo.InputGestures.Add(new KeyGesture(Key.I, ModifierKeys.Control));

            PrintLabels = new RoutedCommand("PrintLabels", typeof(YunTu.CreateOrder));
            PrintLabels.InputGestures.Add(new KeyGesture(Key.L, ModifierKeys.Control));
        }

        public static readonly RoutedCommand AddNewRow;
        public static readonly RoutedCommand EditCommitted;
        public static readonly RoutedCommand RemoveSelectedRow;
        public static readonly RoutedCommand QueryLogisticsInfo;

        public static readonly RoutedCommand PrintLabels;
    }
}
