namespace JSON.GTA.UserInterface
{
    /// <summary>
    /// 提示接口
    /// </summary>
    public interface IMessage
    {
        #region [------方法------]

        /// <summary>
        /// 显示系统消息(确定按钮)
        /// </summary>
        /// <param name="message">消息</param>
        void ShowMessage(string message);

        /// <summary>
        /// 显示系统消息(确定按钮)
        /// </summary>
        /// <param name="title">消息框标题</param>
        /// <param name="message">消息</param>
        void ShowMessage(string title, string message);

        /// <summary>
        /// 显示系统对话框
        /// </summary>
        /// <param name="message">消息</param>
        void ShowDialogMessage(string message);

        /// <summary>
        /// 显示系统对话框(确定按钮)
        /// </summary>
        /// <param name="title">消息框标题</param>
        /// <param name="message">消息</param>
        void ShowDialogMessage(string title, string message);

        /// <summary>
        /// 询问（确定，取消）
        /// </summary>
        /// <param name="message">消息</param>
        /// <returns>true 确定; false 取消</returns>
        bool Confirm(string message);

        /// <summary>
        /// 询问（确定，取消）
        /// </summary>
        /// <param name="title">消息框标题</param>
        /// <param name="message">消息</param>
        /// <returns>true 确定; false 取消</returns>
        bool Confirm(string title, string message);

        /// <summary>
        /// 询问(是，否)
        /// </summary>
        /// <param name="title">消息框标题</param>
        /// <param name="message">消息</param>
        /// <returns>true 是; false 否</returns>
        bool ConfirmYesNo(string title, string message);

        /// <summary>
        /// 询问(是，否)
        /// </summary>
        /// <param name="message">消息</param>
        /// <returns>true 是; false 否</returns>
        bool ConfirmYesNo(string message);

        /// <summary>
        /// 询问(是，否，取消)
        /// </summary>
        /// <param name="title">消息框标题</param>
        /// <param name="message">消息</param>
        /// <returns>true 是; false 否, null 取消</returns>
        bool? ConfirmYesNoCancel(string title, string message);

        /// <summary>
        /// 询问(是，否，取消)
        /// </summary>
        /// <param name="message">消息</param>
        /// <returns>true 是; false 否, null 取消</returns>
        bool? ConfirmYesNoCancel(string message);

        /// <summary>
        /// 询问(自定义选项)
        /// </summary>
        /// <param name="title">消息框标题</param>
        /// <param name="message">消息</param>
        /// <param name="buttons">自定义选项</param>
        /// <param name="defaultButton">默认按钮值</param>
        /// <param name="cancelButton">取消按钮值</param>
        /// <returns>buttons中某个索引对应的值</returns>
        string ShowDialogWindow(string title, string message, string[] buttons, string defaultButton, string cancelButton);

        #endregion
    }
}
