using System;
using System.Drawing;
using CCSAdaptor;
using SeltaRia;
using CcsMemoryServer.GuiConfiguration;
using CcsMemoryServer;

namespace MemoryWindow
{
	/// <summary>
	/// Holds implementation to create all properties for the client. All property boxes are located in these methods.
	/// </summary>
	public class PropertyBagFactory
	{
		#region Constructors & variables
		private bool m_noChangesPending = true;

		public PropertyBagFactory(MemWinProperties props, CcsClientOwnedGuiProperties clientOwnedProps)
		{
			m_props = props;
			m_clientOwnedProps = clientOwnedProps;
		}//end constructor

		private MemWinProperties m_props = null;

		/// <summary>
		/// holds all of the properties for this client.
		/// </summary>
		public CcsPropertyBag PropertyBag
		{
			get
			{
				return m_propBag;
			}
		}
		CcsPropertyBag m_propBag = null;
		
		/// <summary>
		/// holds all properties that are owned by this client.
		/// </summary>
		public CcsClientOwnedGuiProperties CCSClientOwnedProps
		{
			get
			{
				return m_clientOwnedProps;
			}
		}
		CcsClientOwnedGuiProperties m_clientOwnedProps = null;

		/// <summary>
		/// holds all properties that are owned by the currently selected address
		/// </summary>
		public CcsSelectedAdrsGuiProperties CCSSelectedAdrsProps
		{
			get
			{
				return m_selectedAdrsProps;
			}
		}
		CcsSelectedAdrsGuiProperties m_selectedAdrsProps = null;

		/// <summary>
		/// Holds all properties that are owned by the server
		/// </summary>
		public CcsServerOwnedGuiProperties CCSServerOwnedProps
		{
			get
			{
				return m_serverOwnedProps;
			}
		}
		CcsServerOwnedGuiProperties m_serverOwnedProps = null;

		/// <summary>
		/// Q Value property spec used for vis control.
		/// </summary>
		CcsPropertySpec propSpecQValue = null;

		/// <summary>
		/// IEEE float property spec used for vis control
		/// </summary>
		CcsPropertySpec propSpecIEEEFloat = null;

		#endregion //end constructors

		#region Handlers

		CcsPropertySpec.OnValueChangingHandler m_QValueChangedHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_IEEEChangeHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_SymbolDisplayHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_FontFamHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_FontSizeHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_LabelColorHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_WindowTitleHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_TopControlBarHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_BottomControlHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_MinOverviewHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_MaxOverviewHandler = null;
		CcsPropertySpec.OnValueChangingHandler m_TrackExprHandler = null;

		#endregion //end handlers

		#region Property bags & specs
		/* These are the property spec descriptions.  If you want to localize the properties, this is an easy
				place to do it. */

		string m_windowTitle = "Window Title";
		string m_windowTitleTooltip = "The title name for the memory window";
		string m_windowTitleDesc = "This string is used to display the title for the memory window";

		string m_CatMemDisplay = "Memory Display";

		string m_qValName = "Q Value";
		string m_qValToolTip = "This value is used to calculate floating point numbers using a fixed point architecture.";
		string m_qValDesc = "This value is used to calculate floating point numbers on a fixed point hardware architecture.";

		string m_IEEEName = "Use IEEE Float";
		string m_IEEETooltip = "Display floats in IEEE format.";
		string m_IEEEDesc = "This value is used to set whether or not to display floating point numbers using the IEEE standard.";

		
		string m_symbolDisplayName = "Symbol Display";
		string m_symbolDisplayToolTip = "Activates/Deactivates the display of symbols.";
		string m_symbolDisplayDesc = "This boolean property indicates whether the memory window should display symbols in the grid.";

		string m_fontFamilyName = "Font Family";
		string m_fontFamilyToolTip = "The font family to use in the memory window grid.";
		string m_fontFamilyDesc = "This specifies which font family to use when displaying data in the memory window grid.";

