using System;
using System.Runtime.InteropServices;
using ATL;
using CrtImplementationDetails;

internal partial class Module1
{
    internal static int appDomainCount;

    internal static bool perProcessInitialized;

    internal static bool nativeInitialized;

    internal static bool nativeInitializedInDomain;

    internal static bool nativeInitializedFromModule;

    internal unsafe static delegate*<void>* __onexitbegin_m;

    internal unsafe static delegate*<void>* __onexitend_m;

    internal static uint __exit_list_size_m;

    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    /// <summary>
    /// Entries are function addresses. A zero entry is skipped by HasInitializers and
    /// RunInitializers.
    /// </summary>
    internal unsafe static IntPtr[] perProcessInitializers = { new IntPtr((delegate*<void>)&InitializeTheApp) };

    internal static IntPtr[] nativeInitializers = { };

    internal unsafe static HDC__** imageDCCache;

    [STAThread]
    internal unsafe static int Main()
    {
        LanguageSupport languageSupport;
        ConstructLanguageSupport(&languageSupport);
        try
        {
            Initialize(&languageSupport);
        }
        finally
        {
            DestroyLanguageSupport(&languageSupport);
        }
        return (int)_wWinMainCRTStartup();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasPerProcessInitializers()
    {
        return HasInitializers(perProcessInitializers);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasNativeInitializers()
    {
        return HasInitializers(nativeInitializers);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasInitializers(IntPtr[] initializers)
    {
        foreach (IntPtr initializer in initializers)
        {
            if (initializer != IntPtr.Zero)
            {
                return true;
            }
        }
        return false;
    }

    internal unsafe static void RunInitializers(IntPtr[] initializers)
    {
        foreach (IntPtr initializer in initializers)
        {
            if (initializer != IntPtr.Zero)
            {
                ((delegate*<void>)(void*)initializer)();
            }
        }
    }

    /// <summary>
    /// Each stage sets Started before its work and Finished after, so a throw leaves the field at
    /// Started. The uninitializer is registered last.
    /// </summary>
    internal unsafe static void InitializeModule(LanguageSupport* p)
    {
        entered = 1;
        isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
        initializedVtables = Progress.Started;
        initializedVtables = Progress.Finished;
        if (isDefaultDomain)
        {
            InitializeDefaultAppDomain(p);
        }
        initializedPerAppDomain = Progress.Started;
        _initatexit_app_domain();
        initializedPerAppDomain = Progress.Finished;
        InitializeUninitializer(p);
    }

    /// <summary>
    /// _initatexit_m runs before the per-process initializers so that they can already register
    /// through _atexit_m.
    /// </summary>
    internal unsafe static void InitializeNativeAndPerProcess()
    {
        if (!IsStartupReady())
        {
            return;
        }
        if (HasNativeInitializers())
        {
            initializedNative = Progress.Started;
            __scrt_current_native_startup_state = __scrt_native_startup_state.initializing;
            RunInitializers(nativeInitializers);
            __scrt_current_native_startup_state = __scrt_native_startup_state.initialized;
            nativeInitialized = true;
            nativeInitializedInDomain = true;
            nativeInitializedFromModule = true;
            initializedNative = Progress.Finished;
        }
        if (HasPerProcessInitializers())
        {
            initializedPerProcess = Progress.Started;
            _initatexit_m();
            RunInitializers(perProcessInitializers);
            perProcessInitialized = true;
            initializedPerProcess = Progress.Finished;
        }
    }

    internal unsafe static void UninitializeInDefaultDomain()
    {
        UninitializeDefaultDomain(null);
    }

    /// <summary>
    /// C# needs fixed to take a static field's address. The helper updates the size and both list
    /// ends through these pointers.
    /// </summary>
    internal unsafe static int _atexit_m(delegate*<void> func)
    {
        fixed (uint* size = &__exit_list_size_m)
        fixed (delegate*<void>** end = &__onexitend_m)
        fixed (delegate*<void>** begin = &__onexitbegin_m)
        {
            return _atexit_helper(func, size, end, begin);
        }
    }

    internal unsafe static void _exit_callback()
    {
        fixed (uint* size = &__exit_list_size_m)
        fixed (delegate*<void>** end = &__onexitend_m)
        fixed (delegate*<void>** begin = &__onexitbegin_m)
        {
            RunExitList(size, end, begin);
        }
    }

    internal unsafe static void _app_exit_callback()
    {
        fixed (uint* size = &__exit_list_size_app_domain)
        fixed (delegate*<void>** end = &__onexitend_app_domain)
        fixed (delegate*<void>** begin = &__onexitbegin_app_domain)
        {
            RunExitList(size, end, begin);
        }
    }

    /// <summary>
    /// The list ends are stored encoded. Entries run newest first and null ones are skipped. The
    /// block is then freed and the list reset, so a second call finds size 0 and does nothing,
    /// FreeLock included.
    /// </summary>
    internal unsafe static void RunExitList(uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        if (*__pexit_list_size != 0)
        {
            delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
            delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
            while (--end >= begin)
            {
                if (*end != null)
                {
                    (*end)();
                }
            }
            Marshal.FreeHGlobal(new IntPtr(begin));
            *__ponexitbegin_e = null;
            *__ponexitend_e = null;
            *__pexit_list_size = 0u;
            FreeLock();
        }
    }

    internal unsafe static void AllocateLockHandle(object value)
    {
        lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static object GetLockObject()
    {
        ValueType handle = GetLockHandle();
        return (handle == null) ? null : ((GCHandle)handle).Target;
    }

    internal unsafe static void FreeLockHandle()
    {
        ValueType handle = GetLockHandle();
        if (handle != null)
        {
            ((GCHandle)handle).Free();
            lockHandle = null;
        }
    }

    internal unsafe static void DestroyDialogEx(CDialogEx* p)
    {
        DestroyDialog((CDialog*)p);
    }

    internal unsafe static HDC__** GetImageDCCache()
    {
        if (imageDCCache == null)
        {
            imageDCCache = (HDC__**)Marshal.AllocHGlobal(4 * sizeof(HDC__*));
            for (int i = 0; i < 4; i++)
            {
                imageDCCache[i] = null;
            }
        }
        return imageDCCache;
    }

    /// <summary>
    /// The slot is emptied so that a cached DC is handed out only once. With all slots empty, a new
    /// memory DC is made.
    /// </summary>
    internal unsafe static HDC__* GetCachedDC(HDC__** cache)
    {
        for (int i = 0; i < 4; i++)
        {
            HDC__* hdc = cache[i];
            if (hdc != null)
            {
                cache[i] = null;
                return hdc;
            }
        }
        return CreateCompatibleDC(null);
    }

    /// <summary>
    /// With all four slots taken the DC is deleted, so the cache never holds more than four.
    /// </summary>
    internal unsafe static void ReleaseCachedDC(HDC__** cache, HDC__* hdc)
    {
        for (int i = 0; i < 4; i++)
        {
            if (cache[i] == null)
            {
                cache[i] = hdc;
                return;
            }
        }
        DeleteDC(hdc);
    }

    /// <summary>
    /// The first three fields are copied whatever GetObjectW returns. The rest are filled only when
    /// it fills all 84 bytes; otherwise the flag and two fields are zeroed.
    /// </summary>
    internal unsafe static void UpdateBitmapInfo(CImage* p, CImage.DIBOrientation eOrientation)
    {
        byte* image = (byte*)p;
        byte* dibSection = stackalloc byte[84];
        int bytes = GetObjectW(*(void**)(image + 4), 84, dibSection);
        *(int*)(image + 12) = *(int*)(dibSection + 4);
        *(int*)(image + 16) = *(int*)(dibSection + 8);
        *(int*)(image + 24) = *(ushort*)(dibSection + 18);
        if (bytes == 84)
        {
            *(image + 28) = 1;
            int height = *(int*)(dibSection + 8);
            *(int*)(image + 16) = (height < 0) ? (-height) : height;
            *(int*)(image + 20) = *(int*)(dibSection + 12);
            *(int*)(image + 8) = *(int*)(dibSection + 20);
            // With no orientation asked for, a positive value at offset 32 means bottom-up rows.
            if (eOrientation == CImage.DIBOrientation.DIBOR_DEFAULT)
            {
                eOrientation = (*(int*)(dibSection + 32) > 0) ? CImage.DIBOrientation.DIBOR_BOTTOMUP : CImage.DIBOrientation.DIBOR_TOPDOWN;
            }
            // Bottom-up: the start moves to the last row and the row step is negated. Height 10
            // and step 40 give start + 360 and step -40.
            if (eOrientation == CImage.DIBOrientation.DIBOR_BOTTOMUP)
            {
                *(int*)(image + 8) = *(int*)(image + 8) + (*(int*)(image + 16) - 1) * *(int*)(image + 20);
                *(int*)(image + 20) = -*(int*)(image + 20);
            }
        }
        else
        {
            *(image + 28) = 0;
            *(int*)(image + 20) = 0;
            *(int*)(image + 8) = 0;
        }
        *(int*)(image + 32) = -1;
        *(image + 29) = 0;
    }

    /// <summary>
    /// The data is freed only when the count reaches zero. The new count is returned.
    /// </summary>
    internal unsafe static uint ReleaseBstrData(_bstr_t.Data_t* d)
    {
        uint* refCount = (uint*)((byte*)d + 8);
        uint count = --*refCount;
        if (count == 0)
        {
            FreeBstrData(d);
            delete(d);
        }
        return count;
    }
}
