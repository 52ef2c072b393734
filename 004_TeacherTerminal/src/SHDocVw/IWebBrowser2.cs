using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SHDocVw {
  /// <summary>
  /// COM interop declaration. The Guid and DispIds must match the browser's type library or calls
  /// go to the wrong member.
  /// </summary>
  [Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
  [TypeIdentifier()]
  [ComImport()]
  [DefaultMember("Name")]
  public interface IWebBrowser2 : IWebBrowserApp {
    // Properties
    [DispId(0)]
    string Name {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }

    // Methods
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(502)]
    void ExecWB([In] OLECMDID cmdID, [In] OLECMDEXECOPT cmdexecopt, [Optional, MarshalAs(UnmanagedType.Struct)] [In] ref object pvaIn, [Optional, MarshalAs(UnmanagedType.Struct)] [In, Out] ref object pvaOut);
  }

  [Guid("0002DF05-0000-0000-C000-000000000046")]
  [TypeIdentifier()]
  [ComImport()]
  [DefaultMember("Name")]
  public interface IWebBrowserApp : IWebBrowser {
    // Properties
    [DispId(0)]
    string Name {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
  }

  // Completed here (stand-in, written from ExerciseWindow.WebBrowserZoom, the only caller):
  // IWebBrowser, OLECMDID and WebBrowser. Under Mono the browser has no COM object behind
  // ActiveXInstance, so the cast/ExecWB fails and the caller's catch blocks take over.

  /// <summary>
  /// Base of IWebBrowserApp. None of its members is called, so none is declared.
  /// </summary>
  public interface IWebBrowser {
  }

  /// <summary>
  /// The type ExerciseWindow casts WebBrowser.ActiveXInstance to before calling ExecWB. It shares
  /// IWebBrowser2's Guid, as a coclass's interface does.
  /// </summary>
  [Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
  [TypeIdentifier()]
  [ComImport()]
  public interface WebBrowser : IWebBrowser2 {
  }

  /// <summary>
  /// Only the command ExerciseWindow sends (optical zoom, 63). Passed to COM as a plain integer.
  /// </summary>
  [TypeIdentifier("eab22ac0-30c1-11cf-a7eb-0000c05bae0b", "SHDocVw.OLECMDID")]
  public enum OLECMDID {
    OLECMDID_OPTICAL_ZOOM = 63
  }

  /// <summary>
  /// The values are passed to COM as plain integers, so they must not be renumbered.
  /// </summary>
  [TypeIdentifier("eab22ac0-30c1-11cf-a7eb-0000c05bae0b", "SHDocVw.OLECMDEXECOPT")]
  public enum OLECMDEXECOPT {
    OLECMDEXECOPT_DODEFAULT = 0,
    OLECMDEXECOPT_PROMPTUSER = 1,
    OLECMDEXECOPT_DONTPROMPTUSER = 2,
    OLECMDEXECOPT_SHOWHELP = 3
  }
}