		string m_fontSizeName = "Font Size";
		string m_fontSizeToolTip = "The font size to use in the memory window grid";
		string m_fontSizeDesc = "This specifies which font size to use when displaying data in the memory window grid.";

		string m_labelColorName = "Label Display Color";
		string m_labelColorToolTip = "The color used to display labels.";
		string m_labelColorDesc = "The color to be used when displaying labels in the memory window.";

		string m_topControlVisName = "Top Control Bar Visibility";
		string m_topControlVisToolTip = "Use this to show and hide the top control bar on the memory window.";
		string m_topControlVisDesc = "Use this to show and hide the top control bar on the memory window.";

		string m_btmControlVisName = "Bottom Control Bar Visibility";
		string m_btmControlVisToolTip = "Use this to show and hide the bottom control bar on the memory window.";
		string m_btmControlVisDesc = "Use this to show and hide the bottom control bar on the memory window.";
		
		string m_ovrMinName = "Minimum Scroll";
		string m_ovrMinTooTip = "This is the minimum marker for scrolling.";
		string m_ovrMinDesc = "Use this to set the minimum possible value the memory window can be scrolled to.";

		string m_ovrMaxName = "Maximum Scroll";
		string m_ovrMaxToolTip = "This is the maximum marker for scrolling.";
		string m_ovrMaxDesc = "Use this to set the maximum possible value the memory window can be scrolled to.";


		string m_trackExprName = "Track Expression";
		string m_trackExprToolTip = "Activate or deactivates expression tracking.";
		string m_trackExprDesc = "If enabled, the memory window will refresh the expression currently in the address combo box each time the target halts.";
		#endregion //end bags & specs

		#region Property Bag Methods

		/// <summary>
		/// Show or hide the display part of the QValue based on the permissability of the value.
		/// </summary>
		/// <param name="visible"></param>
		public void SetQValueVis(bool visible)
		{
			if (propSpecQValue != null && m_propBag != null)
			{
				if (visible)
				{
					m_propBag.UnhideProperty(propSpecQValue);
				}
				else
				{
					m_propBag.HideProperty(propSpecQValue);
				}
			}
		}

		

		/// <summary>
		/// Show or hide the IEEE Float part of the property bag based on legality of the Qvalue.
		/// </summary>
		/// <param name="visible"></param>
		public void SetIEEEVis(bool visible)
		{
			if (visible)
			{
				m_propBag.UnhideProperty(propSpecIEEEFloat);
			}
			else
			{
				m_propBag.HideProperty(propSpecIEEEFloat);
			}
		}

