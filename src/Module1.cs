using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using ATL;
using CrtImplementationDetails;

internal partial class Module1
{
    /// <summary>
    /// These fields are FixedAddressValueType, so each keeps a fixed address that native code can
    /// hold.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress initializedVtables;

    [FixedAddressValueType]
    internal static int uninitialized;

    [FixedAddressValueType]
    internal static Progress initializedNative;

    [FixedAddressValueType]
    internal static int entered;

    [FixedAddressValueType]
    internal static Progress initializedPerProcess;

    [FixedAddressValueType]
    internal static bool isDefaultDomain;

    [FixedAddressValueType]
    internal static Progress initializedPerAppDomain;

    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    [FixedAddressValueType]
    internal unsafe static void* lockHandle;

    [FixedAddressValueType]
    internal static int lockRefCount;

    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Exit-list pointers are stored only in the encoded form these functions produce, and must be
    /// decoded before use.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* DecodePointer(void* _Ptr);

    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public unsafe static extern void* EncodePointer(void* _Ptr);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [STAThread]
    internal static extern uint _wWinMainCRTStartup();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CAtlComModule* ConstructAtlComModule(CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyAtlComModule(CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void TermAtlComModule(CAtlComModule* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyString(CString* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* ConstructString(CString* p0, CString* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* ConstructString(CString* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void free(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* LocalFree(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DeleteDC(HDC__* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void GdiplusShutdown(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DeleteArray(void* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyDialogImpl(CDialogImpl* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyDialog(CDialog* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyStringArray(CStringArray* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyListCtrl(CListCtrl* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DeleteObject(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyComboBox(CComboBox* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyButton(CButton* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyStatic(CStatic* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DeleteGdiObject(CGdiObject* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxDetectRethrow(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AfxMessageBox(char* p0, uint p1, uint p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* GetStringPointer(CSimpleString* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DoModal(CDialog* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void SetRegistryKey(CWinApp* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CRuntimeClass* GetVisualManagerClass();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void SetDefaultVisualManager(CRuntimeClass* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CShellManager* ConstructShellManager(CShellManager* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* @new(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void AfxEnableControlContainer(COccManager* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxMessageBox(uint p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AfxSocketInit(WSAData* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InitInstanceBase(CWinApp* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InitCommonControlsEx(tagINITCOMMONCONTROLSEX* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyWinApp(CWinApp* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CWinApp* ConstructWinApp(CWinApp* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* Mid(CString* p0, CString* p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int RemoveChar(CString* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int Find(CString* p0, char* p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int Find(CString* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int Replace(CString* p0, [MarshalAs(UnmanagedType.U2)] char p1, [MarshalAs(UnmanagedType.U2)] char p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int Insert(CString* p0, int p1, char* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DeleteChars(CString* p0, int p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* Append(CString* p0, sbyte p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* Append(CString* p0, sbyte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* ConstructString(CString* p0, byte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* GetBuffer(CSimpleString* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U2)]
    internal unsafe static extern char GetAt(CSimpleString* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyConverter(ed* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ed* ConstructConverter(ed* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern sbyte* GetConvertedString(ee* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* ConstructString(CString* p0, sbyte* p1, IAtlStringMgr* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CreateDialogWindow(CDialog* p0, char* p1, CWnd* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint SetFilePointer(void* p0, int p1, int* p2, uint p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint WaitForSingleObject(void* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* _wcsdup(char* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetExitCodeThread(void* p0, uint* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CreatePipe(void** p0, void** p1, _SECURITY_ATTRIBUTES* p2, uint p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetExitCodeProcess(void* p0, uint* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int PeekNamedPipe(void* p0, void* p1, uint p2, uint* p3, uint* p4, uint* p5);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int TerminateProcess(void* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DeleteFileW(char* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void SetAtGrow(CStringArray* p0, int p1, char* p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* ConvertStringToBstr(sbyte* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* SysAllocString(char* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint SysStringLen(char* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void SysFreeString(char* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DeleteArray(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* ConstructString(CString* p0, IAtlStringMgr* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern IAtlStringMgr* GetStringManager(CString* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void Concatenate(CSimpleString* p0, char* p1, int p2, char* p3, int p4);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetMonitorInfoW(HMONITOR__* p0, tagMONITORINFO* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HMONITOR__* MonitorFromWindow(HWND__* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetItemState(CListCtrl* p0, int p1, uint p2, uint p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint GetAdaptersAddresses(uint p0, uint p1, void* p2, _IP_ADAPTER_ADDRESSES_LH* p3, uint* p4);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* malloc(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* ConstructString(CString* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CreateProcessW(char* p0, char* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, int p4, uint p5, void* p6, char* p7, _STARTUPINFOW* p8, _PROCESS_INFORMATION* p9);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetEnvironmentVariableW(char* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern short GetKeyState(int p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* GetStdHandle(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint ResumeThread(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* GetCurrentProcess();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DuplicateHandle(void* p0, void* p1, void* p2, void** p3, uint p4, int p5, uint p6);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int fclose(_iobuf* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern sbyte* fgets(sbyte* p0, int p1, _iobuf* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InsertItem(CListCtrl* p0, uint p1, int p2, char* p3, uint p4, uint p5, int p6, int p7);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int isspace(int p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* Append(CString* p0, CSimpleString* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetItemText(CListCtrl* p0, int p1, int p2, char* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CWnd* GetParentWindow(CWnd* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ScreenToClient(CWnd* p0, tagRECT* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetSubItemRect(CListCtrl* p0, int p1, int p2, int p3, CRect* p4);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int FindClose(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int FindNextFileW(void* p0, _WIN32_FIND_DATAW* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int ParseInt(char* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* Assign(CString* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* FindFirstFileW(char* p0, _WIN32_FIND_DATAW* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int TrackMouseEvent(tagTRACKMOUSEEVENT* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CloseHandle(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int Compare(CString* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint K32GetModuleBaseNameA(void* p0, HINSTANCE__* p1, sbyte* p2, uint p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* OpenProcess(uint p0, int p1, uint p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int K32EnumProcesses(uint* p0, uint p1, uint* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint GetStyle(CWnd* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CHeaderCtrl* GetHeaderCtrl(CListCtrl* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ClientToScreen(CWnd* p0, tagRECT* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetWindowRgn(HWND__* p0, HRGN__* p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CombineRgn(HRGN__* p0, HRGN__* p1, HRGN__* p2, int p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HRGN__* CreateRectRgn(int p0, int p1, int p2, int p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* DetachGdiObject(CGdiObject* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HFONT__* CreateFontW(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, char* p13);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* GetItemText(CListCtrl* p0, CString* p1, int p2, int p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseBuffer(CSimpleString* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int ShowWnd(CWnd* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int EnableWnd(CWnd* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InsertColumn(CListCtrl* p0, int p1, char* p2, int p3, int p4, int p5);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetRect(tagRECT* p0, int p1, int p2, int p3, int p4);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* LoadImageW(HINSTANCE__* p0, char* p1, uint p2, int p3, int p4, uint p5);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetObjectW(void* p0, int p1, void* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void SetAtGrow(CStringArray* p0, int p1, CString* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HBITMAP__* CreateMappedBitmap(HINSTANCE__* p0, int p1, uint p2, _COLORMAP* p3, int p4);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HICON__* SetCursor(HICON__* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetDlgCtrlID(CWnd* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int LineTo(HDC__* p0, int p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int MoveToEx(HDC__* p0, int p1, int p2, tagPOINT* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double round(double p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HPEN__* CreatePen(int p0, int p1, uint p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int PreTranslateMessageBase(CDialogEx* p0, tagMSG* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* ConstructString(CString* p0, sbyte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void SetText(CWnd* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* Assign(CString* p0, sbyte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int StretchBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, int p8, int p9, uint p10);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetStretchBltMode(HDC__* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DrawTextW(HDC__* p0, char* p1, int p2, tagRECT* p3, uint p4);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint SetTextColor(HDC__* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetBkMode(HDC__* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* SelectObject(HDC__* p0, void* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HDC__* CreateCompatibleDC(HDC__* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CloseDialog(CDialog* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DrawIcon(HDC__* p0, int p1, int p2, HICON__* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetClientRect(HWND__* p0, tagRECT* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetSystemMetrics(int p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyPaintDC(CPaintDC* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CPaintDC* ConstructPaintDC(CPaintDC* p0, CWnd* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int IsIconic(HWND__* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyClientDC(CClientDC* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CClientDC* ConstructClientDC(CClientDC* p0, CWnd* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CallDefault(CWnd* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int ShowMessageBox(CWnd* p0, char* p1, char* p2, uint p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void Empty(CSimpleString* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CString* Assign(CString* p0, CString* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void MoveWnd(CWnd* p0, int p1, int p2, int p3, int p4, int p5);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetWindowRect(HWND__* p0, tagRECT* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CWnd* WindowFromHandle(HWND__* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HWND__* GetDesktopWindow();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AppendMenuW(HMENU__* p0, uint p1, uint p2, char* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetLength(CSimpleString* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool IsEmpty(CSimpleString* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int* _errno();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* GetBuffer(CSimpleString* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int LoadStringResource(CString* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CMenu* MenuFromHandle(HMENU__* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HMENU__* GetSystemMenu(HWND__* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int OnInitDialogBase(CDialog* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern AFX_MODULE_STATE* AfxGetModuleState();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HICON__* LoadIconW(HINSTANCE__* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HINSTANCE__* AfxFindResourceHandle(char* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CStringArray* ConstructStringArray(CStringArray* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CopyRect(tagRECT* p0, tagRECT* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AttachGdiObject(CGdiObject* p0, void* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HBRUSH__* CreateSolidBrush(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CWnd* SetFocusWnd(CWnd* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void UpdateWnd(CWnd* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int EnableWindow(HWND__* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CDialogEx* ConstructDialogEx(CDialogEx* p0, uint p1, CWnd* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CSimpleString* ConstructSimpleString(CSimpleString* p0, IAtlStringMgr* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern IAtlStringMgr* AfxGetStringManager();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroySimpleString(CSimpleString* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* _getFiberPtrId();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool _Init_thread_wait(uint p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// Zeroes the four ints at offsets 0, 4, 8 and 12.
    /// </summary>
    internal unsafe static CRect* ConstructRect(CRect* p)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = 0;
        *(int*)((byte*)p + 12) = 0;
        return p;
    }

    internal unsafe static void DestroyObject(CObject* p)
    {
    }

    internal unsafe static void SerializeObject(CObject* p, CArchive* ar)
    {
    }

    internal unsafe static void DeleteObjectMemory(void* p)
    {
        delete(p);
    }

    internal unsafe static void AssertValidObject(CObject* p)
    {
    }

    internal unsafe static void DumpObject(CObject* p, CDumpContext* dc)
    {
    }

    internal unsafe static void RegisterCleanup()
    {
        _atexit_m(&DestroyTheApp);
    }

    /// <summary>
    /// Layout: GDI+ token at offset 0, critical section at 4, instance count at 28, error code at
    /// 32. All three values start at zero.
    /// </summary>
    internal unsafe static CImage.CInitGDIPlus* ConstructInitGdiPlus(CImage.CInitGDIPlus* p)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + 28) = 0;
        *(int*)((byte*)p + 32) = 0;
        // A failed critical-section setup is recorded rather than thrown. The object is still
        // returned and callers must check offset 32.
        if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)((byte*)p + 4), 0u, 0u) == 0)
        {
            // Positive Win32 codes are turned into HRESULTs. For example, error 5 becomes
            // 0x80070005. Zero or negative values are stored as they are.
            uint error = GetLastError();
            *(int*)((byte*)p + 32) = (((int)error <= 0) ? ((int)error) : ((int)((error & 0xFFFF) | 0x80070000u)));
        }
        return p;
    }

    /// <summary>
    /// A token of 0 means GDI+ is not running. The token is zeroed afterwards, so a repeated call
    /// never shuts down twice.
    /// </summary>
    internal unsafe static void ReleaseGdiPlus(CImage.CInitGDIPlus* p)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)p + 4);
        EnterCriticalSection(section);
        uint token = (uint)(*(int*)p);
        if (token != 0)
        {
            GdiplusShutdown(token);
        }
        *(int*)p = 0;
        LeaveCriticalSection(section);
    }

    internal unsafe static AFX_MSGMAP* GetAppMessageMap(CwindowssestsnevaluationutilApp* p)
    {
        return GetThisAppMessageMap();
    }

    internal unsafe static void DestroyApp(CwindowssestsnevaluationutilApp* p)
    {
        DestroyWinApp((CWinApp*)p);
    }

    internal unsafe static uint GetRecoveryPingInterval(CWinApp* p)
    {
        return 5000u;
    }

    internal unsafe static void* GetRecoveryParameter(CWinApp* p)
    {
        return null;
    }

    internal unsafe static uint GetRestartFlags(CWinApp* p)
    {
        return 0u;
    }

    /// <summary>
    /// These Supports* methods test single bits of the field at offset 172. They return the masked
    /// bit value, such as 8 or 0x20, not 1, so callers must test for nonzero.
    /// </summary>
    internal unsafe static int SupportsRestoreAutosavedFiles(CWinApp* p)
    {
        return *(int*)((byte*)p + 172) & 0x20;
    }

    internal unsafe static int SupportsReopenPreviousFiles(CWinApp* p)
    {
        return *(int*)((byte*)p + 172) & 0x10;
    }

    internal unsafe static int SupportsAutosaveAtInterval(CWinApp* p)
    {
        return *(int*)((byte*)p + 172) & 8;
    }

    internal unsafe static int SupportsAutosaveAtRestart(CWinApp* p)
    {
        return *(int*)((byte*)p + 172) & 4;
    }

    internal unsafe static int SupportsApplicationRecovery(CWinApp* p)
    {
        return *(int*)((byte*)p + 172) & 2;
    }

    internal unsafe static int SupportsRestart(CWinApp* p)
    {
        return *(int*)((byte*)p + 172) & 1;
    }

    /// <summary>
    /// Hands the bitmap to the caller and resets the image fields. Offsets 32 and 36 go to -1
    /// rather than 0. The caller then owns the returned HBITMAP and must delete it.
    /// </summary>
    internal unsafe static HBITMAP__* DetachImage(CImage* p)
    {
        HBITMAP__* result = *(HBITMAP__**)((byte*)p + 4);
        *(int*)((byte*)p + 4) = 0;
        *(int*)((byte*)p + 8) = 0;
        *(int*)((byte*)p + 12) = 0;
        *(int*)((byte*)p + 16) = 0;
        *(int*)((byte*)p + 24) = 0;
        *(int*)((byte*)p + 20) = 0;
        *(int*)((byte*)p + 32) = -1;
        *(int*)((byte*)p + 36) = -1;
        *((byte*)p + 29) = 0;
        *((byte*)p + 28) = 0;
        return result;
    }

    /// <summary>
    /// The last user to release shuts GDI+ down. Every decrement must match an earlier increment of
    /// the count at offset 28.
    /// </summary>
    internal unsafe static void DecreaseGdiPlusCount(CImage.CInitGDIPlus* p)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)p + 4);
        EnterCriticalSection(section);
        int* instanceCount = (int*)((byte*)p + 28);
        *instanceCount = *instanceCount - 1;
        if (*instanceCount == 0)
        {
            // ReleaseGdiPlus enters the same critical section again. Windows critical sections are
            // reentrant for the owning thread, so this does not block.
            ReleaseGdiPlus(p);
        }
        LeaveCriticalSection(section);
    }

    internal unsafe static void DestroyAboutDlg(CAboutDlg* p)
    {
        DestroyDialogEx((CDialogEx*)p);
    }

    internal unsafe static void AboutDoDataExchange(CAboutDlg* p, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* GetListCtrlMessageMap(CwindowssestsnevaluationutilDlg.DerivedClassListCtrl* p)
    {
        return GetThisListCtrlMessageMap();
    }

    /// <summary>
    /// Custom-draw handler. For two draw stages it paints the item area with the brush at offset
    /// 128 and writes white (0xFFFFFF) into two colour fields of the notification. The result is
    /// set to 48 for every stage.
    /// </summary>
    internal unsafe static void OnListCustomDraw(CwindowssestsnevaluationutilDlg.DerivedClassListCtrl* p, tagNMHDR* pNMHDR, int* pResult)
    {
        uint drawStage = (uint)(*(int*)((byte*)pNMHDR + 12));
        if (drawStage == 65537 || drawStage == 131072)
        {
            // The rectangle copied from the notification is cached in the control at offset 136.
            tagRECT* itemRect = (tagRECT*)((byte*)p + 136);
            CopyRect(itemRect, (tagRECT*)((byte*)pNMHDR + 20));
            // The fill extends 50 pixels below the item rectangle. For example, a bottom of 100 is
            // painted down to 150.
            int* bottom = (int*)((byte*)itemRect + 12);
            *bottom = *bottom + 50;
            CBrush* brush = (CBrush*)((byte*)p + 128);
            FillRect(*(HDC__**)((byte*)pNMHDR + 16), itemRect, (brush == null) ? null : *(HBRUSH__**)((byte*)brush + 4));
            *(int*)((byte*)pNMHDR + 52) = 16777215;
            *(int*)((byte*)pNMHDR + 64) = 16777215;
        }
        *pResult = 48;
    }

    /// <summary>
    /// Binds dialog control ids to member control objects placed 128 bytes apart. Each offset must
    /// match the member layout, or DDX_Control attaches the wrong object.
    /// </summary>
    internal unsafe static void DoDataExchange(CwindowssestsnevaluationutilDlg* p, CDataExchange* pDX)
    {
        byte* dialog = (byte*)p;
        DDX_Control(pDX, 1000, (CWnd*)(dialog + 1128));
        DDX_Control(pDX, 1001, (CWnd*)(dialog + 1256));
        DDX_Control(pDX, 1002, (CWnd*)(dialog + 392));
        DDX_Control(pDX, 1003, (CWnd*)(dialog + 520));
        DDX_Control(pDX, 1016, (CWnd*)(dialog + 648));
        DDX_Control(pDX, 1015, (CWnd*)(dialog + 776));
        DDX_Control(pDX, 1018, (CWnd*)(dialog + 904));
        DDX_Control(pDX, 1004, (CWnd*)(dialog + 1728));
        DDX_Control(pDX, 1005, (CWnd*)(dialog + 1856));
        DDX_Control(pDX, 1006, (CWnd*)(dialog + 1984));
        DDX_Control(pDX, 1007, (CWnd*)(dialog + 2112));
        DDX_Control(pDX, 1008, (CWnd*)(dialog + 2240));
        DDX_Control(pDX, 1009, (CWnd*)(dialog + 2368));
        DDX_Control(pDX, 1010, (CWnd*)(dialog + 2496));
        DDX_Control(pDX, 1011, (CWnd*)(dialog + 2624));
        DDX_Control(pDX, 1012, (CWnd*)(dialog + 2752));
        DDX_Control(pDX, 1013, (CWnd*)(dialog + 2880));
        DDX_Control(pDX, 1014, (CWnd*)(dialog + 3008));
    }

    internal unsafe static AFX_MSGMAP* GetDialogMessageMap(CwindowssestsnevaluationutilDlg* p)
    {
        return GetThisDialogMessageMap();
    }

    internal unsafe static int OnEraseBackground(CwindowssestsnevaluationutilDlg* p, CDC* pDC)
    {
        return 0;
    }

    /// <summary>
    /// Draws an X inside the button rectangle at offset 1472. Pen width and inset scale with
    /// dlgScaleFactor_g. At scale 1.5, width is round(4.5) = 5 and inset is 9.
    /// </summary>
    internal unsafe static void DrawCloseButton(CwindowssestsnevaluationutilDlg* p, HDC__* hdcMemDC)
    {
        HPEN__* pen = CreatePen(0, (int)round(dlgScaleFactor_g * 3.0), 16777215u);
        byte* dialog = (byte*)p;
        int* buttonRect = (int*)(dialog + 1472);
        // The hover background at offset 324 is filled only while the flag at offset 213 is set.
        if (*(dialog + 213) != 0)
        {
            CBrush* hoverBrush = (CBrush*)(dialog + 324);
            FillRect(hdcMemDC, (tagRECT*)buttonRect, (hoverBrush == null) ? null : *(HBRUSH__**)((byte*)hoverBrush + 4));
        }
        // The old pen is saved so it can be selected back before the new pen is deleted. A GDI pen
        // must not be deleted while selected into a DC.
        void* oldPen = SelectObject(hdcMemDC, pen);
        int inset = (int)round(dlgScaleFactor_g * 6.0);
        MoveToEx(hdcMemDC, buttonRect[0] + inset, buttonRect[1] + inset, null);
        LineTo(hdcMemDC, buttonRect[2] - inset, buttonRect[3] - inset);
        MoveToEx(hdcMemDC, buttonRect[0] + inset, buttonRect[3] - inset, null);
        LineTo(hdcMemDC, buttonRect[2] - inset, buttonRect[1] + inset);
        SelectObject(hdcMemDC, oldPen);
        DeleteObject(pen);
    }

    /// <summary>
    /// Draws the second title button at offset 1488. When the flag at offset 246 is set, it draws a
    /// grey (RGB 100,100,100) square outline on the active brush. Otherwise it draws a white line
    /// along the bottom inset.
    /// </summary>
    internal unsafe static void DrawMinimizeButton(CwindowssestsnevaluationutilDlg* p, HDC__* hdcMemDC)
    {
        byte* dialog = (byte*)p;
        int* buttonRect = (int*)(dialog + 1488);
        int inset = (int)round(dlgScaleFactor_g * 6.0);
        HPEN__* pen;
        void* oldPen;
        // The hover fill is skipped when the flag at offset 246 is set, because that branch paints
        // its own background.
        if (*(dialog + 214) != 0 && *(dialog + 246) == 0)
        {
            CBrush* hoverBrush = (CBrush*)(dialog + 332);
            FillRect(hdcMemDC, (tagRECT*)buttonRect, (hoverBrush == null) ? null : *(HBRUSH__**)((byte*)hoverBrush + 4));
        }
        if (*(dialog + 246) != 0)
        {
            pen = CreatePen(0, (int)round(dlgScaleFactor_g * 3.0), 6579300u);
            oldPen = SelectObject(hdcMemDC, pen);
            CBrush* activeBrush = (CBrush*)(dialog + 348);
            FillRect(hdcMemDC, (tagRECT*)buttonRect, (activeBrush == null) ? null : *(HBRUSH__**)((byte*)activeBrush + 4));
            MoveToEx(hdcMemDC, buttonRect[0] + inset, buttonRect[1] + inset, null);
            LineTo(hdcMemDC, buttonRect[2] - inset, buttonRect[1] + inset);
            LineTo(hdcMemDC, buttonRect[2] - inset, buttonRect[3] - inset);
            LineTo(hdcMemDC, buttonRect[0] + inset, buttonRect[3] - inset);
            LineTo(hdcMemDC, buttonRect[0] + inset, buttonRect[1] + inset);
        }
        else
        {
            pen = CreatePen(0, (int)round(dlgScaleFactor_g * 3.0), 16777215u);
            oldPen = SelectObject(hdcMemDC, pen);
            MoveToEx(hdcMemDC, buttonRect[0] + inset, buttonRect[3] - inset, null);
            LineTo(hdcMemDC, buttonRect[2] - inset, buttonRect[3] - inset);
        }
        // Both branches select a new pen, so the restore and delete here apply to whichever pen
        // was created.
        SelectObject(hdcMemDC, oldPen);
        DeleteObject(pen);
    }

    internal unsafe static HICON__* GetIcon(CwindowssestsnevaluationutilDlg* p)
    {
        return *(HICON__**)((byte*)p + 208);
    }

    /// <summary>
    /// Shows a predefined system cursor, passed as an integer resource, over the listed controls or
    /// while any hover flag is set. Everything else gets default handling.
    /// </summary>
    internal unsafe static int OnSetCursor(CwindowssestsnevaluationutilDlg* p, CWnd* pWnd, uint nHitTest, uint message)
    {
        int controlId = GetDlgCtrlID(pWnd);
        byte* dialog = (byte*)p;
        // Unless the flag at offset 246 is set, the control id is posted to the dialog's own
        // window, so handling happens later on the message queue.
        if (*(dialog + 246) == 0)
        {
            PostMessageW(*(HWND__**)(dialog + 32), 1281u, 0u, controlId);
        }
        switch (controlId)
        {
        // Ids 1014, 1015 and 1018 are not in this list and fall to the default branch.
        case 1016:
        case 1002:
        case 1003:
        case 1000:
        case 1001:
        case 1004:
        case 1005:
        case 1006:
        case 1007:
        case 1008:
        case 1009:
        case 1010:
        case 1011:
        case 1012:
        case 1013:
            SetCursor(LoadCursorW(null, (char*)32649));
            return 1;
        default:
            // Default handling is used only when the flags at offsets 213, 214 and 215 are all
            // clear.
            if (*(dialog + 213) == 0 && *(dialog + 214) == 0 && *(dialog + 215) == 0)
            {
                return CallDefault((CWnd*)p);
            }
            SetCursor(LoadCursorW(null, (char*)32649));
            return 1;
        }
    }

    /// <summary>
    /// Zoom works only while the flag at offset 246 is set. Only wheel deltas of exactly +120 or
    /// -120 change the scale, so other delta values are ignored.
    /// </summary>
    internal unsafe static int OnMouseWheel(CwindowssestsnevaluationutilDlg* p, uint nFlags, short zDelta, CPoint pt)
    {
        if (*((byte*)p + 246) != 0)
        {
            if (zDelta == 120)
            {
                // Each notch changes the scale by 0.025. For example, 1.0 becomes 1.025 and is
                // clamped at dlgMaxScaleFactor_g.
                dlgScaleFactor_g = dlgScaleFactor_g + 0.025;
                if (dlgScaleFactor_g > dlgMaxScaleFactor_g)
                {
                    dlgScaleFactor_g = dlgMaxScaleFactor_g;
                }
            }
            else if (zDelta == -120)
            {
                dlgScaleFactor_g = dlgScaleFactor_g - 0.025;
                // The scale never goes below 1.0.
                if (dlgScaleFactor_g < 1.0)
                {
                    dlgScaleFactor_g = 1.0;
                }
            }
            LayoutDialog(p);
        }
        // Default handling runs whether or not the scale changed.
        return CallDefault((CWnd*)p);
    }

    /// <summary>
    /// The maximum scale is recomputed before layout, so LayoutDialog clamps against the current
    /// value.
    /// </summary>
    internal unsafe static void RefreshLayout(CwindowssestsnevaluationutilDlg* p)
    {
        UpdateMaxScaleFactor(p);
        LayoutDialog(p);
    }

    /// <summary>
    /// The flag at offset 246 selects the direction. When sg is set, only the flags sd, sc and se
    /// are changed and the view is not switched here.
    /// </summary>
    internal unsafe static void OnToggleView(CwindowssestsnevaluationutilDlg* p)
    {
        if (*((byte*)p + 246) == 0)
        {
            if (!sg)
            {
                EnterCompactView(p);
                se = false;
            }
            else
            {
                sd = true;
            }
        }
        else if (sg)
        {
            sd = true;
            sc = true;
            se = true;
        }
        else
        {
            // se and sc are set before leaving the compact view and laying out again.
            se = true;
            sc = true;
            LeaveCompactView(p);
            LayoutAndUpdate(p);
        }
    }

    internal unsafe static void OnIgnoredCommand(CwindowssestsnevaluationutilDlg* p)
    {
    }

    internal unsafe static void OnIgnoredNotify(CwindowssestsnevaluationutilDlg* p, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
    }

    internal unsafe static void OnButton0(CwindowssestsnevaluationutilDlg* p)
    {
        SelectButton(p, 0);
    }

    internal unsafe static void OnButton1(CwindowssestsnevaluationutilDlg* p)
    {
        SelectButton(p, 1);
    }

    internal unsafe static void OnButton2(CwindowssestsnevaluationutilDlg* p)
    {
        SelectButton(p, 2);
    }

    internal unsafe static void OnButton3(CwindowssestsnevaluationutilDlg* p)
    {
        SelectButton(p, 3);
    }

    internal unsafe static void OnButton4(CwindowssestsnevaluationutilDlg* p)
    {
        SelectButton(p, 4);
    }

    internal unsafe static void OnButton5(CwindowssestsnevaluationutilDlg* p)
    {
        SelectButton(p, 5);
    }

    internal unsafe static void OnButton6(CwindowssestsnevaluationutilDlg* p)
    {
        SelectButton(p, 6);
    }

    internal unsafe static void OnButton7(CwindowssestsnevaluationutilDlg* p)
    {
        SelectButton(p, 7);
    }

    internal unsafe static void OnButton8(CwindowssestsnevaluationutilDlg* p)
    {
        SelectButton(p, 8);
    }

    internal unsafe static void OnButton9(CwindowssestsnevaluationutilDlg* p)
    {
        SelectButton(p, 9);
    }

    /// <summary>
    /// The template id becomes an integer resource pointer, and ids above 65535 are truncated.
    /// </summary>
    internal unsafe static int CreateDialogWindow(CDialog* p, uint nIDTemplate, CWnd* pParentWnd)
    {
        return CreateDialogWindow(p, (char*)(ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// Frees the wide string with SysFreeString and the narrow copy with delete[], then zeroes each
    /// pointer. A second call then does nothing.
    /// </summary>
    internal unsafe static void FreeBstrData(_bstr_t.Data_t* p)
    {
        char* wideString = *(char**)p;
        if (wideString != null)
        {
            SysFreeString(wideString);
            *(int*)p = 0;
        }
        void* narrowString = *(void**)((byte*)p + 4);
        if (narrowString != null)
        {
            DeleteArray(narrowString);
            *(int*)((byte*)p + 4) = 0;
        }
    }

    /// <summary>
    /// The data pointer is cleared after release, so this object never releases the same data
    /// twice.
    /// </summary>
    internal unsafe static void ReleaseBstr(_bstr_t* p)
    {
        _bstr_t.Data_t* data = *(_bstr_t.Data_t**)p;
        if (data != null)
        {
            ReleaseBstrData(data);
            *(int*)p = 0;
        }
    }

    /// <summary>
    /// Swaps edges so that left &lt;= right and top &lt;= bottom. For example, (10,0,2,5) becomes
    /// (2,0,10,5).
    /// </summary>
    internal unsafe static void NormalizeRect(CRect* p)
    {
        int left = *(int*)p;
        int right = *(int*)((byte*)p + 8);
        if (left > right)
        {
            *(int*)p = right;
            *(int*)((byte*)p + 8) = left;
        }
        int top = *(int*)((byte*)p + 4);
        int bottom = *(int*)((byte*)p + 12);
        if (top > bottom)
        {
            *(int*)((byte*)p + 4) = bottom;
            *(int*)((byte*)p + 12) = top;
        }
    }

    /// <summary>
    /// The index is checked against the count at offset 8. Elements are 4 bytes apart starting at
    /// the pointer stored at offset 4.
    /// </summary>
    internal unsafe static CString* ElementAt(CStringArray* p, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)p + 8))
        {
            return (CString*)(*(byte**)((byte*)p + 4) + nIndex * 4);
        }
        // AfxThrowInvalidArgException throws, so the null return below is not expected to be
        // reached.
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// The resource id is passed as an integer resource pointer, so only the low 16 bits are used.
    /// A failed load stores null before UpdateBitmapInfo runs.
    /// </summary>
    internal unsafe static void LoadImageResource(CImage* p, HINSTANCE__* hInstance, uint nIDResource)
    {
        *(void**)((byte*)p + 4) = LoadImageW(hInstance, (char*)(ushort)nIDResource, 0u, 0, 0, 8192u);
        UpdateBitmapInfo(p, CImage.DIBOrientation.DIBOR_DEFAULT);
    }

    /// <summary>
    /// Reference-counted DC access. The count is at offset 44, the DC at 40, and the previously
    /// selected object at 48. Every call must be matched by ReleaseImageDC.
    /// </summary>
    internal unsafe static HDC__* GetImageDC(CImage* p)
    {
        int* dcRefCount = (int*)((byte*)p + 44);
        *dcRefCount = *dcRefCount + 1;
        // The bitmap is selected into a cached DC only on the first acquire. Nested calls reuse
        // the same DC.
        if (*(int*)((byte*)p + 40) == 0)
        {
            HDC__* hdc = GetCachedDC(GetImageDCCache());
            *(HDC__**)((byte*)p + 40) = hdc;
            *(void**)((byte*)p + 48) = SelectObject(hdc, *(void**)((byte*)p + 4));
        }
        return *(HDC__**)((byte*)p + 40);
    }

    /// <summary>
    /// On the last release the original object is selected back before the DC goes back to the
    /// cache, so the cache never keeps this bitmap selected.
    /// </summary>
    internal unsafe static void ReleaseImageDC(CImage* p)
    {
        int* dcRefCount = (int*)((byte*)p + 44);
        *dcRefCount = *dcRefCount - 1;
        if (*dcRefCount == 0)
        {
            SelectObject(*(HDC__**)((byte*)p + 40), *(void**)((byte*)p + 48));
            ReleaseCachedDC(GetImageDCCache(), *(HDC__**)((byte*)p + 40));
            *(int*)((byte*)p + 40) = 0;
        }
    }

    /// <summary>
    /// Sizes come from the rectangles as right minus left and bottom minus top. For example, a
    /// destination of (10,20,110,70) is drawn at 10,20 with size 100x50.
    /// </summary>
    internal unsafe static int StretchImage(CImage* p, HDC__* hDestDC, tagRECT* rectDest, tagRECT* rectSrc, uint dwROP)
    {
        int srcTop = *(int*)((byte*)rectSrc + 4);
        int srcHeight = *(int*)((byte*)rectSrc + 12) - srcTop;
        int srcLeft = *(int*)rectSrc;
        int srcWidth = *(int*)((byte*)rectSrc + 8) - srcLeft;
        int destTop = *(int*)((byte*)rectDest + 4);
        int destHeight = *(int*)((byte*)rectDest + 12) - destTop;
        int destLeft = *(int*)rectDest;
        int destWidth = *(int*)((byte*)rectDest + 8) - destLeft;
        int result;
        // A null destination returns 0 without acquiring the image DC.
        if (hDestDC == null)
        {
            result = 0;
        }
        else
        {
            GetImageDC(p);
            result = StretchBlt(hDestDC, destLeft, destTop, destWidth, destHeight, *(HDC__**)((byte*)p + 40), srcLeft, srcTop, srcWidth, srcHeight, dwROP);
            ReleaseImageDC(p);
        }
        return result;
    }

    internal unsafe static void DisableControl(CWnd* p)
    {
        EnableWindow(*(HWND__**)((byte*)p + 32), 0);
    }

    internal unsafe static void EnableControl(CWnd* p)
    {
        EnableWindow(*(HWND__**)((byte*)p + 32), 1);
    }

    internal unsafe static void WndDoDataExchange(CWnd* p, CDataExchange* pDX)
    {
    }

    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Reads the 4-, 2- and 2-byte fields followed by 8 single bytes in native byte order.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Guid ToGuid(_GUID* guid)
    {
        return new Guid((uint)(*(int*)guid), *(ushort*)((byte*)guid + 4), *(ushort*)((byte*)guid + 6), *((byte*)guid + 8), *((byte*)guid + 9), *((byte*)guid + 10), *((byte*)guid + 11), *((byte*)guid + 12), *((byte*)guid + 13), *((byte*)guid + 14), *((byte*)guid + 15));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1;
    }

    [SecuritySafeCritical]
    internal unsafe static int DoNothing(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Returns true while per-process initializers are still pending, or while native initializers
    /// exist and native startup has not begun.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupReady()
    {
        return (HasPerProcessInitializers() && !perProcessInitialized) || (HasNativeInitializers() && !nativeInitialized && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeInitialized()
    {
        return nativeInitializedInDomain;
    }

    internal static void ResetEntered()
    {
        entered = 0;
    }

    internal static void ResetUninitialized()
    {
        uninitialized = 0;
    }

    internal static void ResetDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void ResetPerAppDomainProgress()
    {
        initializedPerAppDomain = Progress.NotStarted;
    }

    internal static void ResetPerProcessProgress()
    {
        initializedPerProcess = Progress.NotStarted;
    }

    internal static void ResetVtablesProgress()
    {
        initializedVtables = Progress.NotStarted;
    }

    internal static void ResetNativeProgress()
    {
        initializedNative = Progress.NotStarted;
    }

    [SecuritySafeCritical]
    internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* p)
    {
        SetErrorMessage((gcroot*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeNativeAndPerProcess();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void InitializeUninitializer(LanguageSupport* p)
    {
        SetErrorMessage((gcroot*)p, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(DomainUnload);
    }

    [SecurityCritical]
    internal static void UninitializeAppDomain()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the process exit callbacks and clears the init flags, so a later start sees an
    /// uninitialized state.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int UninitializeDefaultDomain(void* cookie)
    {
        _exit_callback();
        perProcessInitialized = false;
        // The CRT is shut down with _cexit only when this module was the one that started native
        // initialization.
        if (nativeInitializedFromModule)
        {
            _cexit();
            // The startup state is reset after _cexit so the native side can be started again.
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            nativeInitializedFromModule = false;
        }
        nativeInitialized = false;
        return 0;
    }

    /// <summary>
    /// Handler registered for domain unload. It does nothing unless entered is nonzero.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    [SecurityCritical]
    internal static void DomainUnload(object sender, EventArgs e)
    {
        // Interlocked.Exchange lets only the first call per domain proceed, even if the unload
        // event is raised more than once.
        if (entered != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            // The last domain to leave also runs default-domain teardown, after its own exit
            // callbacks.
            if (Interlocked.Decrement(ref appDomainCount) == 0)
            {
                UninitializeAppDomain();
                UninitializeInDefaultDomain();
            }
            else
            {
                UninitializeAppDomain();
            }
        }
    }

    /// <summary>
    /// Reverses the count taken in Initialize. If teardown itself throws, the new exception is
    /// wrapped together with the one that caused the load failure.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void Cleanup(LanguageSupport* p, Exception innerException)
    {
        try
        {
            // The decrement result is captured before the app-domain exit callbacks run. Only the
            // domain that drops the count to zero tears down the default domain.
            bool lastReference = Interlocked.Decrement(ref appDomainCount) == 0;
            UninitializeAppDomain();
            if (lastReference)
            {
                UninitializeInDefaultDomain();
            }
        }
        catch (Exception ex)
        {
            ThrowNestedModuleLoadException(innerException, ex);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    [SecurityCritical]
    internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* p)
    {
        AllocateErrorHandle((gcroot*)p);
        return p;
    }

    [SecurityCritical]
    internal unsafe static void DestroyLanguageSupport(LanguageSupport* p)
    {
        FreeErrorHandle((gcroot*)p);
    }

    /// <summary>
    /// Counts this app domain and then runs module initialization. Any failure undoes the count and
    /// is rethrown as a ModuleLoadException carrying the stored error message.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void Initialize(LanguageSupport* p)
    {
        // This tells the catch blocks whether appDomainCount was raised and therefore must be
        // lowered in Cleanup.
        bool appDomainCounted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetErrorMessage((gcroot*)p, "The C++ module failed to load.\n");
            // The increment and the flag sit inside a finally of a constrained region, so a thread
            // abort cannot land between them and leave the count raised with the flag still false.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref appDomainCount);
                appDomainCounted = true;
            }
            // Steps run from here may replace the error message, so a failure reports the message
            // stored last.
            InitializeModule(p);
        }
        catch (Exception ex)
        {
            // Cleanup is skipped when the increment never happened, so the count is never lowered
            // twice.
            if (appDomainCounted)
            {
                Cleanup(p, ex);
            }
            ThrowModuleLoadException(GetErrorMessage((gcroot*)p), ex);
        }
        catch
        {
            if (appDomainCounted)
            {
                Cleanup(p, null);
            }
            ThrowModuleLoadException(GetErrorMessage((gcroot*)p), null);
        }
    }

    [SecuritySafeCritical]
    internal unsafe static string GetErrorMessage(gcroot* p)
    {
        // The gcroot holds the handle as an int. This cast is only valid while handles fit in 32
        // bits.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)p);
        return (string)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static gcroot* SetErrorMessage(gcroot* p, string t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)p);
        handle.Target = t;
        return p;
    }

    /// <summary>
    /// After Free the slot is zeroed. GetErrorMessage and SetErrorMessage must not be called on it
    /// again until AllocateErrorHandle runs.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeErrorHandle(gcroot* p)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)p);
        handle.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Stores a normal GCHandle with a null target as a 32-bit integer inside the gcroot.
    /// SetErrorMessage then only replaces its target.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static gcroot* AllocateErrorHandle(gcroot* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
        return p;
    }

    /// <summary>
    /// Returns the lock GCHandle boxed as a ValueType, or null when no handle is stored.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            return GCHandle.FromIntPtr(new IntPtr(lockHandle));
        }
        return null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void SetLockObject(object value)
    {
        lockHandle = null;
        AllocateLockHandle(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockAvailable()
    {
        return GetLockObject() != null;
    }

    /// <summary>
    /// Reference-counted lock. The first reference creates a new lock object and restarts the count
    /// at zero before incrementing, so the count is 1 after the first call.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AddLockReference()
    {
        if (!IsLockAvailable())
        {
            SetLockObject(new object());
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
    }

    /// <summary>
    /// The handle is released only when the count returns to zero. An extra call drives the count
    /// negative and never frees it.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void RemoveLockReference()
    {
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            FreeLockHandle();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        Monitor.Enter(GetLockObject());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitLock()
    {
        Monitor.Exit(GetLockObject());
    }

    /// <summary>
    /// Enters only if a lock object exists. Callers must pair a true result with TryExitLock.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool result = false;
        if (IsLockAvailable())
        {
            EnterLock();
            result = true;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool result = false;
        if (IsLockAvailable())
        {
            ExitLock();
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Returns whether a lock object exists after taking a reference. A caller that gets true must
    /// later call FreeLock once.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AllocateLock()
    {
        AddLockReference();
        return IsLockAvailable();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeLock()
    {
        RemoveLockReference();
    }

    /// <summary>
    /// Appends func to an exit list whose begin and end pointers are stored encoded. It returns 0
    /// only when the entry was stored. It returns -1 for a null func, when no lock exists, or when
    /// memory could not be grown.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        delegate*<void> registered = null;
        // A null callback is refused before the lock is touched, so the list is never changed for
        // it.
        if (func == null)
        {
            return -1;
        }
        // Without a lock object nothing is written and the method falls through to -1.
        if (TryEnterLock())
        {
            try
            {
                try
                {
                    // Both pointers are kept encoded with EncodePointer, so they must be decoded
                    // before any arithmetic. Each entry is 4 bytes, as the shifts and
                    // multiplications by 4 below assume.
                    delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                    delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                    int usedBytes = (int)((byte*)end - (byte*)begin);
                    // The list is full when the used entry count reaches the capacity. For
                    // example, with capacity 32 and 128 used bytes there are 32 entries, and 31 <
                    // 32 triggers growth.
                    if (*__pexit_list_size - 1 < (uint)usedBytes >> 2)
                    {
                        try
                        {
                            // Byte size of the current capacity. A capacity of 32 entries gives
                            // 128 bytes.
                            uint byteSize = *__pexit_list_size * 4;
                            // Growth doubles the block but adds at most 2048 bytes at a time.
                            // Capacity 32 becomes 64, and capacity 1024 (4096 bytes) becomes 1536
                            // (6144 bytes).
                            uint increment = (byteSize < 2048u) ? byteSize : 2048u;
                            // ReAllocHGlobal may move the block, so end is rebuilt from the saved
                            // byte offset instead of reusing the old pointer.
                            IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(byteSize + increment)));
                            end = (delegate*<void>*)((byte*)block.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)block.ToPointer();
                            // The capacity is raised in the same step as the byte size: by itself
                            // while below 512, otherwise by 512.
                            uint listSize = *__pexit_list_size;
                            *__pexit_list_size = listSize + ((512u < listSize) ? 512u : listSize);
                        }
                        catch (OutOfMemoryException)
                        {
                            // After a failed large request, a smaller reallocation is tried. If
                            // that also throws, the outer catch swallows it, registered stays null
                            // and the call returns -1 with the stored pointers unchanged.
                            IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(*__pexit_list_size * 4 + 8)));
                            end = (delegate*<void>*)((byte*)block.ToPointer() + ((byte*)end - (byte*)begin));
                            begin = (delegate*<void>*)block.ToPointer();
                            *__pexit_list_size = *__pexit_list_size + 4;
                        }
                    }
                    *end = func;
                    end++;
                    // registered is set only after the store, and it is checked after the lock is
                    // released to choose between 0 and -1.
                    registered = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer(end);
                }
                catch (OutOfMemoryException)
                {
                }
            }
            finally
            {
                // This runs on every path out of the try, so each successful TryEnterLock is
                // matched by one exit.
                TryExitLock();
            }
            if (registered != null)
            {
                return 0;
            }
        }
        return -1;
    }

    /// <summary>
    /// Sets up the module exit list with 128 bytes, which is 32 entries of 4 bytes. It returns 0
    /// and leaves the list fields untouched when no lock could be allocated.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
        int result = 0;
        if (AllocateLock())
        {
            // begin and end start equal, which marks an empty list. Both are stored encoded, as
            // _atexit_helper expects.
            __onexitbegin_m = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size_m = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the per-app-domain exit list. It returns 1 whether or not the lock was
    /// obtained.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        if (AllocateLock())
        {
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The function pointer value is treated as a metadata token of this module and resolved to a
    /// callable entry point.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer().ToPointer();
    }
}
