using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static double dlgScaleFactor_g = 1.0;

    internal static double dlgMaxScaleFactor_g;

    internal static bool sg;

    internal static bool sd;

    internal static bool sc;

    internal static bool se;

    internal unsafe static CwindowssestsnevaluationutilApp* theApp;

    internal unsafe static void** appVtable = MakeVtable((delegate*<CwindowssestsnevaluationutilApp*, AFX_MSGMAP*>)&GetAppMessageMap, (delegate*<CwindowssestsnevaluationutilApp*, int>)&InitInstance, null);

    internal unsafe static void** dialogVtable = MakeVtable((delegate*<CwindowssestsnevaluationutilDlg*, AFX_MSGMAP*>)&GetDialogMessageMap, (delegate*<CwindowssestsnevaluationutilDlg*, CDataExchange*, void>)&DoDataExchange, (delegate*<CwindowssestsnevaluationutilDlg*, int>)&OnInitDialog);

    internal unsafe static void** listVtable = MakeVtable((delegate*<CwindowssestsnevaluationutilDlg.DerivedClassListCtrl*, AFX_MSGMAP*>)&GetListCtrlMessageMap, null, null);

    internal unsafe static void** aboutVtable = MakeVtable(null, (delegate*<CAboutDlg*, CDataExchange*, void>)&AboutDoDataExchange, null);

    internal unsafe static AFX_MSGMAP* appMessageMap;

    internal unsafe static AFX_MSGMAP* listMessageMap;

    internal unsafe static AFX_MSGMAP* dialogMessageMap;

    internal static readonly int[] controlOffsets = { 1128, 1256, 392, 520, 648, 776, 904, 1728, 1856, 1984, 2112, 2240, 2368, 2496, 2624, 2752, 2880, 3008 };

    /// <summary>
    /// Each vtable has exactly three slots, and null marks a slot this class leaves unset. The
    /// order of slots is the same for every class built here.
    /// </summary>
    internal unsafe static void** MakeVtable(void* slot0, void* slot1, void* slot2)
    {
        void** vtable = (void**)Marshal.AllocHGlobal(3 * sizeof(void*));
        vtable[0] = slot0;
        vtable[1] = slot1;
        vtable[2] = slot2;
        return vtable;
    }

    internal unsafe static AFX_MSGMAP* MakeMessageMap(AFX_MSGMAP_ENTRY* entries, int count)
    {
        // Writes the terminator at entries[count], so the buffer must hold count + 1 entries. That
        // is 1 for the app, 2 for the list and 23 for the dialog.
        entries[count].nSig = (nint)AfxSig.End;
        AFX_MSGMAP* map = (AFX_MSGMAP*)Marshal.AllocHGlobal(sizeof(AFX_MSGMAP));
        // No base map is linked, so lookup ends at this map's terminator.
        map->pfnGetBaseMap = null;
        map->lpEntries = entries;
        return map;
    }

    internal unsafe static void SetMapEntry(AFX_MSGMAP_ENTRY* entry, uint nMessage, uint nCode, uint nID, AfxSig nSig, void* pfn)
    {
        entry->nMessage = nMessage;
        entry->nCode = nCode;
        entry->nID = nID;
        // Each entry matches a single control ID, not a range.
        entry->nLastID = nID;
        entry->nSig = (nint)nSig;
        entry->pfn = pfn;
    }

    internal unsafe static AFX_MSGMAP* GetThisAppMessageMap()
    {
        if (appMessageMap == null)
        {
            appMessageMap = MakeMessageMap((AFX_MSGMAP_ENTRY*)Marshal.AllocHGlobal(sizeof(AFX_MSGMAP_ENTRY)), 0);
        }
        return appMessageMap;
    }

    internal unsafe static AFX_MSGMAP* GetThisListCtrlMessageMap()
    {
        if (listMessageMap == null)
        {
            AFX_MSGMAP_ENTRY* entries = (AFX_MSGMAP_ENTRY*)Marshal.AllocHGlobal(2 * sizeof(AFX_MSGMAP_ENTRY));
            // 0xBC4E is WM_NOTIFY reflected back to the control itself. -12 is NM_CUSTOMDRAW, so
            // the list control draws its own items.
            SetMapEntry(entries, 0xBC4Eu, unchecked((uint)(-12)), 0u, AfxSig.VoidNotify, (delegate*<CwindowssestsnevaluationutilDlg.DerivedClassListCtrl*, tagNMHDR*, int*, void>)&OnListCustomDraw);
            listMessageMap = MakeMessageMap(entries, 1);
        }
        return listMessageMap;
    }

    internal unsafe static AFX_MSGMAP* GetThisDialogMessageMap()
    {
        if (dialogMessageMap == null)
        {
            AFX_MSGMAP_ENTRY* entries = (AFX_MSGMAP_ENTRY*)Marshal.AllocHGlobal(23 * sizeof(AFX_MSGMAP_ENTRY));
            // Entries are matched in order and the first match wins, so keep the command IDs
            // distinct.
            SetMapEntry(entries, 0x14u, 0u, 0u, AfxSig.IntDC, (delegate*<CwindowssestsnevaluationutilDlg*, CDC*, int>)&OnEraseBackground);
            SetMapEntry(entries + 1, 0x37u, 0u, 0u, AfxSig.Icon, (delegate*<CwindowssestsnevaluationutilDlg*, HICON__*>)&GetIcon);
            SetMapEntry(entries + 2, 0x20u, 0u, 0u, AfxSig.IntWndUIntUInt, (delegate*<CwindowssestsnevaluationutilDlg*, CWnd*, uint, uint, int>)&OnSetCursor);
            SetMapEntry(entries + 3, 0x20Au, 0u, 0u, AfxSig.IntUIntShortPoint, (delegate*<CwindowssestsnevaluationutilDlg*, uint, short, CPoint, int>)&OnMouseWheel);
            // 0x7E is WM_DISPLAYCHANGE, so the layout is rebuilt when the screen changes.
            SetMapEntry(entries + 4, 0x7Eu, 0u, 0u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&RefreshLayout);
            SetMapEntry(entries + 5, 0x111u, 0u, 1004u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnButton0);
            SetMapEntry(entries + 6, 0x111u, 0u, 1005u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnButton1);
            SetMapEntry(entries + 7, 0x111u, 0u, 1006u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnButton2);
            SetMapEntry(entries + 8, 0x111u, 0u, 1007u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnButton3);
            SetMapEntry(entries + 9, 0x111u, 0u, 1008u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnButton4);
            SetMapEntry(entries + 10, 0x111u, 0u, 1009u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnButton5);
            SetMapEntry(entries + 11, 0x111u, 0u, 1010u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnButton6);
            SetMapEntry(entries + 12, 0x111u, 0u, 1011u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnButton7);
            SetMapEntry(entries + 13, 0x111u, 0u, 1012u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnButton8);
            SetMapEntry(entries + 14, 0x111u, 0u, 1013u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnButton9);
            // IDOK (1) and IDCANCEL (2) go to OnIgnoredCommand instead of the default handlers.
            SetMapEntry(entries + 15, 0x111u, 0u, 1u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnIgnoredCommand);
            SetMapEntry(entries + 16, 0x111u, 0u, 2u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnIgnoredCommand);
            // NM_DBLCLK (-3) from control 1014.
            SetMapEntry(entries + 17, 0x4Eu, unchecked((uint)(-3)), 1014u, AfxSig.VoidNotify, (delegate*<CwindowssestsnevaluationutilDlg*, tagNMHDR*, int*, void>)&OnIgnoredNotify);
            SetMapEntry(entries + 18, 0x0Fu, 0u, 0u, AfxSig.Void, (delegate*<CwindowssestsnevaluationutilDlg*, void>)&OnPaint);
            SetMapEntry(entries + 19, 0x200u, 0u, 0u, AfxSig.VoidUIntPoint, (delegate*<CwindowssestsnevaluationutilDlg*, uint, CPoint, void>)&OnMouseMove);
            SetMapEntry(entries + 20, 0x202u, 0u, 0u, AfxSig.VoidUIntPoint, (delegate*<CwindowssestsnevaluationutilDlg*, uint, CPoint, void>)&OnLButtonUp);
            SetMapEntry(entries + 21, 0x112u, 0u, 0u, AfxSig.VoidUIntInt, (delegate*<CwindowssestsnevaluationutilDlg*, uint, int, void>)&OnSysCommand);
            dialogMessageMap = MakeMessageMap(entries, 22);
        }
        return dialogMessageMap;
    }

    internal unsafe static void InitializeTheApp()
    {
        theApp = (CwindowssestsnevaluationutilApp*)Marshal.AllocHGlobal(sizeof(CwindowssestsnevaluationutilApp));
        ConstructApp(theApp);
        RegisterCleanup();
    }

    internal unsafe static CwindowssestsnevaluationutilApp* ConstructApp(CwindowssestsnevaluationutilApp* p)
    {
        // The base constructor runs first, so writing the derived vtable afterwards keeps it from
        // being overwritten.
        ConstructWinApp((CWinApp*)p, null);
        *(void***)p = appVtable;
        return p;
    }

    internal unsafe static void DestroyTheApp()
    {
        DestroyApp(theApp);
    }

    internal unsafe static int InitInstance(CwindowssestsnevaluationutilApp* p)
    {
        InitInstanceBase((CWinApp*)p);
        // The dialog lives on the stack, so DestroyDialog must run after DoModal returns.
        CwindowssestsnevaluationutilDlg dlg;
        ConstructDialog(&dlg, null);
        DoModal((CDialog*)(&dlg));
        DestroyDialog(&dlg);
        // Returning 0 makes the application exit once the dialog closes.
        return 0;
    }

    internal unsafe static CwindowssestsnevaluationutilDlg* ConstructDialog(CwindowssestsnevaluationutilDlg* p, CWnd* pParent)
    {
        byte* dialog = (byte*)p;
        ConstructDialogEx((CDialogEx*)p, 102u, pParent);
        *(void***)dialog = dialogVtable;
        // The list control at +3008 is the last of the controls listed in controlOffsets.
        ConstructListCtrl((CwindowssestsnevaluationutilDlg.DerivedClassListCtrl*)(dialog + 3008));
        *(HICON__**)(dialog + 208) = LoadIconW(AfxFindResourceHandle((char*)128, (char*)14), (char*)128);
        // Each brush object is 8 bytes, and its handle sits 4 bytes in. DestroyDialog deletes them
        // in reverse order.
        AttachGdiObject((CGdiObject*)(dialog + 324), CreateSolidBrush(2298344u));
        AttachGdiObject((CGdiObject*)(dialog + 332), CreateSolidBrush(4210238u));
        AttachGdiObject((CGdiObject*)(dialog + 340), CreateSolidBrush(3157293u));
        AttachGdiObject((CGdiObject*)(dialog + 348), CreateSolidBrush(15132390u));
        return p;
    }

    internal unsafe static CwindowssestsnevaluationutilDlg.DerivedClassListCtrl* ConstructListCtrl(CwindowssestsnevaluationutilDlg.DerivedClassListCtrl* p)
    {
        *(void***)p = listVtable;
        AttachGdiObject((CGdiObject*)((byte*)p + 128), CreateSolidBrush(3157293u));
        return p;
    }

    internal unsafe static void DestroyDialog(CwindowssestsnevaluationutilDlg* p)
    {
        byte* dialog = (byte*)p;
        DeleteGdiObject((CGdiObject*)(dialog + 348));
        DeleteGdiObject((CGdiObject*)(dialog + 340));
        DeleteGdiObject((CGdiObject*)(dialog + 332));
        DeleteGdiObject((CGdiObject*)(dialog + 324));
        // The list control's own brush is deleted before the list control is destroyed.
        DeleteGdiObject((CGdiObject*)(dialog + 3008 + 128));
        DestroyListCtrl((CListCtrl*)(dialog + 3008));
        // The ten buttons are 128 bytes apart from +1728 and are torn down in reverse order.
        for (int k = 9; k >= 0; k--)
        {
            DestroyButton((CButton*)(dialog + 1728 + 128 * k));
        }
        DestroyComboBox((CComboBox*)(dialog + 776));
        DestroyStatic((CStatic*)(dialog + 904));
        DestroyStatic((CStatic*)(dialog + 648));
        DestroyStatic((CStatic*)(dialog + 520));
        DestroyStatic((CStatic*)(dialog + 392));
        DestroyStatic((CStatic*)(dialog + 1256));
        DestroyStatic((CStatic*)(dialog + 1128));
        DestroyDialogEx((CDialogEx*)p);
    }

    internal unsafe static int OnInitDialog(CwindowssestsnevaluationutilDlg* p)
    {
        OnInitDialogBase((CDialog*)p);
        HWND__* hwnd = *(HWND__**)((byte*)p + 32);
        CMenu* sysMenu = MenuFromHandle(GetSystemMenu(hwnd, 0));
        if (sysMenu != null)
        {
            CString aboutMenu;
            ConstructString(&aboutMenu);
            LoadStringResource(&aboutMenu, 101u);
            if (!IsEmpty((CSimpleString*)(&aboutMenu)))
            {
                // The HMENU handle sits 4 bytes into the CMenu.
                HMENU__* hMenu = *(HMENU__**)((byte*)sysMenu + 4);
                // 2048 is MF_SEPARATOR. Item ID 16 has its low four bits clear, which OnSysCommand
                // relies on.
                AppendMenuW(hMenu, 2048u, 0u, null);
                AppendMenuW(hMenu, 0u, 16u, GetStringPointer((CSimpleString*)(&aboutMenu)));
            }
            DestroyString(&aboutMenu);
        }
        // WM_SETICON, first for the big icon (1) and then for the small one (0).
        SendMessageW(hwnd, 128u, 1u, (int)GetIcon(p));
        SendMessageW(hwnd, 128u, 0u, (int)GetIcon(p));
        RefreshLayout(p);
        // Returning 1 leaves focus placement to the system.
        return 1;
    }

    internal unsafe static CAboutDlg* ConstructAboutDlg(CAboutDlg* p)
    {
        ConstructDialogEx((CDialogEx*)p, 100u, null);
        *(void***)p = aboutVtable;
        return p;
    }

    internal unsafe static void OnSysCommand(CwindowssestsnevaluationutilDlg* p, uint nID, int lParam)
    {
        // Windows uses the low four bits of system command IDs, so they are masked off before
        // comparing with the About item's ID.
        if ((nID & 0xFFF0) == 16)
        {
            CAboutDlg dlgAbout;
            ConstructAboutDlg(&dlgAbout);
            DoModal((CDialog*)(&dlgAbout));
            DestroyAboutDlg(&dlgAbout);
        }
        else
        {
            // All other system commands (move, minimize, close) keep their default handling.
            CallDefault((CWnd*)p);
        }
    }

    internal unsafe static void LayoutDialog(CwindowssestsnevaluationutilDlg* p)
    {
        byte* dialog = (byte*)p;
        HWND__* hwnd = *(HWND__**)(dialog + 32);
        tagRECT windowRect;
        GetWindowRect(hwnd, &windowRect);
        int width = 600;
        int height = 400;
        // The byte at +246 is the compact-view flag. Compact size scales with dlgScaleFactor_g,
        // while normal size is fixed. At factor 1.5 the compact window is 450 x 120.
        if (*(dialog + 246) != 0)
        {
            width = (int)round(dlgScaleFactor_g * 300.0);
            height = (int)round(dlgScaleFactor_g * 80.0);
        }
        MoveWnd((CWnd*)p, *(int*)(&windowRect), *(int*)((byte*)(&windowRect) + 4), width, height, 1);
        int buttonSize = (int)round(dlgScaleFactor_g * 30.0);
        // Rectangles are stored as left, top, right, bottom. At width 450 and button 45, close is
        // [405,0,450,45] and minimize is [360,0,405,45].
        int* closeRect = (int*)(dialog + 1472);
        closeRect[0] = width - buttonSize;
        closeRect[1] = 0;
        closeRect[2] = width;
        closeRect[3] = buttonSize;
        int* minimizeRect = (int*)(dialog + 1488);
        minimizeRect[0] = width - 2 * buttonSize;
        minimizeRect[1] = 0;
        minimizeRect[2] = width - buttonSize;
        minimizeRect[3] = buttonSize;
        InvalidateRect(hwnd, null, 1);
    }

    internal unsafe static void UpdateMaxScaleFactor(CwindowssestsnevaluationutilDlg* p)
    {
        tagMONITORINFO monitorInfo;
        byte* info = (byte*)(&monitorInfo);
        *(int*)info = 40;
        // 2 is MONITOR_DEFAULTTONEAREST. The work area starts at byte 20, right after cbSize and
        // rcMonitor.
        GetMonitorInfoW(MonitorFromWindow(*(HWND__**)((byte*)p + 32), 2u), &monitorInfo);
        int* workArea = (int*)(info + 20);
        double widthScale = (workArea[2] - workArea[0]) / 300.0;
        double heightScale = (workArea[3] - workArea[1]) / 80.0;
        // For a 1920 x 1040 work area, this gives min(6.4, 13.0) = 6.4.
        dlgMaxScaleFactor_g = (widthScale < heightScale) ? widthScale : heightScale;
        // Only lowers the current factor and never raises it.
        if (dlgScaleFactor_g > dlgMaxScaleFactor_g)
        {
            dlgScaleFactor_g = dlgMaxScaleFactor_g;
        }
    }

    internal unsafe static void ShowControls(CwindowssestsnevaluationutilDlg* p, int nCmdShow)
    {
        foreach (int offset in controlOffsets)
        {
            ShowWnd((CWnd*)((byte*)p + offset), nCmdShow);
        }
    }

    internal unsafe static void EnterCompactView(CwindowssestsnevaluationutilDlg* p)
    {
        *((byte*)p + 246) = 1;
        // 0 is SW_HIDE and 5 is SW_SHOW. Compact view resizes only after the controls are hidden.
        ShowControls(p, 0);
        LayoutDialog(p);
    }

    internal unsafe static void LeaveCompactView(CwindowssestsnevaluationutilDlg* p)
    {
        *((byte*)p + 246) = 0;
        ShowControls(p, 5);
    }

    internal unsafe static void LayoutAndUpdate(CwindowssestsnevaluationutilDlg* p)
    {
        LayoutDialog(p);
        UpdateWnd((CWnd*)p);
    }

    internal unsafe static void SelectButton(CwindowssestsnevaluationutilDlg* p, int n)
    {
        // The chosen button is disabled and all others are enabled. An n outside 0 to 9 enables
        // all ten.
        for (int k = 0; k < 10; k++)
        {
            CWnd* button = (CWnd*)((byte*)p + 1728 + 128 * k);
            if (k == n)
            {
                DisableControl(button);
            }
            else
            {
                EnableControl(button);
            }
        }
    }

    internal unsafe static void OnPaint(CwindowssestsnevaluationutilDlg* p)
    {
        byte* dialog = (byte*)p;
        HWND__* hwnd = *(HWND__**)(dialog + 32);
        CPaintDC dc;
        ConstructPaintDC(&dc, (CWnd*)p);
        HDC__* hdc = *(HDC__**)((byte*)(&dc) + 4);
        tagRECT clientRect;
        GetClientRect(hwnd, &clientRect);
        int width = *(int*)((byte*)(&clientRect) + 8);
        int height = *(int*)((byte*)(&clientRect) + 12);
        if (IsIconic(hwnd) != 0)
        {
            // 39 is WM_ICONERASEBKGND. The icon is centered using SM_CXICON and SM_CYICON.
            SendMessageW(hwnd, 39u, (uint)hdc, 0);
            DrawIcon(hdc, (width - GetSystemMetrics(11) + 1) / 2, (height - GetSystemMetrics(12) + 1) / 2, GetIcon(p));
        }
        else
        {
            // Drawing goes to an off-screen bitmap and is copied in one BitBlt (SRCCOPY), which
            // avoids flicker.
            HDC__* hdcMemDC = CreateCompatibleDC(hdc);
            HBITMAP__* bitmap = CreateCompatibleBitmap(hdc, width, height);
            void* oldBitmap = SelectObject(hdcMemDC, bitmap);
            // Offset 344 is the handle of the brush attached at +340.
            FillRect(hdcMemDC, &clientRect, *(HBRUSH__**)(dialog + 344));
            DrawCloseButton(p, hdcMemDC);
            DrawMinimizeButton(p, hdcMemDC);
            BitBlt(hdc, 0, 0, width, height, hdcMemDC, 0, 0, 13369376u);
            // The old bitmap is restored before DeleteObject, because a bitmap still selected into
            // a DC cannot be deleted.
            SelectObject(hdcMemDC, oldBitmap);
            DeleteObject(bitmap);
            DeleteDC(hdcMemDC);
        }
        DestroyPaintDC(&dc);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PointInRect(int* rect, CPoint pt)
    {
        // The right and bottom edges are exclusive, so the shared edge of the two buttons belongs
        // to close only.
        return pt.x >= rect[0] && pt.x < rect[2] && pt.y >= rect[1] && pt.y < rect[3];
    }

    internal unsafe static void OnMouseMove(CwindowssestsnevaluationutilDlg* p, uint nFlags, CPoint pt)
    {
        byte* dialog = (byte*)p;
        byte overClose = (byte)(PointInRect((int*)(dialog + 1472), pt) ? 1 : 0);
        byte overMinimize = (byte)(PointInRect((int*)(dialog + 1488), pt) ? 1 : 0);
        // Bytes 213 and 214 are the hover flags. The window is repainted only when one of them
        // changes, not on every move.
        if (*(dialog + 213) != overClose || *(dialog + 214) != overMinimize)
        {
            *(dialog + 213) = overClose;
            *(dialog + 214) = overMinimize;
            // No background erase is requested, because OnPaint fills the whole client area
            // itself.
            InvalidateRect(*(HWND__**)(dialog + 32), null, 0);
        }
    }

    internal unsafe static void OnLButtonUp(CwindowssestsnevaluationutilDlg* p, uint nFlags, CPoint pt)
    {
        byte* dialog = (byte*)p;
        // Close is tested before minimize, and anything outside both falls through to default
        // handling.
        if (PointInRect((int*)(dialog + 1472), pt))
        {
            CloseDialog((CDialog*)p);
        }
        else if (PointInRect((int*)(dialog + 1488), pt))
        {
            OnToggleView(p);
        }
        else
        {
            CallDefault((CWnd*)p);
        }
    }
}
