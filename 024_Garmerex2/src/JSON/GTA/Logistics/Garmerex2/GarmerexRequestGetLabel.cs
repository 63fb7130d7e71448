/*
 * Describes a label request under name sGetLabel, carrying the tracking numbers and a template
 * name that raises PropertyChanged when it changes. It posts to a GInfo endpoint instead of the
 * EmsData one used by the base class. It also supplies the GET address for listing the available
 * templates.
 */
using System;
using System.ComponentModel;

namespace JSON.GTA.Logistics.Garmerex2
{
    /// <summary>
    /// 生成标签：按跟踪号（aNo）和标签模版（cModelName）取标签。应答为 PDF，或 Json（成功时 cMess 为下载地址）。
    /// </summary>
    public class GarmerexRequestGetLabel : GarmerexRequest, INotifyPropertyChanged
    {
        private string _cModelName;

        public GarmerexRequestGetLabel(string[] numbers)
            : base("sGetLabel")
        {
            // Both are fixed at 1 for every label request and serialized with it.
            iTable = 1;
            iNoType = 1;
            aNo = numbers;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int iTable { get; private set; }

        public int iNoType { get; private set; }

        /// <summary>
        /// 标签模版
        /// </summary>
        public string cModelName
        {
            get { return _cModelName; }
            set
            {
                if (_cModelName != value)
                {
                    _cModelName = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("cModelName"));
                }
            }
        }

        /// <summary>
        /// 跟踪号
        /// </summary>
        public string[] aNo { get; private set; }

        public override string GetRequestAddress(LogisticsCompany company)
        {
            return string.Format("http://{0}/cgi-bin/GInfo.dll?DoApi", GetHost(company));
        }

        /// <summary>
        /// 标签模版列表的地址（GET，应答 RecList 的 cName 为模版名）
        /// </summary>
        public string GetLabelTypesAddress(LogisticsCompany company)
        {
            // A new random number is appended on each call, so successive calls usually produce
            // different address text.
            return string.Format("http://{0}/cgi-bin/GInfo.dll?ajxEmsQueryPDFLabel&r={1}", GetHost(company), new Random().NextDouble());
        }
    }
}
