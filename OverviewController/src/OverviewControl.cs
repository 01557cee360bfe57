using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OverviewController
{
	/// <summary>
	/// A custom control that visually summarizes a 32-bit memory space in a 
	/// vertical scroll bar, allows jumping to specific memory locations via 
	/// a scroll bar or buttons, and allows to zone out different parts of the 
	/// memory space.
	/// </summary>
	public class OverviewControl : System.Windows.Forms.UserControl
	{
		#region VARIABLES
	
		private System.Windows.Forms.Button m_btnPageUp;
		private System.Windows.Forms.Button m_btnPageDown;
		private System.Windows.Forms.Button m_btnOverviewStart;
		private System.Windows.Forms.Button m_btnOverviewEnd;
		private System.Windows.Forms.Panel m_regionPanel;
		private System.Windows.Forms.ToolTip m_tooltip;
		private System.Windows.Forms.VScrollBar m_regionScroll;

		private ArrayList m_regionsList = null;
		private long m_overviewStart = 0;
		private long m_overviewEnd = 0;
		private long m_overviewCeiling = 0;
		private long m_overviewPosition = 0;

		private bool m_bScrollOnButtonClick = false;

		private System.ComponentModel.IContainer components;

		private IndicatorPacer m_pacer = null;
		private bool m_bIsThumbBeingDragged = false;

		// default value for width of one "pixel" or cell representing addresses in 
		// the scroll bar thumb position (user can set this value)
		private long m_addressesPerCell = 4;

		// default value for the number of columns shown in the associated view
		private int m_colCount = 4;

		#endregion  // VARIABLES

		#region EVENT_HOOKS

		private ScrollEventHandler m_scrollHandler;
		/// <summary>
		/// Attach an event handler to use when scroll events are raised by this control.
		/// </summary>
		public event ScrollEventHandler Scroll
		{
			add{ m_scrollHandler += value; }
			remove{ m_scrollHandler -= value; }
		}

		#endregion  // EVENT_HOOKS

		#region EVENT_HANDLERS

		OverviewEventHandler m_indicatorMovedHandler;
		/// <summary>
		/// Attach an event handler to use when the indicator is moved when the thumb is
		/// dragged in the scrollbar.
		/// </summary>
		public event OverviewEventHandler IndicatorMoved
		{
			add { m_indicatorMovedHandler += value;}
			remove { m_indicatorMovedHandler -=value;}
		}

		OverviewEventHandler m_overviewStartChangedHandler;
		/// <summary>
		/// Attach an event handler to use when the start of the overviewe range is changed. 
		/// </summary>
		public event OverviewEventHandler OverviewStartChanged
		{
			add { m_overviewStartChangedHandler += value;}
			remove { m_overviewStartChangedHandler -=value;}
		}

		OverviewEventHandler m_overviewEndChangedHandler;
		/// <summary>
		/// Attach an event handler to use when the end of the overview range is changed.
		/// </summary>
		public event OverviewEventHandler OverviewEndChanged
		{
			add { m_overviewEndChangedHandler += value;}
			remove { m_overviewEndChangedHandler -=value;}
		}

		OverviewEventHandler m_thumbDraggedHandler;
		/// <summary>
		/// Attach an event handler to use when the thumb in the scroll bar is being dragged.
		/// </summary>
		public event OverviewEventHandler ThumbDown
		{
			add { m_thumbDraggedHandler += value;}
			remove { m_thumbDraggedHandler -=value;}

		}

		#endregion  // EVENT_HANDLERS

		#region CONSTRUCTOR

			/// <summary>
			/// Initializes the control.
			/// </summary>
			public OverviewControl()
			{
				// this call is required by the Windows.Forms Designer.
				InitializeComponent();

				// create the list of mapped regions
				m_regionsList = new ArrayList();

				this.MouseWheel +=new MouseEventHandler(OverviewControl_MouseWheel);
			}

		#endregion	//CONSTRUCTOR

		#region PROPERTIES

		/// <summary>
		/// Sets the start of the view that this control is representing.
		/// This value, the ratio of addresses to pixels, and the column count create the basis for
		/// calculating the address under the location of the thumb in the scroll bar.
		/// </summary>
		public long OverviewStart
		{
			get{ return m_overviewStart;}
			set
			{
				if ( value <= m_overviewEnd )
				{
					this.m_overviewStart = value;

					// -----
					// Update the tooltip.  Make the displayed text contain uppercase
					// hex values padded to at least eight hexits with a leading "0x",
					// i.e. "0x0000ABCD".
					String sNewVisual = this.m_overviewStart.ToString("X");
					if ( sNewVisual.Length < 8 )
					{
						sNewVisual = sNewVisual.PadLeft(8, '0');
					}

					sNewVisual = "0x" + sNewVisual;
					m_tooltip.SetToolTip(m_btnOverviewStart, sNewVisual);
				}
			}
		}

		/// <summary>
		/// Sets the ratio of addresses to pixels.
		/// </summary>
		public long AddressesPerCell
		{
			set {m_addressesPerCell = value;}
		}

		/// <summary>
		/// Sets the number of columns being shown in the associated view.
		/// This value, the ratio of addresses to pixels, and the memory size being shown 
		/// create the basis for calculating the address under the location of the thumb
		/// in the scroll bar.
		/// </summary>
		public int DataColumnCount
		{
			set {m_colCount = value;}
		}

		/// <summary>
		/// Sets the end of the view that this control is representing.
		/// This value, the ratio of addresses to pixels, and the column count create the basis for
		/// calculating the address under the location of the thumb in the scroll bar.
		/// </summary>
		public long OverviewEnd
		{
			get{return m_overviewEnd;}
			set
			{
				if ( value >= m_overviewStart )
				{
					this.m_overviewEnd = value;

					if ( m_overviewCeiling > 0 )
					{
						if ( m_overviewEnd > m_overviewCeiling )
						{
							m_overviewEnd = m_overviewCeiling;
						}
					}

					// -----
					// Update the tooltip.  Make the displayed text contain uppercase
					// hex values padded to at least eight hexits with a leading "0x",
					// i.e. "0x0000ABCD".
					String sNewVisual = this.m_overviewEnd.ToString("X");
					if ( sNewVisual.Length < 8 )
					{
						sNewVisual = sNewVisual.PadLeft(8, '0');
					}

					sNewVisual = "0x" + sNewVisual;
					m_tooltip.SetToolTip(m_btnOverviewEnd, sNewVisual);

					m_regionScroll.Maximum =  (int) (this.m_overviewEnd / m_addressesPerCell);

					// catch any potential cases where m_regionScroll.Maximum was 0 and now
					// needs to be ((long)int.maxvalue-1), a range which is necessary for the scrollbar to
					// make all its values available for use
					if ( m_regionScroll.Maximum <= 0 )
					{
						m_regionScroll.Minimum = 0;
						m_regionScroll.Maximum = int.MaxValue-1;
					}

				}
			}
		}
	
		/// <summary>
		/// By default, there is no maximum memory address on this control.  Use this
		/// property to set a maximum memory address in the case that regardless
		/// as to what else OverviewEnd is set to, it would logically make no sense for the
		/// overview to ever exceed a certain address limit, this limit can be set here.
		/// </summary>
		public long OverviewCeiling
		{
			get{return m_overviewCeiling;}
			set
			{
				if ( value > 0 )
				{
					m_overviewCeiling = value;
				}
			}
		}

		/// <summary>
		/// Returns the number of regions that are currently mapped onto this control.
		/// </summary>
		public int RegionsCount
		{
			get{ return m_regionsList.Count; }
		}

		/// <summary>
		/// Returns the ArrayList holding the regions that are currently mapped onto this control.
		/// The regions are stored in the ArrayList as MappedRegion structs, defined privately within this 
		/// class.
		/// </summary>
		public ArrayList Regions
		{
			get { return m_regionsList; }
		}

		/// <summary>
		/// Gets or sets a flag for clients of this control that want clicking on the scroll
		/// buttons to change the overview position.
		/// </summary>
		public bool ScrollWhenButtonClicked
		{
			get {return m_bScrollOnButtonClick;}
			set{ m_bScrollOnButtonClick = value;}
		}

		/// <summary>
		/// Use this property to enable or disable visiblity for the Panel drawing the memory regions
		/// in the overview.  The Panel, is a child of the control, and the next to the left of the
		/// overview scroll bar.
		/// </summary>
		public bool RegionVisibility
		{
			get{ return this.m_regionPanel.Visible;}
			set{ this.m_regionPanel.Visible = value;
				//need to reset the width to that of the scroll bar, plus the panel when visible
				base.Width = value ? m_regionPanel.Right : m_regionScroll.Width;
				this.Refresh();
			}
		}
	
		/// <summary>
		/// Gets the overview address under the location of the thumb in the scroll bar.
		/// </summary>
		public long IndicatorPosition
		{
			get{return m_overviewPosition;}
		}
		
		#endregion	// PROPERTIES

		#region METHODS

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}

			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OverviewControl));
				this.m_btnPageDown = new System.Windows.Forms.Button();
				this.m_regionPanel = new System.Windows.Forms.Panel();
				this.m_btnOverviewStart = new System.Windows.Forms.Button();
				this.m_btnOverviewEnd = new System.Windows.Forms.Button();
				this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);
				this.m_btnPageUp = new System.Windows.Forms.Button();
				this.m_regionScroll = new System.Windows.Forms.VScrollBar();
				this.SuspendLayout();
				// 
				// m_btnPageDown
				// 
				this.m_btnPageDown.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
				this.m_btnPageDown.Image = ((System.Drawing.Image)(resources.GetObject("m_btnPageDown.Image")));
				this.m_btnPageDown.Location = new System.Drawing.Point(0, 240);
				this.m_btnPageDown.Name = "m_btnPageDown";
				this.m_btnPageDown.Size = new System.Drawing.Size(16, 16);
				this.m_btnPageDown.TabIndex = 3;
				this.m_btnPageDown.Click += new System.EventHandler(this.m_btnPageDown_Click);
				// 
				// m_regionPanel
				// 
				this.m_regionPanel.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
				this.m_regionPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.m_regionPanel.Location = new System.Drawing.Point(20, 48);
				this.m_regionPanel.Name = "m_regionPanel";
				this.m_regionPanel.Size = new System.Drawing.Size(12, 176);
				this.m_regionPanel.TabIndex = 4;
				this.m_regionPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.m_regionPanel_Paint);
				// 
				// m_btnOverviewStart
				// 
				this.m_btnOverviewStart.Image = ((System.Drawing.Image)(resources.GetObject("m_btnOverviewStart.Image")));
				this.m_btnOverviewStart.Location = new System.Drawing.Point(0, 0);
				this.m_btnOverviewStart.Name = "m_btnOverviewStart";
				this.m_btnOverviewStart.Size = new System.Drawing.Size(16, 16);
				this.m_btnOverviewStart.TabIndex = 5;
				this.m_btnOverviewStart.Click += new System.EventHandler(this.m_btnOverviewStart_Click);
				// 
				// m_btnOverviewEnd
				// 
				this.m_btnOverviewEnd.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
				this.m_btnOverviewEnd.Image = ((System.Drawing.Image)(resources.GetObject("m_btnOverviewEnd.Image")));
				this.m_btnOverviewEnd.Location = new System.Drawing.Point(0, 256);
				this.m_btnOverviewEnd.Name = "m_btnOverviewEnd";
				this.m_btnOverviewEnd.Size = new System.Drawing.Size(16, 16);
				this.m_btnOverviewEnd.TabIndex = 6;
				this.m_btnOverviewEnd.Click += new System.EventHandler(this.m_btnOverviewEnd_Click);
				// 
				// m_tooltip
				// 
				this.m_tooltip.ShowAlways = true;
				// 
				// m_btnPageUp
				// 
				this.m_btnPageUp.Image = ((System.Drawing.Image)(resources.GetObject("m_btnPageUp.Image")));
				this.m_btnPageUp.Location = new System.Drawing.Point(0, 16);
				this.m_btnPageUp.Name = "m_btnPageUp";
				this.m_btnPageUp.Size = new System.Drawing.Size(16, 16);
				this.m_btnPageUp.TabIndex = 2;
				this.m_btnPageUp.Click += new System.EventHandler(this.m_btnPageUp_Click);
				// 
				// m_regionScroll
				// 
				this.m_regionScroll.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
				this.m_regionScroll.Location = new System.Drawing.Point(-1, 32);
				this.m_regionScroll.Name = "m_regionScroll";
				this.m_regionScroll.Size = new System.Drawing.Size(17, 208);
				this.m_regionScroll.TabIndex = 7;
				this.m_regionScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_regionScroll_Scroll);
				// 
				// OverviewControl
				// 
				this.Controls.Add(this.m_btnPageUp);
				this.Controls.Add(this.m_regionScroll);
				this.Controls.Add(this.m_btnOverviewEnd);
				this.Controls.Add(this.m_btnOverviewStart);
				this.Controls.Add(this.m_regionPanel);
				this.Controls.Add(this.m_btnPageDown);
				this.Name = "OverviewControl";
				this.Size = new System.Drawing.Size(36, 272);
				this.Resize += new System.EventHandler(this.OverviewControl_Resize);
				this.Load += new System.EventHandler(this.OverviewControl_Load);
				this.ResumeLayout(false);

			}
		
		/// <summary>
		/// Maps a color onto a range.
		/// </summary>
		/// <param name="start">addressStart of the region</param>
		/// <param name="end"> addressEnd of the region</param>
		/// <param name="color">Color used to represent the region.</param>
		/// <returns>Returns region ID from the collection</returns>
		public int AddRegion( long start, long end, Color color )
		{
			int returnValue = -1;
		
			// protect the overview control from bad method intended to fill regions  
			try
			{
				if ( start > end || color == null )
				{
					return returnValue;
				}
			
				MappedRegion thisRegion = new MappedRegion();
				thisRegion.start = start;
				thisRegion.end = end;
				thisRegion.fillColor = color;
				thisRegion.fillStyle = HatchStyle.Horizontal;
				thisRegion.bUseHatch = false;

				returnValue = this.m_regionsList.Add( thisRegion );
			}
			catch( NotSupportedException )
			{
				returnValue = -2;  // workaround
			}
			
			return returnValue;
		}

		/// <summary>
		/// Maps a color using a hatch brush onto a range.
		/// </summary>
		/// <param name="start">addressStart of the region</param>
		/// <param name="end"> addressEnd of the region</param>
		/// <param name="color">Color used to represent the region.</param>
		/// <param name="fillStyle">Style of the hatch brush for drawing the region</param>
		/// <returns>Returns region ID from the collection</returns>
		public int AddRegion( uint start, long end, Color color, HatchStyle fillStyle)
		{
			int returnValue = -1;
		
			// protect the overview control from bad method intended to fill regions  
			try
			{
				if ( start > end || color == null )
				{
					return returnValue;
				}
			
				MappedRegion thisRegion = new MappedRegion();
				thisRegion.start = start;
				thisRegion.end = end;
				thisRegion.fillColor = color;
				thisRegion.fillStyle = fillStyle;
				thisRegion.bUseHatch = true;

				returnValue = this.m_regionsList.Add( thisRegion );
			}
			catch( NotSupportedException )
			{
				returnValue = -2;  // workaround
			}
			
			return returnValue;
		}

		/// <summary>
		/// Based on the id of the region index, the desired region will be 
		/// removed from the array list.
		/// </summary>
		/// <param name="index">index of the mappedRegion we want removed</param> 
		public void RemoveRegion( int index )
		{
			try
			{
				this.m_regionsList.RemoveAt( index );
			}
			catch( ArgumentOutOfRangeException )
			{
			}
			catch( NotSupportedException )
			{
			}
		}

		/// <summary>
		/// Removes all regions from the collection. 
		/// </summary>
		public void RemoveAllRegions()
		{
			m_regionsList.Clear();
		}

		/// <summary>
		/// Sets the overview indicator position, normally synchronized with one of the views.
		/// It moves the thumb slider on the scroll bar up or down to represent the 
		/// address of the active/current address within the hex data editor.
		/// </summary>
		/// <param name="position">The address of the region (i.e. cursor position for the dataview)</param>
		/// <param name="fireEvent">Specifies whether or not the IndicatorMoved Event should be fired.
		/// normally this parameter would be false, except when the indicator is being moved from client code
		/// rather than from user code.</param>
		public void SetIndicatorPosition( long position, bool fireEvent )
		{
			// need to figure out current indicator position before setting it
			OverviewEventArgs moveArgs = new OverviewEventArgs(
				this.ScrollPositionToOverviewPosition( m_regionScroll.Value ),
				this.m_overviewStart, this.m_overviewEnd );

			if ( this.m_indicatorMovedHandler != null )
			{
				if ( fireEvent == true )
				{
					m_indicatorMovedHandler( this, moveArgs );
				}
			}

			if ( moveArgs.Cancel != true )
			{
				// if the current overview start and end do not currently encompass position,
				// we need to call EncompassOverviewPosition to alert the state machine
				// within the app that controls this view to, if possible, start using a new 
				// overview start or new overview end or both
				if ( position < this.m_overviewStart || position > this.m_overviewEnd )
				{
					this.EncompassOverviewPosition( position );
				}
				
				int scrollPos = this.OverviewPositionToScrollPosition( position );
				m_regionScroll.Value = scrollPos;
			
				this.m_overviewPosition = position;
			}

		}

		/// <summary>
		/// Called from the main app when the maximum extent of the memory image has changed.  If the new extents
		/// are higher/lower than the old ones, the set accessors called will cause the overview control to recalculate
		/// its maximum and minimum values to make all statuses of the thumb evaluate correctly.
		/// </summary>
		/// <param name="startAddress">The lowest possible address within this overview's address.</param>
		/// <param name="endAddress">The highest possible address within this overview's addresses.</param>
		public void AdjustRange( long startAddress, long endAddress )
		{
			if ( this.OverviewEnd < endAddress )
			{
				this.OverviewEnd = endAddress;
			}

			if ( this.OverviewStart > startAddress )
			{
				this.OverviewStart = startAddress;
			}
		}

		/// <summary>
		/// Handles the actions required to make the overview range of this control encompassing of a certain
		/// address.  This method is called by SetIndicatorPosition, for example.
		/// </summary>
		/// <param name="overviewPos">The address position to encompass.</param>
		void EncompassOverviewPosition( long overviewPos )
		{
			OverviewEventArgs ovs;
			
			if ( overviewPos < this.m_overviewStart )
			{
				this.OverviewStart = overviewPos;

				// if someone is using this code to synchronize two instances of this control,
				// they will need the indicator position for the secondary instance too,
				// and this class calculates that.  so, we will provide it below
				if ( this.m_overviewStartChangedHandler != null )
				{
					ovs = new OverviewEventArgs( 
						this.ScrollPositionToOverviewPosition( this.m_regionScroll.Value ),
						this.m_overviewStart,
						this.m_overviewEnd);

					m_overviewStartChangedHandler( this, ovs );
				}
			}
			else if ( overviewPos > this.m_overviewEnd )
			{
				this.OverviewEnd = overviewPos;

				// if someone is using this code to synchronize two instances of this control,
				// they will need the indicator position for the secondary instance too,
				// and this class calculates that.  so, we will provide it below
				if ( this.m_overviewEndChangedHandler != null )
				{
					ovs = new OverviewEventArgs( 
						this.ScrollPositionToOverviewPosition( this.m_regionScroll.Value ),
						this.m_overviewStart,
						this.m_overviewEnd);

					m_overviewEndChangedHandler( this, ovs );
				}
			}

		}

		/// <summary>
		/// Maps an overview address to a scroll position, clamping it to the current
		/// overview range first.
		/// </summary>
		/// <param name="overviewPos">The memory address to map to a scroll position on this control's 
		/// scroll bar.  It is the address under the thumb for scrollpos.</param>
		/// <returns>Returns the scrollPosition (its value as if it were the address under the thumb
		/// for each point in the scrollpanel/thumbslider.</returns>
		int OverviewPositionToScrollPosition( long overviewPos )
		{
			int scrollVal = 0;

			if ( overviewPos < m_overviewStart )
			{
				overviewPos = m_overviewStart;
			}

			if ( overviewPos > m_overviewEnd )
			{
				overviewPos = m_overviewEnd;
			}

			// calculate the actual location in the scroll bar that will be represented
			// by overviewPos.
			double fraction;
			Double controlLen = m_regionScroll.Maximum - m_regionScroll.Minimum;
			
			if ( ( m_overviewEnd - m_overviewStart ) > 0 )
			{
				fraction = ( overviewPos - m_overviewStart ) * controlLen /
					( m_overviewEnd - m_overviewStart );
			
				scrollVal = (int) fraction;
			}

			return scrollVal;
		}

		/// <summary>
		/// Returns the pixel position within this.regionpanel that corresponds to an 
		/// overview address.  Note this is not the scroll bar itself.  This tells us
		/// where to draw the pallete regions.
		/// </summary>
		/// <param name="overviewPos">Overview address</param>
		/// <returns>Returns the panel-based pos that each address corresponds </returns>
		int OverviewPositionToRegionPanelPosition( long overviewPos )
		{
			int panelVal = 0;

			if ( ( m_overviewEnd - m_overviewStart ) > 0 )
			{
				double fraction = (double) ( overviewPos - m_overviewStart ) 
					* m_regionPanel.Height / 
					( m_overviewEnd - m_overviewStart );
			
				panelVal = (int) fraction;
			}

			return panelVal;
		}

		/// <summary>
		/// Gets the overview address at the position expressed as a vertical offset
		/// within the scroll panel.
		/// </summary>
		/// <param name="panelPos">The number of pixels from the top of the scroll panel
		/// that would take the locations of the thumb to a certain address.</param>
		/// <returns></returns>
		long  ScrollPositionToOverviewPosition( int panelPos )
		{

			long overviewVal = 0;

			//get the length of the scroll bar, typically maximum and minimum
			Double controlLen = m_regionScroll.Maximum - m_regionScroll.Minimum;

			//we are at the end of the scroll bar
			if ( panelPos == m_regionScroll.Maximum )
			{
				overviewVal = m_overviewEnd;
				return overviewVal;
			}

			if ( m_regionPanel.Height > 0 )
			{
				// Evaluate the bounds of our area 
				double val = ( (double) ( m_overviewEnd - m_overviewStart ) * panelPos / controlLen)  + m_overviewStart;

				overviewVal = (long) val;

				// adjust the overview position to the best representation that takes in account
				// the number of columns being used by the view
				// truncate things if the view uses more than one column, so the overview and 
				// the actual views are in sync on select region statuses.
				overviewVal -= ( overviewVal % ( m_addressesPerCell * m_colCount ) );
			}
			
			return overviewVal;
		}

		/// <summary>
		/// This method checks to see if a mappedRegion is partially or wholly in scope 
		/// of the current overview, or if it is wholly out of scope to the overview 
		/// control bounds.
		/// </summary>
		/// <param name="mr">mappedRegion we are checking for scope</param>
		/// <returns>True if any part of the region is in scope in the overview control</returns>
		private bool RegionInView( MappedRegion mr )
		{
			
			bool returnValue = true;
		
			if ( ( mr.start < m_overviewStart && mr.end <= m_overviewStart ) 
				|| ( mr.start >= m_overviewEnd && mr.end > m_overviewEnd ) )
			{
				returnValue = false;
			}

			return returnValue;
		}

		/// <summary>
		/// A private method that paints the region colors on the overview panel.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains all the graphics information for drawing
		/// on a control.</param>
		private void DrawRegions( PaintEventArgs e )
		{
			Graphics graph = e.Graphics;
			Brush fillBrush;

			int heightVal = 0;
			int startPos = 0;
			int curEndPos = 0;
		
			//first, traverse the array list of mappedregions and pull its key memory ranges
			foreach ( MappedRegion mr in m_regionsList )
			{
				if ( RegionInView( mr ) )
				{
					if ( mr.bUseHatch )
					{
						fillBrush = new HatchBrush( mr.fillStyle, mr.fillColor );
					}
					else
					{
						fillBrush = new SolidBrush( mr.fillColor );
					}

					// Broadcast the overview positions of the currently processing memory map entry
					startPos = OverviewPositionToRegionPanelPosition( mr.start );
					curEndPos = OverviewPositionToRegionPanelPosition( mr.end );
				
					heightVal = curEndPos - startPos;
				
					// respect bounds on graphics
					if ( heightVal > 0)
					{
						if ( heightVal > m_regionPanel.Height )
						{
							heightVal = m_regionPanel.Height;
						}
						graph.FillRectangle( fillBrush, 0, startPos, m_regionPanel.Width, heightVal );
					}

					fillBrush.Dispose();
				}
			}
		}

		//these methods handle normal button presses on the middle scrollbar
		//using the ScrollEventHandler.
		private void LineUp( int newValue )
		{
			if ( m_scrollHandler != null )
			{
				ScrollEventArgs se = new ScrollEventArgs( ScrollEventType.SmallDecrement, newValue );
				m_scrollHandler( this, se );
			}
		}

		private void LineDown( int newValue )
		{
			if ( m_scrollHandler != null )
			{
				ScrollEventArgs se = new ScrollEventArgs( ScrollEventType.SmallIncrement, newValue );
				m_scrollHandler( this, se );
			}
		}

		//these "2" methods handle what should happen when the middle scroll bar
		//in this control is clicked somewhere above or below the thumb
		private void PageUp( int newValue )
		{
			if( m_scrollHandler != null )
			{
				ScrollEventArgs se = new ScrollEventArgs( ScrollEventType.LargeDecrement, newValue );
				m_scrollHandler( this, se );
			}
		}

		private void PageDown( int newValue )
		{
			if( m_scrollHandler != null )
			{
				ScrollEventArgs se = new ScrollEventArgs( ScrollEventType.LargeIncrement, newValue );
				m_scrollHandler( this, se );
			}
		}

		/// <summary>
		/// Performs actions necessary when the thumb on the main scroll bar is being 
		/// moved.
		/// </summary>
		/// <param name="newValue">The new scroll bar position</param>
		private void Dragging( int newValue )
		{
			if ( !m_pacer.Visible )
			{ 
				m_pacer.Show();
			}
			newValue = CheckForMax( newValue );

			if ( newValue == m_regionScroll.Maximum )
			{
				m_regionScroll.Value = m_regionScroll.Maximum;
			}

			UpdatePacerPosition( newValue );

			if ( !m_bIsThumbBeingDragged )
			{
				m_bIsThumbBeingDragged = true;

				if ( m_thumbDraggedHandler != null )
				{
					OverviewEventArgs thumbDownArgs = new OverviewEventArgs( 
						this.m_overviewPosition,
						this.m_overviewStart,
						this.m_overviewEnd );

					m_thumbDraggedHandler( this, thumbDownArgs );
				}
			}

			if( m_scrollHandler != null )
			{
				ScrollEventArgs se = new ScrollEventArgs( ScrollEventType.ThumbTrack, newValue );
				m_scrollHandler( this, se );
			}
		}

		/// <summary>
		/// Handles actions necessary for the end of the dragging (dropping) of the thumb
		/// in the scroll bar.
		/// </summary>
		/// <param name="newValue">The new scroll bar position.</param>
		/// 
		private void DragComplete( int newValue )
		{
			m_pacer.Hide();
			newValue = CheckForMax( newValue );

			if ( newValue == m_regionScroll.Maximum )
			{
				m_regionScroll.Value = m_regionScroll.Maximum;
			}

			long newOverviewPos = ScrollPositionToOverviewPosition( newValue );
		
			// move the indicator
			this.SetIndicatorPosition( newOverviewPos, true );

			// only notify scroll listeners once per drag
			if ( m_bIsThumbBeingDragged )
			{
				m_bIsThumbBeingDragged = false;

				if( m_scrollHandler != null )
				{
					ScrollEventArgs se = new ScrollEventArgs( ScrollEventType.ThumbPosition, newValue );
					m_scrollHandler( this, se );
				}
			}
		}

		/// <summary>
		/// Determines whether we are at the end of the Scrollbar from an API perspective.
		/// </summary>
		/// <param name="currentVal">The current value of the indicator in the scrollbar.</param>
		/// <returns></returns>
		private int CheckForMax( int currentVal )
		{
			int returnValue = currentVal;
			// the scroll bar never reports its maximum value while the thumb
			// sits at the end, so check for it taking LargeChange into account
			if ( this.m_regionScroll.Maximum ==
				currentVal + this.m_regionScroll.LargeChange - 1 )
			{
				returnValue = this.m_regionScroll.Maximum;
			}

			return returnValue;
		}

		#endregion  // METHODS
		
		#region EVENT_HANDLER

		private void m_regionPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if ( this.Size.Height > 0 )
			{
				if ( this.Size.Width > 0 )
				{
					DrawRegions( e );
				}
			}
		}

		//sets the buttons on the panel for user interaction
		private void OverviewControl_Load(object sender, System.EventArgs e)
		{
			m_tooltip.SetToolTip( m_btnPageUp, "move one page up" );
			m_tooltip.SetToolTip( m_btnPageDown, "move one page down" );

			//this m_pacer is a window by itself (no border, etc) that moves upwards
			//with the thumb-slider during mouse-over drags.  there is only one pacer
			m_pacer = new IndicatorPacer();
			
			//start off at the smallest spot (presumably)
			m_pacer.Address = this.ScrollPositionToOverviewPosition( m_regionScroll.Value );
			m_pacer.StartPosition = FormStartPosition.Manual;
		}
		/// <summary>
		/// Used to determine the x,y where the indicator pacer should be moved
		/// </summary>
		/// <param name="newVal">The value we will use to updatethe pacer</param>
		private void UpdatePacerPosition ( int newVal )
		{
			//create a new point and set its X 
			Point	posPoint = new Point();
			posPoint.X = this.m_regionScroll.Right + 10;
			
			// scale the usable height of the scroll bar by its current value
			ulong p1 = ((ulong) m_regionScroll.Height - 32)
				* (ulong) m_regionScroll.Value;

			//set its Y
			posPoint.Y = (int) ( (long) ( p1 / (ulong) m_regionScroll.Maximum ) + 32 );

			// on multiple monitors, the bounds of the screen can easily be bigger and start at a negative x
			Rectangle dim = Screen.GetBounds( this );

			// convert from Client area to Screen coordinates
			m_pacer.Location = PointToScreen(posPoint);			

			if ( m_pacer.Right > dim.Right )
			{
				m_pacer.Left = m_pacer.Left - ( m_pacer.Right - dim.Right );
			}

			m_overviewPosition = ScrollPositionToOverviewPosition( newVal );
			m_pacer.Address = m_overviewPosition;
		}

		/// <summary>
		/// Handles scroll events for the scroll bar centered within this control 
		/// </summary>
		/// <param name="sender">object that called the event</param>
		/// <param name="e">args for the scroll event</param>
		private void m_regionScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			//calls the appropriate method to handle the buttons being pressed 
			//and/or the thumb position has changed
			switch ( e.Type )
			{
				case ScrollEventType.SmallIncrement:
					LineDown( e.NewValue );
					break;
				case ScrollEventType.SmallDecrement:
					LineUp( e.NewValue );
					break;
				case ScrollEventType.LargeIncrement:
					PageDown( e.NewValue );
					break;
				case ScrollEventType.LargeDecrement:
					PageUp( e.NewValue );
					break;
				case ScrollEventType.ThumbTrack:
					Dragging( e.NewValue );
					break;
				case ScrollEventType.ThumbPosition:
					DragComplete( e.NewValue );
					break;
			}
		}

		/// <summary>
		/// Handles page up button clicks
		/// </summary>
		/// <param name="sender">ref the object for the event</param>
		/// <param name="e">base event arg for the event</param>
		private void m_btnPageUp_Click(object sender, System.EventArgs e)
		{
			if( (m_regionScroll.Value - m_regionScroll.LargeChange) < m_regionScroll.Minimum)
			{
				m_regionScroll.Value = m_regionScroll.Minimum;
			}
			else
			{
				m_regionScroll.Value = m_regionScroll.Value - m_regionScroll.LargeChange;
			}

			PageUp( m_regionScroll.Value );
		}

		/// <summary>
		/// Handles page down button clicks
		/// </summary>
		/// <param name="sender">ref the object for the event</param>
		/// <param name="e">base event arg for the event</param>
		private void m_btnPageDown_Click(object sender, System.EventArgs e)
		{
			if( ( m_regionScroll.LargeChange + m_regionScroll.Value ) > m_regionScroll.Maximum )
			{
				m_regionScroll.Value = m_regionScroll.Maximum;
			}
			else
			{
				m_regionScroll.Value = m_regionScroll.Value + m_regionScroll.LargeChange;
			}

			PageDown( m_regionScroll.Value );
		}

		private void m_btnOverviewStart_Click(object sender, System.EventArgs e)
		{
			//the user wants to change the beginning of the overview range in the scroll bar to a new value
			OverviewBounds bounds = new OverviewBounds();

			// the dialog is not top-level, so it cannot be centered in its parent;
			// position it manually below the button instead
			bounds.StartPosition = FormStartPosition.Manual;

			Point curPoint = new Point(this.m_btnOverviewStart.Left, this.m_btnOverviewStart.Bottom);
			// on multiple monitors, the bounds of the screen can easily be bigger and start at a negative x
			Rectangle dim = Screen.GetBounds( this );

			// convert from Client area to Screen coordinates
			bounds.Location = PointToScreen( curPoint );

			// make sure the dialog is not off-screen
			if ( bounds.Right > dim.Right )
			{
				bounds.Left = dim.Right - bounds.Width;
			}

			if ( bounds.Bottom > dim.Bottom )
			{
				bounds.Top = dim.Bottom - bounds.Height;
			}

			bounds.BoundsValue = this.m_overviewStart;
			bounds.ShowDialog( this );

			if ( this.m_overviewStart != bounds.BoundsValue )
			{
				long osPos = ScrollPositionToOverviewPosition( this.m_regionScroll.Value );
				this.EncompassOverviewPosition( osPos );

				this.OverviewStart = bounds.BoundsValue;

				// have to do this, because thumb can be out of bounds
				// with (new) start range, and we have to reset the indicator
				// position.  (don't fire the event)
				this.SetIndicatorPosition( osPos, false );
				this.Invalidate();
				this.m_regionPanel.Refresh();

				if ( this.m_overviewStartChangedHandler != null )
				{
					OverviewEventArgs osArgs = new OverviewEventArgs( 
						osPos,
						this.m_overviewStart,
						this.m_overviewEnd );

					m_overviewStartChangedHandler( this, osArgs );
				}
			}

			bounds.Dispose();
		}

		private void m_btnOverviewEnd_Click(object sender, System.EventArgs e)
		{
			//this is the user event for changing the last address in the scroll bar overview range 
			OverviewBounds bounds = new OverviewBounds();
	
			// the dialog is not top-level, so it cannot be centered in its parent;
			// position it manually below the button instead
			bounds.StartPosition = FormStartPosition.Manual;

			Point curPoint = new Point(this.m_btnOverviewEnd.Left, this.m_btnOverviewEnd.Bottom);
			// on multiple monitors, the bounds of the screen can easily be bigger and start at a negative x
			Rectangle dim = Screen.GetBounds( this );

			// convert from Client area to Screen coordinates
			bounds.Location = PointToScreen( curPoint );

			// make sure the dialog is not off-screen
			if ( bounds.Right > dim.Right )
			{
				bounds.Left = dim.Right - bounds.Width;
			}

			if ( bounds.Bottom > dim.Bottom )
			{
				bounds.Top = dim.Bottom - bounds.Height;
			}

			bounds.BoundsValue = this.m_overviewEnd;

			bounds.ShowDialog( this );

			if ( this.m_overviewEnd != bounds.BoundsValue )
			{
				long osPos = ScrollPositionToOverviewPosition( this.m_regionScroll.Value );
				this.EncompassOverviewPosition( osPos );

				this.OverviewEnd = bounds.BoundsValue;

				// have to do this, because thumb can be out of bounds
				// with (new) end range, and we have to reset the indicator
				// position.  (don't fire the event)
				this.SetIndicatorPosition( osPos, false );
				this.Invalidate();
				this.m_regionPanel.Refresh();

				// notify anyone making use of this information that the control's
				// configuration has changed
				if ( this.m_overviewEndChangedHandler != null )
				{
					OverviewEventArgs osArgs = new OverviewEventArgs( 
						osPos,
						this.m_overviewStart,
						this.m_overviewEnd );

					m_overviewEndChangedHandler( this, osArgs );
				}
			}

			bounds.Dispose();
		}

		/// <summary>
		/// Handle the control being resized by ensuring this control knows that 
		/// its layout has been changed, and updating our palette panel accordingly.
		/// </summary>
		/// <param name="sender">the component sending the event.  Unused in the implementation.</param>
		/// <param name="e">The event args.  Unused in the implementation.</param>
		private void OverviewControl_Resize(object sender, System.EventArgs e)
		{
			Invalidate();
			this.m_regionPanel.Refresh();
		}

		/// <summary>
		/// Scrolls up or down one line per mouse wheel event, in the direction the wheel turned.
		/// </summary>
		/// <param name="sender">The object that is asking for the scroll behavior, in this case, this control</param>
		/// <param name="e">The parameters indicating how much the wheel spun and what area it was applied over</param>
		private void OverviewControl_MouseWheel(object sender, MouseEventArgs e)
		{
			long delta = (e.Delta * SystemInformation.MouseWheelScrollLines)/120;

			if ( delta != 0 )
			{
				if ( delta > 0)
				{
					// the scrollbar must be above its minimum value
					if ( m_regionScroll.Value > m_regionScroll.Minimum  )
					{	
						//move up one unit
						this.m_regionScroll.Value--;
						ScrollEventArgs sargs = new ScrollEventArgs( ScrollEventType.SmallDecrement,
							this.m_regionScroll.Value );
						m_regionScroll_Scroll(this, sargs);
					}
				}
				else
				{ 
					// scrollbar must be somewhere below its maximum also
					if ( m_regionScroll.Value < m_regionScroll.Maximum )
					{
						//move down one unit
						this.m_regionScroll.Value++;
						ScrollEventArgs sargs = new ScrollEventArgs( ScrollEventType.SmallIncrement,
							this.m_regionScroll.Value );
						m_regionScroll_Scroll(this, sargs);
					}
				}
			}
		}
		#endregion //EVENT_HANDLERS

		#region INTERNAL_CLASSES

			/// <summary>
			/// Private struct holding all the information associated with a mapped region
			/// on this control.
			/// </summary>
			private struct MappedRegion
			{
				/// <summary>
				/// The start of the region
				/// </summary>
				public long start;

				/// <summary>
				/// The end of the region
				/// </summary>
				public long end;

				/// <summary>
				/// true if the fillStyle should be used, false otherwise.
				/// </summary>
				public bool bUseHatch;

				/// <summary>
				/// The specific color of the mapped region
				/// </summary>
				public Color fillColor;

				/// <summary>
				/// If hatch fill style is desired, it is stored here.
				/// </summary>
				public HatchStyle fillStyle;
			}

		#endregion	// INTERNAL_CLASSES
	}
}