		/// <summary>
		/// Collect all Window properties for the properties control 
		/// </summary>
		public void CollectProperties()
		{
			m_propBag=null;
			
			m_propBag = new CcsPropertyBag("Joule Memory Window Properties");

			//Setting title
			m_WindowTitleHandler=new CcsPropertySpec.OnValueChangingHandler(this.TitleChanging);
			m_propBag.Add(/* category index = */ (Byte)MemWinPropID.windowTitle, /* collection = */null,
				/* displayName = */m_windowTitle, /* description = */m_windowTitleTooltip, 
				/* type = */typeof(string), /* catName = */m_CatMemDisplay, /* catDesc = */m_windowTitleDesc,
				/* value = */m_props.WindowTitle, /*editableInVsCell*/false, m_WindowTitleHandler);

			//Setting Q value
			m_QValueChangedHandler= new CcsPropertySpec.OnValueChangingHandler(this.QValueChanging);
			propSpecQValue = m_propBag.Add(/* category index = */ (Byte)MemWinPropID.qValue, /* collection = */null,
				/* displayName = */m_qValName, /* description = */m_qValToolTip, 
				/* type = */typeof(short), /* catName = */m_CatMemDisplay, /* catDesc = */m_qValDesc,
				/* value = */m_props.QValue, /*editableInVsCell*/false, m_QValueChangedHandler);
			SetQValueVis(false);

			//Setting IEEE
			m_IEEEChangeHandler=new CcsPropertySpec.OnValueChangingHandler(this.IEEEChanging);
			propSpecIEEEFloat = m_propBag.AddCheckBox(/* category index = */ (Byte)MemWinPropID.useIEEEFloats, 
				/* collection = */null, /* displayName = */m_IEEEName,
				/* description = */m_IEEETooltip, /* catName = */m_CatMemDisplay, /* catDesc = */m_IEEEDesc, 
				/* value = */false, /*iTrue = */ "Enabled", /*iFalse = */ "Disabled", false, m_IEEEChangeHandler);
			SetIEEEVis(false);

			//Setting Symbol Displat
			m_SymbolDisplayHandler=new CcsPropertySpec.OnValueChangingHandler(this.SymbolDisplayChanging);
			m_propBag.AddCheckBox(/* category index = */ (Byte)MemWinPropID.symbolDisplay, 
				/* collection = */null, /* displayName = */m_symbolDisplayName,
				/* description = */m_symbolDisplayToolTip, /* catName = */m_CatMemDisplay, /* catDesc = */m_symbolDisplayDesc, 
				/* value = */m_props.SymbolDisplay, /*iTrue = */ "Displayed", /*iFalse = */ "Not Displayed", false, m_SymbolDisplayHandler);

			//Setting font family
			CcsStringList vss = new CcsStringList(/*editable*/false, /*hasFixedItems*/true, m_props.FontFamilies as System.Collections.IList);
			// we need to do this so that we can show the initial value
			int fontIndex = Math.Max(0, vss.IndexOf(m_props.FontFamily));
			vss.SelectedIndex = fontIndex;
			
			m_FontFamHandler = new CcsPropertySpec.OnValueChangingHandler(this.FontFamilyChanging);
			m_propBag.AddStringList(/* category index = */ (Byte)MemWinPropID.fontFamily,
				/* collection index= */null,
				/* displayName = */m_fontFamilyName, /* description = */m_fontFamilyToolTip,
				/* catName = */m_CatMemDisplay, /* catDesc = */m_fontFamilyDesc,
				/* vss = */vss, /* selectedIndex = */(UInt16)fontIndex, /*editableInVsCell*/false, m_FontFamHandler);

			//Setting font size
			m_FontSizeHandler = new CcsPropertySpec.OnValueChangingHandler(this.FontSizeChanging);
			m_propBag.Add(/* category index = */ (Byte) MemWinPropID.fontSize, /* collection = */null,
				/* displayName = */m_fontSizeName, /* description = */m_fontSizeToolTip, 
				/* type = */typeof(float), /* catName = */m_CatMemDisplay, /* catDesc = */m_fontSizeDesc,
				/* value = */m_props.FontSize, /*editableInVsCell*/false, m_FontSizeHandler);

			//Setting top control bar visibility
			m_TopControlBarHandler = new CcsPropertySpec.OnValueChangingHandler(this.TopControlVisChanging);
			m_propBag.AddCheckBox(/* category index = */ (Byte)MemWinPropID.topControlVis, 
				/* collection = */null, /* displayName = */m_topControlVisName, 
				/* description = */m_topControlVisToolTip, /* catName = */m_CatMemDisplay, 
				/* catDesc = */m_topControlVisDesc, /* value = */m_props.TopControlBarVisibility, 
				/*iTrue = */ "Enabled", /*iFalse = */ "Disabled", false, m_TopControlBarHandler);

			//Setting bottom control bar visibility
			m_BottomControlHandler = new CcsPropertySpec.OnValueChangingHandler(this.BtmControlVisChanging);
			m_propBag.AddCheckBox(/* category index = */ (Byte)MemWinPropID.bottomControlVis, 
				/* collection = */null, /* displayName = */m_btmControlVisName, 
				/* description = */m_btmControlVisToolTip, /* catName = */m_CatMemDisplay, 
				/* catDesc = */m_btmControlVisDesc, /* value = */m_props.BottomControlBarVisibility, 
				/*iTrue = */ "Enabled", /*iFalse = */ "Disabled", false, m_BottomControlHandler);

			//Setting min scroll
			m_MinOverviewHandler = new CcsPropertySpec.OnValueChangingHandler(this.MinScrollChanging);
			m_propBag.Add(/* category index = */ (Byte)MemWinPropID.minScrollRange, /* collection = */null,
				/* displayName = */m_ovrMinName, /* description = */m_ovrMinTooTip, 
				/* type = */typeof(string), /* catName = */m_CatMemDisplay, /* catDesc = */m_ovrMinDesc,
				/* value = */"0x" + m_props.MinimumScrollableRange.ToString("x"), /*editable*/true, m_MinOverviewHandler);
			
			//Setting max scroll
			m_MaxOverviewHandler = new CcsPropertySpec.OnValueChangingHandler(this.MaxScrollChanging);
			m_propBag.Add(/* category index = */ (Byte)MemWinPropID.maxScrollRange, /* collection = */null,
				/* displayName = */m_ovrMaxName, /* description = */m_ovrMaxToolTip, 
				/* type = */typeof(string), /* catName = */m_CatMemDisplay, /* catDesc = */m_ovrMaxDesc,
				/* value = */"0x" + m_props.MaximumScrollableRange.ToString("x"), /*editable*/true, m_MaxOverviewHandler);

			//Setting Track Expression
			m_TrackExprHandler = new CcsPropertySpec.OnValueChangingHandler(this.TrackExpressionChanging);
			m_propBag.AddCheckBox(/* category index = */ (Byte)MemWinPropID.trackExpression, 
				/* collection = */null, /* displayName = */m_trackExprName, 
				/* description = */m_trackExprToolTip, /* catName = */m_CatMemDisplay, 
				/* catDesc = */m_trackExprDesc, /* value = */m_props.TrackExpression, 
				/*iTrue = */ "Enabled", /*iFalse = */ "Disabled", false, m_TrackExprHandler);

			//Setting label color
			m_LabelColorHandler= new CcsPropertySpec.OnValueChangingHandler(this.LabelColorChanging);
			m_propBag.Add(/* category index = */ (Byte) 7, /* collection = */null,
				/* displayName = */m_labelColorName, /* description = */m_labelColorToolTip, 
				/* type = */typeof(System.Drawing.Color), /* catName = */"Colors", 
				/* catDesc = */9, /* catDesc = */m_labelColorDesc,
				/* value = */m_props.LabelColor, /*arb editable*/false, m_LabelColorHandler);
		}
				
