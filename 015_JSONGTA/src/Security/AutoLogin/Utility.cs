/*
 * Returns the first AuthorizeAttribute declared on the object's runtime class itself, ignoring
 * base classes, or null if there is none.
 */
using System;
using System.Reflection;

namespace JSON.GTA.Security.AutoLogin
{
    internal class Utility
    {
        public static AuthorizeAttribute GetVeriyAttribute(Object verifyOjb)
        {
            object[] attrs = verifyOjb.GetType().GetCustomAttributes(typeof(AuthorizeAttribute), false);
            if (attrs != null && attrs.Length > 0)
            {
                return attrs[0] as AuthorizeAttribute;
            }
            return null;
        }
    }
}
