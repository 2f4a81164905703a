/*
 * Bridges a COM object's outgoing event interface to .NET delegates using the standard
 * connection-point protocol. Each add_ method creates a sink helper that holds one delegate,
 * advises it on a single shared connection point, and records it in one list. Each remove_ method
 * finds the matching helper, unadvises it by its cookie and drops it. The connection point is
 * looked up lazily on the first subscription and released when the last helper of any event is
 * removed, so the next subscription looks it up again. Every add and remove runs under a lock on
 * the provider instance.
 */
namespace UDiskAgent {
    using System.Runtime.InteropServices;
    
    
    internal sealed partial class IUDiskAgentObjEvents_EventProvider : IUDiskAgentObjEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Source object cast to IConnectionPointContainer in the constructor; Init queries it
        /// again each time the connection point has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One helper per subscription, across all events, each with exactly one delegate field
        /// set. The same handler added twice gives two entries. Null until Init runs, and null
        /// again after the last helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Shared by every event; null means not yet initialized, or released after the last
        /// removal, and add_ methods test this null to decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty helper list.
        /// Called only from add_ methods while the lock is held.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tp = null;
            // Interface ID of the outgoing event interface, built from sixteen bytes in the layout
            // that the Guid(byte[]) constructor expects.
            System.Guid g = new System.Guid(new byte[] {
                        157,
                        232,
                        153,
                        207,
                        125,
                        184,
                        174,
                        68,
                        141,
                        27,
                        21,
                        180,
                        181,
                        23,
                        209,
                        59});
            // The declaration returns void, so a failing HRESULT surfaces as an exception, and the
            // two assignments below are then skipped.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tp);
            this.m_ConnectionPoint = tp;
            // Replaces the list outright. This is only reached when the connection point is null,
            // and both fields are nulled together on release, so no live helpers are lost.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes a handler to OnActivate. Each call adds its own COM connection, even for a
        /// handler already added.
        /// </summary>
        public void add_OnActivate(IUDiskAgentObjEvents_OnActivateEventHandler handler) {
            // Serializes use of the shared connection point and list with every other add and
            // remove on this instance.
            lock (this) {
                // First subscription, or the first one after everything was removed: look up the
                // connection point again.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // A new helper per handler, so each has its own cookie and can be unadvised alone.
                IUDiskAgentObjEvents_SinkHelper helper = new IUDiskAgentObjEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper as a sink and returns a cookie that identifies this
                // one connection.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept on the helper because Unadvise needs it at removal time.
                helper.m_dwCookie = cookie;
                helper.m_OnActivateDelegate = handler;
                // Recorded so the remove_ method can find the helper by its delegate.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes one registration of the handler from OnActivate. If it was added twice, one
        /// call removes only the first match.
        /// </summary>
        public void remove_OnActivate(IUDiskAgentObjEvents_OnActivateEventHandler handler) {
            lock (this) {
                // Null list means nothing is subscribed, so the call does nothing.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Count taken before removal, and it covers helpers of every event, not only
                    // OnActivate.
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1)) {
                        IUDiskAgentObjEvents_SinkHelper helper = ((IUDiskAgentObjEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Only helpers whose OnActivate field is set can match. A helper for
                        // OnClick holding the same delegate is skipped, because its OnActivate
                        // field is null.
                        if (((helper.m_OnActivateDelegate != null) 
                                    && helper.m_OnActivateDelegate.Equals(handler))) {
                            // Removed from the list before Unadvise runs.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Ends the COM connection made when this helper was advised.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // cnt is the size before removal, so cnt of 1 means this was the last
                            // helper of any event. Example: one OnActivate and one OnPaint helper
                            // give cnt 2, so removing OnActivate keeps the connection point alive.
                            if ((cnt <= 1)) {
                                // Releases the runtime callable wrapper's reference to the
                                // connection point. Nulling both fields lets the next add_ call
                                // Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match. RemoveAt has shifted later entries, so
                            // continuing with the same i and cnt would misalign.
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same add sequence for OnClick: initialize lazily, advise a new helper, keep its cookie,
        /// store the OnClick delegate.
        /// </summary>
        public void add_OnClick(IUDiskAgentObjEvents_OnClickEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IUDiskAgentObjEvents_SinkHelper helper = new IUDiskAgentObjEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose OnClick delegate equals the handler. A handler that was
        /// never added leaves everything unchanged.
        /// </summary>
        public void remove_OnClick(IUDiskAgentObjEvents_OnClickEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1)) {
                        IUDiskAgentObjEvents_SinkHelper helper = ((IUDiskAgentObjEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_OnClickDelegate != null) 
                                    && helper.m_OnClickDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Connection point is released only when the shared list held a single
                            // entry before this removal.
                            if ((cnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// OnCreate subscription. Each add makes its own connection, so a handler added twice fires
        /// twice per event.
        /// </summary>
        public void add_OnCreate(IUDiskAgentObjEvents_OnCreateEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IUDiskAgentObjEvents_SinkHelper helper = new IUDiskAgentObjEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCreateDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// OnCreate removal. Matching uses delegate equality on the OnCreate field only, so a null
        /// handler never matches.
        /// </summary>
        public void remove_OnCreate(IUDiskAgentObjEvents_OnCreateEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1)) {
                        IUDiskAgentObjEvents_SinkHelper helper = ((IUDiskAgentObjEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_OnCreateDelegate != null) 
                                    && helper.m_OnCreateDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: two OnCreate handlers give cnt 2 on the first removal
                            // (connection kept) and cnt 1 on the second (connection released, both
                            // fields nulled).
                            if ((cnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// OnDblClick subscription; the helper is advised before its delegate field is assigned.
        /// </summary>
        public void add_OnDblClick(IUDiskAgentObjEvents_OnDblClickEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IUDiskAgentObjEvents_SinkHelper helper = new IUDiskAgentObjEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// OnDblClick removal, with the same first-match-then-break scan over the shared list.
        /// </summary>
        public void remove_OnDblClick(IUDiskAgentObjEvents_OnDblClickEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1)) {
                        IUDiskAgentObjEvents_SinkHelper helper = ((IUDiskAgentObjEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_OnDblClickDelegate != null) 
                                    && helper.m_OnDblClickDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Last remaining helper: release the shared connection point so no COM
                            // reference is held while nothing is subscribed.
                            if ((cnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// OnDestroy subscription through its own helper and cookie.
        /// </summary>
        public void add_OnDestroy(IUDiskAgentObjEvents_OnDestroyEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IUDiskAgentObjEvents_SinkHelper helper = new IUDiskAgentObjEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDestroyDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// OnDestroy removal. Helpers registered for other events are stepped over, because their
        /// OnDestroy field is null.
        /// </summary>
        public void remove_OnDestroy(IUDiskAgentObjEvents_OnDestroyEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1)) {
                        IUDiskAgentObjEvents_SinkHelper helper = ((IUDiskAgentObjEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_OnDestroyDelegate != null) 
                                    && helper.m_OnDestroyDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// OnDeactivate subscription; Init runs here only if no connection point is currently held.
        /// </summary>
        public void add_OnDeactivate(IUDiskAgentObjEvents_OnDeactivateEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IUDiskAgentObjEvents_SinkHelper helper = new IUDiskAgentObjEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDeactivateDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// OnDeactivate removal; does nothing when the list is null.
        /// </summary>
        public void remove_OnDeactivate(IUDiskAgentObjEvents_OnDeactivateEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1)) {
                        IUDiskAgentObjEvents_SinkHelper helper = ((IUDiskAgentObjEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_OnDeactivateDelegate != null) 
                                    && helper.m_OnDeactivateDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // cnt is fixed before RemoveAt, so this tests whether the list had
                            // exactly one helper.
                            if ((cnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// OnKeyPress subscription; the helper goes into the same list as those for every other
        /// event.
        /// </summary>
        public void add_OnKeyPress(IUDiskAgentObjEvents_OnKeyPressEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IUDiskAgentObjEvents_SinkHelper helper = new IUDiskAgentObjEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnKeyPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// OnKeyPress removal. One call removes at most one registration.
        /// </summary>
        public void remove_OnKeyPress(IUDiskAgentObjEvents_OnKeyPressEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1)) {
                        IUDiskAgentObjEvents_SinkHelper helper = ((IUDiskAgentObjEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_OnKeyPressDelegate != null) 
                                    && helper.m_OnKeyPressDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// OnMouseEnter subscription, advised on the shared connection point.
        /// </summary>
        public void add_OnMouseEnter(IUDiskAgentObjEvents_OnMouseEnterEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IUDiskAgentObjEvents_SinkHelper helper = new IUDiskAgentObjEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnMouseEnterDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// OnMouseEnter removal. The cookie stored at add time identifies which COM connection to
        /// end.
        /// </summary>
        public void remove_OnMouseEnter(IUDiskAgentObjEvents_OnMouseEnterEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1)) {
                        IUDiskAgentObjEvents_SinkHelper helper = ((IUDiskAgentObjEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_OnMouseEnterDelegate != null) 
                                    && helper.m_OnMouseEnterDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// OnMouseLeave subscription.
        /// </summary>
        public void add_OnMouseLeave(IUDiskAgentObjEvents_OnMouseLeaveEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IUDiskAgentObjEvents_SinkHelper helper = new IUDiskAgentObjEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnMouseLeaveDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// OnMouseLeave removal, with the same list scan, Unadvise and last-helper release.
        /// </summary>
        public void remove_OnMouseLeave(IUDiskAgentObjEvents_OnMouseLeaveEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1)) {
                        IUDiskAgentObjEvents_SinkHelper helper = ((IUDiskAgentObjEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_OnMouseLeaveDelegate != null) 
                                    && helper.m_OnMouseLeaveDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// OnPaint subscription, the same as the other add_ methods but storing into the OnPaint
        /// field.
        /// </summary>
        public void add_OnPaint(IUDiskAgentObjEvents_OnPaintEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IUDiskAgentObjEvents_SinkHelper helper = new IUDiskAgentObjEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnPaintDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// OnPaint removal. After the last helper goes, both shared fields are null until the next
        /// add_ call.
        /// </summary>
        public void remove_OnPaint(IUDiskAgentObjEvents_OnPaintEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1)) {
                        IUDiskAgentObjEvents_SinkHelper helper = ((IUDiskAgentObjEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_OnPaintDelegate != null) 
                                    && helper.m_OnPaintDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Takes the event source and keeps it as a connection-point container. No connection point
        /// is looked up until the first add_ call.
        /// </summary>
        public IUDiskAgentObjEvents_EventProvider(object container) {
            // Casting an object that does not expose IConnectionPointContainer throws
            // InvalidCastException here, at construction.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Disposal runs the instance's Finalize logic directly.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            // Stops the garbage collector from calling Finalize again after Dispose has already
            // run it.
            System.GC.SuppressFinalize(this);
        }
    }
}
