/*
 * Defines two header view models for lists of logistics orders. PrintLogisticsOrdersHeader shows
 * one carrier account as company and account name, and raises NotifyCheckChanged when it becomes
 * selected. SubmitLogisticsOrdersHeader shows a submit rule with its progress. It builds
 * DisplayName from RuleName and a "[finished/total]" State string, which is rebuilt whenever
 * either count is assigned.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using System;

namespace JSON.GTA.Logistics.View
{
	#region PrintLogisticsOrdersHeader
	/// <summary>
	/// 打印订单和清单的Header，目的为只能选择一个可读Writer，点击设置该账户为选中账户
	/// </summary>
	public class PrintLogisticsOrdersHeader : ViewModelBase
    {
        private string _displayName;
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                if (_displayName != value)
                {
                    _displayName = value;
                    this.OnPropertyChanged("DisplayName");
                }
            }
        }

        public event Action<PrintLogisticsOrdersHeader> NotifyCheckChanged;

        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                    // Only a change to true raises NotifyCheckChanged, after the property change;
                    // deselecting raises nothing, so a subscriber sees each new selection once.
                    if (this.IsSelected)
                    {
                        if (this.NotifyCheckChanged != null)
                        {
                            this.NotifyCheckChanged(this);
                        }
                    }
                }
            }
        }

        public LogisticsClientAccount Account { get; private set; }
        public PrintLogisticsOrdersHeader(LogisticsClientAccount account)
        {
            this.Account = account;
            // The display name is the company's display text, a hyphen and the account name; a
            // null account throws here.
            this.DisplayName = DisplayHelper.GetDisplayName(account.LogisticsCompany) + "-" + this.Account.AccountName;
        }
    }
	#endregion
	
	#region SubmitLogisticsOrdersHeader
	/// <summary>
	/// 提交订单的Header，里面包含提交状态信息
	/// </summary>
	public class SubmitLogisticsOrdersHeader : ViewModelBase
    {
        #region field
        private string _ruleName;

        public string RuleName
        {
            get { return _ruleName; }
            set { 
                if(_ruleName != value)
                {
                    _ruleName = value;
                    // DisplayName is rebuilt from the new name and the current State before
                    // RuleName's own change is raised.
                    this.DisplayName = this.RuleName + this.State;
                    this.OnPropertyChanged("RuleName");
                }
            }
        }

        private string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (_displayName != value)
                {
                    _displayName = value;
                    this.OnPropertyChanged("DisplayName");
                }
            }
        }

        private string _state;
        public string State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    this.DisplayName = this.RuleName + this.State;

                    this.OnPropertyChanged("State");
                }
            }
        }

        private int _totalCount;
        public int TotalCount
        {
            get { return _totalCount; }
            // The count setters have no equality check and raise no change of their own; they
            // rebuild State, whose setter raises State and DisplayName only when the text actually
            // differs.
            set { 
                _totalCount = value;
                // For example, FinishedCount 3 and TotalCount 10 give State "[3/10]", and with
                // RuleName "A" DisplayName becomes "A[3/10]".
                this.State = "[" + _finishedCount.ToString() +
                        "/" + this.TotalCount.ToString() + "]";
            }
        }

        private int _finishedCount;
        public int FinishedCount
        {
            get { return _finishedCount; }
            set
            {
                _finishedCount = value;
                this.State = "[" + _finishedCount.ToString() +
                        "/" + this.TotalCount.ToString() + "]";
            }
        } 
        #endregion

        public LogisticsRule LogisticsRule { get; private set; }
        public SubmitLogisticsOrdersHeader(LogisticsRule logisticsRule,int totalCount)
        {
            // The empty RuleName differs from the null field, so it sets DisplayName to empty
            // text. TotalCount then sets State to "[0/N]", and assigning FinishedCount produces
            // the same text and raises nothing.
            this.RuleName = "";
            this.LogisticsRule = logisticsRule;
            this.TotalCount = totalCount;
            this.FinishedCount = 0;
        }
    } 
	#endregion
}
