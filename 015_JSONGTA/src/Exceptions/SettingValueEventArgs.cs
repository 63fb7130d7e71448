/*
 * Event data that carries an input value of type S to handlers and lets them return a result of
 * type T through ReturnValue.
 */
using System;

namespace JSON.GTA.Exceptions
{
    public class SettingValueEventArgs<T, S> : EventArgs
    {
        public SettingValueEventArgs(S value)
        {
            this.SetValue = value;
        }

        public S SetValue { get; set; }

        public T ReturnValue { get; set; }
    }
}
