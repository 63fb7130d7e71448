/*
 * Runs an optional callback each time Dispose is called, which lets an action close a using block;
 * with no callback Dispose does nothing.
 */
using System;

namespace JSON.GTA.LogProviders
{
    internal class DisposableAction : IDisposable
    {
        private readonly Action _onDispose;

        public DisposableAction(Action onDispose = null)
        {
            this._onDispose = onDispose;
        }

        public void Dispose()
        {
            if (_onDispose != null)
            {
                _onDispose();
            }
        }
    }
}
