/*
 * Connects .NET handlers for the OnReadMSR and CheckPortNum events to a COM connection point on
 * the object given to the constructor. Each add creates a sink helper, advises it on the
 * connection point and stores it, with its cookie, in a shared list. Each remove finds the first
 * sink holding an equal delegate, unadvises it and drops it. The connection point is looked up on
 * the first add and released when the last sink goes or on Dispose. Adds, removes and Dispose all
 * lock on the provider itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace IxveLia
{
	sealed internal class _DKSNetPOSLibEvents_EventProvider : IxveLia._DKSNetPOSLibEvents_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Holds one sink per added handler of either event; it is null before the first add and
		/// again after the last removal or Dispose.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		 public void add_OnReadMSR(_DKSNetPOSLibEvents_OnReadMSREventHandler eventHandler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				// The lookup is deferred, so the constructor makes no COM call; after a full
				// release this runs Init again.
				if(m_ConnectionPoint == null)
				{
					Init();
				}

				_DKSNetPOSLibEvents_SinkHelper _DKSNetPOSLibEvents_EventSink = new _DKSNetPOSLibEvents_SinkHelper();
				int nCookie;
				// The cookie returned by Advise is the only key Unadvise accepts, so it is kept on
				// the sink.
				m_ConnectionPoint.Advise(_DKSNetPOSLibEvents_EventSink, out nCookie);
				_DKSNetPOSLibEvents_EventSink.m_dwCookie = nCookie;
				_DKSNetPOSLibEvents_EventSink.m_OnReadMSRDelegate = eventHandler;
				m_aEventSinkHelpers.Add(_DKSNetPOSLibEvents_EventSink);
			}
			
			finally
			    {
				    System.Threading.Monitor.Exit(this);
			    }
		}
		#region Delegate Removing
		 public void remove_OnReadMSR(_DKSNetPOSLibEvents_OnReadMSREventHandler eventHandler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if(m_aEventSinkHelpers != null)
				{
					// The count is read once; the loop breaks right after RemoveAt, so shifted
					// indexes are never read.
					int nNumEventSinks = m_aEventSinkHelpers.Count;
					for(int nEventSink = 0; nEventSink < nNumEventSinks; nEventSink++)
					{
						_DKSNetPOSLibEvents_SinkHelper _DKSNetPOSLibEvents_EventSink = (_DKSNetPOSLibEvents_SinkHelper)(m_aEventSinkHelpers[nEventSink]);
						// Only the first matching sink is removed, so a handler added twice must
						// be removed twice; an unknown handler changes nothing.
						if(_DKSNetPOSLibEvents_EventSink.m_OnReadMSRDelegate != null && _DKSNetPOSLibEvents_EventSink.m_OnReadMSRDelegate.Equals(eventHandler) == true)
						{
							m_aEventSinkHelpers.RemoveAt(nEventSink);
							m_ConnectionPoint.Unadvise(_DKSNetPOSLibEvents_EventSink.m_dwCookie);
							// This count was taken before removal and covers sinks of both events.
							// With one OnReadMSR sink and one CheckPortNum sink it is 2, so
							// removing one keeps the connection point.
							if(nNumEventSinks <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}

			finally
			    {
				    System.Threading.Monitor.Exit(this);
			    }
		}
		#endregion
		#region Delegate Adding
		 public void add_CheckPortNum(_DKSNetPOSLibEvents_CheckPortNumEventHandler eventHandler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if(m_ConnectionPoint == null)
				{
					Init();
				}

				_DKSNetPOSLibEvents_SinkHelper _DKSNetPOSLibEvents_EventSink = new _DKSNetPOSLibEvents_SinkHelper();
				int nCookie;
				m_ConnectionPoint.Advise(_DKSNetPOSLibEvents_EventSink, out nCookie);
				_DKSNetPOSLibEvents_EventSink.m_dwCookie = nCookie;
				_DKSNetPOSLibEvents_EventSink.m_CheckPortNumDelegate = eventHandler;
				m_aEventSinkHelpers.Add(_DKSNetPOSLibEvents_EventSink);
			}
			
			finally
			    {
				    System.Threading.Monitor.Exit(this);
			    }
		}
		#endregion
		#region Delegate Removing
		public void remove_CheckPortNum(_DKSNetPOSLibEvents_CheckPortNumEventHandler eventHandler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if(m_aEventSinkHelpers != null)
				{
					int nNumEventSinks = m_aEventSinkHelpers.Count;
					for(int nEventSink = 0; nEventSink < nNumEventSinks; nEventSink++)
					{
						_DKSNetPOSLibEvents_SinkHelper _DKSNetPOSLibEvents_EventSink = (_DKSNetPOSLibEvents_SinkHelper)(m_aEventSinkHelpers[nEventSink]);
						if(_DKSNetPOSLibEvents_EventSink.m_CheckPortNumDelegate != null && _DKSNetPOSLibEvents_EventSink.m_CheckPortNumDelegate.Equals(eventHandler) == true)
						{
							m_aEventSinkHelpers.RemoveAt(nEventSink);
							m_ConnectionPoint.Unadvise(_DKSNetPOSLibEvents_EventSink.m_dwCookie);
							if(nNumEventSinks <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}

			finally
			    {
				    System.Threading.Monitor.Exit(this);
			    }
		}
		#endregion
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
			// The GUID of the _DKSNetPOSLibEvents interface selects which connection point the
			// container returns.
			System.Guid iidConnectionPoint = typeof(_DKSNetPOSLibEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref iidConnectionPoint, out cp);
			m_ConnectionPoint = cp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		 public _DKSNetPOSLibEvents_EventProvider(System.Object pointParent)
		{
			// The parent must implement IConnectionPointContainer, or this cast throws
			// InvalidCastException.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pointParent);
		}
		/// <summary>
		/// These explicit interface events forward to the public add and remove methods, so both
		/// paths share the same lock and list.
		/// </summary>
		event _DKSNetPOSLibEvents_OnReadMSREventHandler _DKSNetPOSLibEvents_Event.OnReadMSR
		{
			add { add_OnReadMSR(value); }
			remove { remove_OnReadMSR(value); }
		}

		event _DKSNetPOSLibEvents_CheckPortNumEventHandler _DKSNetPOSLibEvents_Event.CheckPortNum
		{
			add { add_CheckPortNum(value); }
			remove { remove_CheckPortNum(value); }
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Unadvises the sinks still attached and releases the connection point, as removing
			// the last handler does.
			lock(this)
			{
				if(m_ConnectionPoint != null)
				{
					// Every remaining cookie is unadvised before the connection point is released.
					foreach(_DKSNetPOSLibEvents_SinkHelper _DKSNetPOSLibEvents_EventSink in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(_DKSNetPOSLibEvents_EventSink.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}

}
