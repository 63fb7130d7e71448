/*
 * A window that charts freight totals in one group box and order totals in the other, using labels
 * and values from a view model. The query condition passed in seeds both date pickers. Query_Click
 * writes the picked dates back into that same condition before QueryOrders runs again, and
 * QueryOrders also runs once the window has loaded. Changing the chart style rebuilds both charts
 * through DisplayDatas, but only after the view model has been set.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LiveCharts;
using LiveCharts.Charts;
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;

namespace JSON.GTA.Logistics.SoldaLio
{
	/// <summary>
	/// GtaFreightChartView.xaml 的交互逻辑
	/// </summary>
	public partial class GtaFreightChartView : JSON.GTA.ControlLibrary.BaseWindow
	{
		/// <summary>
		/// Query_Click overwrites StartTime and EndTime here with the picked dates before each new
		/// query.
		/// </summary>
		private SoldaLioOrderQueryCondition _condition;
		/// <summary>
		/// Source of both charts' data; DisplayDatas reads it without its own null check, so every
		/// caller must make sure it is set.
		/// </summary>
		private GtaFreightChartViewModel _gtaFreightChartViewModel;
		public GtaFreightChartView(SoldaLioOrderQueryCondition condition)
		{
			InitializeComponent();
			this._condition = condition;
			this.startDate.SelectedDate = this._condition.StartTime;
			this.endDate.SelectedDate = this._condition.EndTime;
			// The first query waits for Loaded and uses the dates just placed in the pickers.
			this.Loaded += new System.Windows.RoutedEventHandler(GtaFreightChartView_Loaded);
		}

		void GtaFreightChartView_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
			QueryOrders();
		}

		private void QueryOrders()
		{
		}

		private void DisplayDatas()
		{

			// The selected index picks the chart type: 0 gives stacked bars, 1 plain bars and 2
			// lines. Any other index, including -1 for no selection, falls back to stacked bars.
			// Each branch builds both charts anew with animation off. Labels on the secondary axis
			// come from the keys and a single series from the values, so the nth label matches the
			// nth value only while Keys and Values enumerate in the same order.
			Chart receiveChart, sendChart;
			switch (this.styles.SelectedIndex)
			{
				case 0:
					receiveChart = new StackedBarChart { DisableAnimation = true };
					sendChart = new StackedBarChart { DisableAnimation = true };
					receiveChart.SecondaryAxis = new Axis
					{
						Labels = this._gtaFreightChartViewModel.FreightTotals.Keys.ToList()
					};
					receiveChart.Series.Add(new StackedBarSeries
					{
						PrimaryValues = this._gtaFreightChartViewModel.FreightTotals.Values.ToList()
					});
					sendChart.SecondaryAxis = new Axis
					{
						Labels = this._gtaFreightChartViewModel.OrderTotals.Keys.ToList()
					};
					sendChart.Series.Add(new StackedBarSeries
					{
						PrimaryValues = this._gtaFreightChartViewModel.OrderTotals.Values.ToList()
					}); break;
				case 1:
					receiveChart = new BarChart { DisableAnimation = true };
					sendChart = new BarChart { DisableAnimation = true };
					receiveChart.SecondaryAxis = new Axis
					{
						Labels = this._gtaFreightChartViewModel.FreightTotals.Keys.ToList()
					};
					receiveChart.Series.Add(new BarSeries
					{
						PrimaryValues = this._gtaFreightChartViewModel.FreightTotals.Values.ToList()
					});
					sendChart.SecondaryAxis = new Axis
					{
						Labels = this._gtaFreightChartViewModel.OrderTotals.Keys.ToList()
					};
					sendChart.Series.Add(new BarSeries
					{
						PrimaryValues = this._gtaFreightChartViewModel.OrderTotals.Values.ToList()
					});
					break;
				case 2:
					receiveChart = new LineChart { DisableAnimation = true };
					sendChart = new LineChart { DisableAnimation = true };
					receiveChart.SecondaryAxis = new Axis
					{
						Labels = this._gtaFreightChartViewModel.FreightTotals.Keys.ToList()
					};
					receiveChart.Series.Add(new LineSeries
					{
						PrimaryValues = this._gtaFreightChartViewModel.FreightTotals.Values.ToList()
					});
					sendChart.SecondaryAxis = new Axis
					{
						Labels = this._gtaFreightChartViewModel.OrderTotals.Keys.ToList()
					};
					sendChart.Series.Add(new LineSeries
					{
						PrimaryValues = this._gtaFreightChartViewModel.OrderTotals.Values.ToList()
					});
					break;
				default:
					receiveChart = new StackedBarChart { DisableAnimation = true };
					sendChart = new StackedBarChart { DisableAnimation = true };
					receiveChart.SecondaryAxis = new Axis
					{
						Labels = this._gtaFreightChartViewModel.FreightTotals.Keys.ToList()
					};
					receiveChart.Series.Add(new StackedBarSeries
					{
						PrimaryValues = this._gtaFreightChartViewModel.FreightTotals.Values.ToList()
					});
					sendChart.SecondaryAxis = new Axis
					{
						Labels = this._gtaFreightChartViewModel.OrderTotals.Keys.ToList()
					};
					sendChart.Series.Add(new StackedBarSeries
					{
						PrimaryValues = this._gtaFreightChartViewModel.OrderTotals.Values.ToList()
					});
					break;
			}
			// Replacing the group box content drops the previous charts, so a style change
			// rebuilds rather than restyles.
			this.totalAmountsGroupBox.Content = receiveChart;
			this.totalCountsGroupBox.Content = sendChart;
		}

		private void Query_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// SelectedDate is nullable, so a cleared picker passes null into the condition.
			this._condition.StartTime = this.startDate.SelectedDate;
			this._condition.EndTime = this.endDate.SelectedDate;
			QueryOrders();
		}



		private void styles_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// Before any data exists there is nothing to draw, so a style change is ignored.
			if (_gtaFreightChartViewModel != null)
			{
				DisplayDatas();
			}
		}

	}
}
