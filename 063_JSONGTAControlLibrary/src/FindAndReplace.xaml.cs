/*
 * Find-and-replace dialog. OK closes it with DialogResult true only when the find text is
 * non-empty, and callers then pass each string through Executed.
 */
using System.Windows;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// 查找替换对话框：确定后用 Executed 对每个文本做同样的替换。
    /// </summary>
    public partial class FindAndReplace : BaseWindow
    {
        public FindAndReplace()
        {
            InitializeComponent();
            this.Loaded += (s, e) => FindText.Focus();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(FindText.Text))
            {
                MessageBoxHelper.ShowMessage("请输入查找内容！", this);
                return;
            }
            this.DialogResult = true;
        }

        /// <summary>
        /// 把文本中所有查找内容替换为替换内容，返回替换后的文本
        /// </summary>
        public string Executed(string value)
        {
            // An empty value or empty find text returns the input unchanged. Otherwise Replace is
            // ordinal and case-sensitive: finding "ab" with replacement "x" turns "abAB" into
            // "xAB".
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(FindText.Text))
                return value;
            return value.Replace(FindText.Text, ReplaceText.Text);
        }
    }
}
