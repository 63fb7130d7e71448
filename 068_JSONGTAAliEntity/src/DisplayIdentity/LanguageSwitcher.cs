namespace JSON.GTA.Ali.Entity.DisplayIdentity
{
    /// <summary>
    /// 名称显示所用的语言
    /// </summary>
    public enum LanguageSwitcher
    {
    }
}
