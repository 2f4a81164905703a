/*
 * Declares a COM interop class for an ActiveX control, together with four enums that the control's
 * type library uses. All of the class's methods and events are implemented by the COM runtime
 * rather than by managed code. Callers read or replace the control's font, queue downloads with
 * AddDownTask, DownAllLink or DownAllLink2, and subscribe to events that the control raises
 * through its source interface.
 */
namespace UDiskAgent
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;

    /// <summary>
    /// ComImport with this Guid makes instances come from the registered COM class. The
    /// ComSourceInterfaces string is a null-separated, double-null-terminated list of event
    /// interfaces.
    /// </summary>
    [Guid("58C094A4-645C-4CB3-B4AB-FEAEF6C84D7A"), ComSourceInterfaces("UDiskAgent.IUDiskAgentObjEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class UDiskAgentObjClass : IUDiskAgentObj, UDiskAgentObj, IUDiskAgentObjEvents_Event
    {
        /// <summary>
        /// DispId -512 is the standard dispatch id for the stock Font property, so get_Font,
        /// let_Font and set_Font are the property get, put and putref of a single property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IFontDisp")]
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFontDisp get_Font();
        /// <summary>
        /// A property put that passes the font interface by value.
        /// </summary>
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_Font([In] [ComAliasName("stdole.IFontDisp")] [MarshalAs(UnmanagedType.Interface)] IFontDisp Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-512)]
        public virtual extern void set_Font([In] [ComAliasName("stdole.IFontDisp")] [MarshalAs(UnmanagedType.Interface)] ref IFontDisp Value);
        /// <summary>
        /// The last four parameters are optional, so a caller may omit them and get empty strings
        /// and a size of 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(229)]
        public virtual extern bool AddDownTask([In] [MarshalAs(UnmanagedType.BStr)] string Url, [In] [MarshalAs(UnmanagedType.BStr)] string Comments, [In] [MarshalAs(UnmanagedType.BStr)] string Referer, [In, Optional, DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional, DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string FileHash, [In, Optional, DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string Cookie, [In, Optional, DefaultParameterValue(0L)] long FileSize);
        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so the control decides which
        /// contents it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(230)]
        public virtual extern void DownAllLink([In] [MarshalAs(UnmanagedType.Struct)] object UrlList);
        /// <summary>
        /// Takes the URL list as one BSTR instead of a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(231)]
        public virtual extern void DownAllLink2([In] [MarshalAs(UnmanagedType.BStr)] string UrlList);
        /// <summary>
        /// These events are hooked to the COM connection point through IUDiskAgentObjEvents_Event.
        /// </summary>
        public virtual extern event IUDiskAgentObjEvents_OnActivateEventHandler OnActivate;
        public virtual extern event IUDiskAgentObjEvents_OnClickEventHandler OnClick;
        public virtual extern event IUDiskAgentObjEvents_OnCreateEventHandler OnCreate;
        public virtual extern event IUDiskAgentObjEvents_OnDblClickEventHandler OnDblClick;
        public virtual extern event IUDiskAgentObjEvents_OnDeactivateEventHandler OnDeactivate;
        public virtual extern event IUDiskAgentObjEvents_OnDestroyEventHandler OnDestroy;
        public virtual extern event IUDiskAgentObjEvents_OnKeyPressEventHandler OnKeyPress;
        public virtual extern event IUDiskAgentObjEvents_OnMouseEnterEventHandler OnMouseEnter;
        public virtual extern event IUDiskAgentObjEvents_OnMouseLeaveEventHandler OnMouseLeave;
        public virtual extern event IUDiskAgentObjEvents_OnPaintEventHandler OnPaint;
    }

    /// <summary>
    /// COM sees each member as its 0-based declaration position, so reordering the members changes
    /// the values passed across the interop boundary.
    /// </summary>
    [Guid("A166BC73-95A3-4DBD-87BD-3E7BB74444F9")]
    public enum TxActiveFormBorderStyle
    {
        afbNone,
        afbSingle,
        afbSunken,
        afbRaised
    }

    [Guid("B24F76DD-BCFA-4E95-A41A-9951435B1001")]
    public enum TxPopupMode
    {
        pmNone,
        pmAuto,
        pmExplicit
    }

    [Guid("4B68AF94-6BDC-4FB9-8FDE-984A6ECE53EF")]
    public enum TxMouseButton
    {
        mbLeft,
        mbRight,
        mbMiddle
    }

    [Guid("E169BBC5-5158-4603-A010-DFF2D5B85048")]
    public enum TxPrintScale
    {
        poNone,
        poProportional,
        poPrintToFit
    }
}
