/*
 * Shows a de-duplicated list of SFCCountryMapping entries next to the supplied countries, and lets
 * the user fix them. OK closes the dialog with a true result only when no entry reports an Error.
 * RecommendationCompare wraps an EqualsComparer delegate as an IEqualityComparer so that
 * Enumerable.Distinct can use it.
 */
using System.Windows;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.SFC.Service;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
namespace JSON.GTA.Logistics.SFC
{
    public partial class CountryMapping : BaseWindow
    {
        
        /// <summary>
        /// Copy of the countries array, set as DataContext so the XAML bindings can offer these
        /// countries.
        /// </summary>
        public List<country> Countrys { get; set; }
        /// <summary>
        /// The filtered list built by ToList, shown in itemControls and checked by OK_Click.
        /// </summary>
        public readonly List<SFCCountryMapping> _list;
        public CountryMapping(
            ref List<SFCCountryMapping> list,
            country[] countrys)
        {

            InitializeComponent();
            Countrys = countrys.ToList();
            DataContext = Countrys;
            // Distinct calls Equals, which compares Source, only on items whose GetHashCode values
            // match, and GetHashCode here comes from ToString.
            itemControls.ItemsSource = _list = Enumerable.Distinct(list, new RecommendationCompare<SFCCountryMapping>(
                new EqualsComparer<SFCCountryMapping>((x, y) =>
                {
                    return x.Source == y.Source;
                }))).ToList();

        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first entry whose Error is non-blank and shows it. DialogResult stays
            // unset, so the dialog remains open for correction.
            foreach (var item in _list)
            {
                var error = item.Error;
                if (!string.IsNullOrWhiteSpace(error))
                {
                    MessageBoxHelper.ShowMessage(error);
                    return;
                }
            }

            DialogResult = true;
        }

    }


    /// <summary>
    /// Adapts an EqualsComparer delegate to IEqualityComparer; equality comes from the delegate and
    /// hashing from ToString.
    /// </summary>
    public class RecommendationCompare<T> : System.Collections.Generic.IEqualityComparer<T>
    {
        private EqualsComparer<T> _equalsComparer;
        public RecommendationCompare(EqualsComparer<T> equalsComparer)
        {
            _equalsComparer = equalsComparer;
        }
        public bool Equals(T x, T y)
        {
            // With no delegate, no two items are equal.
            if (_equalsComparer == null) return false;
            return _equalsComparer(x, y);
        }

        public int GetHashCode(T obj)
        {
            return obj.ToString().GetHashCode();
        }
    }

}
