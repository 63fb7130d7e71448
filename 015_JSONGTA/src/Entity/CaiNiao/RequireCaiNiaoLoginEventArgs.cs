/*
 * Event data that hands login details to a handler, which reports its outcome through the settable
 * Result.
 */
using System;

namespace JSON.GTA.Entity.CaiNiao
{
    public class RequireCaiNiaoLoginEventArgs : EventArgs
    {
        public RequireCaiNiaoLoginEventArgs(CaiNiaoLogin caiNiao)
        {
            this.CaiNiaoInfo = caiNiao;
        }

        public CaiNiaoLogin CaiNiaoInfo { get; private set; }

        public bool Result { get; set; }
    }
}