		/// <summary>
		/// Adds server and selected address owned properties when a new target is selected.
		/// </summary>
		/// <param name="memServer">The memory server that was selected.</param>
		public void NewCPUSelected(CcsMemoryServerClass memServer)
		{
			m_selectedAdrsProps = new CcsSelectedAdrsGuiProperties("Properties for the selected address");
			m_serverOwnedProps = memServer.GetServerOwnedGuiPropertiesForPage(m_props.PageNumber);

			//add the new properties to the current bag.
			m_propBag.AddProperties(m_serverOwnedProps);
			m_propBag.AddProperties(m_clientOwnedProps);
			m_propBag.AddProperties(m_selectedAdrsProps);
		}//end Update Address AddProperties


		/// <summary>
		/// Updates all custom properties (client, server, and selected address).  call this when there is
		/// a known change to any of these properties to ensure that we are showing updated properties.
		/// </summary>
		public void UpdateProperties()
		{
			if (m_propBag == null || m_clientOwnedProps == null || m_selectedAdrsProps == null || m_serverOwnedProps == null)
				return;

			//update all server, address, and client owned properties.
			m_propBag.UpdateProperties(m_serverOwnedProps);
			m_propBag.UpdateProperties(m_clientOwnedProps);
			m_propBag.UpdateProperties(m_selectedAdrsProps);
		}//end UpdateProperties
		#endregion //end property bag methods

