/*
 * Signals that no modified data was found, carrying the NotFoundUpdatedDataMessage resource text.
 */
using System;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 没有找到修改过的数据
    /// </summary>
    public class NotFoundUpdatedDataException : Exception
    {
        public NotFoundUpdatedDataException()
            : base(ErrorMessage.NotFoundUpdatedDataMessage)
        {
            
        }
    }
}
