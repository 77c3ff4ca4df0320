// Stand-in for the host of Module1: MFC, ATL, the C runtime and Win32/GDI, with the screen and the mouse.
// There are no real windows and no pixels: every visible effect is one line on Output, and DoModal reads one input
// event per line from Input. The link step (stubs/Link) binds Module1's imports of the same name to these methods.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

internal static unsafe class Native
{
    public static TextWriter Output;
    public static TextReader Input;

    private sealed class Window
    {
        public int Handle, Id, Menu, Result = -1;
        public bool IsDialog, Shown, Enabled = true, Iconic, Invalid;
        public Window Parent;
        public byte* Object;
        public tagRECT Rect;
        public List<string> Items = new List<string>();

        public string Name => (IsDialog ? "dialog " : "control ") + Id;
    }

    private struct Message
    {
        public Window Window;
        public uint Msg;
        public ulong WParam;
        public long LParam;
    }

    private static int lastHandle;
    private static void* app;
    private static readonly Dictionary<int, Window> windows = new Dictionary<int, Window>();
    private static readonly Dictionary<IntPtr, uint> templates = new Dictionary<IntPtr, uint>();
    private static readonly Dictionary<int, uint> brushes = new Dictionary<int, uint>();
    private static readonly Dictionary<int, (int Width, uint Colour)> pens = new Dictionary<int, (int, uint)>();
    private static readonly Dictionary<int, int> selectedPens = new Dictionary<int, int>();
    private static readonly Dictionary<int, int> selectedBitmaps = new Dictionary<int, int>();
    private static readonly Dictionary<int, string> strings = new Dictionary<int, string>();
    private static readonly Dictionary<int, IntPtr> stringBuffers = new Dictionary<int, IntPtr>();
    private static readonly Dictionary<int, IntPtr> menus = new Dictionary<int, IntPtr>();
    private static readonly Stack<Message> current = new Stack<Message>();
    private static readonly Queue<Message> posted = new Queue<Message>();

    private static void Say(string line) => (Output ?? Console.Out).WriteLine(line);

    private static int NewHandle() => ++lastHandle;

    private static int H(void* handle) => (int)(long)handle;

    private static string Colour(uint c) => $"#{c & 0xFF:X2}{(c >> 8) & 0xFF:X2}{(c >> 16) & 0xFF:X2}";

    private static Window WindowOf(void* wnd) => windows[H(*(void**)((byte*)wnd + 32))];

    private static Window Child(Window parent, int id)
    {
        foreach (Window w in windows.Values)
        {
            if (w.Parent == parent && w.Id == id)
            {
                return w;
            }
        }
        return null;
    }

    private static Window MakeWindow(int id, Window parent, byte* obj, bool isDialog)
    {
        Window w = new Window { Handle = NewHandle(), Id = id, Parent = parent, Object = obj, IsDialog = isDialog, Invalid = true };
        windows[w.Handle] = w;
        *(void**)(obj + 32) = (void*)w.Handle;
        return w;
    }

    private static void DestroyWindow(Window w)
    {
        foreach (Window child in new List<Window>(windows.Values))
        {
            if (child.Parent == w)
            {
                DestroyWindow(child);
            }
        }
        windows.Remove(w.Handle);
        *(void**)(w.Object + 32) = null;
        Say($"{w.Name} destroyed");
    }

    private static void DestroyWindowOf(void* wnd)
    {
        if (*(void**)((byte*)wnd + 32) != null)
        {
            DestroyWindow(WindowOf(wnd));
        }
    }

    // Message maps: the entry of the object's map chain that takes the message, or null.
    private static AFX_MSGMAP_ENTRY* FindEntry(byte* obj, uint msg, uint code, uint id)
    {
        void** vtable = *(void***)obj;
        if (vtable == null || vtable[0] == null)
        {
            return null;
        }
        for (AFX_MSGMAP* map = ((delegate*<void*, AFX_MSGMAP*>)vtable[0])(obj); map != null; map = (map->pfnGetBaseMap == null) ? null : ((delegate*<AFX_MSGMAP*>)map->pfnGetBaseMap)())
        {
            for (AFX_MSGMAP_ENTRY* e = map->lpEntries; e->nSig != (nint)AfxSig.End; e++)
            {
                if (e->nMessage == msg && e->nCode == code && e->nID <= id && id <= e->nLastID)
                {
                    return e;
                }
            }
        }
        return null;
    }

