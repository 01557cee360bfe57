using System;

namespace OverviewController
{
	/// <summary>
	/// Event arguments raised by the overview control
	/// </summary>
	public class OverviewEventArgs : EventArgs
	{
		#region Members

		/// <summary>
		/// The new indicator position
		/// </summary>
		private long m_indicatorPosition;
		/// <summary>
		/// The new overview start position
		/// </summary>
		private long m_overviewStart;
		/// <summary>
		/// The new overview end position
		/// </summary>
		private long m_overviewEnd;

		#endregion

		#region Properties

		/// <summary>
		/// The new indicator position
		/// </summary>
		public long IndicatorPosition
		{
			get { return m_indicatorPosition; }
		}

		/// <summary>
		/// The new overview start position
		/// </summary>
		public long OverviewStart
		{
			get { return m_overviewStart; }
		}

		/// <summary>
		/// The new Overview end position
		/// </summary>
		public long OverviewEvent
		{
			get { return m_overviewEnd; }
		}

        /// <summary>
        /// If set to TRUE, then the operation is cancelled.
        /// </summary>
        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }
        private bool m_cancel = false;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="indicatorPosition">The new indicator position</param>
		/// <param name="overviewStart">The new overview start</param>
		/// <param name="overviewEnd">The new overview end</param>
		public OverviewEventArgs(long indicatorPosition, long overviewStart, long overviewEnd)
		{
			m_indicatorPosition = indicatorPosition;
			m_overviewStart = overviewStart;
			m_overviewEnd = overviewEnd;
		}
	}
}
