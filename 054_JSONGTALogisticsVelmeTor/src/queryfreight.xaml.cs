/*
 * Shows a dialog that asks for a freight quote by destination country and weight and lists the
 * priced channels returned. ShowDialogView stores the caller's channel list in the static Channels
 * field before creating the window, because quote rows are named by looking up their channel ids
 * in that list. The click handler validates the nested view model, runs its Query through
 * ThreadProxy and fills the list view in the callback. Query builds a GePriceServiceRequest XML
 * from the company's credentials, country code and weight, and posts it as a form field named xml.
 * It then repairs the reply text so it parses and turns each Price element into a ChannelDetails
 * row.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.IO;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.VelmeTor
{
    /// <summary>
    /// queryfreight.xaml 的交互逻辑
    /// </summary>
    public partial class QueryFreight : BaseWindow
    {
        private readonly QueryFreightViewModel _viewModel;
        /// <summary>
        /// Static and read by CreateChannelDetail, so it must be set before a query runs; a later
        /// ShowDialogView call replaces it for every window.
        /// </summary>
        public static IList<FenrozaChannel> Channels; 

        public QueryFreight(LogisticsCompany company)
        {
            InitializeComponent();
            // The view model is both the binding source and the object queried on click.
            this.DataContext = _viewModel = new QueryFreightViewModel(company);
        }

        private void Query_Click(object sender, RoutedEventArgs e)
        {
            string result = _viewModel.Error;
            if (string.IsNullOrWhiteSpace(result))
            {
                // Compares the raw text box with the bound value's text to catch input the binding
                // did not take as typed: "2" leaves Weight 2 and passes, while "2.0" becomes 2 and
                // "abc" leaves the old value, so both differ and are rejected.
                if (weight.Text != _viewModel.Weight.ToString())
                {
                    MessageBoxHelper.ShowMessage("重量必须为整数");
                    return;
                }
                // The progress bar stays visible until QueryCallback runs.
                IsShowProgressBar = true;

                ThreadProxy.Execute<ChannelDetails[]>(_viewModel.Query, QueryCallback);
            }
            else
            {
                MessageBoxHelper.ShowMessage(result);
            }
        }

        /// <summary>
        /// On error the message is shown and the list cleared; on success the rows replace the
        /// list; a null result leaves the previous rows.
        /// </summary>
        private void QueryCallback(ThreadProxyCallbackResult obj)
        {
            IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                listView.ItemsSource = null;
            }
            else
            {
                if (obj.Result != null)
                {
                    listView.ItemsSource = obj.Result as ChannelDetails[];
                }
            }
        }

        /// <summary>
        /// Off the UI thread the method calls itself through the dispatcher with the same arguments
        /// and waits, so Channels is set and the window is built on the UI thread.
        /// </summary>
        internal static void ShowDialogView(System.Windows.Window owner, ObservableCollection<FenrozaChannel> channels, LogisticsCompany company)
        {
            if (Application.Current.IsUIThread())
            {
                Channels = channels;
                var window = new QueryFreight(company);
                if (owner != null)
                {
                    window.Owner = owner;
                }
                window.ShowDialog();
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action<System.Windows.Window, ObservableCollection<FenrozaChannel>, LogisticsCompany>(ShowDialogView), owner, channels, company);
            }
        }

        private class QueryFreightViewModel : INotifyPropertyChanged, IDataErrorInfo
        {
            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;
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
            /// The destination starts as the collection's "RU" entry and the weight as 1.
            /// </summary>
            private Country2 _country = Country2Collection.Current["RU"];
            /// <summary>
            /// 国家
            /// </summary>
            public Country2 Country
            {
                get { return _country; }
                set
                {
                    if (_country != value)
                    {
                        _country = value;
                        OnPropertyChanged("Country");
                        // CountryCode is derived from Country, so its change is announced too.
                        OnPropertyChanged("CountryCode");
                    }
                }
            }

            /// <summary>
            /// Returns the chosen country's code, or an empty string when no country is chosen.
            /// </summary>
            public string CountryCode
            {
                get
                {
                    if (Country != null)
                    {
                        return Country.Code;
                    }
                    return string.Empty;
                }
                set
                {
                    if (CountryCode != value)
                    {
                        if (Country == null)
                        {
                            this.CountryCode = null;
                        }
                        else
                        {
                            this.CountryCode = Country.Code;
                        }
                        OnPropertyChanged("CountryCode");
                    }
                }
            }

            private double _weight = 1;
            public double Weight
            {
                get { return _weight; }
                set
                {
                    if (this._weight != value)
                    {
                        _weight = value;
                        OnPropertyChanged("Weight");
                    }
                }
            }

            public LogisticsCompany Company
            {
                get;
                private set;
            }

            public QueryFreightViewModel(LogisticsCompany company)
            {
                Company = company;
            }

            /// <summary>
            /// Joins the messages for a missing country and for a weight of zero or less; an empty
            /// result means the query may run.
            /// </summary>
            public string Error
            {
                get
                {
                    var result = new string[] { this["Country"], this["Weight"] };
                    return string.Join(Environment.NewLine, result.Where(i => !string.IsNullOrWhiteSpace(i)));
                }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "Country":
                            if (Country == null)
                            {
                                return "请选择国家";
                            }
                            break;
                        case "Weight":
                            if (this.Weight <= 0)
                            {
                                return "重量必须大于零";
                            }
                            break;
                    }
                    return string.Empty;
                }
            }

            /// <summary>
            /// Validates again, so a direct call with bad input throws the validation text. Returns
            /// one ChannelDetails per Price element. Throws when the reply is empty, has no Price
            /// elements, or has an Ack containing neither "true" nor "false". Every exception
            /// leaves as a plain Exception carrying the original message.
            /// </summary>
            internal ChannelDetails[] Query()
            {
                string result = Error;
                if (string.IsNullOrWhiteSpace(result))
                {
                    // Set before sending, so the condition shows even when the request fails; the
                    // weight shows up to three decimals, e.g. 2.34567 gives 2.346 and 1 gives 1.
                    QueryCondition = string.Format("<B>当前查询：</B>国家={0} 重量={1:0.###}KG", Country.NameCN, Weight);
                    try
                    {
                        using (System.Net.WebClient client = new System.Net.WebClient())
                        {
                            string resultXml = null;
                            string data = BuildPriceData();
                            client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                            // The body is "xml=" plus the URL-encoded XML, as in the order
                            // submission.
                            resultXml = System.Text.Encoding.UTF8.GetString(client.UploadData(Helper.getPriceUrl(this.Company), "POST", System.Text.Encoding.UTF8.GetBytes(string.Format("xml={0}", System.Net.WebUtility.UrlEncode(data)))));
                            if (!string.IsNullOrWhiteSpace(resultXml))
                            {
                                // "<br>" tags are removed because an unclosed br element would
                                // make LoadXml fail.
                                resultXml = resultXml.Replace("<br>", "");
                                // Every "&" is escaped, entities included, so "&amp;" turns into
                                // "&amp;amp;"; this lets bare ampersands in notes parse.
                                resultXml = resultXml.Replace("&", "&amp;");
                                XmlDocument doc = new XmlDocument();
                                // With no resolver, LoadXml does not fetch external DTDs or
                                // entities.
                                doc.XmlResolver = null;
                                doc.LoadXml(resultXml);
                                // Tested before "false", so an Ack containing both words counts as
                                // success.
                                if (doc.GetElementInnerText("Ack").Contains("true"))
                                {
                                    XmlNodeList nodelist = doc.GetElementsByTagName("Price");
                                    if (nodelist != null && nodelist.Count > 0)
                                    {
                                        List<ChannelDetails> channels = new List<ChannelDetails>();
                                        // Rows keep the document order of the Price elements.
                                        foreach (XmlNode xn in nodelist)
                                        {
                                            channels.Add(CreateChannelDetail(xn));
                                        }
                                        return channels.ToArray();
                                    }
                                    else
                                    {
                                        throw new Exception("没有查到相关的报价！");
                                    }
                                }
                                else if (doc.GetElementInnerText("Ack").Contains("false"))
                                {
                                    throw new Exception(doc.GetElementInnerText("Error"));
                                }
                                else
                                {
                                    throw new Exception("报价查询出现未知错误！");
                                }
                            }
                            else
                            {
                                throw new Exception("报价查询出现未知错误！");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
                else
                {
                    throw new Exception(result);
                }
            }

            /// <summary>
            /// Copies the child texts of one Price element into a row; the channel name comes from
            /// the first entry in Channels whose Id equals channelid. A missing child element or an
            /// id absent from Channels throws, and the rethrown Exception fails the whole query.
            /// </summary>
            private ChannelDetails CreateChannelDetail(XmlNode xn)
            {
                try
                {
                    ChannelDetails channelDetails = new ChannelDetails()
                    {
                        Channel = QueryFreight.Channels.First(t => t.Id == xn.SelectSingleNode("channelid").InnerText).Name,
                        Formula = xn.SelectSingleNode("formula").InnerText,
                        Rebate = xn.SelectSingleNode("rebate").InnerText,
                        Amt = xn.SelectSingleNode("amt").InnerText,
                        CcyCode = xn.SelectSingleNode("ccycode").InnerText,
                        SendTime = xn.SelectSingleNode("sendtime").InnerText,
                        Note = xn.SelectSingleNode("note").InnerText
                    };
                    return channelDetails;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }

            /// <summary>
            /// Builds a GePriceServiceRequest with authtoken and clientid (only when at least two
            /// credential entries exist), then country and rweight; an empty CountryCode sends no
            /// country element.
            /// </summary>
            private string BuildPriceData()
            {
                using (StringWriter sw = new StringWriter())
                {
                    XmlWriter writer = XmlWriter.Create(sw);
                    writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                    writer.WriteStartElement("GePriceServiceRequest");
                    string[] strs = LogisticsClientHelper.Read(this.Company);
                    if (strs != null && strs.Length >= 2)
                    {
                        WriteElement(writer, "authtoken", strs[1]);
                        WriteElement(writer, "clientid", strs[0]);
                    }
                    WriteElement(writer, "country", CountryCode);
                    // Weight is written with ToString in the current culture, e.g. 1.5 as "1.5"
                    // where the decimal separator is a point.
                    WriteElement(writer, "rweight", Weight.ToString());

                    writer.WriteEndElement();
                    writer.Flush();
                    writer.Close();
                    return sw.ToString();
                }
            }

            /// <summary>
            /// Writes the element only when the value has non-whitespace text.
            /// </summary>
            private void WriteElement(XmlWriter writer, string name, string value)
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    writer.WriteElementString(name, value);
                }
            }

            private string _queryCondition;
            /// <summary>
            /// Only Query sets this, through the private setter; the window only displays it.
            /// </summary>
            public string QueryCondition
            {
                get { return _queryCondition; }
                private set
                {
                    if (this._queryCondition != value)
                    {
                        this._queryCondition = value;
                        OnPropertyChanged("QueryCondition");
                    }
                }
            }
        }
    }
}
