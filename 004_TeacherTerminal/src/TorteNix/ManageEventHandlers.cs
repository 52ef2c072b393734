/*
 * Declares two COM event callback signatures; TypeIdentifier lets the runtime treat each as
 * equivalent to the identically named type from that GUID's type library.
 */
using System.Runtime.InteropServices;

namespace TorteNix
{
    /// <summary>
    /// Every argument is input-only, and the serial string is marshaled from a COM BSTR.
    /// </summary>
    [TypeIdentifier("86c88bbe-85ae-4f48-bf2e-9e1ff519eb0e", "TorteNix.IBaseManageEvents_MatchStatusEventHandler")]
    public delegate void IBaseManageEvents_MatchStatusEventHandler([In] int KeyID, [In] int HModel, [In] int HVer, [In] int SVer, [In, MarshalAs(UnmanagedType.BStr)] string HSerial);
    [TypeIdentifier("86c88bbe-85ae-4f48-bf2e-9e1ff519eb0e", "TorteNix.IKeypadManageEvents_KeyConfigEventHandler")]
    public delegate void IKeypadManageEvents_KeyConfigEventHandler([In] int KeyID, [In] int OffTime);
}
