/*
 * Intercepts synchronous calls on a context-bound object to keep its shop logged in. For each call
 * it looks up AutoLoginAttribute and RetryIfErrorAttribute on the target method. With an active
 * AutoLoginAttribute, it finds the OnlineShop named by mainCheck, logs in first when the shop has
 * no access token, then forwards the call. A returned UnauthorizedException leads either to one
 * re-login and retry or to clearing the shop's tokens. Other exceptions may be retried as
 * RetryIfErrorAttribute allows, with a one-second pause between attempts.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using JSON.GTA.Exceptions;
using JSON.GTA.Entity;
using System.Reflection;
using System.Threading;

namespace JSON.GTA.Security.AutoLogin
{
    public class AutoLoginSink : IMessageSink
    {
        /// <summary>
        /// nextSink receives every forwarded call, and veriobj is the intercepted object whose type
        /// resolves the method attributes and whose properties may hold the shop.
        /// </summary>
        private IMessageSink nextSink;
        private MarshalByRefObject veriobj;
        public AutoLoginSink(MarshalByRefObject veriobj, IMessageSink nextSink)
        {
            this.veriobj = veriobj;
            this.nextSink = nextSink;
        }

        public IMessage SyncProcessMessage(IMessage msg)
        {
            IMethodCallMessage mcm = msg as IMethodCallMessage;
            // Both lookups resolve the same MethodInfo by name and signature on veriobj's runtime
            // type.
            AutoLoginAttribute attr = GetAutoLoginAttr(ref mcm);
            RetryIfErrorAttribute retryAttr = GetRetryAttr(ref mcm);
            if (PreProcess(ref mcm))
            {
                // Without the attribute, or with IsAuto false, the call goes straight on with no
                // check and no retry, even when RetryIfErrorAttribute is present.
                if (attr != null && attr.IsAuto)
                {
                    #region 进行授权预检测
                    OnlineShop enityShop;
                    // Check throws AutoLoginSettingException when no shop is found and returns
                    // false only when AccessToken is null or empty. In that case, a login through
                    // the shop's Contrller must return true, or the call is refused before
                    // reaching the target.
                    if (!Check(out enityShop, attr.mainCheck, mcm))
                    {
                        if (enityShop.Contrller != null && enityShop.Contrller.Login(enityShop))
                        {

                        }
                        else
                        {
                            throw new ShopNoLoginException(enityShop);
                        }
                    }
                    #endregion
                    // Exceptions thrown by the target come back inside the ReturnMessage instead
                    // of being thrown here, which is why rtnMessage.Exception is inspected.
                    IMessage msgOut = nextSink.SyncProcessMessage(msg);
                    ReturnMessage rtnMessage = msgOut as ReturnMessage;
                    Exception ex = null;
                    if (rtnMessage != null)
                    {
                        ex = rtnMessage.Exception;
                    }
                    if (ex != null && ex is Exceptions.UnauthorizedException)
                    {
                        //授权过期
                        //尝试重新登录
                        if (enityShop.Contrller == null || (enityShop.Contrller.Login(enityShop) && attr.IsRedo))
                        {
                            //重试一次
                            AppContext.OnShopAuthorized(enityShop);
                            // Exactly one retry: its result is returned without further checks
                            // even if it fails again. When the shop has no Contrller, the retry
                            // happens without a new login.
                            msgOut = nextSink.SyncProcessMessage(msg);
                        }
                        else
                        {
                            //删除失效的登录信息
                            enityShop.AccessToken = "";
                            enityShop.RefreshToken = "";
                            enityShop.Authrized = false;
                            // The cleared shop is reported through AppContext.OnShopAuthorized
                            // before throwing. This branch runs when Login returns false or IsRedo
                            // is false.
                            AppContext.OnShopAuthorized(enityShop);
                            throw new ShopNoLoginException(enityShop);
                        }
                    }
                    else if (retryAttr != null && ex != null && ShouldRetry(ex, retryAttr))
                    {
                        // Makes up to TryCount extra calls, each after sleeping one second on the
                        // calling thread, and stops at the first success or when ShouldRetry
                        // declines. With the default TryCount of 2, a method that always fails
                        // runs 3 times in all and adds at least 2 seconds.
                        int count = retryAttr.TryCount;
                        for (int i = 0; i < count; i++)
                        {
                            Thread.Sleep(1000);
                            msgOut = nextSink.SyncProcessMessage(msg);
                            rtnMessage = msgOut as ReturnMessage;
                            if (rtnMessage != null)
                            {
                                ex = rtnMessage.Exception;
                            }
                            else
                            {
                                // A reply that is not a ReturnMessage counts as success and ends
                                // the loop.
                                ex = null;
                            }
                            if (ex == null || !ShouldRetry(ex, retryAttr)) { break; }
                        }
                    }
                    // The last attempt's message is returned; one that does not implement
                    // IMethodReturnMessage becomes null.
                    IMethodReturnMessage mrm = msgOut as IMethodReturnMessage;
                    PostProcess(msg as IMethodCallMessage, ref mrm);
                    return mrm;
                }
                return nextSink.SyncProcessMessage(msg);
            }
            return nextSink.SyncProcessMessage(msg);
        }

        /// <summary>
        /// An ApiException is retried only when its ErrorCode is null, empty or shorter than 4
        /// characters: "" or "500" retry, "1001" does not. Any other exception is retried unless
        /// its type is listed in ExcludeExceptionEx.
        /// </summary>
        private bool ShouldRetry(Exception ex, RetryIfErrorAttribute retryAttr)
        {
            if (ex is Exceptions.ApiException)
            {
                Exceptions.ApiException apiEx = ex as Exceptions.ApiException;
                if (string.IsNullOrEmpty(apiEx.ErrorCode) || apiEx.ErrorCode.Length < 4)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return !InExcludeExcetion(ex, retryAttr);
            }
        }

        private bool InExcludeExcetion(Exception ex, RetryIfErrorAttribute retryAttr)
        {
            if (retryAttr.ExcludeExceptionEx != null)
            {
                foreach (Type type in retryAttr.ExcludeExceptionEx)
                {
                    // Types are compared by GUID, so only a listed type itself matches; a subclass
                    // of an excluded type has its own GUID and is still retried.
                    if (type.GUID.CompareTo(ex.GetType().GUID) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public MarshalByRefObject VeriObj
        {
            get { return veriobj; }
        }

        public IMessageSink NextSink
        {
            get { return nextSink; }
        }
        #region IMessageSink 成员

        /// <summary>
        /// Asynchronous calls bypass the login check and retries entirely.
        /// </summary>
        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            return nextSink.AsyncProcessMessage(msg, replySink);
        }

        #endregion

        #region 切面相关
        private bool PreProcess(ref IMethodCallMessage msg)
        {
            return true;
        }

        private void PostProcess(IMethodCallMessage iMethodCallMessage, ref IMethodReturnMessage mrm)
        {
        }
        #endregion

        /// <summary>
        /// Returns the first AutoLoginAttribute on the resolved method, or null when either the
        /// method or the attribute is not found.
        /// </summary>
        private AutoLoginAttribute GetAutoLoginAttr(ref IMethodCallMessage msg)
        {
            Type ownType = veriobj.GetType();
            MethodInfo ownMethod = GetMethods(ownType, msg.MethodName, msg.MethodSignature);
            if (ownMethod != null)
            {
                AutoLoginAttribute[] attrs = (AutoLoginAttribute[])ownMethod.GetCustomAttributes(typeof(AutoLoginAttribute), true);
                if (attrs != null && attrs.Length > 0)
                {
                    return attrs[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        private RetryIfErrorAttribute GetRetryAttr(ref IMethodCallMessage msg)
        {
            Type ownType = veriobj.GetType();
            MethodInfo ownMethod = GetMethods(ownType, msg.MethodName, msg.MethodSignature);
            if (ownMethod != null)
            {
                RetryIfErrorAttribute[] attrs = (RetryIfErrorAttribute[])ownMethod.GetCustomAttributes(typeof(RetryIfErrorAttribute), true);
                if (attrs != null && attrs.Length > 0)
                {
                    return attrs[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// shop is assigned before every return, so the caller can use it whether the result is
        /// true or false; a null shop throws instead.
        /// </summary>
        private bool Check(out OnlineShop shop, string proporparaname, IMethodCallMessage msg)
        {
            shop = this.GetCheckShop(proporparaname, msg);
            if (shop == null)
            {
                throw new AutoLoginSettingException();
            }
            if (string.IsNullOrEmpty(shop.AccessToken))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Arguments take precedence: a parameter whose name equals the given name ignoring case
        /// and that holds an OnlineShop wins. Otherwise a public property with that exact,
        /// case-sensitive name is read from veriobj.
        /// </summary>
        private OnlineShop GetCheckShop(string proporparaname, IMethodCallMessage msg)
        {
            OnlineShop value = null;
            value = this.GetFromArgs(proporparaname, msg);
            if (value != null)
            {
                return value;
            }
            value = this.GetFromProperties(proporparaname);
            return value;
        }

        private OnlineShop GetFromProperties(string pName)
        {
            PropertyInfo pro = veriobj.GetType().GetProperty(pName);
            if (pro == null)
            {
                return null;
            }
            object value = pro.GetValue(veriobj, null);
            // A property that holds null or another type gives null, which makes Check throw.
            if (value != null && value is OnlineShop)
            {
                return value as OnlineShop;
            }
            return null;
        }

        private OnlineShop GetFromArgs(string paraName, IMethodCallMessage msg)
        {
            for (int i = 0; i < msg.ArgCount; i++)
            {
                if (string.Compare(msg.GetArgName(i), paraName, true) == 0)
                {
                    // A matching name with a null or non-OnlineShop argument is skipped, and the
                    // search goes on to later arguments and then to properties.
                    if (msg.Args[i] is OnlineShop)
                    {
                        return msg.Args[i] as OnlineShop;
                    }
                }
            }
            return null;
        }

        private string GetMethodKey(Type ownType, string methodName, object[] args)
        {
            string key = ownType.GUID.ToString() + methodName;
            if (args != null)
            {
                key += args.Length.ToString();
                for (int i = 0; i < args.Length; i++)
                {
                    key += args[i].GetType().GUID.ToString();
                }
            }
            return key;
        }

        /// <summary>
        /// args is the message's MethodSignature, the Type[] of parameter types; null is treated as
        /// a parameterless method. Public and non-public instance methods are searched.
        /// </summary>
        private MethodInfo GetMethods(Type ownType, string methodName, object args)
        {
            Type[] types = null;
            if (args != null)
            {
                types = args as Type[];
            }
            else
            {
                types = new Type[0];
            }
            return ownType.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
        }
    }
}