		#region Update External Properties Changes
		public bool UpdateWindowTitle(string newTitle)
		{
			bool bRet=false;

			if(null!=m_propBag)
			{
				bRet=m_propBag.SetPropertyValue(m_windowTitle,newTitle);
			}

			return bRet;
		}
		public bool UpdateQValue(short newQVal)
		{
			bool bRet=false;

			if(null!=m_propBag)
			{
				bRet=m_propBag.SetPropertyValue(m_qValName,newQVal);
			}

			return bRet;
		}
		public bool UpdateSymbolDisplay(bool newSymDisp)
		{
			bool bRet=false;

			if(null!=m_propBag)
			{
				bRet=m_propBag.SetPropertyValue(m_symbolDisplayName,newSymDisp);
			}

			return bRet;
		}
		public bool UpdateFont(Font newFont)
		{
			bool bRet=false;

			if(null!=m_propBag)
			{
				bRet=m_propBag.SetPropertyValue(m_fontFamilyName,newFont.FontFamily.GetName(0));
			}

			return bRet;
		}
		public bool UpdateLabelColor(Color newColor)
		{
			bool bRet=false;

			if(null!=m_propBag)
			{
				bRet=m_propBag.SetPropertyValue(m_labelColorName,newColor);
			}

			return bRet;
		}
		public bool UpdateTopControlBarVisibility(bool visible)
		{
			bool bRet=false;

			if(null!=m_propBag)
			{
				bRet=m_propBag.SetPropertyValue(m_topControlVisName,visible);
			}

			return bRet;
		}
		public bool UpdateBottomControlBarVisibility(bool visible)
		{
			bool bRet=false;

			if(null!=m_propBag)
			{
				bRet=m_propBag.SetPropertyValue(m_btmControlVisName,visible);
			}

			return bRet;
		}
		public bool UpdateMinScrollableRange(long range)
		{
			bool bRet=false;

			if(null!=m_propBag)
			{
				bRet=m_propBag.SetPropertyValue(m_ovrMinName, "0x"+m_props.MinimumScrollableRange.ToString("x"));
			}

			return bRet;
		}
		public bool UpdateMaxScrollableRange(long range)
		{
			bool bRet=false;

			if(null!=m_propBag)
			{
				bRet=m_propBag.SetPropertyValue(m_ovrMaxName, "0x"+m_props.MaximumScrollableRange.ToString("x"));
			}

			return bRet;
		}
		public bool UpdateTrackExpression(bool trackExpr)
		{
			bool bRet=false;

			if(null!=m_propBag)
			{
				bRet=m_propBag.SetPropertyValue(m_trackExprName,trackExpr);
			}

			return bRet;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Handles changes to the q value
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether to evaluate this change or not</param>
		/// <param name="e">the parameters for this property change</param>
		private void QValueChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				m_noChangesPending = false;

				short newQVal = 0;
				try
				{
					if (e.Value is string) newQVal = Int16.Parse((string)e.Value);
					else if (e.Value is Int16) newQVal = (Int16)e.Value;
				
					if ( 0 > newQVal || newQVal > 32)				// make sure that the q val is value
					{
						e.Cancel = true;
						if (null != m_props.Controller) m_props.Controller.DisplayUserMessage("Invalid Q value", MemoryWindowDisplayIcon.IconWarning);
					}
					else
					{
						m_props.QValue = newQVal; 
						if (null != m_props.Controller) m_props.Controller.DisplayUserMessage("Ready", MemoryWindowDisplayIcon.IconNoIcon);
					}
				}
				catch(Exception)
				{
					newQVal = 0;
					m_props.QValue = newQVal;
					if (null != m_props.Controller) m_props.Controller.DisplayUserMessage("Invalid Q value, defaulting to zero", MemoryWindowDisplayIcon.IconWarning);
				}
				finally
				{
					m_noChangesPending = true;
				}
			}

		}// end QValueChanging

