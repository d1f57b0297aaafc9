// Stand-in for the MediaMonkey player (the host program that loads the plug-in): how its objects
// deliver events. Each object is a connection point container; a subscriber's add goes through the
// plug-in's event provider, made from the [ComEventInterface] attribute of the *_Event interface as
// the runtime does for a COM object, and raising an event calls every advised sink helper.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace MediaMonkey
{
    public abstract class EventSource : IConnectionPointContainer
    {
        private readonly Dictionary<Guid, ConnectionPoint> points = new Dictionary<Guid, ConnectionPoint>();
        private readonly Dictionary<Type, object> providers = new Dictionary<Type, object>();

        /// <summary>
        /// The plug-in's provider of the event interface T for this object.
        /// </summary>
        protected T Events<T>()
        {
            lock (providers)
            {
                object provider;
                if (!providers.TryGetValue(typeof(T), out provider))
                {
                    ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute) typeof(T).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
                    provider = Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
                    providers[typeof(T)] = provider;
                }
                return (T) provider;
            }
        }

        /// <summary>
        /// Calls every sink advised for the source interface TSink.
        /// </summary>
        public void Raise<TSink>(Action<TSink> call)
        {
            ConnectionPoint point;
            lock (points)
            {
                points.TryGetValue(typeof(TSink).GUID, out point);
            }
            if (point != null)
            {
                foreach (object sink in point.Sinks)
                {
                    call((TSink) sink);
                }
            }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            lock (points)
            {
                ConnectionPoint point;
                if (!points.TryGetValue(riid, out point))
                {
                    point = points[riid] = new ConnectionPoint(this, riid);
                }
                ppCP = point;
            }
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }
    }

    public class ConnectionPoint : IConnectionPoint
    {
        private readonly IConnectionPointContainer container;
        private readonly Guid iid;
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private int nextCookie = 1;

        public ConnectionPoint(IConnectionPointContainer container, Guid iid)
        {
            this.container = container;
            this.iid = iid;
        }

        public List<object> Sinks
        {
            get
            {
                lock (sinks)
                {
                    return new List<object>(sinks.Values);
                }
            }
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (sinks)
            {
                pdwCookie = nextCookie++;
                sinks[pdwCookie] = pUnkSink;
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (sinks)
            {
                sinks.Remove(dwCookie);
            }
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = iid;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = container;
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }
    }
}
