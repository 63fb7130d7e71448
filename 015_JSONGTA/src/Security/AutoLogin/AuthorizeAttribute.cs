/*
 * Context attribute for .NET Remoting. Each instance of a marked class is placed in a context that
 * carries an AutoLoginProperty, whose object sink then intercepts calls on that instance. The
 * marked class must derive from ContextBoundObject for the attribute to take effect.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Security.Permissions;
namespace JSON.GTA.Security.AutoLogin
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class AuthorizeAttribute : ContextAttribute
    {
        public AuthorizeAttribute()
            : base("AutoLogin")
        {
        }

        /// <summary>
        /// Called only when IsContextOK rejects the creator's context; it adds a fresh property to
        /// the new context being built.
        /// </summary>
        public override void GetPropertiesForNewContext(IConstructionCallMessage ctorMsg)
        {
            ctorMsg.ContextProperties.Add(new AutoLoginProperty());
        }

        public override bool IsContextOK(Context ctx, IConstructionCallMessage ctorMsg)
        {
            // The creator's context is reused only if it already holds an AutoLoginProperty under
            // the name AutoLogin; otherwise the runtime builds a new one through
            // GetPropertiesForNewContext.
            if (!(ctx.GetProperty("AutoLogin") is AutoLoginProperty))
            {
                return false;
            }
            return true;
        }

        public override bool IsNewContextOK(Context newCtx)
        {
            if (!(newCtx.GetProperty("AutoLogin") is AutoLoginProperty))
            {
                return false;
            }
            return true;
        }
    }
}
