/*
 * Wraps one LogisticsOrder for editing in the list. It reports the order's own validation through
 * IDataErrorInfo, tracks whether the order was submitted and the last submit error, and can undo
 * edits. The constructor saves the order's address and contact fields into a dictionary and clones
 * its products, and Reset writes that saved copy back, so edits and product deletions can be
 * rolled back any number of times. The setters keep ErrorMessage, HasErrorMessage and IsSubmited
 * consistent: a non-blank message sets the flag, and a successful submit clears both.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace JSON.GTA.Logistics.View
{
    public class LogisticsOrderViewModel : ViewModelBase, IDataErrorInfo
    {

        /// <summary>
        /// 错误信息
        /// </summary>
        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                // A new value raises the ErrorMessage change first, then sets HasErrorMessage from
                // it: null, empty or whitespace clears the flag, and anything else sets it.
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    this.OnPropertyChanged("ErrorMessage");
                    if (string.IsNullOrWhiteSpace(_errorMessage))
                    {
                        this.HasErrorMessage = false;
                    }
                    else
                        this.HasErrorMessage = true;
                }
            }
        }

        private bool _hasErrorMessage;

        public bool HasErrorMessage
        {
            get { return _hasErrorMessage; }
            set
            {
                if (_hasErrorMessage != value)
                {
                    _hasErrorMessage = value;
                    this.OnPropertyChanged("HasErrorMessage");
                }
            }
        }
        private int _categoryNumber;

        /// <summary>
        /// In this class only the constructor assigns it, from the product count at that moment.
        /// </summary>
        public int CategoryNumber
        {
            get { return _categoryNumber; }
            set { 
                if(_categoryNumber != value)
                {
                    _categoryNumber = value;
                    this.OnPropertyChanged("CategoryNumber");
                }
            }
        }

        private bool _isSubmited;
        /// <summary>
        /// 是否已经提交
        /// </summary>
        public bool IsSubmited
        {
            get { return _isSubmited; }
            set
            {
                if (_isSubmited != value)
                {
                    _isSubmited = value;
                    // Only a change to true clears the error; setting the flag back to false, as
                    // Reset does, leaves ErrorMessage to be restored separately.
                    if (_isSubmited)
                    {
                        this.HasErrorMessage = false;
                        this.ErrorMessage = "";
                    }
                    this.OnPropertyChanged("IsSubmited");
                }
            }
        }
        /// <summary>
        /// 物流订单
        /// </summary>
        public LogisticsOrder LogisticsOrder
        {
            get;
            private set;
        }
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        private ICommand _deleteProductCommand;

        public ICommand DeleteProductCommand
        {
            get
            {
                if (_deleteProductCommand == null)
                {
                    _deleteProductCommand = new DelegateCommand
                    {
                        ExecuteCommand = new Action<object>(x =>
                        {
                            try
                            {
                                // The one-product check comes first, so with a single product the
                                // command refuses before looking at which product was clicked.
                                if (this.LogisticsOrder.ProductList.Count == 1)
                                {
                                    MessageBoxHelper.ShowMessage("至少保留一个商品");
                                    return;
                                }
                                var element = x as System.Windows.Controls.ContentControl;
                                if (element != null)
                                {
                                    // The parameter is the product row's ContentControl, whose
                                    // Content is the LogisticsOrderProduct to delete; the product
                                    // leaves the order's live list, and Reset can still bring it
                                    // back from the cloned copy.
                                    var canadaPostOrderProduct = element.Content as LogisticsOrderProduct;
                                    if (canadaPostOrderProduct != null)
                                    {
                                        if (MessageBoxHelper.ConfirmYesNo("是否删除产品:" + canadaPostOrderProduct.TradeNameCn + canadaPostOrderProduct.TradeNameEn + "?"))
                                        {
                                            this.LogisticsOrder.ProductList.Remove(canadaPostOrderProduct);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBoxHelper.ShowDialogMessage(ex.ToString());
                            }
                        })
                    };
                }
                return _deleteProductCommand;
            }
        }

        #region IDataErrorInfo
        /// <summary>
        /// 备份信息
        /// </summary>
        private Dictionary<string, string> _backupInfos = new Dictionary<string, string>();
        private List<LogisticsOrderProduct> _logisticsOrderProducts = new List<LogisticsOrderProduct>();
        public LogisticsOrderViewModel(LogisticsOrder logisticsOrder)
        {
            // The field is already false, so this assignment raises no change notification.
            this.IsSubmited = false;

            this.LogisticsOrder = logisticsOrder;

            this.CategoryNumber = this.LogisticsOrder.ProductList.Count();

            // The backup is taken after LogisticsOrder is assigned; ErrorMessage is still null at
            // this point, so a later Reset clears any error message.
            this.BackupInfo(logisticsOrder);
        }

        private void BackupInfo(LogisticsOrder logisticsOrder)
        {
            // Clearing first lets the Add calls run again without a duplicate-key exception, and
            // the product copy list also starts empty.
            this._backupInfos.Clear();
            this._backupInfos.Add("Remark", logisticsOrder.Remark);
            this._backupInfos.Add("Name", logisticsOrder.Name);
            this._backupInfos.Add("Email", logisticsOrder.Email);
            this._backupInfos.Add("Street1", logisticsOrder.Street1);
            this._backupInfos.Add("Street2", logisticsOrder.Street2);
            this._backupInfos.Add("City", logisticsOrder.City);
            this._backupInfos.Add("Province", logisticsOrder.Province);
            this._backupInfos.Add("Country", logisticsOrder.Country);
            this._backupInfos.Add("Postcode", logisticsOrder.Postcode);
            this._backupInfos.Add("Mobile", logisticsOrder.Mobile);
            this._backupInfos.Add("Tel", logisticsOrder.Tel);
            this._backupInfos.Add("ErrorMessage", this.ErrorMessage);

            this._logisticsOrderProducts.Clear();

            foreach (var logisticsOrderProduct in logisticsOrder.ProductList)
            {
                // Each product is cloned, so later edits to the order's product objects do not
                // reach the saved copies.
                this._logisticsOrderProducts.Add(logisticsOrderProduct.Clone() as LogisticsOrderProduct);
            }
        }

        /// <summary>
        /// 恢复备份数据
        /// </summary>
        public void Reset()
        {
            // HasErrorMessage is cleared directly here, then set again by the ErrorMessage
            // assignment at the end, from the saved message.
            this.HasErrorMessage = false;
            this.IsSubmited = false;
            string temp = string.Empty;
            // BackupInfo added every key, so TryGetValue finds each one and temp carries the saved
            // value, null included, into the order.
            _backupInfos.TryGetValue("Remark", out temp);
            this.LogisticsOrder.Remark = temp;
            _backupInfos.TryGetValue("Name", out temp);
            this.LogisticsOrder.Name = temp;
            _backupInfos.TryGetValue("Email", out temp);
            this.LogisticsOrder.Email = temp;
            _backupInfos.TryGetValue("Street1", out temp);
            this.LogisticsOrder.Street1 = temp;
            _backupInfos.TryGetValue("Street2", out temp);
            this.LogisticsOrder.Street2 = temp;
            _backupInfos.TryGetValue("City", out temp);
            this.LogisticsOrder.City = temp;
            _backupInfos.TryGetValue("Province", out temp);
            this.LogisticsOrder.Province = temp;
            _backupInfos.TryGetValue("Country", out temp);
            this.LogisticsOrder.Country = temp;
            _backupInfos.TryGetValue("Postcode", out temp);
            this.LogisticsOrder.Postcode = temp;
            _backupInfos.TryGetValue("Mobile", out temp);
            this.LogisticsOrder.Mobile = temp;
            _backupInfos.TryGetValue("Tel", out temp);
            this.LogisticsOrder.Tel = temp;
            _backupInfos.TryGetValue("ErrorMessage", out temp);
            this.ErrorMessage = temp;

            // Products are replaced by fresh clones of the saved copies, so the saved list itself
            // stays untouched and each later Reset starts from the same state.
            this.LogisticsOrder.ProductList.Clear();

            this._logisticsOrderProducts.ForEach(p =>
            {
                this.LogisticsOrder.ProductList.Add(p.Clone() as LogisticsOrderProduct);
            });
        }

        /// <summary>
        /// Error joins the non-blank results of the validated columns with ";". Only
        /// "LogisticsOrder" is checked, so the result is the order's own Error text or an empty
        /// string. The commands and the batch submit treat any non-blank value as an incomplete
        /// order.
        /// </summary>
        public string Error
        {
            get
            {
                string[] validateProperties = { this["LogisticsOrder"] };

                var q = from validateProperty in validateProperties
                        where !string.IsNullOrWhiteSpace(validateProperty)
                        select validateProperty;
                return string.Join(";", q);
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Any other column name reports no error, so bindings on other properties never
                // show a validation error through this indexer.
                if (columnName == "LogisticsOrder")
                {
                    if (!string.IsNullOrWhiteSpace(this.LogisticsOrder.Error))
                    {
                        return this.LogisticsOrder.Error;
                    }
                }
                return string.Empty;
            }
        } 
        #endregion

    }
}