		/// <summary>
		/// Handles changes to the IEEE option of the window
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void IEEEChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)	
			{
				m_noChangesPending = false;
				m_props.UseIEEEFloatFormat = (bool)e.Value;
				m_noChangesPending = true;
			}
		}// end IEEEChanging

		/// <summary>
		/// Handles changes to the symbol display
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void SymbolDisplayChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				m_noChangesPending = false;

				m_props.SymbolDisplay = (bool) e.Value;

				m_noChangesPending = true;
			}
		}// end SymbolDisplayChanged

		/// <summary>
		/// Handles changes to the font family
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void FontFamilyChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				m_noChangesPending = false;
					
				string newFontFam = (string) e.Value;
				Font newFont = new Font(newFontFam, m_props.FontSize);
				m_props.MemoryFont = newFont;
				m_props.CCSFontOverriden = true;

				m_noChangesPending = true;
			}
		}// end FontFamilyChanged

		/// <summary>
		/// Handles changes to the font size
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void FontSizeChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				try
				{
					m_noChangesPending = false;
					float newFontSize = float.Parse(e.Value as string);
					Font newFont = new Font(m_props.FontFamily, newFontSize);
					m_props.MemoryFont = newFont;
					m_props.CCSFontOverriden = true;
					m_noChangesPending = true;
				}
				catch
				{
					m_noChangesPending = true;
				}
			}
		}// end FontSizeChanged

		/// <summary>
		/// Handles changes to the label color
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void LabelColorChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				m_noChangesPending = false;
				m_props.LabelColor = (Color) e.Value;
				m_noChangesPending = true;
			}
		}// end LabelColorChanging

		/// <summary>
		/// Handles changes to the window title
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void TitleChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				m_noChangesPending = false;
				m_props.SetWindowTitle((string)e.Value, true);
				m_noChangesPending = true;
			}
		}// end TitleChanging

		/// <summary>
		/// Handles the top control bar visibility
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void TopControlVisChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				m_noChangesPending = false;
				m_props.TopControlBarVisibility = (bool)e.Value;
				m_noChangesPending = true;
			}
		}// end TopControlVisChanging

		/// <summary>
		/// Handles the bottom control bar visibility
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void BtmControlVisChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				m_noChangesPending = false;
				m_props.BottomControlBarVisibility = (bool)e.Value;
				m_noChangesPending = true;
			}
		}// end BtmControlVisChanging

		/// <summary>
		/// Handles the minimum scroll changing
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void MinScrollChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				m_noChangesPending = false;
				try
				{
					string restValue = (string) e.Value;
					restValue = restValue.Replace("0x", "");
					UInt32 newMin = UInt32.Parse(restValue, System.Globalization.NumberStyles.HexNumber);
					if (newMin > m_props.MaximumScrollableRange)  e.Cancel = true;
					else m_props.MinimumScrollableRange = newMin;
				}
				catch
				{
					e.Cancel = true;
				}
				
				m_noChangesPending = true;
			}
		}		// end MinScrollChanging

		/// <summary>
		/// Handles the maximum scroll changing
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void MaxScrollChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				m_noChangesPending = false;
				try
				{
					string restValue = (string) e.Value;
					restValue = restValue.Replace("0x", "");
					UInt32 newMax = UInt32.Parse(restValue, System.Globalization.NumberStyles.HexNumber);
					if (newMax < m_props.MinimumScrollableRange)  e.Cancel = true;
					else m_props.MaximumScrollableRange = newMax;
				}
				catch
				{
					e.Cancel = true;
				}
				
				m_noChangesPending = true;
			}
		}		// end MaxScrollChanging

		/// <summary>
		/// Handles the Track Expression property changing
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="setValue">whether or not to evaluate this change</param>
		/// <param name="e">the parameters for this property change</param>
		private void TrackExpressionChanging(object sender , bool setValue , CcsPropertyValueEventArgs e)
		{
			if (setValue && null != m_props && m_noChangesPending)
			{
				m_noChangesPending = false;
				m_props.TrackExpression = (bool)e.Value;
				m_noChangesPending = true;
			}
		}		// end TrackExpressionChanging
		#endregion //end event handlers
	}
}
