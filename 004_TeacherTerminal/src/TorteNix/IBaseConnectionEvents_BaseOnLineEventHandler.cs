/*
 * Delegate for a base's online event, which passes the base ID and its state.
 */
using System.Runtime.InteropServices;

namespace TorteNix
{
    [TypeIdentifier("86c88bbe-85ae-4f48-bf2e-9e1ff519eb0e", "TorteNix.IBaseConnectionEvents_BaseOnLineEventHandler")]
    public delegate void IBaseConnectionEvents_BaseOnLineEventHandler([In] int BaseID, [In] int BaseState);
}
