/*
 * Thrown with the ExceedMaxShopCountErrorMessage resource text; derives from Exception directly,
 * not the common base.
 */
using System;

namespace JSON.GTA.Exceptions
{
    public class ExceedMaxShopCountException : Exception
    {
        public ExceedMaxShopCountException()
            :base(ErrorMessage.ExceedMaxShopCountErrorMessage)
        { }
    }
}
