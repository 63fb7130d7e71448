using System;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 导航菜单（功能）。主账户开放所有功能，子账户只能使用主账户分配给它的菜单。
    /// </summary>
    [Flags]
    public enum NavigationMenus
    {
        /// <summary>
        /// 开放所有功能（所有位）
        /// </summary>
        开放所有功能 = -1
    }
}
