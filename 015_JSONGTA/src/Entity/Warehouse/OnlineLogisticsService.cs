/*
 * Describes one logistics product offered for an order: its ID, name, quoted freight text,
 * timeliness, delivery area and warehouse. The constructor normalises the quote and the warehouse
 * once. The TrialResult setter turns text that starts with CN¥ into the number in
 * TrialResultMoney. The constructor also finds a known city warehouse name inside the raw
 * warehouse text, trims anything before it, and prefixes the initial letter from GetChineseSpell,
 * so ordering by Warehouse in WarehouseOrder groups by that letter. ToString builds the line shown
 * for a product and searched by WarehouseOrder, and CompareTo orders instances by
 * LogisticsServiceId.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#endregion

namespace JSON.GTA.Entity.Warehouse
{
    /// <summary>
    /// 物流服务
    /// </summary>
    public class OnlineLogisticsService : IComparable
    {
        /// <summary>
        /// 物流服务
        /// </summary>
        public OnlineLogisticsService() { }
        /// <summary>
        /// 客运产品ID
        /// </summary>
        public string LogisticsServiceId { get; private set; }
        /// <summary>
        /// 客运产品名
        /// </summary>
        public string LogisticsServiceName { get; private set; }

        /// <summary>
        /// 试算结果
        /// </summary>
        public string TrialResult
        {
            get { return _trialResult; }
            private set
            {
                // Work is done only when the text changes. TrialResultMoney has no setter of its
                // own and is derived only here.
                if (_trialResult != value)
                {
                    _trialResult = value;
                    // Empty or whitespace text resets the amount to 0. Non-empty text without the
                    // CN¥ prefix leaves the amount as it was, which on the constructor path means
                    // 0.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        if (value.IndexOf("CN¥") == 0)
                        {
                            string money = value.Remove(0, 3);
                            _trialResultMoney = Convert.ToDouble(money);
                        }
                    }
                    else
                        _trialResultMoney = 0d;
                }
            }
        }

        /// <summary>
        /// 运费预估大小
        /// </summary>
        public double TrialResultMoney { get { return _trialResultMoney; } }

        /// <summary>
        /// 物流时效
        /// </summary>
        public string LogisticsTimeliness { get; private set; }

        /// <summary>
        /// 派送送达地
        /// </summary>
        public string DeliveryAddress { get; private set; }

        /// <summary>
        /// 仓库
        /// </summary>
        public string Warehouse { get; private set; }

        /// <summary>
        /// 是否是快递产品
        /// </summary>
        public bool IsExpressLogisticsService { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="logisticsServiceId">编号</param>
        /// <param name="logisticsServiceName">名称</param>
        /// <param name="trialResult">试算结果</param>
        /// <param name="logisticsTimeliness">物流时效</param>
        /// <param name="deliveryAddress">派送送达地</param>
        public OnlineLogisticsService(string logisticsServiceId, string logisticsServiceName, string trialResult, string logisticsTimeliness, string deliveryAddress, string warehouse,bool isExpress)
        {
            // Only the ID is mandatory, because CompareTo and WarehouseOrder's lookups are keyed
            // on it.
            if (string.IsNullOrEmpty(logisticsServiceId))
                throw new ArgumentNullException("logisticsServiceId");

            this.LogisticsServiceId = logisticsServiceId;
            this.LogisticsServiceName = logisticsServiceName;
            this.TrialResult = trialResult;
            // A null timeliness stays null so ToString can skip it; otherwise one fixed character
            // sequence is replaced with 天.
            this.LogisticsTimeliness = logisticsTimeliness == null ? null : logisticsTimeliness.Replace("��", "天");
            this.DeliveryAddress = deliveryAddress;
            this.IsExpressLogisticsService = isExpress;

            // With no warehouse text, Warehouse stays null and ToString leaves out the warehouse
            // prefix.
            if (!string.IsNullOrWhiteSpace(warehouse))
            {
                this.Warehouse = warehouse;
                // Known warehouse names, searched for inside the raw text in this order; the first
                // one found is used.
                string[] ss = new string[] { "北京仓", "上海仓", "深圳仓", "广州仓", "佛山仓", "中山仓", "汕头仓", "东莞仓", "杭州仓", "金华仓", "宁波仓",
                    "义乌仓", "温州仓", "南京仓", "苏州仓", "无锡仓", "南通仓", "泰州仓", "福州仓", "厦门仓", "泉州仓", "漳州仓", "合肥仓", "南昌仓", "武汉仓",
                    "成都仓", "郑州仓", "长沙仓", "重庆仓", "青岛仓", "天津仓", "晋江仓", "石狮仓", "龙岩仓", "莆田仓", "烟台仓", "威海仓", "江门仓", "保定仓",
                    "葫芦岛仓", "许昌仓", "南宁仓", "昆明仓", "香港仓", "珠海仓", "镇海仓", "新余仓", "襄阳仓", "衢州仓", "浦江仓", "平顶山仓", "漯河仓", "开封仓",
                    "焦作仓", "淮安仓", "慈溪仓", "惠州仓", "昆山仓", "安阳仓", "蚌埠仓", "沧州仓", "常德仓", "常熟仓", "常州仓", "郴州仓", "池州仓", "滁州仓",
                    "大连仓", "赣州仓", "贵阳仓", "衡水仓", "衡阳仓", "侯马仓", "湖州仓", "济南仓", "嘉兴仓", "江阴仓", "荆州仓", "景德镇仓", "景洪仓", "丽水仓",
                    "连云港仓", "临沂仓", "六安仓", "洛阳仓", "绵阳仓", "南充仓", "南平仓", "南阳仓", "宁德仓", "萍乡仓", "三明仓", "商丘仓", "上饶仓", "邵东仓",
                    "绍兴仓", "沈阳仓", "石家庄仓", "台州仓", "潍坊仓", "芜湖仓", "吴江仓", "梧州仓", "西安仓", "咸宁仓", "新乡仓", "信阳仓", "邢台仓", "宿迁仓",
                    "徐州仓", "盐城仓", "扬州仓", "宜昌仓", "宜春仓", "宜兴仓", "余姚仓", "岳阳仓", "漳浦仓", "长春仓", "镇江仓", "周口仓", "株洲仓" };
                foreach (string s in ss)
                {
                    int i = warehouse.IndexOf(s);
                    // A match at index 0 is not taken, so a name counts only when something comes
                    // before it. For "X上海仓" the match is at 1: Warehouse becomes "上海仓" and the
                    // name is unchanged. For "AB上海仓" the match is at 2: "[A]" is put before the
                    // service name, and Warehouse is again "上海仓".
                    if (i > 0)
                    {
                        if (i > 1)
                            this.LogisticsServiceName = string.Format("[{0}]{1}", this.Warehouse.Substring(0, 1), LogisticsServiceName);
                        this.Warehouse = warehouse.Substring(i);
                        break;
                    }
                }
                string _warehouse = warehouse;
                // The first character of the trimmed warehouse picks a letter, so "上海仓" becomes
                // "S上海仓". If no known name matched, the raw text's own first character is used,
                // and a character not in the table adds nothing.
                if (!string.IsNullOrWhiteSpace(this.Warehouse))
                {
                    _warehouse = this.Warehouse.ToString().Substring(0, 1);
                    this.Warehouse = GetChineseSpell(_warehouse) + this.Warehouse;
                }
            }
        }

        /// <summary>
        /// 获取拼音首字母
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public string GetChineseSpell(string strText)
        {
            // Maps one character to an upper-case initial letter. Any other input, including
            // longer text or an unlisted character, returns an empty string, so callers can prefix
            // the result without checking it.
            switch (strText)
            {
                case "安": return "A";
                case "北":
                case "保":
                case "蚌": return "B";
                case "上":
                case "深":
                case "汕":
                case "苏":
                case "石":
                case "顺":
                case "三":
                case "商":
                case "邵":
                case "绍":
                case "沈": return "S";
                case "广":
                case "赣":
                case "贵": return "G";
                case "佛":
                case "福": return "F";
                case "中":
                case "漳":
                case "郑":
                case "珠":
                case "镇":
                case "株":
                case "周": return "Z";
                case "东":
                case "递":
                case "大": return "D";
                case "杭":
                case "合":
                case "葫":
                case "淮":
                case "惠":
                case "衡":
                case "侯":
                case "湖": return "H";
                case "金":
                case "晋":
                case "江":
                case "焦":
                case "济":
                case "嘉":
                case "荆":
                case "景": return "J";
                case "龙":
                case "漯":
                case "丽":
                case "连":
                case "临":
                case "六":
                case "洛": return "L";
                case "义":
                case "烟":
                case "邮":
                case "燕":
                case "盐":
                case "扬":
                case "宜":
                case "余":
                case "岳": return "Y";
                case "温":
                case "无":
                case "武":
                case "威":
                case "潍":
                case "芜":
                case "吴":
                case "梧": return "W";
                case "南":
                case "宁": return "N";
                case "泰":
                case "天":
                case "台": return "T";
                case "厦":
                case "许":
                case "香":
                case "新":
                case "襄":
                case "西":
                case "咸":
                case "信":
                case "宿":
                case "邢":
                case "徐": return "X";
                case "泉":
                case "青":
                case "衢": return "Q";
                case "成":
                case "长":
                case "重":
                case "慈":
                case "沧":
                case "常":
                case "郴":
                case "池":
                case "滁": return "C";
                case "莆":
                case "浦":
                case "平":
                case "萍": return "P";
                case "昆":
                case "开": return "K";
                case "绵": return "M";
                default: return string.Empty;
            }
        }
        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Builds "Warehouse - Name(Address) 时效:Timeliness", leaving out each optional part
            // that is blank; tabs in the address become spaces.
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(this.Warehouse))
            {
                sb.Append(this.Warehouse);
                sb.Append(" - ");
            }
            sb.Append(this.LogisticsServiceName);
            if (!string.IsNullOrWhiteSpace(this.DeliveryAddress))
            {
                sb.AppendFormat("({0})", this.DeliveryAddress.Replace("\t", " "));
            }
            if (!string.IsNullOrWhiteSpace(this.LogisticsTimeliness))
                sb.AppendFormat(" 时效:{0}", this.LogisticsTimeliness);
            return sb.ToString();
        }

        /// <summary>
        /// Backing fields for TrialResult and its parsed amount; only the TrialResult setter writes
        /// them.
        /// </summary>
        private string _trialResult;
        private double _trialResultMoney;
        #region IComparable 成员

        public int CompareTo(object other)
        {
            // An argument that is not an OnlineLogisticsService becomes null and is ranked like a
            // null.
            return CompareTo(other as OnlineLogisticsService);
        }

        public int CompareTo(OnlineLogisticsService other)
        {
            // A null other ranks after this instance. Otherwise the order is the string comparison
            // of the IDs, which the constructor keeps non-empty.
            if (other == null)
                return -1;
            return this.LogisticsServiceId.CompareTo(other.LogisticsServiceId);
        }

        #endregion
    }
}
