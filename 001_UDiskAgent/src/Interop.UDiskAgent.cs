namespace UDiskAgent
{
    /// <summary>
    /// Managed sink that the COM connection point calls back on; each method forwards to its
    /// delegate field, and an unset field makes that event a silent no-op.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IUDiskAgentObjEvents_SinkHelper : UDiskAgent.IUDiskAgentObjEvents
    {
        public UDiskAgent.IUDiskAgentObjEvents_OnActivateEventHandler m_OnActivateDelegate;
        public UDiskAgent.IUDiskAgentObjEvents_OnClickEventHandler m_OnClickDelegate;
        public UDiskAgent.IUDiskAgentObjEvents_OnCreateEventHandler m_OnCreateDelegate;
        public UDiskAgent.IUDiskAgentObjEvents_OnDblClickEventHandler m_OnDblClickDelegate;
        public UDiskAgent.IUDiskAgentObjEvents_OnDestroyEventHandler m_OnDestroyDelegate;
        public UDiskAgent.IUDiskAgentObjEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
        public UDiskAgent.IUDiskAgentObjEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
        public UDiskAgent.IUDiskAgentObjEvents_OnMouseEnterEventHandler m_OnMouseEnterDelegate;
        public UDiskAgent.IUDiskAgentObjEvents_OnMouseLeaveEventHandler m_OnMouseLeaveDelegate;
        public UDiskAgent.IUDiskAgentObjEvents_OnPaintEventHandler m_OnPaintDelegate;
        /// <summary>
        /// Connection cookie returned when this sink is advised; it stays 0 until then, and the
        /// same value is needed later to unadvise.
        /// </summary>
        public int m_dwCookie;

        internal IUDiskAgentObjEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnActivateDelegate = null;
            m_OnClickDelegate = null;
            m_OnCreateDelegate = null;
            m_OnDblClickDelegate = null;
            m_OnDestroyDelegate = null;
            m_OnDeactivateDelegate = null;
            m_OnKeyPressDelegate = null;
            m_OnMouseEnterDelegate = null;
            m_OnMouseLeaveDelegate = null;
            m_OnPaintDelegate = null;
        }

        public void OnActivate()
        {
            // Each event reads its field only here, so assigning null between events just stops
            // delivery without any error.
            if (m_OnActivateDelegate != null)
            {
                m_OnActivateDelegate();
            }
        }

        public void OnClick()
        {
            if (m_OnClickDelegate != null)
            {
                m_OnClickDelegate();
            }
        }

        public void OnCreate()
        {
            if (m_OnCreateDelegate != null)
            {
                m_OnCreateDelegate();
            }
        }

        public void OnDblClick()
        {
            if (m_OnDblClickDelegate != null)
            {
                m_OnDblClickDelegate();
            }
        }

        public void OnDeactivate()
        {
            if (m_OnDeactivateDelegate != null)
            {
                m_OnDeactivateDelegate();
            }
        }

        public void OnDestroy()
        {
            if (m_OnDestroyDelegate != null)
            {
                m_OnDestroyDelegate();
            }
        }

        /// <summary>
        /// The key is passed by reference so a handler can change or clear it and the component
        /// sees the new value; with no handler it returns unchanged.
        /// </summary>
        public void OnKeyPress(ref short key)
        {
            if (m_OnKeyPressDelegate != null)
            {
                m_OnKeyPressDelegate(ref key);
            }
        }

        public void OnMouseEnter()
        {
            if (m_OnMouseEnterDelegate != null)
            {
                m_OnMouseEnterDelegate();
            }
        }

        public void OnMouseLeave()
        {
            if (m_OnMouseLeaveDelegate != null)
            {
                m_OnMouseLeaveDelegate();
            }
        }

        public void OnPaint()
        {
            if (m_OnPaintDelegate != null)
            {
                m_OnPaintDelegate();
            }
        }
    }

    /// <summary>
    /// Dual interface; members are matched by DispId, so the order and DispId values
    /// must stay as the component's type library defines them.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9276917D-9181-4AEA-A5A3-826C596A8083")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IUDiskAgentObj
    {
        /// <summary>
        /// DispId -512 is the standard font property, so the get, let and set forms below all
        /// address one property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(-512)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.IFontDisp")]
        stdole.IFontDisp get_Font();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(-512)]
        void let_Font([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        /// <summary>
        /// Reference-style assignment of the font object, as opposed to the value-style let above;
        /// both go to the same DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(-512)]
        void set_Font([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
        /// <summary>
        /// Only Url, Comments and Referer are required; the optional ones default to empty strings
        /// and a size of 0, which the caller can rely on when leaving them out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(229)]
        bool AddDownTask([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Url, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Comments, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Referer, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName = "", [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileHash = "", [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Cookie = "", [System.Runtime.InteropServices.In] long FileSize = 0L);
        /// <summary>
        /// The list is marshalled as a VARIANT, so the caller may pass any object the interop layer
        /// can convert; its expected shape is decided by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(230)]
        void DownAllLink([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object UrlList);
        /// <summary>
        /// Same operation as DownAllLink but with the whole list packed into one BSTR, for callers
        /// that cannot build a VARIANT array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(231)]
        void DownAllLink2([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UrlList);
    }

    /// <summary>
    /// Pure dispinterface: the component raises events by DispId through
    /// IDispatch, so renaming methods is harmless but changing DispIds breaks delivery.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("CF99E89D-B87D-44AE-8D1B-15B4B517D13B")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IUDiskAgentObjEvents
    {
        /// <summary>
        /// PreserveSig means no HRESULT is translated into an exception for these callbacks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(201)]
        void OnActivate();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(202)]
        void OnClick();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(203)]
        void OnCreate();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(204)]
        void OnDblClick();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(205)]
        void OnDestroy();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(206)]
        void OnDeactivate();
        /// <summary>
        /// In/Out marks the key as a two-way value so edits made by the handler are copied back to
        /// the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(207)]
        void OnKeyPress([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref short Key);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(208)]
        void OnMouseEnter();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(209)]
        void OnMouseLeave();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(210)]
        void OnPaint();
    }

    /// <summary>
    /// Events of the component for managed callers; the runtime hands each subscription on the
    /// component to IUDiskAgentObjEvents_EventProvider.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(UDiskAgent.IUDiskAgentObjEvents), typeof(UDiskAgent.IUDiskAgentObjEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IUDiskAgentObjEvents_Event
    {
        event UDiskAgent.IUDiskAgentObjEvents_OnActivateEventHandler OnActivate;
        event UDiskAgent.IUDiskAgentObjEvents_OnClickEventHandler OnClick;
        event UDiskAgent.IUDiskAgentObjEvents_OnCreateEventHandler OnCreate;
        event UDiskAgent.IUDiskAgentObjEvents_OnDblClickEventHandler OnDblClick;
        event UDiskAgent.IUDiskAgentObjEvents_OnDeactivateEventHandler OnDeactivate;
        event UDiskAgent.IUDiskAgentObjEvents_OnDestroyEventHandler OnDestroy;
        event UDiskAgent.IUDiskAgentObjEvents_OnKeyPressEventHandler OnKeyPress;
        event UDiskAgent.IUDiskAgentObjEvents_OnMouseEnterEventHandler OnMouseEnter;
        event UDiskAgent.IUDiskAgentObjEvents_OnMouseLeaveEventHandler OnMouseLeave;
        event UDiskAgent.IUDiskAgentObjEvents_OnPaintEventHandler OnPaint;
    }

    /// <summary>
    /// The interface callers create the component through: new UDiskAgentObj() makes a
    /// UDiskAgentObjClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9276917D-9181-4AEA-A5A3-826C596A8083")]
    [System.Runtime.InteropServices.CoClass(typeof(UDiskAgent.UDiskAgentObjClass))]
    public interface UDiskAgentObj : UDiskAgent.IUDiskAgentObj, UDiskAgent.IUDiskAgentObjEvents_Event
    {
    }

    /// <summary>
    /// Handler delegates are hidden from COM; they exist only for managed subscribers and match the
    /// sink methods one for one.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IUDiskAgentObjEvents_OnActivateEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IUDiskAgentObjEvents_OnClickEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IUDiskAgentObjEvents_OnCreateEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IUDiskAgentObjEvents_OnDblClickEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IUDiskAgentObjEvents_OnDeactivateEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IUDiskAgentObjEvents_OnDestroyEventHandler();

    /// <summary>
    /// Must keep the ref parameter so it matches OnKeyPress and lets the changed key flow back
    /// through the sink.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IUDiskAgentObjEvents_OnKeyPressEventHandler([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref short Key);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IUDiskAgentObjEvents_OnMouseEnterEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IUDiskAgentObjEvents_OnMouseLeaveEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IUDiskAgentObjEvents_OnPaintEventHandler();
}
