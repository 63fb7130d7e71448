namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品诊断结果，以JSON保存在产品中
    /// </summary>
    public class AliDiagnosis
    {
    }
}
