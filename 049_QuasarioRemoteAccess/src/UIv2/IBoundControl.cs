/*
 * Exposes a control's InvokeRequired and BeginInvoke members, used for thread marshalling.
 */
using System;

namespace Quasario.RemoteAccess.UIv2
{
    public interface IBoundControl
    {
        bool InvokeRequired { get; }
        IAsyncResult BeginInvoke(Delegate method);
    }
}
