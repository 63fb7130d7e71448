/*
 * Wraps one SmtAddressModel as a bindable property that raises PropertyChanged when AddrData is
 * replaced.
 */
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.SoldaLio
{
	/// <summary>
	/// 国内服务渠道需要捆绑的地址信息
	/// </summary>
  public  class GtaLocalChannel:System.ComponentModel.INotifyPropertyChanged
	{
		private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		protected void OnPropertyChanged(string propertyName)
		{
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		private SmtAddressModel _addrData;

		public SmtAddressModel AddrData
		{
			get { return _addrData; }
			set
			{
				// This comparison uses SmtAddressModel's != operator, which means reference
				// identity unless that type overloads it; edits made inside the current model
				// raise nothing here.
				if (this._addrData != value)
				{
					this._addrData = value;
					this.OnPropertyChanged("AddrData");
				}
			}
		}
	} 
}
