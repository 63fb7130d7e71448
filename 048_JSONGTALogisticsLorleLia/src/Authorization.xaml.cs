/*
 * Runs an OAuth 2.0 authorization-code sign-in in a modal window. The user opens or copies the
 * authorize address built by GetData, signs in there, and pastes the returned code into the bound
 * Code property. Confirming validates Code through IDataErrorInfo, then runs the nested view
 * model's GetToken off the UI thread to post the code to the token endpoint. AuthorizationCallback
 * parses the JSON reply, stores the tokens in Helper.Account, persists them and closes the window
 * with a true result. ShowWindow can be called from any thread and reports whether authorization
 * succeeded.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// 授权窗口
    /// </summary>
    public partial class Authorization : BaseWindow
    {
        /// <summary>
        /// Holds the pasted authorization code for binding, validates it and performs the token
        /// request; the window keeps one instance as both DataContext and _viewModel.
        /// </summary>
        class ViewModel : INotifyPropertyChanged, IDataErrorInfo
        {
            #region property
            /// <summary>
            /// Occurs when a property value changes.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Called when [property changed].
            /// </summary>
            /// <param name="propertyName">Name of the property.</param>
            protected void OnPropertyChanged(string propertyName)
            {
                // Raises the event only when something is subscribed, such as the WPF binding that
                // attaches once DataContext is assigned.
                if (PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            private string _code;
            /// <summary>
            /// 授权码
            /// </summary>
            /// <value>The code.</value>
            public string Code
            {
                get { return _code; }
                set
                {
                    // Raises PropertyChanged only on a real change, so assigning the same text
                    // again does not refresh bindings or revalidate.
                    if (_code != value)
                    {
                        _code = value;
                        OnPropertyChanged("Code");
                    }
                }
            }
            /// <summary>
            /// 获取错误索引
            /// </summary>
            /// <value>The error.</value>
            #endregion property
            public string Error
            {
                get
                {
                    // Collects one message per validated property and joins the non-blank ones
                    // with new lines; an empty result means the form is valid, which Yes_Click
                    // relies on. With Code null or whitespace the result is the single
                    // required-code message.
                    List<string> error = new List<string>();
                    #region string "Code",
                    error.Add(this["Code"]);
                    #endregion
                    return string.Join(Environment.NewLine, error.Where(e => !string.IsNullOrWhiteSpace(e)));
                }
            }
            /// <summary>
            /// Gets the <see cref="System.String"/> with the specified column name.
            /// </summary>
            /// <value></value>
            public string this[string columnName]
            {
                get
                {
                    #region string"Code"
                    // Only Code is validated; any other column name, or a non-blank code, yields
                    // an empty string, which WPF treats as no error.
                    if (columnName == "Code" && string.IsNullOrWhiteSpace(Code))
                    {
                        return "授权码不能为空";
                    }
                    #endregion
                    return string.Empty;
                }
            }
            private string CreateAccessTokenData()
            {
                // Builds the form-encoded body that exchanges the authorization code for tokens;
                // client_id and redirect_uri repeat the values GetData sends, because the
                // authorization-code grant expects the token request to match the authorize
                // request.
                return string.Concat(
                    string.Format("client_id={0}&client_secret={1}&grant_type=authorization_code", "YOUR_CLIENT_ID",  Helper.Client_Secret),
                    string.Format("&redirect_uri={0}", "http://www.forwarder.example/Login/apilogin.aspx"),
                    string.Format("&code={0}", Code)
                    );
            }

            public string GetToken()
            {
                // Posts the body to oauth/token under Helper.GetAccreditUrl() and returns the raw
                // JSON reply text; it runs on a worker through ThreadProxy, so it touches no UI.
                using (WebClient client = new WebClient() )
                {
                    try
                    {
                        string bodyText = CreateAccessTokenData();
                        client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        // UploadData sends a POST; the reply bytes are decoded as UTF-8.
                        string result = Encoding.UTF8.GetString( client.UploadData(Helper.GetAccreditUrl() + "oauth/token",
                            Encoding.UTF8.GetBytes(bodyText)));
                        // A blank reply falls out of the try block and reaches the final throw at
                        // the end of the method.
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            return result;
                        }
                    }
                    catch (WebException ex)
                    {
                        // An HTTP error status arrives as a WebException carrying a Response; its
                        // body is read to tell an expired or already used code (invalid_grant)
                        // apart from other failures.
                        if (ex.Response != null)
                        {
                            using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                            {
                                string str = reader.ReadToEnd();
                                if (!string.IsNullOrWhiteSpace(str))
                                {
                                    try
                                    {
                                        // invalid_grant becomes InvalidRefreshException. This
                                        // throw and the rethrow below leave the method directly,
                                        // because the sibling catch clause does not see exceptions
                                        // raised inside this catch. A body that is not JSON
                                        // surfaces as the parser's exception. Any other error
                                        // value falls through to the final empty-reply exception.
                                        if (JObject.Parse(str).Value<string>("error") == "invalid_grant")
                                        {
                                            //授权码已经过期
                                            throw new InvalidRefreshException();
                                        }
                                    }
                                    catch
                                    {
                                        throw;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a response, as in a connection or name-resolution failure,
                            // only the message text is passed on.
                            throw new Exception(ex.Message);
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures of the try block that are not web errors reach
                        // AuthorizationCallback, which shows their Message.
                        throw e;
                    }
                    throw new Exception("返回信息为空，请联系客服或者重试几次");
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Authorization"/> class.
        /// </summary>
        public Authorization()
        {
            InitializeComponent();
            // The same instance serves as the binding source and as the object whose Error and
            // GetToken the click handlers call.
            DataContext = _viewModel = new ViewModel();
        }
        private ViewModel _viewModel;

        /// <summary>
        /// Shows the window.
        /// </summary>
        internal static bool ShowWindow()
        {
            // ShowDialog must run on the UI thread. From any other thread the call is marshalled
            // with Dispatcher.Invoke, which blocks until the recursive call, now on the UI thread,
            // returns its result.
            if ( ApplicationExt.IsUIThread(Application.Current))
            {
                bool? result = new Authorization().ShowDialog();
                // A null dialog result counts as not authorized.
                return result.HasValue ? result.Value : false;
            }
            return (bool)Application.Current.Dispatcher.Invoke((Func<bool>)ShowWindow);
        }
        /// <summary>
        /// Opens the code page_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OpenCodePage_Click(object sender, RoutedEventArgs e)
        {
            // Opens the authorize page so the user can sign in and obtain the code to paste into
            // this window.
            ProcessHelper.OpenUri(string.Format("{0}oauth/authorize?{1}", Helper.GetAccreditUrl(), GetData()));
        }

        /// <summary>
        /// 生成获取授权码地址
        /// </summary>
        /// <returns></returns>
        private string GetData()
        {
            // OpenCodePage_Click and CopyCodePage_Click both append this string after
            // oauth/authorize?, so the opened and the copied addresses are identical.
            StringBuilder sb = new StringBuilder();
            sb.Append("response_type=code");//固定值
            sb.Append("&scope=read write");//固定值,授权的类型是读还是写：值只能是read ,write
            sb.AppendFormat("&client_id={0}", "YOUR_CLIENT_ID");//申请的客户端ID，货代提供给您的认证码
            sb.AppendFormat("&redirect_uri={0}", "http://www.forwarder.example/Login/apilogin.aspx");//授权成功后重定向地址
            sb.AppendFormat("&state={0}", "YOUR_STATE_KEY");//自己定义的值，它会从重定向地址里面传回
            return sb.ToString();
        }

        /// <summary>
        /// Copies the code page_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CopyCodePage_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same address as OpenCodePage_Click, for pasting into a browser by hand;
            // success is announced only when SetText returns true.
            if (JSON.GTA.Utilities.ClipboardUtility.SetText(string.Format("{0}oauth/authorize?{1}", Helper.GetAccreditUrl(), GetData())))
            {
                MessageBoxHelper.ShowMessage("复制成功！");
            }
        }

        /// <summary>
        /// Clears the login status_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ClearLoginStatus_Click(object sender, RoutedEventArgs e)
        {
            // Opens oauth/logout under Helper.ServerUrl, not under the accredit URL used for the
            // authorize and token requests.
            ProcessHelper.OpenUri(string.Format("{0}oauth/logout", Helper.ServerUrl));
        }
        /// <summary>
        /// Yeses the click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            // Validation runs first; with a blank code the message is shown and no request is
            // made.
            if (!string.IsNullOrWhiteSpace(_viewModel.Error))
            {
                MessageBoxHelper.ShowDialogMessage(_viewModel.Error, null);
                return;
            }
            IsShowProgressBar = true;
            ProgressMessage = "正在授权……";
            // GetToken runs off the UI thread while the progress bar shows; AuthorizationCallback
            // receives its string result or its exception.
            ThreadProxy.Execute<string>(_viewModel.GetToken, AuthorizationCallback, null);
        }
        /// <summary>
        /// Authorizations the callback.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void AuthorizationCallback(ThreadProxyCallbackResult obj)
        {
            // The bar is cleared before any branch, so an error or an empty reply does not leave
            // it showing.
            IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
            }
            else
            {
                if (obj.Result != null)
                {
                    try
                    {
                        // Expects a JSON object with access_token and refresh_token. A missing key
                        // gives a null value rather than an error, while malformed JSON lands in
                        // the catch below and keeps the window open.
                        JObject job = JObject.Parse(obj.Result.ToString());
                        string token = job.Value<string>("access_token");
                        Helper.Account = new Account(job.Value<string>("refresh_token"), token);
                        //保存Token
                        LogisticsClientHelper.Save(LogisticsCompany.LorleLia, new string[] { Helper.Account.RefreshToken, Helper.Account.Token });
                        MessageBoxHelper.ShowDialogMessage("授权成功！", null);
                        // Setting DialogResult closes the modal window and makes ShowWindow return
                        // true.
                        DialogResult = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBoxHelper.ShowDialogMessage(ex.Message, null);
                    }
                }
                else
                {
                    MessageBoxHelper.ShowDialogMessage("返回信息为空，请联系客服或者重试几次", null);
                }
            }
        }

        /// <summary>
        /// 取消按钮单击事件
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // ShowWindow then returns false.
            this.DialogResult = false;
            this.Close();
        }

    }
}
