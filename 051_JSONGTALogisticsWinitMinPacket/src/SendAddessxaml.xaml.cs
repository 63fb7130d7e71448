/*
 * Edits the sender address for WinitMinPacket shipments, registers it with a remote service and
 * keeps a local copy. The window binds to a SendAddessData, read from WinitMinPacket.txt under
 * Logistics/Config when that file exists. Saving passes the model's GetAddess to
 * ThreadProxy.Execute. GetAddess checks the IDataErrorInfo rules, builds an MD5-signed JSON
 * request for the "ums.address.add" method and posts it to Helper.GetUrl(). On a zero response
 * code it writes the serialized model back to the same file. IsWaiting, WaitMessage and
 * ErrorMessage carry progress and failure text to the bindings.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using JSON.GTA.Utilities;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Web.Security;
using Newtonsoft.Json;
using System.Windows;

namespace JSON.GTA.Logistics.WinitMinPacket
{
    /// <summary>
    /// 寄件人地址保存
    /// </summary>
    public partial class SendAddessxaml : BaseWindow
    {
        /// <summary>
        /// Loaded from disk or created fresh in the constructor. It is also the DataContext, so
        /// edits in the form land in the same instance GetAddess validates and saves.
        /// </summary>
        private SendAddessData _viewMode;
        public SendAddessxaml()
        {
            InitializeComponent();
            // This is the same path Addessuri builds for WinitMinPacket, so the file written after
            // a successful save is read back here. GetConfigPath creates the folder when it is
            // missing.
            var addessPath = Path.Combine(SendAddessData.GetConfigPath(), LogisticsCompany.WinitMinPacket.ToString() + ".txt");
            if (File.Exists(addessPath))
                _viewMode = SerializeHelper.Deserialize<SendAddessData>(addessPath, SerializeType.BinaryFormatter);
            else
                _viewMode = new SendAddessData();
            DataContext = _viewMode;
        }
        private void Clone_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // The view model is both the target of GetAddess and its argument. The Error check
            // inside GetAddess, which reads the instance's own fields, therefore covers the data
            // being sent.
            ThreadProxy.Execute<SendAddessData, bool>(_viewMode.GetAddess, _viewMode, SubmitCallback);
        }
        private void SubmitCallback(ThreadProxyCallbackResult obj)
        {
        }
    }
    /// <summary>
    /// Serializable so the whole object can be stored with BinaryFormatter, including its status
    /// fields such as IsWaiting and ErrorMessage.
    /// </summary>
    [Serializable]
    public class SendAddessData : INotifyPropertyChanged, IDataErrorInfo
    {
        #region INotifyPropertyChanged 成员
        /// <summary>
        /// NonSerialized makes binary serialization skip the event's subscribers, such as bound
        /// controls, and store only the object's data fields.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _PropertyChanged;
        /// <summary>
        /// Implemented explicitly, so the event is reached only through the INotifyPropertyChanged
        /// interface, which is how WPF bindings subscribe.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _PropertyChanged += value; }
            remove { _PropertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_PropertyChanged != null)
                _PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region  IDataErrorInfo 成员
        /// <summary>
        /// Returns the message for one field. Required fields that are blank get the NotNull text
        /// with the field's label, and values that are too long get the ContentLength text.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Code":
                        if (!string.IsNullOrWhiteSpace(Code))
                        {
                            // Code has the tightest limit, 8 characters. "ABCDEFGH" passes, while
                            // "ABCDEFGHI" returns the AddessCode resource message.
                            if (Code.Length > 8)
                                return Properties.Resources.AddessCode;
                        }
                        else return string.Format(Properties.Resources.NotNull, "地址编码");
                        break;
                    case "CountryCode":
                        if (!string.IsNullOrWhiteSpace(CountryCode))
                        {
                            if (CountryCode.Length > 100)
                                return string.Format(Properties.Resources.ContentLength, "国家编码");
                        }
                        else return string.Format(Properties.Resources.NotNull, "国家编码");
                        break;
                    case "State":
                        if (!string.IsNullOrWhiteSpace(State))
                        {
                            // State allows up to 30 characters. Contact person, English contact
                            // person and contact number allow 50, and the other text fields allow
                            // 100.
                            if (State.Length > 30)
                                return string.Format(Properties.Resources.ContentLength, "省、州");
                        }
                        else return string.Format(Properties.Resources.NotNull, "省、州");
                        break;
                    case "CityCode":
                        if (!string.IsNullOrWhiteSpace(CityCode))
                        {
                            if (CityCode.Length > 100)
                                return string.Format(Properties.Resources.ContentLength, "城市");
                        }
                        else return string.Format(Properties.Resources.NotNull, "城市");
                        break;
                    case "DetailCn":
                        if (!string.IsNullOrWhiteSpace(DetailCn))
                        {
                            if (DetailCn.Length > 100)
                                return string.Format(Properties.Resources.ContentLength, "中文地址");
                        }
                        else return string.Format(Properties.Resources.NotNull, "中文地址");
                        break;
                    case "DetailEn":
                        if (!string.IsNullOrWhiteSpace(DetailEn))
                        {
                            if (DetailEn.Length > 100)
                                return string.Format(Properties.Resources.ContentLength, "英文地址");
                        }
                        else return string.Format(Properties.Resources.NotNull, "英文地址");
                        break;
                    case "PostCode":
                        if (!string.IsNullOrWhiteSpace(PostCode))
                        {
                            if (PostCode.Length > 100)
                                return string.Format(Properties.Resources.ContentLength, "邮编");
                        }
                        else return string.Format(Properties.Resources.NotNull, "邮编");
                        break;
                    case "ContactPerson":
                        if (!string.IsNullOrWhiteSpace(ContactPerson))
                        {
                            if (ContactPerson.Length > 50)
                                return string.Format(Properties.Resources.ContentLength, "联系人");
                        }
                        else return string.Format(Properties.Resources.NotNull, "联系人");
                        break;
                    case "ContactPersonEn":
                        if (!string.IsNullOrWhiteSpace(ContactPersonEn))
                        {
                            if (ContactPersonEn.Length > 50)
                                return string.Format(Properties.Resources.ContentLength, "英文联系人");
                        }
                        else return string.Format(Properties.Resources.NotNull, "英文联系人");
                        break;
                    case "ContactNumber":
                        if (!string.IsNullOrWhiteSpace(ContactNumber))
                        {
                            if (ContactNumber.Length > 50)
                                return string.Format(Properties.Resources.ContentLength, "联系电话");
                        }
                        else return string.Format(Properties.Resources.NotNull, "联系电话");
                        break;
                    // Email and Doorplate are optional, so only their length is checked when a
                    // value is present.
                    case "Email":
                        if (!string.IsNullOrWhiteSpace(Email))
                        {
                            if (Email.Length > 100)
                                return string.Format(Properties.Resources.ContentLength, "邮箱");
                        }
                        break;
                    case "Doorplate":
                        if (!string.IsNullOrWhiteSpace(Doorplate))
                        {
                            if (Doorplate.Length > 100)
                                return string.Format(Properties.Resources.ContentLength, "门牌号");
                        }
                        break;
                }
                // Valid fields and names without a case, such as Detail1 and Detail2, return an
                // empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// Runs each listed field through the indexer and joins the non-blank messages with
        /// newlines, so an empty result means the address passes. Detail1 and Detail2 are listed
        /// but never contribute a message.
        /// </summary>
        public string Error
        {
            get
            {
                var messages = new string[]{
                    this["Code"],
                    this["CountryCode"],
                    this["State"],
                    this["CityCode"],
                    this["DetailCn"],
                    this["DetailEn"],
                    this["PostCode"],
                    this["ContactPerson"],
                    this["ContactPersonEn"],
                    this["ContactNumber"],
                    this["Email"],
                    this["Doorplate"],
                    this["Detail1"],
                    this["Detail2"],
                };
                return string.Join(Environment.NewLine, messages.Where(n => !string.IsNullOrWhiteSpace(n)));
            }
        }
        #endregion
        private string _code;
        /// <summary>
        /// （必填）地址编码
        /// </summary>
        public string Code
        {
            set
            {
                // A notification is raised only when the value actually changes. Every property
                // below follows the same pattern.
                if (_code != value)
                {
                    _code = value;
                    OnPropertyChanged("Code");
                }
            }
            get { return _code; }
        }

        private string _countryCode;
        /// <summary>
        /// （必填）国家简称
        /// </summary>
        public string CountryCode
        {
            set
            {
                if (_countryCode != value)
                {
                    _countryCode = value;
                    OnPropertyChanged("CountryCode");
                }
            }
            get { return _countryCode; }
        }
        private string _state;
        /// <summary>
        /// 省、州
        /// </summary>
        public string State
        {
            set
            {
                if (_state != value)
                {
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
            get { return _state; }
        }
        private string _cityCode;
        /// <summary>
        /// （必填）城市
        /// </summary>
        public string CityCode
        {
            set
            {
                if (_cityCode != value)
                {
                    _cityCode = value;
                    OnPropertyChanged("CityCode");
                }
            }
            get { return _cityCode; }
        }

        private string _detailCn;
        /// <summary>
        /// 寄件人地址中文
        /// </summary>
        public string DetailCn
        {
            set
            {
                if (_detailCn != value)
                {
                    _detailCn = value;
                    OnPropertyChanged("DetailCn");
                }
            }
            get { return _detailCn; }
        }

        private string _detailEn;
        /// <summary>
        /// 寄件人地址拼音
        /// </summary>
        public string DetailEn
        {
            set
            {
                if (_detailEn != value)
                {
                    _detailEn = value;
                    OnPropertyChanged("DetailEn");
                }
            }
            get { return _detailEn; }
        }
        private string _postCode;
        /// <summary>
        /// （必填）邮编
        /// </summary>
        public string PostCode
        {
            set
            {
                if (_postCode != value)
                {
                    _postCode = value;
                    OnPropertyChanged("PostCode");
                }
            }
            get { return _postCode; }
        }
        private string _contactPerson;
        /// <summary>
        /// （必填）联系人
        /// </summary>
        public string ContactPerson
        {
            set
            {
                if (_contactPerson != value)
                {
                    _contactPerson = value;
                    OnPropertyChanged("ContactPerson");
                }
            }
            get { return _contactPerson; }
        }

        private string _contactPersonEn;
        /// <summary>
        /// （必填）英文联系人
        /// </summary>
        public string ContactPersonEn
        {
            set
            {
                if (_contactPersonEn != value)
                {
                    _contactPersonEn = value;
                    OnPropertyChanged("ContactPersonEn");
                }
            }
            get { return _contactPersonEn; }
        }
        private string _contactNumber;
        /// <summary>
        /// （必填）寄件人地址相关联系电话
        /// </summary>
        public string ContactNumber
        {
            set
            {
                if (_contactNumber != value)
                {
                    _contactNumber = value;
                    OnPropertyChanged("ContactNumber");
                }
            }
            get { return _contactNumber; }
        }
        private string _email;
        /// <summary>
        /// 联系人邮箱
        /// </summary>
        public string Email
        {
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
            get { return _email; }
        }
        private string _doorplate;
        /// <summary>
        /// 门牌号
        /// </summary>
        public string Doorplate
        {
            set
            {
                if (_doorplate != value)
                {
                    _doorplate = value;
                    OnPropertyChanged("Doorplate");
                }
            }
            get { return _doorplate; }
        }

        private string _detail1;
        /// <summary>
        /// 地址一
        /// </summary>
        public string Detail1
        {
            set
            {
                if (_detail1 != value)
                {
                    _detail1 = value;
                    OnPropertyChanged("Detail1");
                }
            }
            get { return _detail1; }
        }

        private string _detail2;
        /// <summary>
        /// 地址二
        /// </summary>
        public string Detail2
        {
            set
            {
                if (_detail2 != value)
                {
                    _detail2 = value;
                    OnPropertyChanged("Detail2");
                }
            }
            get { return _detail2; }
        }
        /// <summary>
        /// Set to the submitted address code once the service answers with code 0.
        /// </summary>
        private string _vaildCode;
        /// <summary>
        /// 地址验证码
        /// </summary>
        public string VaildCode
        {
            set
            {
                if (_vaildCode != value)
                {
                    _vaildCode = value;
                    OnPropertyChanged("VaildCode");
                }
            }
            get { return _vaildCode; }
        }

        /// <summary>
        /// Set true when GetAddess starts. It is set false again when validation fails, when a
        /// parsed reply arrives or when an exception is caught.
        /// </summary>
        private bool _isWaiting;
        /// <summary>
        /// 是否正在进行异步操作
        /// </summary>
        public bool IsWaiting
        {
            set
            {
                if (_isWaiting != value)
                {
                    _isWaiting = value;
                    OnPropertyChanged("IsWaiting");
                }
            }
            get { return _isWaiting; }
        }

        private string _waitMessage;
        /// <summary>
        /// 异步操作等待提示
        /// </summary>
        public string WaitMessage
        {
            set
            {
                if (_waitMessage != value)
                {
                    _waitMessage = value;
                    OnPropertyChanged("WaitMessage");
                }
            }
            get { return _waitMessage; }
        }


        private string _errorMessage;
        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrorMessage
        {
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    // Also raises HasErrorMessage, so a binding on that name re-reads its value
                    // whenever the message changes.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
            get { return _errorMessage; }
        }
        /// <summary>
        /// 保存寄件人地址
        /// </summary>
        public bool GetAddess(SendAddessData data)
        {
            // Busy state is shown before validation and is cleared before the message box when
            // validation fails.
            IsWaiting = true;
            WaitMessage = "正在保存寄件人地址...";
            // The full signed request text is built first, and the validation below can still stop
            // it from being sent.
            string jsonStr = GetPostDataJsonStr(GetPostDataJson(data), "ums.address.add");
            string json = string.Empty;

            // Error is read from this instance, not from the data argument. The window passes the
            // same object for both.
            if (!string.IsNullOrWhiteSpace(Error))
            {
                WaitMessage = string.Empty;
                IsWaiting = false;
                MessageBoxHelper.ShowMessage(Error);
                return false;
            }
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-Type"] = "application/json";
                try
                {
                    // Sends the UTF-8 bytes of the JSON envelope as a POST with a JSON content
                    // type, and decodes the reply as UTF-8.
                    json = Encoding.UTF8.GetString(client.UploadData(Helper.GetUrl(), "POST", Encoding.UTF8.GetBytes(jsonStr)));
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        var value = JObject.Parse(json);
                        // A "code" of 0 marks success. The submitted code becomes VaildCode, and
                        // the model is BinaryFormatter-serialized into the config file,
                        // overwriting any earlier copy. Any other code is shown through
                        // ErrorMessage as "code:N,message:text", using the reply's "msg" field.
                        if (value.Value<int>("code") == 0)
                        {
                            VaildCode = data.Code;
                            WaitMessage = string.Empty;
                            IsWaiting = false;
                            Save(LogisticsCompany.WinitMinPacket, SerializeHelper.Serialize<SendAddessData>(data, SerializeType.BinaryFormatter));
                        }
                        else
                        {
                            WaitMessage = string.Empty;
                            IsWaiting = false;
                            ErrorMessage = string.Format("code:{0},message:{1}", value.Value<int>("code"), value.Value<string>("msg"));
                        }
                    }
                }
                catch (Exception)
                {
                    // Network or parsing failures land here. ErrorMessage receives the raw reply
                    // text, which is still empty if UploadData itself threw.
                    WaitMessage = string.Empty;
                    IsWaiting = false;
                    ErrorMessage = json;
                }
                return false;
            }
        }
        /// <summary>
        /// 生成请求数据
        /// </summary>
        private string GetPostDataJsonStr(object data, string method)
        {
            // Element 0 of the account array is the app_key here and in GetSign, which also reads
            // element 2 as the token, so the array needs at least three entries.
            string[] auths = Helper.GetAccount();
            // Local time in "yyyy-MM-dd HH:mm:ss" form. One value feeds both the signature and the
            // envelope, so the two always agree.
            string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string sign = GetSign(data, method, timestamp, auths);
            // The address object sits under data as a nested JSON object, next to the fixed
            // format, locale, platform, sign method and version values.
            var post = new
            {
                method = method,
                app_key = auths[0],
                data = data,
                format = "json",
                locale = "zh_CN",
                platform = "EXAMPLEPLATFORM",
                sign = sign,
                sign_method = "md5",
                timestamp = timestamp,
                version = "1.0"
            };
            // The result is the complete request body that GetAddess posts.
            return JsonConvert.SerializeObject(post);
        }
        /// <summary>
        /// Builds the signature text as the token, then each parameter name followed directly by
        /// its value in alphabetical order of name, then the token again. The method name is signed
        /// under the key "action", so "ums.address.add" adds "actionums.address.add".
        /// </summary>
        private string GetSign(object data, string method, string timestamp, string[] auths)
        {
            string token = auths[2];
            string appKey = auths[0];

            StringBuilder signStr = new StringBuilder();
            signStr.Append(token);
            signStr.AppendFormat("action{0}", method);
            signStr.AppendFormat("app_key{0}", appKey);
            // The address object is serialized here on its own, so the signed text covers the same
            // address JSON that is nested in the envelope.
            signStr.AppendFormat("data{0}", JsonConvert.SerializeObject(data));
            signStr.Append("formatjson");
            signStr.Append("platformEXAMPLEPLATFORMsign_methodmd5");
            signStr.AppendFormat("timestamp{0}", timestamp);
            signStr.Append("version1.0");
            signStr.Append(token);
            // The framework helper returns the MD5 digest as an uppercase hexadecimal string,
            // which becomes the sign field.
            string sign = FormsAuthentication.HashPasswordForStoringInConfigFile(signStr.ToString(), "MD5");
            return sign;
        }
        private Object GetPostDataJson(SendAddessData data)
        {
            // Maps properties to the service's snake_case names. Each address line falls back to
            // the other when blank: with Detail1 "Room 5" and Detail2 empty, both detail_1 and
            // detail_2 become "Room 5".
            var postData = new
            {
                city_code = data.CityCode,
                code = data.Code,
                contact_number = data.ContactNumber,
                contact_person = data.ContactPerson,
                contact_person_en = data.ContactPersonEn,
                country_code = data.CountryCode,
                detail_1 = string.IsNullOrWhiteSpace(data.Detail1) ? data.Detail2 : data.Detail1,
                detail_2 = string.IsNullOrWhiteSpace(data.Detail2) ? data.Detail1 : data.Detail2,
                detail_cn = data.DetailCn,
                detail_en = data.DetailEn,
                doorplate = data.Doorplate,
                email = data.Email,
                post_code = data.PostCode,
                state = data.State
            };
            return postData;
        }
        public void Save(LogisticsCompany name, string data)
        {
            // Overwrites the company's config file with the serialized text, creating it if
            // needed.
            File.WriteAllText(Addessuri(name), data);
        }
        private string Addessuri(LogisticsCompany name)
        {
            // The file name is the enum member's name plus ".txt", for example WinitMinPacket.txt.
            return Path.Combine(GetConfigPath(), name.ToString() + ".txt");
        }
        public static string GetConfigPath()
        {
            // Resolves ExecPath/Logistics/Config and creates the directory on first use, so
            // callers can read or write there directly.
            string path = Path.Combine(AppUtility.ExecPath, "Logistics", "Config");
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            return path;
        }
        public static string[] Read(LogisticsCompany company)
        {
            try
            {
                // Returns every line of the company's config file.
                return File.ReadAllLines(Path.Combine(GetConfigPath(), company.ToString() + ".txt"));
            }
            catch
            {
                // Any failure, including a missing file, yields null instead of an exception.
                return null;
            }
        }
    }
}
