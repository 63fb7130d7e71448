/*
 * G is 0 and each later member counts up by one in declared order, so inserting or reordering
 * members changes the numbers of all the members after it.
 */
namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 账户使用的店铺接口版本，决定调用哪一套平台接口（奇门、新接口等）。
    /// </summary>
    public enum ApiVersion
    {
        /// <summary>
        /// 默认接口
        /// </summary>
        G = 0,
        Dev,
        Qimen,
        QimenCloud,
        Both,
        PaidQimen,
        FreeQimen,
        NEW_API,
        NEW_APP,
        FG_Test,
        FG_Online,
        QMC,
        QMF,
        QMJP,
        QMSETT,
        WEN_QM,
        WEN_QM2
    }
}