    private static long Call(AFX_MSGMAP_ENTRY* e, byte* obj, ulong wParam, long lParam)
    {
        void* f = e->pfn;
        CPoint pt = new CPoint { x = (short)lParam, y = (short)(lParam >> 16) };
        switch ((AfxSig)e->nSig)
        {
            case AfxSig.Void:
                ((delegate*<void*, void>)f)(obj);
                return 0;
            case AfxSig.IntDC:
                int* cdc = stackalloc int[4];
                cdc[1] = (int)wParam;
                return ((delegate*<void*, CDC*, int>)f)(obj, (CDC*)cdc);
            case AfxSig.IntWndUIntUInt:
                return ((delegate*<void*, CWnd*, uint, uint, int>)f)(obj, (CWnd*)windows[(int)wParam].Object, (uint)(lParam & 0xFFFF), (uint)(lParam >> 16));
            case AfxSig.IntUIntShortPoint:
                return ((delegate*<void*, uint, short, CPoint, int>)f)(obj, (uint)(wParam & 0xFFFF), (short)(wParam >> 16), pt);
            case AfxSig.VoidUIntPoint:
                ((delegate*<void*, uint, CPoint, void>)f)(obj, (uint)wParam, pt);
                return 0;
            case AfxSig.VoidUIntInt:
                ((delegate*<void*, uint, int, void>)f)(obj, (uint)wParam, (int)lParam);
                return 0;
            case AfxSig.VoidNotify:
                int result = 0;
                ((delegate*<void*, tagNMHDR*, int*, void>)f)(obj, (tagNMHDR*)lParam, &result);
                return result;
            default:
                return H(((delegate*<void*, HICON__*>)f)(obj));
        }
    }

    private static long Send(Window w, uint msg, ulong wParam, long lParam)
    {
        current.Push(new Message { Window = w, Msg = msg, WParam = wParam, LParam = lParam });
        try
        {
            uint code = 0, id = 0;
            AFX_MSGMAP_ENTRY* e;
            if (msg == 0x111)
            {
                code = (uint)(wParam >> 16) & 0xFFFF;
                id = (uint)wParam & 0xFFFF;
            }
            else if (msg == 0x4E)
            {
                byte* nmhdr = (byte*)lParam;
                code = *(uint*)(nmhdr + 8);
                id = *(uint*)(nmhdr + 4);
                Window from = windows[*(int*)nmhdr];
                if ((e = FindEntry(from.Object, 0xBC4E, code, 0)) != null)
                {
                    return Call(e, from.Object, wParam, lParam);
                }
            }
            if ((e = FindEntry(w.Object, msg, code, id)) != null)
            {
                return Call(e, w.Object, wParam, lParam);
            }
            return Default(w, msg, wParam);
        }
        finally
        {
            current.Pop();
        }
    }

    /// <summary>
    /// Only three messages get any default handling here. All others return 0 with no effect,
    /// unlike DefWindowProc.
    /// </summary>
    private static long Default(Window w, uint msg, ulong wParam)
    {
        switch (msg)
        {
            case 0x20:
                SetCursor((HICON__*)32512);
                break;
            case 0x111:
                if ((wParam & 0xFFFF) == 1 || (wParam & 0xFFFF) == 2)
                {
                    w.Result = (int)(wParam & 0xFFFF);
                }
                break;
            case 0x112:
                if ((wParam & 0xFFF0) == 0xF020 || (wParam & 0xFFF0) == 0xF120)
                {
                    w.Iconic = (wParam & 0xFFF0) == 0xF020;
                    w.Invalid = true;
                    Say($"{w.Name} {(w.Iconic ? "minimized" : "restored")}");
                }
                break;
        }
        return 0;
    }

    private static void Paint(Window w)
    {
        if (!w.Invalid || !w.Shown)
        {
            return;
        }
        Send(w, 0x14, (ulong)NewHandle(), 0);
        Send(w, 0x0F, 0, 0);
        w.Invalid = false;
        foreach (Window child in new List<Window>(windows.Values))
        {
            if (child.Parent == w && child.Shown && !w.Iconic && FindEntry(child.Object, 0xBC4E, unchecked((uint)-12), 0) != null)
            {
                CustomDraw(child, NewHandle());
            }
        }
    }

