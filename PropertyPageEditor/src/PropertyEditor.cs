/*
 * Wraps a SeltaRialer, docked inside a container control, and carries out the
 * IPropertyEditor operations on it. Each SetSelectedObject overload follows the same steps: reset
 * the toolbar so only the refresh button shows, hand the bag (or null) to the controller, set the
 * toolbar title, and record the bag in m_selectedObj. The selection getters read from the
 * controller, not from m_selectedObj. Copy and select-all requests go straight to the controller's
 * grid model. Refresh clicks on the controller are passed on through this control's own
 * RefreshButtonClicked event, and a one-shot timer repaints the controller once after start-up.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime;
using System.Resources;
using System.Timers;
using SeltaRia;

namespace PropertyPageEditor
{
	/// <remarks>
	/// PropertyGrid based implementation of PropertyEditor class.
	/// </remarks>
	public class PropertyEditor : System.Windows.Forms.UserControl, IPropertyEditor
	{
		// container control
		private ContainerControl m_containerControl;

		// selected object
		private SeltaRia.CcsPropertyBag m_selectedObj = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// something as null
		private CcsPropertyBag m_nullObj = null;

		// timer to invoke refresh on ccs property grid control
		//	in order to give it a chance to do the auto-fit column widths
		private System.Timers.Timer m_refreshTimer;
		private System.Windows.Forms.FontDialog fontDialog1;
		/// <summary>
		/// Created in InitializeComponent and never replaced; every public operation here works
		/// through this instance.
		/// </summary>
		private SeltaRia.SeltaRialer m_seltaRialer;

		/// <summary>
		/// the hosted ccs property controller
		/// </summary>
		public SeltaRia.SeltaRialer CCSPropertyGridControl
		{
			get
			{
				return m_seltaRialer;
			}
		}

		/// <summary>
		/// no-arg constructor
		/// </summary>
		public PropertyEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Empty bag that GetSelectedObject returns when nothing is selected, so callers of
			// that method never receive null.
			m_nullObj = new CcsPropertyBag();
			m_seltaRialer.SelectCcsPropertyBag(null);
			m_seltaRialer.SeltaRialerToolbar.Title = "";
			// Passes controller refresh clicks on to this control's RefreshButtonClicked
			// subscribers.
			m_seltaRialer.RefreshButtonClicked += new SeltaRia.SeltaRialer.OnRefreshButtonClicked(m_seltaRialer_RefreshButtonClicked);

			// The timer was enabled in InitializeComponent with AutoReset false, so Elapsed fires
			// once, after the default 100 ms interval. Because SynchronizingObject is this
			// control, the handler runs on the control's thread.
			m_refreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_refreshTimer_Elapsed);
		}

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
				if(m_refreshTimer != null)
				{
					m_refreshTimer.Dispose();
				}
			}
			// The base call disposes the child controls in Controls, including the container and
			// the hosted controller.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.m_containerControl = new System.Windows.Forms.ContainerControl();
			this.m_seltaRialer = new SeltaRia.SeltaRialer();
			this.m_refreshTimer = new System.Timers.Timer();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.m_containerControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_refreshTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_containerControl
			// 
			this.m_containerControl.Controls.Add(this.m_seltaRialer);
			this.m_containerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_containerControl.Location = new System.Drawing.Point(0, 0);
			this.m_containerControl.Name = "m_containerControl";
			this.m_containerControl.Size = new System.Drawing.Size(376, 480);
			this.m_containerControl.TabIndex = 1;
			this.m_containerControl.Text = "m_containerControl";
			// 
			// m_seltaRialer
			// 
			this.m_seltaRialer.DescriptionIconVisibility = false;
			this.m_seltaRialer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_seltaRialer.Location = new System.Drawing.Point(0, 0);
			this.m_seltaRialer.Name = "m_seltaRialer";
			this.m_seltaRialer.Size = new System.Drawing.Size(376, 480);
			this.m_seltaRialer.TabIndex = 0;
			// 
			// m_refreshTimer
			// 
			this.m_refreshTimer.AutoReset = false;
			this.m_refreshTimer.Enabled = true;
			this.m_refreshTimer.SynchronizingObject = this;
			// 
			// PropertyEditor
			// 
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.Controls.Add(this.m_containerControl);
			this.Name = "PropertyEditor";
			this.Size = new System.Drawing.Size(376, 480);
			this.Resize += new System.EventHandler(this.PropertyEditor_Resize);
			this.Load += new System.EventHandler(this.PropertyEditor_Load);
			this.m_containerControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_refreshTimer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region IPropertyEditor
		/// <summary>
		/// set the selcted object to something.  this 
		///		object is expected to be a CcsPropertyBag
		///		object
		/// </summary>
		/// <param name="obj">CcsPropertyBag</param>
		public void SetSelectedObject(object obj)
		{
			// Buttons shown for an earlier selection are hidden first, so they do not stay on the
			// toolbar for the new object.
			HideDynamicToolbarButtons();

			CcsPropertyBag ccsBag = null;
			if (obj != null)
			{
				// Because of the as cast, an object that is not a CcsPropertyBag becomes null and
				// clears the selection, the same as passing null.
				ccsBag = obj as CcsPropertyBag;
			}
			m_seltaRialer.SelectCcsPropertyBag(ccsBag);
			// This overload always shows an empty, non-italic title.
			SetSelector("", false);
			// m_selectedObj only mirrors the selection; GetSelectedObject and IsSelectedObjectNull
			// read the controller instead.
			m_selectedObj = obj as CcsPropertyBag;
		}
		/// <summary>
		/// set the given object as the selected object in the 
		///		property editor.  also sets the selcted object
		///		title.
		///  </summary>
		/// <param name="obj">object to be set</param>
		/// <param name="selector">selector that identifies the object</param>
		public void SetSelectedObject(object obj, string selector)
		{
			HideDynamicToolbarButtons();

			CcsPropertyBag ccsBag = null;
			if (obj != null)
			{
				ccsBag = obj as CcsPropertyBag;
			}
			m_seltaRialer.SelectCcsPropertyBag(ccsBag);
			SetSelector(selector, false);
			m_selectedObj = obj as CcsPropertyBag;
		}
		/// <summary>
		/// set the selected object, passing in a configuration that
		///		will allow the settings changes to the page
		/// </summary>
		/// <param name="obj">object to be set, a CcsPropertyBag</param>
		/// <param name="config">page configuration, a CcsPropertyGridConfig</param>
		public void SetSelectedObject(object obj, object config)
		{
			// When config is null the call does nothing: the selection, toolbar and title all stay
			// as they were.
			if ((m_seltaRialer != null) &&
				(config != null))
			{
				HideDynamicToolbarButtons();

				// config must be a CcsPropertyGridConfig, because its members are read directly
				// below.
				CcsPropertyGridConfig gridConfig = config as CcsPropertyGridConfig;

				m_seltaRialer.DescriptionIconVisibility = gridConfig.HelpIconVisible;
				m_seltaRialer.SeltaRialerToolbar.RefreshButtonVisibility = gridConfig.SubmitButtonVisible;
				ToolBar tb =  m_seltaRialer.SeltaRialerToolbar.CcsPropertyContollerToolbar;
				// Config buttons are only made visible again; they are never added. For example,
				// if config lists one button added earlier by AddDynamicButton and one never
				// added, the first is shown and the second is skipped.
				foreach (ToolBarButton tbb in gridConfig.ToolbarButtons)
				{
					if (tb.Buttons.Contains (tbb))
                    {
					    int index = tb.Buttons.IndexOf (tbb);
					    tb.Buttons[index].Visible = true;
                    }
				}
 
				CcsPropertyBag newBag = null;
				if (obj != null)
				{
					newBag = obj as CcsPropertyBag;
				}
				m_seltaRialer.SelectCcsPropertyBag(newBag);
				// Both the title text and its italic style come from the config.
				SetSelector(gridConfig.Title, gridConfig.TitleItalic);
				m_selectedObj = obj as CcsPropertyBag;

			}
		}
		/// <summary>
		/// show/hide the top combo box in the ccs property grid
		/// </summary>
		/// <param name="visible">visibility status</param>
		public void SetTopComboBoxVisibility(bool visible)
		{
		}
		/// <summary>
		/// get the selected object
		/// </summary>
		/// <returns>SeltaRia object, a CcsPropertyBag</returns>
		public object GetSelectedObject()
		{
			object obj = null;
			// For example, with no bag selected the result is m_nullObj, not null. Use
			// IsSelectedObjectNull to tell whether a real selection exists.
			obj = m_seltaRialer.SelectedCcsPropertyBag;
			if (obj == null)
			{
				obj = m_nullObj;
			}
			return obj;
		}
		/// <summary>
		/// determine wether or not the selected object is set
		///		to null
		/// </summary>
		/// <returns>true if null, false if not</returns>
		public bool IsSelectedObjectNull()
		{
			bool bNull = false;
			// Checks the controller's current bag directly, so the answer ignores m_nullObj.
			if (this.m_seltaRialer.SelectedCcsPropertyBag == null)
			{
				bNull = true;
			}
			return bNull;
		}

		#region Toolbar
		/// <summary>
		/// set the visibility of the question mark toolbar button
		/// </summary>
		/// <param name="visible">visibility status</param>
		public void SetHelpIconVisibility(bool visible)
		{
			if (m_seltaRialer != null)
			{
				m_seltaRialer.DescriptionIconVisibility = visible;
				// Invalidate followed by Refresh makes the toolbar change paint at once rather
				// than on the next paint cycle.
				m_seltaRialer.Invalidate();
				this.Refresh();
			}
		}
		/// <summary>
		/// get the visibility of the question mark toolbar button
		/// </summary>
		/// <returns>visibility status</returns>
		public bool GetHelpIconVisibility()
		{
			bool visible = false;
			if (m_seltaRialer != null)
			{
				visible = m_seltaRialer.DescriptionIconVisibility;
			}
			return visible;
		}
		/// <summary>
		/// set the visibility of the refresh toolbar button
		/// </summary>
		/// <param name="visible">visibility status</param>
		public void SetSubmitButtonVisibility(bool visible)
		{
			if (m_seltaRialer != null)
			{
				// The toolbar's refresh button serves as the submit button.
				m_seltaRialer.SeltaRialerToolbar.RefreshButtonVisibility = visible;
				m_seltaRialer.Invalidate();
				this.Refresh();
			}
		}
		/// <summary>
		/// get the visibility of the refresh toolbar button
		/// </summary>
		/// <returns>visibility status</returns>
		public bool GetSubmitButtonVisibility()
		{
			bool visible = false;
			if (m_seltaRialer != null)
			{
				visible = m_seltaRialer.SeltaRialerToolbar.RefreshButtonVisibility;
			}
			return visible;
		}
		/// <summary>
		/// add a dynamic button to the toolbar
		/// </summary>
		/// <param name="newButton">the new toolbar button</param>
		public void AddDynamicButton(object newButton)
		{
			if (m_seltaRialer != null)
			{
				// A button of any other type reaches the toolbar as null through the as cast.
				// Added buttons stay only until the next SetSelectedObject, which hides them; the
				// config overload can show them again.
				SeltaRia.CcsDynamicToolbarButton cc = newButton as SeltaRia.CcsDynamicToolbarButton;
				m_seltaRialer.SeltaRialerToolbar.AddDynamicToolbarButton(cc);
			}
		}
		/// <summary>
		/// remove a dynamic button from the toolbar
		/// </summary>
		/// <param name="deadButton">the dead toolbar button</param>
		public void RemoveDynamicButton(object deadButton)
		{
			if (m_seltaRialer != null)
			{
				// Removal accepts any ToolBarButton, a wider type than AddDynamicButton takes.
				ToolBarButton tbb = deadButton as ToolBarButton;
				m_seltaRialer.SeltaRialerToolbar.RemoveDynamicToolbarButton(tbb);
			}
		}
		#endregion

		/// <summary>
		/// select the given property spec in the grid
		/// </summary>
		/// <param name="spec">the property spec to find and select</param>
		public void SelectPropertySpecInGrid(object spec)
		{
			// spec is a CcsPropertySpec
			if (spec == null)
			{
				// A null spec leaves the grid selection unchanged.
				return;
			}
			SeltaRia.CcsPropertySpec cps = spec as SeltaRia.CcsPropertySpec;
			m_seltaRialer.SelectPropertySpecInGrid(cps);
		}
		/// <summary>
		/// send the keys off to the ccs property controller
		/// </summary>
		/// <param name="key">the key to be sent</param>
		/// <returns>true if the key was consumed by the ccs prop controller</returns>
		public bool ProcessKeys(uint key)
		{
			// The controller's answer is returned as it is; this method does no key handling of
			// its own.
			return m_seltaRialer.InjectKeys(key);
		}
		/// <summary>
		/// set the font for the controller
		/// </summary>
		public void SetFont(string family, int size, int style)
		{
			try
			{
				FontFamily ff = new FontFamily(family);
				FontStyle fs = FontStyle.Regular;
				// Style bits are mapped one by one: 0x1 bold, 0x2 italic, 0x8 strikeout, 0x10
				// underline. Any other bit is ignored. For example, style 0x3 gives Bold|Italic,
				// and 0x4 alone gives Regular.
				if ((style & 0x0001) > 0)
				{
					fs = fs | FontStyle.Bold;
				}
				if ((style & 0x0002) > 0)
				{
					fs = fs | FontStyle.Italic;
				}
				if ((style & 0x0008) > 0)
				{
					fs = fs | FontStyle.Strikeout;
				}
				if ((style & 0x0010) > 0)
				{
					fs = fs | FontStyle.Underline;
				}
				// Font throws for a size of zero or less, and FontFamily throws for an unknown
				// family. The empty catch then leaves the controller's font unchanged without any
				// notice.
				Font newFont = new Font(ff, System.Convert.ToSingle(size), fs);
				m_seltaRialer.ControllerFont = newFont;
			}
			catch
			{
			}
		}
		/// <summary>
		/// determine if a copy operation is available
		/// </summary>
		/// <returns>true if available, false if not</returns>
		public bool CanCopy()
		{
			// Both copy checks and copy operations act on whatever the grid model currently has
			// selected.
			return m_seltaRialer.PropertyGrid.Model.CutPaste.CanCopy();
		}
		/// <summary>
		/// copy the selection to the clipboard
		/// </summary>
		public void CopySelection()
		{
			m_seltaRialer.PropertyGrid.Model.CutPaste.Copy();
		}
		/// <summary>
		/// see if there is selectable text
		/// </summary>
		public bool CanSelectAllText()
		{
			// Select-all is offered only when the grid has at least one row, so an empty grid
			// reports false.
			return m_seltaRialer.PropertyGrid.Model.RowCount > 0;
		}
		/// <summary>
		/// select all text, if there is any
		/// </summary>
		public void SelectAllText()
		{
			// GridRangeInfo.Table() covers the whole grid, so every cell is selected.
			m_seltaRialer.PropertyGrid.Model.Selections.SelectRange(
				Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table(), true);
		}
		#endregion IPropertyEditor

		#region member functions exposed for internal use
		/// <summary>
		/// hide dynamic buttons
		/// </summary>
		private void HideDynamicToolbarButtons()
		{
			foreach (ToolBarButton tbb in 
					this.m_seltaRialer.SeltaRialerToolbar.CcsPropertyContollerToolbar.Buttons)
			{
				// Buttons are matched by tooltip text in upper case, so case does not matter. The
				// button whose tooltip reads "refresh the properties" in any casing stays visible,
				// and every other button, including dynamic ones, is hidden.
				switch (tbb.ToolTipText.ToUpper())
				{
					case "REFRESH THE PROPERTIES":
					{
						tbb.Visible = true;
					}
						break;
					default:
					{
						tbb.Visible = false;
					}
						break;
				}
			}
		}

		/// <summary>
		/// private member function to set the selector, allow the setter
		///		to specify to italicize or not
		/// </summary>
		/// <param name="selector">title shown in the toolbar</param>
		/// <param name="isItalic">true to show the title in italics</param>
		private void SetSelector(string selector, bool isItalic)
		{
			m_seltaRialer.SeltaRialerToolbar.Title = selector;
			m_seltaRialer.SeltaRialerToolbar.TitleItalic = isItalic;
			// Invalidates this control so the new title is painted.
			this.Invalidate();
		}
		#endregion member functions exposed for internal use

		// public event to signal that the refresh button has been clicked
		//	interested clients should attach their event handler to this
		//	event using the += operator and can detach using the -= operator
		public delegate void OnRefreshButtonClicked(object sender);
		/// <summary>
		/// Raised only when the hosted controller reports a refresh click, and it passes on the
		/// controller's sender unchanged.
		/// </summary>
		public event OnRefreshButtonClicked RefreshButtonClicked;

		private void PropertyEditor_Resize(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// event handler for the timer.  this refreshes the
		///		ccs property grid control so that it is able
		///		to auto-fit the column widths.
		/// </summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">timer event arguments</param>
		private void m_refreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Runs once, on the control's thread. Repainting the controller here lets it auto-fit
			// its column widths after it first lays out.
			m_refreshTimer.Stop();
			m_seltaRialer.Invalidate();
			m_seltaRialer.Refresh();
			this.Refresh();
		}

		private void PropertyEditor_Load(object sender, System.EventArgs e)
		{
			// Start-up state: no selection, an empty title, and no help or submit buttons.
			// SetSubmitButtonVisibility comes after SetSelectedObject because the latter leaves
			// the refresh button visible.
			SetSelectedObject(null);
			SetSubmitButtonVisibility(false);
			SetHelpIconVisibility(false);
		}

		/// <summary>
		/// Refresh button pressed event handler.
		/// </summary>
		/// <param name="sender">sender of the event</param>
		private void m_seltaRialer_RefreshButtonClicked(object sender)
		{
			// The event is null when no client has subscribed, so it is raised only when a handler
			// is attached.
			if (RefreshButtonClicked != null)
			{
				RefreshButtonClicked(sender);
			}
		}
	}
}
