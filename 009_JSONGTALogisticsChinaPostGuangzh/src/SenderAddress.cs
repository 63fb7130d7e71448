/*
 * Holds the sender's name, province, city, street address, phone and postcode, raising
 * PropertyChanged whenever a value really changes. Validation through IDataErrorInfo requires only
 * city and postcode; the other four fields are checked for length only when non-blank. Error runs
 * all six checks and joins the non-empty messages one per line. The blank-city message comes from
 * resources, while the other messages are fixed strings in the code.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Linq;
namespace JSON.GTA.Logistics.ChinaPostGuangzhou
{
	public class SenderAddress : INotifyPropertyChanged, IDataErrorInfo
	{
		/// <summary>
		/// Handlers are kept in this field through the explicit event accessors below; it is null
		/// while there are no subscribers.
		/// </summary>
		[NonSerialized]
		private PropertyChangedEventHandler _propertyChanged;
		/// <summary>
		/// 寄件人名称
		/// </summary>
		private string _sname;

		/// <summary>
		/// 寄件人省份
		/// </summary>
		private string _sprovince;

		/// <summary>
		/// 寄件人城市
		/// </summary>
		private string _scity;

		/// <summary>
		/// 寄件人地址
		/// </summary>
		private string _saddress;

		private string _sphone;

		/// <summary>
		/// 寄件人邮编
		/// </summary>
		private string _spostcode;
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this._propertyChanged += value;
			}
			remove
			{
				this._propertyChanged -= value;
			}
		}
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this._propertyChanged != null)
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// 寄件人名称
		/// </summary>
		public string Sname
		{
			get { return _sname; }
			set {
				if (_sname != value)
				{
					_sname = value;
					OnPropertyChanged( "Sname");
				}
			}
		}
		/// <summary>
		/// 寄件人省份
		/// </summary>
		public string Sprovince
		{
			get { return _sprovince; }
			set {
				if (_sprovince != value)
				{
					_sprovince = value;
					OnPropertyChanged( "Sprovince");
				}
			}
		}
		/// <summary>
		/// 寄件人城市
		/// </summary>
		public string Scity
		{
			get { return _scity; }
			set {
				if (_scity != value)
				{
					_scity = value;
					OnPropertyChanged( "Scity");
				}
			}
		}
		/// <summary>
		/// 寄件人地址
		/// </summary>
		public string Saddress
		{
			get { return _saddress; }
			set {
				if (_saddress != value)
				{
					_saddress = value;
					OnPropertyChanged( "Saddress");
				}
			}
		}

		/// <summary>
		/// 寄件人电话
		/// </summary>
		public string Sphone
		{
			get { return _sphone; }
			set {
				if (_sphone != value)
				{
					_sphone = value;
					OnPropertyChanged( "Sphone");
				}
			}
		}

		/// <summary>
		/// 寄件人邮编
		/// </summary>
		public string Spostcode
		{
			get { return _spostcode; }
			set {
				if (_spostcode != value)
				{
					_spostcode = value;
					OnPropertyChanged( "Spostcode");
				}
			}
		}

		public string Error
		{
			get
			{
				// All six properties are checked in a fixed order, so messages appear in that
				// order.
				var errors = new List<string>
							{
								 this["Sname"],
								this["Sprovince"],
								this["Scity"],
								this["Saddress"],
								this["Sphone"],
								this["Spostcode"]
							};
				// Fields that pass return empty strings, which are dropped here; an address with
				// no problems gives an empty Error.
				return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
			}
		}

		public string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case "Sname":
                        // Null or whitespace is accepted here; only a non-blank name over 32
                        // characters fails.
                        if (!string.IsNullOrWhiteSpace(Sname) && Sname.Length > 32)
							return "寄件人名称不能超过32个字符";
						break;
					case "Sprovince":
                        if (!string.IsNullOrWhiteSpace(Sprovince) && Sprovince.Length > 64)
							return "寄件人省份不能超过64个字符";
						break;
					case "Scity":
                        // City is required. A blank value reports the missing-city message before
                        // the 64-character limit is checked.
                        if (string.IsNullOrWhiteSpace(Scity))
							return Properties.Resources.SenderCityNotNull;
                        if (Scity.Length > 64)
							return "寄件人城市不能超过64个字符";
						break;
					case "Saddress":
                        if (!string.IsNullOrWhiteSpace(Saddress) && Saddress.Length > 512)
							return "寄件人街道地址不能超过512个字符";
						break;
		
					case "Sphone":
                        if (!string.IsNullOrWhiteSpace(Sphone) && Sphone.Length > 64)
							return "寄件人电话不能超过64个字符";
						break;
					case "Spostcode":
						// Postcode is required and limited to 32 characters. For example, an empty
						// string fails the first check, and a 33-character code fails the second.
						if (string.IsNullOrWhiteSpace(Spostcode))
							return "寄件人邮编不能为空";
						if (Spostcode.Length > 32)
							return "寄件人邮编不能超过32个字符";
						break;		
		
				}
				// This is also reached for property names not listed above.
				return string.Empty;
			}
		}
	}
}
