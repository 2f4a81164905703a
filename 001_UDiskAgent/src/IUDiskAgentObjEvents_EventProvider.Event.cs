namespace UDiskAgent {
    
    
    /// <summary>
    /// The IUDiskAgentObjEvents_Event side of the provider: each event is served by its add_X and
    /// remove_X method.
    /// </summary>
    internal sealed partial class IUDiskAgentObjEvents_EventProvider {
        event IUDiskAgentObjEvents_OnActivateEventHandler IUDiskAgentObjEvents_Event.OnActivate {
            add {
                this.add_OnActivate(value);
            }
            remove {
                this.remove_OnActivate(value);
            }
        }

        event IUDiskAgentObjEvents_OnClickEventHandler IUDiskAgentObjEvents_Event.OnClick {
            add {
                this.add_OnClick(value);
            }
            remove {
                this.remove_OnClick(value);
            }
        }

        event IUDiskAgentObjEvents_OnCreateEventHandler IUDiskAgentObjEvents_Event.OnCreate {
            add {
                this.add_OnCreate(value);
            }
            remove {
                this.remove_OnCreate(value);
            }
        }

        event IUDiskAgentObjEvents_OnDblClickEventHandler IUDiskAgentObjEvents_Event.OnDblClick {
            add {
                this.add_OnDblClick(value);
            }
            remove {
                this.remove_OnDblClick(value);
            }
        }

        event IUDiskAgentObjEvents_OnDeactivateEventHandler IUDiskAgentObjEvents_Event.OnDeactivate {
            add {
                this.add_OnDeactivate(value);
            }
            remove {
                this.remove_OnDeactivate(value);
            }
        }

        event IUDiskAgentObjEvents_OnDestroyEventHandler IUDiskAgentObjEvents_Event.OnDestroy {
            add {
                this.add_OnDestroy(value);
            }
            remove {
                this.remove_OnDestroy(value);
            }
        }

        event IUDiskAgentObjEvents_OnKeyPressEventHandler IUDiskAgentObjEvents_Event.OnKeyPress {
            add {
                this.add_OnKeyPress(value);
            }
            remove {
                this.remove_OnKeyPress(value);
            }
        }

        event IUDiskAgentObjEvents_OnMouseEnterEventHandler IUDiskAgentObjEvents_Event.OnMouseEnter {
            add {
                this.add_OnMouseEnter(value);
            }
            remove {
                this.remove_OnMouseEnter(value);
            }
        }

        event IUDiskAgentObjEvents_OnMouseLeaveEventHandler IUDiskAgentObjEvents_Event.OnMouseLeave {
            add {
                this.add_OnMouseLeave(value);
            }
            remove {
                this.remove_OnMouseLeave(value);
            }
        }

        event IUDiskAgentObjEvents_OnPaintEventHandler IUDiskAgentObjEvents_Event.OnPaint {
            add {
                this.add_OnPaint(value);
            }
            remove {
                this.remove_OnPaint(value);
            }
        }
        
        /// <summary>
        /// Unadvises every helper and releases the connection point, leaving both fields null as
        /// before the first add. Like a finalizer it never throws out.
        /// </summary>
        public void Finalize() {
            lock (this) {
                try {
                    if ((this.m_ConnectionPoint != null)) {
                        foreach (IUDiskAgentObjEvents_SinkHelper helper in this.m_aEventSinkHelpers) {
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                }
                catch (System.Exception) {
                }
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
    }
}
