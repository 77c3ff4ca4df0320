// Stand-in for the native headers of the host: MFC, ATL, the C runtime and Win32/GDI types that Module1 names.
// Handles and classes are opaque; the sizes and fields are those that Module1 and the stand-in read at x86 offsets.
// DllImportAttribute: Roslyn rejects DllImport("") and EntryPoint = "" on the real attribute; Module1's lookup finds
// this plain one first, so its import lines compile as they are, and the link step binds them to the stand-in.
using System;
using System.Runtime.InteropServices;

[AttributeUsage(AttributeTargets.Method)]
internal sealed class DllImportAttribute : Attribute
{
    public string EntryPoint;
    public bool SetLastError;
    public CallingConvention CallingConvention;

    public DllImportAttribute(string dllName)
    {
    }
}

internal struct HWND__ { }
internal struct HDC__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HRGN__ { }
internal struct HMENU__ { }
internal struct HBITMAP__ { }
internal struct HBRUSH__ { }
internal struct HPEN__ { }
internal struct HFONT__ { }
internal struct HMONITOR__ { }

internal struct tagRECT
{
    public int left, top, right, bottom;
}

internal struct CRect
{
    public int left, top, right, bottom;
}

internal struct tagPOINT
{
    public int x, y;
}

internal struct CPoint
{
    public int x, y;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct tagMONITORINFO { }

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct tagNMHDR { }

internal struct tagMSG { }
internal struct tagTRACKMOUSEEVENT { }
internal struct tagINITCOMMONCONTROLSEX { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _OVERLAPPED { }
internal struct _WIN32_FIND_DATAW { }
internal struct _STARTUPINFOW { }
internal struct _PROCESS_INFORMATION { }
internal struct _IP_ADAPTER_ADDRESSES_LH { }
internal struct _COLORMAP { }
internal struct _iobuf { }
internal struct _GUID { }
internal struct _EXCEPTION_POINTERS { }
internal struct WSAData { }

internal struct CObject { }
internal struct CArchive { }
internal struct CDumpContext { }
internal struct CRuntimeClass { }
internal struct CWnd { }
internal struct CDialog { }
internal struct CDialogEx { }
internal struct CDialogImpl { }
internal struct CWinApp { }
internal struct CDataExchange { }
internal struct CShellManager { }
internal struct COccManager { }
internal struct AFX_MODULE_STATE { }
internal struct CMenu { }
internal struct CGdiObject { }
internal struct CBrush { }
internal struct CDC { }
internal struct CListCtrl { }
internal struct CHeaderCtrl { }
internal struct CButton { }
internal struct CStatic { }
internal struct CComboBox { }
internal struct CStringArray { }

[StructLayout(LayoutKind.Sequential, Size = 84)]
internal struct CPaintDC { }

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct CClientDC { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CString { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CSimpleString { }

internal struct ed { }
internal struct ee { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct gcroot { }

[StructLayout(LayoutKind.Sequential, Size = 200)]
internal struct CwindowssestsnevaluationutilApp { }

[StructLayout(LayoutKind.Sequential, Size = 3160)]
internal struct CwindowssestsnevaluationutilDlg
{
    [StructLayout(LayoutKind.Sequential, Size = 152)]
    internal struct DerivedClassListCtrl { }
}

[StructLayout(LayoutKind.Sequential, Size = 208)]
internal struct CAboutDlg { }

internal unsafe struct AFX_MSGMAP
{
    public void* pfnGetBaseMap;
    public AFX_MSGMAP_ENTRY* lpEntries;
}

internal unsafe struct AFX_MSGMAP_ENTRY
{
    public uint nMessage, nCode, nID, nLastID;
    public nint nSig;
    public void* pfn;
}

internal enum AfxSig
{
    End, Void, IntDC, IntWndUIntUInt, IntUIntShortPoint, VoidUIntPoint, VoidUIntInt, VoidNotify, Icon
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct _bstr_t
{
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct Data_t { }
}

internal enum __scrt_native_startup_state
{
    uninitialized, initializing, initialized
}

namespace ATL
{
    internal struct CAtlComModule { }
    internal struct IAtlStringMgr { }

    [StructLayout(LayoutKind.Sequential, Size = 52)]
    internal struct CImage
    {
        [StructLayout(LayoutKind.Sequential, Size = 36)]
        internal struct CInitGDIPlus { }

        internal enum DIBOrientation
        {
            DIBOR_DEFAULT, DIBOR_BOTTOMUP, DIBOR_TOPDOWN
        }
    }
}
