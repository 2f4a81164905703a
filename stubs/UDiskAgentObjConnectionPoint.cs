// Stand-in for the UDiskAgent component's connection-point side, which can't be had on machines
// without COM: a container whose only connection point serves IUDiskAgentObjEvents, and calls
// that raise the component's events on every advised sink.
namespace UDiskAgent
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public sealed class UDiskAgentObjConnectionPoint : IConnectionPointContainer, IConnectionPoint
    {
        private readonly Dictionary<int, IUDiskAgentObjEvents> sinks = new Dictionary<int, IUDiskAgentObjEvents>();
        private int lastCookie;

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(IUDiskAgentObjEvents).GUID)
            {
                // CONNECT_E_NOCONNECTION
                throw new COMException("No connection point for " + riid, unchecked((int)0x80040200));
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, (IUDiskAgentObjEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            sinks.Remove(dwCookie);
        }

        /// <summary>Raises one event of the component, such as sink => sink.OnClick(), on every advised sink.</summary>
        public void Raise(Action<IUDiskAgentObjEvents> raise)
        {
            foreach (IUDiskAgentObjEvents sink in new List<IUDiskAgentObjEvents>(sinks.Values))
            {
                raise(sink);
            }
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
