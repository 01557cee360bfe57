/*
 * Runs many one-shot logical timers off a single one-second System.Timers.Timer. SetTimer enqueues
 * a timestamped entry with a new id and starts the physical timer. Each tick raises TimeOutEvent,
 * on the control's thread through SynchronizingObject, for each entry at the head older than
 * kLogicalInterval. A tick that finds the queue empty stops the physical timer.
 */
using System;
using System.Collections;
using System.Media;

namespace BreakpointUserCtrl
{
	#region class TimerManager
	public class TimerManager
	{	
		public class TimeOutArgs:System.EventArgs
		{
			public uint ID
			{
				get
				{
					return m_ID;
				}
			}
			private uint m_ID=0;
				
			public TimeOutArgs(uint ID)
			{
				m_ID = ID;
			}
		}

		public delegate void TimeOutEventHandler(TimeOutArgs e);
		public event TimeOutEventHandler TimeOutEvent;
		private class LogicalTimerObj
		{
			public uint m_TimerID = 0;
			public long m_TimeStamp = 0;

			public LogicalTimerObj(uint TimerID, long TimeStamp)
			{
				m_TimerID = TimerID;
				m_TimeStamp = TimeStamp;
			}
		}
		private const int kPhysicalInterval = 1000; //Physical interval of timer
		/// <summary>
		/// In DateTime ticks of 100 ns, so 80,000,000 is 8 seconds; expiry is checked once a
		/// second, so an event can arrive up to about a second late.
		/// </summary>
		private const int kLogicalInterval = 80000000;  //Logical interval of timers
		
		private System.Timers.Timer m_PhysicalTimer = new System.Timers.Timer(kPhysicalInterval);
		private Queue m_LogicalTimers = new Queue();
		private uint m_TimerID = 0;
		public TimerManager(BreakpointUserCtrl BreakpointUserCtrl)
		{
			m_PhysicalTimer.SynchronizingObject = BreakpointUserCtrl;
			m_PhysicalTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_PhysicalTimer_Elapsed);
			m_PhysicalTimer.Enabled = true;
			// Leaves the timer stopped until the first SetTimer.
			m_PhysicalTimer.Stop();
		}

		private void m_PhysicalTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (m_LogicalTimers.Count > 0)
			{
				while (m_LogicalTimers.Count > 0 )
				{
					LogicalTimerObj o = (LogicalTimerObj)m_LogicalTimers.Peek();

					long now_sec_l = DateTime.Now.Ticks;	//Number of 100-nanosecond intervals

					// Entries are enqueued in call order, so once the head is too young the rest
					// are as well and the loop stops.
					if ((now_sec_l - o.m_TimeStamp) > kLogicalInterval)
					{
						
						//Callback every logical timers for up to now time.
						if (this.TimeOutEvent != null)
						{
							this.TimeOutEvent((new TimeOutArgs(o.m_TimerID)));
						}
						m_LogicalTimers.Dequeue();
					}else
					{
						break;
					}
				}

				
			}else
			{
				m_PhysicalTimer.Stop();
				return;
			}
		}

		public uint SetTimer()
		{
			m_TimerID++; 
			// The id wraps past uint.MaxValue back to 1, skipping 0.
			if (m_TimerID == 0) m_TimerID++;
			long now = DateTime.Now.Ticks;
			LogicalTimerObj o = new LogicalTimerObj(m_TimerID,now);
			m_LogicalTimers.Enqueue(o);
			m_PhysicalTimer.Start();
			return m_TimerID;			
		}

	}
	#endregion
}
