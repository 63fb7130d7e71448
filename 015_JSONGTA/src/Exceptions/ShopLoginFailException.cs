/*
 * Signals a failed shop login with the ShopLoginFailErrorMessage resource text.
 */
using System;

namespace JSON.GTA.Exceptions
{
    public class ShopLoginFailException : Exception
    {
        public ShopLoginFailException()
            : base(ErrorMessage.ShopLoginFailErrorMessage)
        { }
    }
}