    private static long CustomDraw(Window list, int hdc, int stage = 1, int item = 0)
    {
        byte* nm = stackalloc byte[96];
        for (int i = 0; i < 96; i++)
        {
            nm[i] = 0;
        }
        *(int*)nm = list.Handle;
        *(int*)(nm + 4) = list.Id;
        *(int*)(nm + 8) = -12;
        *(int*)(nm + 12) = stage;
        *(int*)(nm + 16) = hdc;
        *(int*)(nm + 24) = 20 * item;
        *(int*)(nm + 28) = 200;
        *(int*)(nm + 32) = 20 * item + 20;
        *(int*)(nm + 36) = item;
        long result = Send(list.Parent, 0x4E, (ulong)list.Id, (long)nm);
        Say($"customdraw {list.Name} stage 0x{stage:X} item {item} result {result} clrTextBk {Colour(*(uint*)(nm + 52))} clrFace {Colour(*(uint*)(nm + 64))}");
        if (stage == 1 && (result & 0x20) != 0)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                if ((CustomDraw(list, hdc, 0x10001, i) & 0x20) != 0)
                {
                    CustomDraw(list, hdc, 0x30001, i);
                }
            }
        }
        return result;
    }

    private static void Event(Window dialog, string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        int a = (words.Length > 1) ? int.Parse(words[1]) : 0;
        int b = (words.Length > 2) ? int.Parse(words[2]) : 0;
        long point = (uint)(a & 0xFFFF) | ((uint)(b & 0xFFFF) << 16);
        Window control = (a == 0) ? dialog : Child(dialog, a);
        switch (words[0])
        {
            case "click":
                Send(dialog, 0x111, (uint)a, control?.Handle ?? 0);
                break;
            case "hover":
                if (control != null)
                {
                    Send(dialog, 0x20, (ulong)control.Handle, 1 | (0x200 << 16));
                }
                break;
            case "move":
                Send(dialog, 0x200, 0, point);
                break;
            case "up":
                Send(dialog, 0x202, 0, point);
                break;
            case "wheel":
                Send(dialog, 0x20A, (ulong)(uint)(a << 16), 0);
                break;
            case "syscommand":
                Send(dialog, 0x112, (ulong)a, 0);
                break;
            case "dblclick":
                if (control != null)
                {
                    int* nmhdr = stackalloc int[16];
                    for (int i = 0; i < 16; i++)
                    {
                        nmhdr[i] = 0;
                    }
                    nmhdr[0] = control.Handle;
                    nmhdr[1] = a;
                    nmhdr[2] = -3;
                    Send(dialog, 0x4E, (ulong)a, (long)nmhdr);
                }
                break;
            case "display":
                Send(dialog, 0x7E, 32, 1920 | (1080 << 16));
                break;
        }
    }

    // C runtime and start-up
    public static void* EncodePointer(void* _Ptr) => _Ptr;

    public static void* DecodePointer(void* _Ptr) => _Ptr;

    public static double round(double p0) => Math.Round(p0, MidpointRounding.AwayFromZero);

    /// <summary>
    /// Empty here, unlike the C runtime's _cexit, which runs the registered atexit functions and
    /// flushes streams.
    /// </summary>
    public static void _cexit()
    {
    }

    public static uint _wWinMainCRTStartup()
    {
        ((delegate*<void*, int>)(*(void***)app)[1])(app);
        return 0;
    }

    // MFC application and dialogs
    public static CWinApp* ConstructWinApp(CWinApp* p0, char* p1)
    {
        app = p0;
        return p0;
    }

    public static int InitInstanceBase(CWinApp* p0) => 1;

    public static void DestroyWinApp(CWinApp* p0) => Say("app destroyed");

    public static CDialogEx* ConstructDialogEx(CDialogEx* p0, uint p1, CWnd* p2)
    {
        templates[(IntPtr)p0] = p1;
        *(void**)((byte*)p0 + 32) = null;
        return p0;
    }

    /// <summary>
    /// End of Input ends the dialog with 2. A posted message whose window is gone by then is
    /// dropped.
    /// </summary>
    public static int DoModal(CDialog* p0)
    {
        byte* obj = (byte*)p0;
        Window dialog = MakeWindow((int)templates[(IntPtr)p0], null, obj, true);
        Say($"{dialog.Name} made");
        void** vtable = *(void***)obj;
        if (vtable[2] != null)
        {
            ((delegate*<void*, int>)vtable[2])(obj);
        }
        else
        {
            OnInitDialogBase(p0);
        }
        dialog.Shown = true;
        Say($"{dialog.Name} shown");
        Paint(dialog);
        while (dialog.Result < 0)
        {
            string line = (Input ?? Console.In).ReadLine();
            if (line == null)
            {
                dialog.Result = 2;
                break;
            }
            Event(dialog, line);
            while (posted.Count > 0)
            {
                Message m = posted.Dequeue();
                if (windows.ContainsKey(m.Window.Handle))
                {
                    Send(m.Window, m.Msg, m.WParam, m.LParam);
                }
            }
            Paint(dialog);
        }
        Say($"{dialog.Name} ended with {dialog.Result}");
        DestroyWindow(dialog);
        return dialog.Result;
    }

    public static int OnInitDialogBase(CDialog* p0)
    {
        void** vtable = *(void***)p0;
        int dialog = WindowOf(p0).Handle;
        if (vtable[1] != null)
        {
            ((delegate*<void*, CDataExchange*, void>)vtable[1])(p0, (CDataExchange*)&dialog);
        }
        return 1;
    }

    public static void DDX_Control(CDataExchange* p0, int p1, CWnd* p2)
    {
        if (*(void**)((byte*)p2 + 32) == null)
        {
            MakeWindow(p1, windows[*(int*)p0], (byte*)p2, false).Shown = true;
            Say($"control {p1} bound");
        }
    }

    public static void CloseDialog(CDialog* p0) => WindowOf(p0).Result = 2;

    public static int CallDefault(CWnd* p0)
    {
        Message m = current.Peek();
        return (int)Default(m.Window, m.Msg, m.WParam);
    }

    public static void DestroyDialog(CDialog* p0) => DestroyWindowOf(p0);

    public static void DestroyStatic(CStatic* p0) => DestroyWindowOf(p0);

    public static void DestroyButton(CButton* p0) => DestroyWindowOf(p0);

    public static void DestroyComboBox(CComboBox* p0) => DestroyWindowOf(p0);

    public static void DestroyListCtrl(CListCtrl* p0) => DestroyWindowOf(p0);

    // Windows
    public static int SendMessageW(HWND__* p0, uint p1, uint p2, int p3) => (int)Send(windows[H(p0)], p1, p2, p3);

    public static int PostMessageW(HWND__* p0, uint p1, uint p2, int p3)
    {
        Window w = windows[H(p0)];
        posted.Enqueue(new Message { Window = w, Msg = p1, WParam = p2, LParam = p3 });
        Say($"message {p1} posted to {w.Name} with {p2}, {p3}");
        return 1;
    }

    public static int GetDlgCtrlID(CWnd* p0)
    {
        Window w = WindowOf(p0);
        return w.IsDialog ? 0 : w.Id;
    }

    public static int GetWindowRect(HWND__* p0, tagRECT* p1)
    {
        *p1 = windows[H(p0)].Rect;
        return 1;
    }

    /// <summary>
    /// The client size equals the whole window's size here, unlike Windows, which leaves out the
    /// frame and caption.
    /// </summary>
    public static int GetClientRect(HWND__* p0, tagRECT* p1)
    {
        tagRECT r = windows[H(p0)].Rect;
        *p1 = new tagRECT { right = r.right - r.left, bottom = r.bottom - r.top };
        return 1;
    }

    public static void MoveWnd(CWnd* p0, int p1, int p2, int p3, int p4, int p5)
    {
        Window w = WindowOf(p0);
        w.Rect = new tagRECT { left = p1, top = p2, right = p1 + p3, bottom = p2 + p4 };
        w.Invalid |= p5 != 0;
        Say($"{w.Name} moved to {p1},{p2} {p3}x{p4}");
    }

    public static int InvalidateRect(HWND__* p0, tagRECT* p1, int p2)
    {
        windows[H(p0)].Invalid = true;
        return 1;
    }

    public static void UpdateWnd(CWnd* p0) => Paint(WindowOf(p0));

    public static int ShowWnd(CWnd* p0, int p1)
    {
        Window w = WindowOf(p0);
        bool was = w.Shown;
        w.Shown = p1 != 0;
        Say($"{w.Name} {(w.Shown ? "shown" : "hidden")}");
        return was ? 1 : 0;
    }

    public static int EnableWindow(HWND__* p0, int p1)
    {
        Window w = windows[H(p0)];
        bool was = w.Enabled;
        w.Enabled = p1 != 0;
        Say($"{w.Name} {(w.Enabled ? "enabled" : "disabled")}");
        return was ? 0 : 1;
    }

    public static int IsIconic(HWND__* p0) => windows[H(p0)].Iconic ? 1 : 0;

    public static int GetSystemMetrics(int p0) => (p0 == 11 || p0 == 12) ? 32 : 0;

    public static HICON__* LoadCursorW(HINSTANCE__* p0, char* p1) => (HICON__*)p1;

    /// <summary>
    /// Always returns null, unlike Win32, which returns the previous cursor.
    /// </summary>
    public static HICON__* SetCursor(HICON__* p0)
    {
        Say($"cursor {H(p0)}");
        return null;
    }

    /// <summary>
    /// A new handle on every call, unlike Windows, which returns the same handle for the same
    /// monitor.
    /// </summary>
    public static HMONITOR__* MonitorFromWindow(HWND__* p0, uint p1) => (HMONITOR__*)NewHandle();

    public static int GetMonitorInfoW(HMONITOR__* p0, tagMONITORINFO* p1)
    {
        int* info = (int*)p1;
        info[1] = 0; info[2] = 0; info[3] = 1920; info[4] = 1080;
        info[5] = 0; info[6] = 0; info[7] = 1920; info[8] = 1040;
        info[9] = 1;
        return 1;
    }

    // GDI
    public static HINSTANCE__* AfxFindResourceHandle(char* p0, char* p1) => (HINSTANCE__*)NewHandle();

    public static HICON__* LoadIconW(HINSTANCE__* p0, char* p1) => (HICON__*)NewHandle();

    public static HBRUSH__* CreateSolidBrush(uint p0)
    {
        int h = NewHandle();
        brushes[h] = p0;
        return (HBRUSH__*)h;
    }

    public static HPEN__* CreatePen(int p0, int p1, uint p2)
    {
        int h = NewHandle();
        pens[h] = (p1, p2);
        return (HPEN__*)h;
    }

    public static int AttachGdiObject(CGdiObject* p0, void* p1)
    {
        *(int*)((byte*)p0 + 4) = H(p1);
        return 1;
    }

    public static int DeleteGdiObject(CGdiObject* p0)
    {
        int* handle = (int*)((byte*)p0 + 4);
        int result = (*handle == 0) ? 0 : DeleteObject((void*)*handle);
        *handle = 0;
        return result;
    }

    /// <summary>
    /// Returns 1 even for a handle it never made, unlike Win32, which returns zero for an invalid
    /// handle.
    /// </summary>
    public static int DeleteObject(void* p0)
    {
        brushes.Remove(H(p0));
        pens.Remove(H(p0));
        return 1;
    }

    public static HDC__* CreateCompatibleDC(HDC__* p0) => (HDC__*)NewHandle();

    public static HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2) => (HBITMAP__*)NewHandle();

    public static int DeleteDC(HDC__* p0)
    {
        selectedPens.Remove(H(p0));
        selectedBitmaps.Remove(H(p0));
        return 1;
    }

    /// <summary>
    /// Any handle that is not a live pen is recorded as the selected bitmap, brushes included.
    /// Windows keeps one selected object per type.
    /// </summary>
    public static void* SelectObject(HDC__* p0, void* p1)
    {
        Dictionary<int, int> selected = pens.ContainsKey(H(p1)) ? selectedPens : selectedBitmaps;
        selected.TryGetValue(H(p0), out int old);
        selected[H(p0)] = H(p1);
        return (void*)old;
    }

    public static CPaintDC* ConstructPaintDC(CPaintDC* p0, CWnd* p1)
    {
        *(int*)((byte*)p0 + 4) = NewHandle();
        *(int*)((byte*)p0 + 16) = WindowOf(p1).Handle;
        return p0;
    }

    public static void DestroyPaintDC(CPaintDC* p0)
    {
        DeleteDC(*(HDC__**)((byte*)p0 + 4));
        windows[*(int*)((byte*)p0 + 16)].Invalid = false;
    }

    public static int CopyRect(tagRECT* p0, tagRECT* p1)
    {
        *p0 = *p1;
        return 1;
    }

    public static int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2)
    {
        brushes.TryGetValue(H(p2), out uint colour);
        Say($"fill dc {H(p0)} {p1->left},{p1->top} {p1->right},{p1->bottom} {Colour(colour)}");
        return 1;
    }

    public static int MoveToEx(HDC__* p0, int p1, int p2, tagPOINT* p3)
    {
        Say($"moveto dc {H(p0)} {p1},{p2}");
        return 1;
    }

    public static int LineTo(HDC__* p0, int p1, int p2)
    {
        selectedPens.TryGetValue(H(p0), out int pen);
        pens.TryGetValue(pen, out (int Width, uint Colour) p);
        Say($"lineto dc {H(p0)} {p1},{p2} pen {p.Width} {Colour(p.Colour)}");
        return 1;
    }

    public static int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8)
    {
        Say($"bitblt dc {H(p0)} {p1},{p2} {p3}x{p4} from dc {H(p5)} {p6},{p7}");
        return 1;
    }

    public static int DrawIcon(HDC__* p0, int p1, int p2, HICON__* p3)
    {
        Say($"drawicon dc {H(p0)} {p1},{p2} icon {H(p3)}");
        return 1;
    }

    // Strings and menus
    public static CString* ConstructString(CString* p0)
    {
        int h = NewHandle();
        strings[h] = "";
        *(int*)p0 = h;
        return p0;
    }

    /// <summary>
    /// Reads a text file beside the assembly on every call, unlike MFC, which reads the module's
    /// string table.
    /// </summary>
    public static int LoadStringResource(CString* p0, uint p1)
    {
        string rc = Path.Combine(Path.GetDirectoryName(typeof(Native).Assembly.Location), "windowssestsnevaluationutil.rc");
        foreach (string line in File.ReadAllLines(rc))
        {
            Match m = Regex.Match(line, "^\\s*([0-9]+)\\s+\"(.*)\"\\s*$");
            if (m.Success && uint.Parse(m.Groups[1].Value) == p1)
            {
                strings[*(int*)p0] = m.Groups[2].Value.Replace("\"\"", "\"");
                return 1;
            }
        }
        return 0;
    }

    public static bool IsEmpty(CSimpleString* p0) => strings[*(int*)p0].Length == 0;

    /// <summary>
    /// Frees the buffer of the previous call for this string, so an earlier pointer becomes
    /// invalid. In MFC the pointer stays valid until the string changes.
    /// </summary>
    public static char* GetStringPointer(CSimpleString* p0)
    {
        int h = *(int*)p0;
        if (stringBuffers.TryGetValue(h, out IntPtr old))
        {
            Marshal.FreeHGlobal(old);
        }
        stringBuffers[h] = Marshal.StringToHGlobalUni(strings[h]);
        return (char*)stringBuffers[h];
    }

    public static void DestroyString(CString* p0)
    {
        int h = *(int*)p0;
        if (stringBuffers.TryGetValue(h, out IntPtr buffer))
        {
            Marshal.FreeHGlobal(buffer);
            stringBuffers.Remove(h);
        }
        strings.Remove(h);
    }

    public static HMENU__* GetSystemMenu(HWND__* p0, int p1)
    {
        Window w = windows[H(p0)];
        if (w.Menu == 0)
        {
            w.Menu = NewHandle();
        }
        return (HMENU__*)w.Menu;
    }

    public static CMenu* MenuFromHandle(HMENU__* p0)
    {
        if (!menus.TryGetValue(H(p0), out IntPtr menu))
        {
            menus[H(p0)] = menu = Marshal.AllocHGlobal(16);
            ((long*)menu)[0] = 0;
            ((long*)menu)[1] = 0;
            *(int*)((byte*)menu + 4) = H(p0);
        }
        return (CMenu*)menu;
    }

    public static int AppendMenuW(HMENU__* p0, uint p1, uint p2, char* p3)
    {
        Say(((p1 & 0x800) != 0) ? $"menu {H(p0)} separator" : $"menu {H(p0)} item {p2} \"{new string(p3)}\"");
        return 1;
    }

    // List control
    public static int InsertItem(CListCtrl* p0, uint p1, int p2, char* p3, uint p4, uint p5, int p6, int p7)
    {
        List<string> items = WindowOf(p0).Items;
        int index = Math.Min(Math.Max(p2, 0), items.Count);
        items.Insert(index, new string(p3));
        return index;
    }
}
