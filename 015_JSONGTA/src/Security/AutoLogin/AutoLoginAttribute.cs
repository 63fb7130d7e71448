/*
 * Marks a method for AutoLoginSink to guard. mainCheck names the argument or property that
 * supplies the OnlineShop whose access token is checked before the call.
 */
using System;

namespace JSON.GTA.Security.AutoLogin
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class AutoLoginAttribute : Attribute
    {
        internal string[] AuthProsOrParas;
        internal string mainCheck;
        private bool isAuto = true;
        private bool isRedo = true;
        public AutoLoginAttribute(string mainCheck, params string[] propertyNameOrParameterNames)
        {
            this.mainCheck = mainCheck;
            AuthProsOrParas = propertyNameOrParameterNames;
        }

        /// <summary>
        /// With IsAuto false, the sink forwards the call with no token check and no retry.
        /// </summary>
        public bool IsAuto
        {
            get { return isAuto; }
            set { isAuto = value; }
        }

        /// <summary>
        /// With IsRedo false, an UnauthorizedException leads to clearing the shop's tokens even
        /// after a successful re-login, unless the shop has no Contrller.
        /// </summary>
        public bool IsRedo
        {
            get { return isRedo; }
            set { isRedo = value; }
        }
    }
}
