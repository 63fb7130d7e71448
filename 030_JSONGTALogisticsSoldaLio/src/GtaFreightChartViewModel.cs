/*
 * Groups orders into chart buckets by the year, month or day of their creation time, summing
 * actual freight and counting orders per bucket. Setting DispalyType to a new value clears and
 * refills both dictionaries in place, then raises NotifyUpdateChart so a listener can redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.SoldaLio
{
	/// <summary>
	/// 订单报表ViewModel
	/// </summary>
	public  class GtaFreightChartViewModel : System.ComponentModel.INotifyPropertyChanged
	{
		[NonSerialized]
		private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
		public event Action NotifyUpdateChart;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		private DispalyType _dispalyType;

		public DispalyType DispalyType
		{
			get { return _dispalyType; }
			set
			{
				if (_dispalyType != value)
				{
					_dispalyType = value;
					OnPropertyChanged("DispalyType");
					UpdateLabelsAndValues();
				}
			}
		}

		//原始订单列表
		private List<SoldaLioOrder> _logisticsOrderInfos=new List<SoldaLioOrder>();
		/// <summary>
		/// 【费用统计】
		/// </summary>
		public Dictionary<string, double> FreightTotals { get; private set; } = new Dictionary<string, double>();

		/// <summary>
		/// 【批次合计】
		/// </summary>
		public Dictionary<string, double> OrderTotals { get; private set; } = new Dictionary<string, double>();

		public GtaFreightChartViewModel(List<SoldaLioOrder> logisticsOrderInfos)
		{
		    // Ascending sort puts orders with a null CreateTime first, so labels are first added
		    // in creation-time order.
		    this._logisticsOrderInfos =logisticsOrderInfos.OrderBy(p => p.CreateTime).ToList();
		    this.DispalyType = DispalyType.Day;
		}

		private void UpdateLabelsAndValues()
		{
			FreightTotals.Clear();
			OrderTotals.Clear();
			for (int i = 0; i < _logisticsOrderInfos.Count; i++)
			{
				// A missing freight adds 0, but the order is still counted in OrderTotals.
				var freight = _logisticsOrderInfos[i].ActualFreight == null ? 0 : (double)_logisticsOrderInfos[i].ActualFreight.Value;
				var label = string.Empty;
				switch (this.DispalyType)
				{
					case DispalyType.Year:
						// A null CreateTime concatenates as empty, so such orders share the bare
						// label "年"; Month and Day do the same with "月" and "日".
						label =
							(_logisticsOrderInfos[i].CreateTime == null
								? (int?)null
								: _logisticsOrderInfos[i].CreateTime.Value.Year) + "年";
						break;
					// Month labels omit the year, so March of two different years merges into one
					// "3月" bucket.
					case DispalyType.Month:
						label =
							(_logisticsOrderInfos[i].CreateTime == null
								? (int?)null
								: _logisticsOrderInfos[i].CreateTime.Value.Month) + "月";
						break;
					case DispalyType.Day:
						// For example, 2023-03-05 gives "3月5日".
						label =
							(_logisticsOrderInfos[i].CreateTime == null
								? null
								: _logisticsOrderInfos[i].CreateTime.Value.Month + "月" + _logisticsOrderInfos[i].CreateTime.Value.Day) + "日";
						break;
				}
				// Two orders labelled "3月5日" with freight 10 and 15 give FreightTotals 25 and
				// OrderTotals 2.
				if (this.FreightTotals.ContainsKey(label))
				{
					this.FreightTotals[label] = this.FreightTotals[label] + freight;
				}
				else
				{
					this.FreightTotals.Add(label, freight);
				}

				if (this.OrderTotals.ContainsKey(label))
				{
					this.OrderTotals[label] = this.OrderTotals[label] + 1;
				}
				else
				{
					this.OrderTotals.Add(label, 1);
				}
			}
			// Raised only after both dictionaries are complete, so listeners see consistent
			// totals.
			if (NotifyUpdateChart != null)
			{
				NotifyUpdateChart();
			}
		}

	}
}
