/*
 * Context property named AutoLogin that AuthorizeAttribute adds to new contexts. For each object
 * created in such a context, the runtime asks it for an object sink, and it returns an
 * AutoLoginSink placed in front of the next sink. Freeze does nothing, since the property holds no
 * state.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
using System.Security.Permissions;

namespace JSON.GTA.Security.AutoLogin
{
    public class AutoLoginProperty : IContextProperty, IContributeObjectSink
    {
        public AutoLoginProperty()
        {
        }

        public string Name
        {
            get { return "AutoLogin"; }
        }

        public bool IsNewContextOK(Context newCtx)
        {
            // Accepts the new context only if its AutoLogin property is of this type.
            if (!(newCtx.GetProperty("AutoLogin") is AutoLoginProperty))
            {
                return false;
            }
            return true;
        }

        public void Freeze(Context newContext)
        {
        }

        public IMessageSink GetObjectSink(MarshalByRefObject obj, IMessageSink nextSink)
        {
            return new AutoLoginSink(obj, nextSink);
        }
    }
}
