/*
 * Bulk-edit menu handlers for the same window apply one change to every order in the shared
 * ViewModel. A menu item's Tag selects the operation: Replace sets a value on every order, while
 * the other declared-name option runs a find-and-replace dialog. Add, Subtract, Multiply, Divide
 * or Replace also pick both the input prompt title, through Converter, and the arithmetic in the
 * two Calc overloads, which are applied to declared price and piece count. Weight is always
 * overwritten with the entered value.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.CALVERO.Properties;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.CALVERO
{
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// 设置英文申报名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // A Replace tag sets one entered value on every InvoiceTitle; any other tag opens
            // FindAndReplace owned by this window and applies dlg.Executed to each title only when
            // the dialog returns true.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string value = string.Empty;

                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (var item in _viewModel.Orders)
                    {
                        item.InvoiceTitle = value;
                    }
                }
            }
            else
            {
                FindAndReplace dlg = new FindAndReplace();
                dlg.Owner = this;
                var data = dlg.ShowDialog();
                if (data == true)
                {
                    foreach (var item in _viewModel.Orders)
                    {
                        item.InvoiceTitle = dlg.Executed(item.InvoiceTitle);
                    }
                }
            }
        }

        /// <summary>
        /// 设置中文申报名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as DeclareNameSetAs_Click, applied to Skus instead of InvoiceTitle.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref value))
                {
                    foreach (var item in _viewModel.Orders)
                    {
                        item.Skus = value;
                    }
                }
            }
            else
            {
                FindAndReplace dlg = new FindAndReplace();
                dlg.Owner = this;
                var data = dlg.ShowDialog();
                if (data == true)
                {
                    foreach (var item in _viewModel.Orders)
                    {
                        item.Skus = dlg.Executed(item.Skus);
                    }
                }
            }
        }

        /// <summary>
        /// 设置申报价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag is read with as, so a non-string tag yields null; Converter then gives no
            // title text, and Calc leaves every amount unchanged.
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            double value = .0;

            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value))
            {
                foreach (var item in _viewModel.Orders)
                {
                    // A null amount on an order is treated as zero.
                    item.InvoiceAmount = Calc(item.InvoiceAmount.GetValueOrDefault(), value, type);
                }
            }
        }

        /// <summary>
        /// Results are rounded to two decimals by default; for example 10.005 plus 1 gives 11.01
        /// (or 11 because of binary rounding). Divide by zero keeps the source.
        /// </summary>
        double Calc(double source, double value, string type, int disits = 2)
        {
            double result;
            switch (type)
            {
                case "Add":
                    return Math.Round(source + value, disits);
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    // Double division by zero does not throw, so the value == 0 test is what keeps
                    // the source. For example, 12.5 divided by 0 stays 12.5, and 10 divided by 4
                    // gives 2.5.
                    try { result = value == 0 ? source : Math.Round(source / value, disits); }
                    catch { result = source; } return result;
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Maps each operation tag to its resource title and returns null for any other tag.
        /// </summary>
        string Converter(string type)
        {
            switch (type)
            {
                case "Add":
                    return Properties.Resources.AddTitle;
                case "Subtract":
                    return Properties.Resources.SubtractTitle;
                case "Multiply":
                    return Properties.Resources.MultiplyTitle;
                case "Divide":
                    return Properties.Resources.DivideTitle;
                case "Replace":
                    return Properties.Resources.ReplaceTitle;
                default:
                    return null;
            }
        }

        /// <summary>
        /// 设置重量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            double value = .0;
            if (InputDialog.ShowInputDialog(Properties.Resources.WeightSetAsTitle, ref value))
            {
                foreach (var item in _viewModel.Orders)
                {
                    // Every order's InvoiceWeight is overwritten with the entered value; no tag or
                    // arithmetic is involved.
                    item.InvoiceWeight = value;
                }
            }
        }

        /// <summary>
        /// 设置申报件数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            int value = 0;

            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (var item in _viewModel.Orders)
                {
                    // Results below 1 are raised to 1. For example, 3 Subtract 5 gives -2, which
                    // becomes 1, and Multiply by 0 also becomes 1.
                    int data = Calc(item.InvoicePcs, value, type);

                    if (data < 1)
                    {
                        item.InvoicePcs = 1;
                    }
                    else
                    {
                        item.InvoicePcs = data;
                    }
                }
            }
        }

        int Calc(int source, int value, string type)
        {
            int result;

            switch (type)
            {
                case "Add":
                    return source + value;
                case "Subtract":
                    return source - value;
                case "Multiply":
                    return source * value;
                case "Divide":
                    // Integer division truncates, so 7 divided by 2 gives 3; dividing by zero
                    // throws DivideByZeroException, and the catch returns the source unchanged.
                    try { result = source / value; }
                    catch { result = source; }
                    return result;
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }
    }
}
