/*
 * Holds the display and configuration state of one memory window: display format, fonts, colors,
 * control bar visibility, scroll range and per-CPU client-owned property sets. Most setters go
 * through a PropertyBagFactory when one exists: they commit the value and raise PropertyChanged
 * only when the factory's Update call returns true, and without a factory they store and notify
 * directly. The constructor leaves the factory null, so NewCPUSelected must run before
 * GetPropertySettings or GetPropertyBag, which use it unchecked. Static helpers convert between
 * MemoryDisplayFormat, DSP_VALUE_FMT and label text, and the current format drives the value type
 * and cell width strings.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using CodeComposer;
using CcsMemoryServerCOMInterface;
using CcsMemoryServer;
using System.Drawing.Imaging;
using CcsMemoryServer.GuiConfiguration;


namespace MemoryWindow
{
	/// <summary>
	/// Summary description for MemWinProperties.
	/// </summary>
	public class MemWinProperties
	{
		#region Enumerations
			/// <summary>
			/// MemoryDisplayFormat_FIRST shares the value 0 with Hex_32Bit_C_Style, and LAST
			/// aliases ExponentialFloat_64Bit. Two case labels with the same value cannot appear in
			/// one switch, so the switches below list FIRST and it matches Hex_32Bit_C_Style.
			/// </summary>
			public enum MemoryDisplayFormat
			{
				#pragma warning disable 1591
				MemoryDisplayFormat_FIRST = 0,
				Hex_32Bit_C_Style = 0,					//!32-bit unsigned int as hex value with 0x prefix 
				Hex_32Bit_TI_Style = 1,					//!32-bit unsigned int as hex value with h suffix
				SignedInt_32Bit = 2,					//!32-bit signed int 
				UnsignedInt_32Bit = 3,					//!32-bit unsigned int 
				Binary_32Bit = 4,						//!32-bit binary value 
				FloatingPoint_32Bit = 5,				//!32-bit floating point value 
				ExponentialFloat_32Bit = 6,				//!32-bit exponential float value
				Hex_16Bit_C_Style = 7,					//!16-bit unsigned int as hex value with 0x prefix 
				Hex_16Bit_TI_Style = 8,					//!16-bit unsigned int as hex value with h suffix
				SignedInt_16Bit = 9,					//!16-bit signed int 
				UnsignedInt_16Bit = 10,					//!16-bit unsigned int 
				Binary_16Bit = 11,						//!16-bit binary value 
				Hex_8Bit_C_Style = 12,					//!8-bit unsigned int as hex value with 0x prefix 
				Hex_8Bit_TI_Style = 13,					//!8-bit unsigned int as hex value with h suffix
				SignedInt_8Bit = 14,					//!8-bit signed int 
				UnsignedInt_8Bit = 15,					//!8-bit unsigned int 
				Binary_8Bit = 16,						//!8-bit binary value 
				Character = 17,							//! Character
				SignedInt_40Bit = 18,					//!40-bit signed int
				UnsignedInt_40Bit = 19,					//!40-bit unsigned int
				Hex_64Bit_C_Style = 20,					//!64-bit unsigned int as hex value with 0x prefix 
				Hex_64Bit_TI_Style = 21,				//!64-bit unsigned int as hex value with h suffix
				FloatingPoint_64Bit = 22,				//!64-bit floating point value 
				ExponentialFloat_64Bit = 23,			//!64-bit exponential float value
				MemoryDisplayFormat_LAST = ExponentialFloat_64Bit
			};
			#pragma warning disable 1591
		#endregion
			/// <summary>
			/// Raised only through FireEvent, and only when a controller was passed to the
			/// constructor. The arguments carry just the EventType, so handlers must read the new
			/// value back from this object.
			/// </summary>
			public event PropertyChangeDelegate			PropertyChanged;
		#region Private Member Variables
			/// <summary>
			/// May be null. With no controller, FireEvent raises nothing and PageNumber does not
			/// reconfigure the client-owned properties.
			/// </summary>
			private MemWinController m_controller					= null;
		
			private string			m_serializedTaskName;
		
			private short			m_QValue						= 0;	// Quality Value
			/// <summary>
			/// The starting format, FIRST (Hex_32Bit_C_Style), matches the HEXU32 default below,
			/// because ChangeDspValueType maps this format to HEXU32.
			/// </summary>
			private MemoryDisplayFormat m_displayFormat				= MemoryDisplayFormat.MemoryDisplayFormat_FIRST;
			private enumDspValueType m_dspValueType					= enumDspValueType.DSP_DATA_TYPE_HEXU32;		// Memory Status Display Type
			/// <summary>
			/// This initial text differs from what ChangeDataCellWidth produces for the default
			/// format ("0xXXXXXXXX-"). It stays in place until DisplayFormatEnum is first set.
			/// </summary>
			private string m_dataCellWidth							= "0xAAAAAAAA"; // Width of Data Cell
			/// <summary>
			/// Both colors are static, so every MemWinProperties instance shares them. Setting
			/// MemoryColor or LabelColor on one window changes the value read by all of them.
			/// </summary>
			private static Color m_color_Memory						= Color.Black;
			private static Color m_color_Label						= Color.Blue;						//Label Color
			private short			m_pageNumber					= 0;	// Page Number

			private bool m_cacheDisplay								= true;
			private bool m_cacheCoherencyDisplay					= true;

			private bool m_symbolDisplay							= true;	// Symblo Display or Numeric Adress Display

			/// <summary>
			/// Stays null until MemoryFont is set. Until then MemoryGridFont and
			/// CellDimensionRefFont are null as well.
			/// </summary>
			private System.Drawing.Font m_memWinFont				= null; //! Current font of control. Note: this will also
																			//! Designate the font family and font size selected
																			//! in the property dialog
			private GridFontInfo		  m_memoryGridFont			= null;
		
			private PropertyPersistence m_propPersist				= null;
			private PropertyBagFactory  m_propBagFactory			= null;

			private string m_windowTitle							= "";
			private GridBorder			m_cellAdrBorder				= null;	// gridview
			/// <summary>
			/// Holds a bold italic copy of the memory font, built by the CellDimensionRefFont
			/// setter.
			/// </summary>
			private Font m_cellDimRefFont							= null; // used for font dimensions in code.
		
			#region Client Owned Properties (CCS owned, client can only read and persist, not modify).
				/// <summary>
				/// The set for the currently selected CPU. NewCPUSelected swaps it for the entry
				/// cached under the new task name, and PageNumber reconfigures it in place.
				/// </summary>
				private CcsClientOwnedGuiProperties m_clientOwnedProps = null;
				/// <summary>
				/// Keyed by the memory server's StrTaskName. This class only adds entries, so a CPU
				/// selected again gets back its earlier settings object.
				/// </summary>
				private Hashtable m_tblClientOwnedProps = null; // super-hash table for client owned properties
			#endregion // Private Member Variables

			#region Control Status bar variables
				private bool m_bCCSFontOverriden						= false; //! Flag to determine if user overrides with different font.
				private bool m_bTopControlBarVisibility					= true;
				private bool m_bBottomControlBarVisibility				= true;
			#endregion

			#region Shared config variables
				/// <summary>
				/// Both limits change only while a factory exists; otherwise their setters ignore
				/// the assignment.
				/// </summary>
				private long m_minScrollableRange						= 0;
				private long m_maxScrollableRange						= 0;
			#endregion
			#region CC Only config variables
				private bool m_bTrackExpression							= false;
				private bool m_bQValVis									= true;

				private bool m_bUseIEEEFloatFormat						= false;
				private bool m_bUseIEEEFloatFormatVis					= false;
			#endregion
			/// <summary>
			/// SetFontFamilies appends to this list without clearing it, so calling it twice
			/// repeats every name.
			/// </summary>
			private ArrayList m_fontFamilies = new ArrayList();
			private string m_fontFamily = null;
			private float m_fontSize = 0;
			/// <summary>
			/// Exposed as PreviousAddresses and stays null until a caller assigns a table.
			/// </summary>
			private Hashtable m_htAddressExpressions				= null;

			/// <summary>
			/// Fixed at 500; DefaultBlockSize has no setter.
			/// </summary>
			private int m_defaultBlockSize							= 500;
			private EnumMemoryViews m_memoryView					= EnumMemoryViews.LittleEndian;

		#endregion Private Member Variables
		//--------------------------------------------------------
		/// 
		/// Properties Getting/Setting methods
		/// 
		//--------------------------------------------------------
		#region Group: Getting/Setting Methods
			public short QValue
			{
				get {return m_QValue;}
				// With a factory, UpdateQValue acts as a gate: on false the old value stays and no
				// event fires. Without a factory the value is stored and announced directly. Most
				// setters below follow this same pattern.
				set
				{
					if(m_propBagFactory != null)
					{
						if(m_propBagFactory.UpdateQValue(value))
						{
							m_QValue = value;
							FireEvent(PropertyChangeArgs.EventType.QValue);
						}
					}
					else
					{
						m_QValue = value;
						FireEvent(PropertyChangeArgs.EventType.QValue);
					}

				}
			}
		
			public MemoryDisplayFormat DisplayFormatEnum
			{
				get {return m_displayFormat;}
				// The order is required. Both helpers read m_displayFormat, so they must run after
				// the assignment and before FireEvent, so that handlers see a matching
				// DspValueType and DataCellWidth. Example: Hex_16Bit_TI_Style yields HEXU16 and
				// "XXXXX-". This setter is not gated by the factory.
				set
				{
					m_displayFormat = value;

					ChangeDspValueType();	// Data Cell Display Type
					ChangeDataCellWidth();	// Width of The Cell

					FireEvent(PropertyChangeArgs.EventType.MemoryDisplayFormat);
				}
			}

			/// <summary>
			/// Recomputed by ChangeDspValueType, which runs when DisplayFormatEnum is set and at
			/// the start of GetPropertySettings.
			/// </summary>
			public enumDspValueType		DspValueType{get {return m_dspValueType;}}

			public string				DataCellWidth{get {return m_dataCellWidth;}}

			public string SerializedTaskName
			{
				get {return m_serializedTaskName;} set {m_serializedTaskName = value;}
			}

			public short PageNumber
			{
				get {return m_pageNumber;}
				// Fires no PropertyChanged event. When both a client-owned set and a controller
				// exist, it reconfigures that set for the new page and resizes the scroll range.
				set
				{
					m_pageNumber = value;
					if ((m_clientOwnedProps != null) && (m_controller != null ) )
					{
						// Config must run first: the maximum address read on the next line comes
						// from the set just configured for this page.
						m_clientOwnedProps.Config(m_controller.TargetMemory.CCSMemoryServer, m_pageNumber);
						long maxRange = (long) ClientOwnedProperties.MaxAdrsInDeviceMemoryPage;
						// Assigning through the property means the value is kept and forwarded
						// only if a factory exists.
						MaximumScrollableRange = maxRange;
					}


				}
			}

			/// <summary>
			/// Not gated by the factory. The value is always stored, and the event fires whenever a
			/// controller is present.
			/// </summary>
			public bool CacheDisplay
			{
				get { return m_cacheDisplay;}
				set 
				{
					m_cacheDisplay = value;
					FireEvent(PropertyChangeArgs.EventType.CacheDisplay);
				}
			}

			public bool CacheCoherencyDisplay
			{
				get {return m_cacheCoherencyDisplay;}
				set
				{
					m_cacheCoherencyDisplay = value;
					FireEvent(PropertyChangeArgs.EventType.CacheCoherencyDisplay);
				}
			}

			public bool SymbolDisplay
			{
				get {return m_symbolDisplay;}
				set
				{
					if(m_propBagFactory != null)
					{
						if(m_propBagFactory.UpdateSymbolDisplay(value))
						{
							m_symbolDisplay = value;
							FireEvent(PropertyChangeArgs.EventType.SymbolDisplay);
						}
					}
					else
					{
						m_symbolDisplay = value;
						FireEvent(PropertyChangeArgs.EventType.SymbolDisplay);
					}
				}
			}
		
			public Font MemoryFont
			{
				get{return m_memWinFont;}
				// Once the gate allows the change, the grid font, the cell-dimension font, the
				// family name and the size are all derived from the same value. A null font leads
				// to an exception no later than the FontFamily read.
				set
				{
					bool bContinue = false;
					if(	m_propBagFactory != null)
					{
						if(m_propBagFactory.UpdateFont(value))
						{
							bContinue = true;
						}

					}
					else
					{
						bContinue = true;
					}

					if(bContinue)
					{
						m_memWinFont = value;
						m_memoryGridFont = new GridFontInfo(m_memWinFont);
						CellDimensionRefFont = m_memWinFont; //
						// GetName(0) asks for the name in the neutral language, the same form
						// SetFontFamilies stores, so FontFamily can be compared with entries of
						// FontFamilies.
						m_fontFamily = m_memWinFont.FontFamily.GetName(0);
						m_fontSize = m_memWinFont.Size;

						FireEvent(PropertyChangeArgs.EventType.Font);
					}
				}
			}
		
			public bool CCSFontOverriden{get{return m_bCCSFontOverriden;} set{m_bCCSFontOverriden = value;}}

			public Font CellDimensionRefFont
			{
				// The value retrieved here is used to calculate cell sizes.
				get{return m_cellDimRefFont;}
				// Cell sizes are measured with a bold italic variant of the given font. Each set
				// allocates a new Font built from the value.
				set{m_cellDimRefFont = new Font(value, FontStyle.Bold | FontStyle.Italic);} 
			}
			public GridFontInfo	MemoryGridFont
			{
				get{return m_memoryGridFont;}
			}

			/// <summary>
			/// Static backing field, not gated by the factory, and fires no event.
			/// </summary>
			public Color MemoryColor{get {return MemWinProperties.m_color_Memory;} set {MemWinProperties.m_color_Memory = value;}}
		
			public Color LabelColor
			{
				get{return m_color_Label;}
				set
				{
					if(	m_propBagFactory != null)
					{
						if(m_propBagFactory.UpdateLabelColor(value))
						{
							m_color_Label = value;
							FireEvent(PropertyChangeArgs.EventType.LabelColor);
						}
					}
					else
					{
						m_color_Label = value;
						FireEvent(PropertyChangeArgs.EventType.LabelColor);
					}

				}
			}

			public string WindowTitle{get {return m_windowTitle;}}
		
			public PropertyBagFactory PropertyFactory{get {return m_propBagFactory;}}
		
			public GridBorder AddressCellBorder{get{return m_cellAdrBorder;}}

			public CcsClientOwnedGuiProperties ClientOwnedProperties{get{return m_clientOwnedProps;}}
		#region Control Bar Visibility Properties
			public bool TopControlBarVisibility
			{
				get {return m_bTopControlBarVisibility;}
				set
				{
					if(m_propBagFactory != null)
					{
						if(m_propBagFactory.UpdateTopControlBarVisibility(value))
						{
							m_bTopControlBarVisibility = value;
							FireEvent(PropertyChangeArgs.EventType.TopControlBarVisibility);
						}
					}
					else
					{
						m_bTopControlBarVisibility = value;
						FireEvent(PropertyChangeArgs.EventType.TopControlBarVisibility);
					}
				}

			}

			public bool BottomControlBarVisibility
			{
				get {return m_bBottomControlBarVisibility;}
				set
				{
					if(m_propBagFactory != null)
					{
						if(m_propBagFactory.UpdateBottomControlBarVisibility(value))
						{
							m_bBottomControlBarVisibility = value;
							FireEvent(PropertyChangeArgs.EventType.BottomControlBarVisibility);
						}
					}
					else
					{
						m_bBottomControlBarVisibility = value;
						FireEvent(PropertyChangeArgs.EventType.BottomControlBarVisibility);
					}
				}
			}
		#endregion Control Bar Visibility Properties
		#region Shared Config Properties
			/// <summary>
			/// Without a factory the assignment is dropped and the getter keeps returning the old
			/// value. With one, the value is stored before the factory update, and that update's
			/// result is ignored. No event fires.
			/// </summary>
			public long MinimumScrollableRange
			{
				get {return m_minScrollableRange;}
				set
				{
					if(m_propBagFactory != null)
					{
						m_minScrollableRange = value;
						m_propBagFactory.UpdateMinScrollableRange(value);
					}
				}
			}
			/// <summary>
			/// Same rules as MinimumScrollableRange. PageNumber sets this to the page's highest
			/// address.
			/// </summary>
			public long MaximumScrollableRange
			{
				get {return m_maxScrollableRange;}
				set
				{
					if(m_propBagFactory != null)
					{
						m_maxScrollableRange = value;
						m_propBagFactory.UpdateMaxScrollableRange(value);
					}
				}
			}

		#endregion Shared Config Properties
		#region CC Only Config Properties
			public bool TrackExpression
			{
				get {return m_bTrackExpression;}
				set
				{
					if(m_propBagFactory != null)
					{
						if(m_propBagFactory.UpdateTrackExpression(value))
						{
							m_bTrackExpression = value;
							FireEvent(PropertyChangeArgs.EventType.TrackExpression);
						}
					}
					else
					{
						m_bTrackExpression = value;
						FireEvent(PropertyChangeArgs.EventType.TrackExpression);
					}
				
				}
			}

			/// <summary>
			/// Stored whether or not a factory exists, then pushed to the factory's visibility
			/// setting. No event fires.
			/// </summary>
			public bool QValueVisibility
			{
				get {return m_bQValVis;}
				set
				{
					m_bQValVis = value;
					if(m_propBagFactory != null)
					{
						m_propBagFactory.SetQValueVis(m_bQValVis);
					}

				}
			}
		
			/// <summary>
			/// Fires the MemoryDisplayFormat event but does not call ChangeDspValueType.
			/// DspValueType keeps its old FLOAT/TFLOAT (or DOUBLE/TDOUBLE) choice until the format
			/// is set again or GetPropertySettings runs.
			/// </summary>
			public bool UseIEEEFloatFormat
			{
				get {return m_bUseIEEEFloatFormat;}
				set
				{
					m_bUseIEEEFloatFormat = value;
					FireEvent(PropertyChangeArgs.EventType.MemoryDisplayFormat);
				}

			}
			public bool UseIEEEFloatFormatVisibility
			{
				get {return m_bUseIEEEFloatFormatVis;}
				set
				{
					m_bUseIEEEFloatFormatVis = value;
					if(m_propBagFactory != null)
					{
						m_propBagFactory.SetIEEEVis(m_bUseIEEEFloatFormatVis);
					}

				}

			}
			public ArrayList FontFamilies
			{
				get {return m_fontFamilies;}
			}
			/// <summary>
			/// Setting FontFamily or FontSize does not change MemoryFont, and the next MemoryFont
			/// set overwrites both.
			/// </summary>
			public string FontFamily
			{
				get {return m_fontFamily;}
				set {m_fontFamily  = value;}
			}
			public float FontSize
			{
				get {return m_fontSize;}
				set {m_fontSize = value;}
			}
			/// <summary>
			/// A caller-owned table; this class only stores and returns it.
			/// </summary>
			public Hashtable PreviousAddresses
			{
				get {return m_htAddressExpressions;}
				set {m_htAddressExpressions = value;}
			}
			public int DefaultBlockSize
			{
				get {return m_defaultBlockSize;}
			}
			/// <summary>
			/// Passed into PropertySettings by GetPropertySettings and fires no event.
			/// </summary>
			public EnumMemoryViews MemoryView
			{
				get { return m_memoryView;}
				set{m_memoryView = value;}
			}

		#endregion CC Only Config Properties
		#endregion Group: Getting/Setting Methods
		//--------------------------------------------------------
		/// 
		/// Public Methods
		/// 
		//--------------------------------------------------------
		#region Group: Public Interface Methods
			
			public CcsServerOwnedGuiProperties CCSServerOwnedProps
			{
				// Returns null until NewCPUSelected has created a factory.
				get 
				{
					CcsServerOwnedGuiProperties ccsServerOwnedGuiProps = null;
					if (m_propBagFactory != null)
					{
						ccsServerOwnedGuiProps = m_propBagFactory.CCSServerOwnedProps;
					}
					return ccsServerOwnedGuiProps;
				}
			}

			public MemWinController Controller{get{return m_controller;}}
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="controller"></param>
			public MemWinProperties(MemWinController controller)
			{
				// Memory Window Controller
				m_controller = controller;
			
				// The factory stays null here, so gated setters act directly until NewCPUSelected
				// runs.
				m_propPersist	= new PropertyPersistence(this);


				// Border of the Address Cell
				m_cellAdrBorder	= new GridBorder(GridBorderStyle.DashDotDot, Color.Gray, GridBorderWeight.ExtraThick);

				// CCS Owned Guid Properties (Model, not editable)
				ulong maxPossibleMemOffset = (ulong) Math.Pow(2, 32);
				// Math.Pow(2, 32) is 4294967296.0, which the cast turns into 4294967296, one past
				// the largest 32-bit offset. This first set is not stored in
				// m_tblClientOwnedProps, so NewCPUSelected replaces it.
				m_clientOwnedProps = new CcsClientOwnedGuiProperties("Properties for the memory window", maxPossibleMemOffset);
				m_tblClientOwnedProps = new Hashtable(); // super-hashtable to store per-cpu client owned property sets
			}

			public PropertySettings GetPropertySettings(ArrayList memLayers)
			{
				// Recomputes the value type first, so a UseIEEEFloatFormat change made since the
				// last format set is reflected in the settings returned.
				ChangeDspValueType();

				// Uses m_propBagFactory without a null check, so this requires NewCPUSelected to
				// have run. GetDSPValueFMT reduces the width-specific format to its coarse
				// DSP_VALUE_FMT family.
				return new PropertySettings(
					m_pageNumber,
					m_dspValueType, m_QValue,
					GetDSPValueFMT(m_displayFormat),
					MemoryLayer.CalcMemoryDepth(memLayers),
					m_propBagFactory.CCSClientOwnedProps,
					m_propBagFactory.CCSSelectedAdrsProps,
					MemoryView);
			}
			
			public void NewCPUSelected(CcsMemoryServerClass memServer)
			{
				// The task name is the key into m_tblClientOwnedProps, so each CPU keeps its own
				// client-owned settings across switches.
				string newTaskName = memServer.StrTaskName; // returns the serialized name instead of full name.

				if (m_tblClientOwnedProps.Contains(newTaskName))
				{
					m_clientOwnedProps = m_tblClientOwnedProps[newTaskName] as CcsClientOwnedGuiProperties;
				}
				else
				{
					// A new set is labelled with the current window title and sized to the highest
					// address of the current page, so SetWindowTitle and PageNumber should be set
					// before this runs.
					m_clientOwnedProps = new CcsClientOwnedGuiProperties(WindowTitle, memServer.Target.Info.GetMaxAdrsInMemoryPage(PageNumber));
					m_tblClientOwnedProps.Add(newTaskName, m_clientOwnedProps);
				}

				// Configured before the factory is built, so the factory starts from the
				// configured set.
				m_clientOwnedProps.Config(memServer, PageNumber);

				// A new factory is built on every CPU switch and bound to the set just chosen, so
				// gated setters check against that CPU's properties from now on.
				m_propBagFactory = new PropertyBagFactory(this, m_clientOwnedProps);
				
				if(	m_propBagFactory != null)
				{
					m_propBagFactory.CollectProperties();

					// If the Memory Window is not in the middle of a target change, update the client owned properties.
					if (m_controller != null && m_controller.CurrentState != MemWinController.STATE_MACHINE.TARGET_CHANGING)
					{
						// Configures the set again after CollectProperties, except while the
						// controller reports TARGET_CHANGING.
						m_clientOwnedProps.Config(memServer, PageNumber);
					}
					
					m_propBagFactory.NewCPUSelected(memServer);
				}
			
			}

			public SeltaRia.CcsPropertyBag GetPropertyBag()
			{
				// Throws a NullReferenceException if NewCPUSelected has not yet created a factory.
				return m_propBagFactory.PropertyBag;
			}

			public void UpdateProperties()
			{
				if(m_propBagFactory != null)
				{
					m_propBagFactory.UpdateProperties();
				}
			}
		
			// Handles memory window close, which calls for XML file creation.
			public string CreateXMLFile()
			{
				// Security check to prevent creating xmlfile when no
				// target is connected.
				if (m_propPersist == null || m_propBagFactory == null)
				{
					// Returns an empty string when there is no factory, that is, before any CPU
					// has been selected.
					return "";
				}

				// Persist CC persistent properties.
				string xmlPersistentProps = m_propPersist.CreateXMLFile();
				
				// Append CCS owned client Properties.
				string xmlClientOwnedProps = m_propBagFactory.CCSClientOwnedProps.GetContextAsXmlString();
				
				// The persistent-property XML comes first and the client-owned context follows
				// directly, with no separator between them. ProcessXMLFile and
				// ProcessClientOwnedPropertiesXML each take their part as a separate string.
				return xmlPersistentProps + xmlClientOwnedProps;
			}

			public void ProcessXMLFile(string xmlProperties)
			{
				if(m_propPersist == null)
				{
					return;
				}
				// Only the persistence object is checked, so this works before any CPU is
				// selected.
				m_propPersist.ProcessXMLFile(xmlProperties);

			}

			public void ProcessClientOwnedPropertiesXML(string xmlProperties)
			{
				if(m_propBagFactory == null)
				{
					return;
				}
				// Restores the context rooted at "Properties/" and then refreshes the bag so it
				// shows the restored values. The call is silently ignored when no factory exists.
				m_propBagFactory.CCSClientOwnedProps.SetContextFromXmlString(@"Properties/",xmlProperties);
				m_propBagFactory.UpdateProperties();
			
			}

			public void SetWindowTitle(string title, bool triggerEvent)
			{
				// With triggerEvent false, the title changes without notifying handlers. New
				// client-owned sets in NewCPUSelected take this title as their label.
				m_windowTitle = title;

				if(triggerEvent)
				{
					FireEvent(PropertyChangeArgs.EventType.WindowTitle);
				}
			}

		#endregion Group: Public Interface Methods
		#region Static Methods
			public static MemoryDisplayFormat GetDispFormatEnum(DSP_VALUE_FMT format)
			{
				// Coarse mapping without a bit width. Both ASCII and CHAR give Character, IEEE32
				// gives FIRST (Hex 32-bit C style), and any unmatched value gives
				// Hex_32Bit_TI_Style. This is not an exact inverse of GetDSPValueFMT:
				// Hex_16Bit_TI_Style maps to HEX, which maps back to Hex_32Bit_TI_Style.
				MemoryDisplayFormat mdf = MemoryDisplayFormat.Hex_32Bit_TI_Style;
				switch(format)
				{
					case DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE: mdf = MemWinProperties.MemoryDisplayFormat.Binary_32Bit; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_ASCII: mdf = MemWinProperties.MemoryDisplayFormat.Character; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE32: mdf = MemWinProperties.MemoryDisplayFormat.MemoryDisplayFormat_FIRST; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_HEX8: mdf = MemWinProperties.MemoryDisplayFormat.Hex_8Bit_TI_Style; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_CHAR: mdf = MemWinProperties.MemoryDisplayFormat.Character; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_FLOAT: mdf = MemWinProperties.MemoryDisplayFormat.FloatingPoint_32Bit; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_EFLOAT: mdf = MemWinProperties.MemoryDisplayFormat.ExponentialFloat_32Bit; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_INT: mdf = MemWinProperties.MemoryDisplayFormat.SignedInt_32Bit; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_HEX: mdf = MemWinProperties.MemoryDisplayFormat.Hex_32Bit_TI_Style; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_UINT: mdf = MemWinProperties.MemoryDisplayFormat.UnsignedInt_32Bit; break;
					default: mdf = MemWinProperties.MemoryDisplayFormat.Hex_32Bit_TI_Style; break;
				}
				return mdf;
			}

			public static MemoryDisplayFormat GetDispFormatEnum(DSP_VALUE_FMT dataType, int bitSize)
			{
				// Unmatched data types return FIRST. Width thresholds are inclusive: 8 or fewer
				// bits, 16 or fewer, 32 or fewer, then the widest form. Zero or negative sizes
				// take the smallest branch.
				MemoryDisplayFormat mdf = MemoryDisplayFormat.MemoryDisplayFormat_FIRST;
				switch(dataType)
				{
					case DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE: 
						if(bitSize <= 8)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.Binary_8Bit;	
						}
						else if(bitSize <= 16)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.Binary_16Bit;	
						}
						else
						{
							mdf = MemWinProperties.MemoryDisplayFormat.Binary_32Bit;	
						}

						break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_ASCII: mdf = MemWinProperties.MemoryDisplayFormat.Character; break;
					// IEEE32 selects a C-style hex format by width. For example, bitSize 12 gives
					// Hex_16Bit_C_Style, and 48 gives Hex_64Bit_C_Style.
					case DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE32: 						
						if(bitSize <= 8)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.Hex_8Bit_C_Style;
						}
						else if(bitSize <= 16)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.Hex_16Bit_C_Style;
						}
						else if(bitSize <= 32)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.MemoryDisplayFormat_FIRST;
						}
						else
						{
							mdf = MemWinProperties.MemoryDisplayFormat.Hex_64Bit_C_Style;
						}

						break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_HEX8: mdf = MemWinProperties.MemoryDisplayFormat.Hex_8Bit_TI_Style; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_CHAR: mdf = MemWinProperties.MemoryDisplayFormat.Character; break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_FLOAT: 
						if(bitSize <= 32)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.FloatingPoint_32Bit;
						}
						else
						{
							mdf = MemWinProperties.MemoryDisplayFormat.FloatingPoint_64Bit;
						}
						break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_EFLOAT:
						if(bitSize <= 32)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.ExponentialFloat_32Bit;
						}
						else
						{
							mdf = MemWinProperties.MemoryDisplayFormat.ExponentialFloat_64Bit;
						}
						break;
					// Sizes above 32 all give SignedInt_40Bit. A bitSize of 64 also lands here,
					// because there is no 64-bit integer format.
					case DSP_VALUE_FMT.DSP_VALUE_FMT_INT:
						if(bitSize <= 8)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.SignedInt_8Bit;
						}
						else if(bitSize <= 16)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.SignedInt_16Bit;
						}
						else if(bitSize <= 32)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.SignedInt_32Bit;
						}
						else
						{
							mdf = MemWinProperties.MemoryDisplayFormat.SignedInt_40Bit;
						}
						break;
					case DSP_VALUE_FMT.DSP_VALUE_FMT_HEX: 
						if(bitSize <= 8)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.Hex_8Bit_TI_Style;
						}
						else if(bitSize <= 16)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.Hex_16Bit_TI_Style;
						}
						else if(bitSize <= 32)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.Hex_32Bit_TI_Style;
						}
						else
						{
							mdf = MemWinProperties.MemoryDisplayFormat.Hex_64Bit_TI_Style;
						}
						break;
					// UINT mirrors INT, so anything wider than 32 bits becomes UnsignedInt_40Bit.
					case DSP_VALUE_FMT.DSP_VALUE_FMT_UINT: 
						if(bitSize <= 8)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.UnsignedInt_8Bit;
						}
						else if(bitSize <= 16)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.UnsignedInt_16Bit;
						}
						else if(bitSize <= 32)
						{
							mdf = MemWinProperties.MemoryDisplayFormat.UnsignedInt_32Bit;
						}
						else
						{
							mdf = MemWinProperties.MemoryDisplayFormat.UnsignedInt_40Bit;
						}
						break;
				}
				return mdf;
			}

			public static DSP_VALUE_FMT GetDSPValueFMT(MemoryDisplayFormat format)
			{
				DSP_VALUE_FMT dspValue;
				// Drops the width. All C-style hex formats map to IEEE32, TI-style hex to HEX,
				// binary to IEEE, and every integer width to INT or UINT. A value outside the enum
				// falls to IEEE32.
				switch(format)
				{
					case MemoryDisplayFormat.MemoryDisplayFormat_FIRST:					dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE32;break;
					case MemoryDisplayFormat.Hex_32Bit_TI_Style:						dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_HEX;break;
					case MemoryDisplayFormat.SignedInt_32Bit:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_INT;break;
					case MemoryDisplayFormat.UnsignedInt_32Bit:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_UINT;break;
					case MemoryDisplayFormat.Binary_32Bit:								dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE;break;
					case MemoryDisplayFormat.FloatingPoint_32Bit:						dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_FLOAT;break;
					case MemoryDisplayFormat.ExponentialFloat_32Bit:					dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_EFLOAT;break;
					case MemoryDisplayFormat.Hex_16Bit_C_Style:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE32;break;
					case MemoryDisplayFormat.Hex_16Bit_TI_Style:						dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_HEX;break;
					case MemoryDisplayFormat.SignedInt_16Bit:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_INT;break;
					case MemoryDisplayFormat.UnsignedInt_16Bit:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_UINT;break;
					case MemoryDisplayFormat.Binary_16Bit:								dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE;break;
					case MemoryDisplayFormat.Hex_8Bit_C_Style:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE32;break;
					case MemoryDisplayFormat.Hex_8Bit_TI_Style:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_HEX;break;
					case MemoryDisplayFormat.SignedInt_8Bit:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_INT;break;
					case MemoryDisplayFormat.UnsignedInt_8Bit:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_UINT;break;
					case MemoryDisplayFormat.Binary_8Bit:								dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE;break;
					case MemoryDisplayFormat.Character:									dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_ASCII;break;
					case MemoryDisplayFormat.SignedInt_40Bit:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_INT;break;
					case MemoryDisplayFormat.UnsignedInt_40Bit:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_UINT;break;
					case MemoryDisplayFormat.Hex_64Bit_C_Style:							dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE32;break;
					case MemoryDisplayFormat.Hex_64Bit_TI_Style:						dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_HEX;break;
					case MemoryDisplayFormat.FloatingPoint_64Bit:						dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_FLOAT;break;
					case MemoryDisplayFormat.ExponentialFloat_64Bit:					dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_EFLOAT;break;
					default:															dspValue = DSP_VALUE_FMT.DSP_VALUE_FMT_IEEE32; break;
				}

				return dspValue;
			}

			public static string GetDisplayFormat(MemoryDisplayFormat format)
			{
				string strFormat;
				// Gives the label text for each format; an integer outside the enum's range gives
				// "None".
				switch(format)
				{
					case MemoryDisplayFormat.MemoryDisplayFormat_FIRST:					strFormat = "Hex 32 Bit - C Style"; break;
					case MemoryDisplayFormat.Hex_32Bit_TI_Style:						strFormat = "Hex 32 Bit - TI Style"; break;
					case MemoryDisplayFormat.SignedInt_32Bit:							strFormat = "32 Bit Signed Integer"; break;
					case MemoryDisplayFormat.UnsignedInt_32Bit:							strFormat = "32 Bit Unsigned Integer"; break;
					case MemoryDisplayFormat.Binary_32Bit:								strFormat = "32 Bit Binary"; break;
					case MemoryDisplayFormat.FloatingPoint_32Bit:						strFormat = "32 Bit Float"; break;
					case MemoryDisplayFormat.ExponentialFloat_32Bit:					strFormat = "32 Bit Exponential Float"; break;
					case MemoryDisplayFormat.Hex_16Bit_C_Style:							strFormat = "Hex 16 Bit - C Style"; break;
					case MemoryDisplayFormat.Hex_16Bit_TI_Style:						strFormat = "Hex 16 Bit - TI Style"; break;
					case MemoryDisplayFormat.SignedInt_16Bit:							strFormat = "16 Bit Signed Integer"; break;
					case MemoryDisplayFormat.UnsignedInt_16Bit:							strFormat = "16 Bit Unsigned Integer"; break;
					case MemoryDisplayFormat.Binary_16Bit:								strFormat = "16 Bit Binary"; break;
					case MemoryDisplayFormat.Hex_8Bit_C_Style:							strFormat = "Hex 8 Bit - C Style"; break;
					case MemoryDisplayFormat.Hex_8Bit_TI_Style:							strFormat = "Hex 8 Bit - TI Style"; break;
					case MemoryDisplayFormat.SignedInt_8Bit:							strFormat = "8 Bit Signed Integer"; break;
					case MemoryDisplayFormat.UnsignedInt_8Bit:							strFormat = "8 Bit Unsigned Integer"; break;
					case MemoryDisplayFormat.Binary_8Bit:								strFormat = "8 Bit Binary"; break;
					case MemoryDisplayFormat.Character:									strFormat = "Character"; break;
					case MemoryDisplayFormat.SignedInt_40Bit:							strFormat = "40 Bit Signed Integer"; break;
					case MemoryDisplayFormat.UnsignedInt_40Bit:							strFormat = "40 Bit Unsigned Integer"; break;
					case MemoryDisplayFormat.Hex_64Bit_C_Style:							strFormat = "Hex 64 Bit - C Style"; break;
					case MemoryDisplayFormat.Hex_64Bit_TI_Style:						strFormat = "Hex 64 Bit - TI Style"; break;
					case MemoryDisplayFormat.FloatingPoint_64Bit:						strFormat = "64 Bit Float"; break;
					case MemoryDisplayFormat.ExponentialFloat_64Bit:					strFormat = "64 Bit Exponential Float"; break;
					default:															strFormat = "None"; break;
				}	

				return strFormat;
			}

			public void SetFontFamilies(FontFamily[] fontFamiles)
			{
				// Stores neutral-language names (GetName(0)), matching the form the MemoryFont
				// setter writes into m_fontFamily. A null array throws in foreach.
				foreach(FontFamily ff in fontFamiles)
				{
					m_fontFamilies.Add(ff.GetName(0));
				}
			}
		#endregion
		#region Private Member Methods
			private void FireEvent(PropertyChangeArgs.EventType type)
			{
				// Any exception thrown by a handler is swallowed here. Because a multicast
				// delegate stops at the first handler that throws, handlers later in the list are
				// not called for that change.
				try
				{
					try
					{
						// No event is raised when the object was built without a controller, even
						// if handlers are attached.
						if(m_controller != null)
						{
							PropertyChangeArgs args = new PropertyChangeArgs();
							args.Type = type;
							if(PropertyChanged != null)
							{
								PropertyChanged(this, args);
							}
						}
					}
					catch
					{
					}
				}catch
				{
				}
			}
		
			//////////////////////////////////////////////////
			// Function Name : ChangeDspValueType()
			//
			// Description   : Change the data cell display type
			//
			//////////////////////////////////////////////////
			public void ChangeDspValueType()
			{
				// Groups formats by storage width. All 32-bit integer, hex and binary formats
				// share HEXU32, and the 16-bit and 8-bit groups share HEXU16 and HEXU8. Every
				// named format has a case, so only an out-of-range value leaves m_dspValueType
				// unchanged.
				switch (m_displayFormat)
				{
					case MemoryDisplayFormat.MemoryDisplayFormat_FIRST:
					case MemoryDisplayFormat.Hex_32Bit_TI_Style:
					case MemoryDisplayFormat.SignedInt_32Bit:
					case MemoryDisplayFormat.UnsignedInt_32Bit:
					case MemoryDisplayFormat.Binary_32Bit:
						m_dspValueType = enumDspValueType.DSP_DATA_TYPE_HEXU32; break;
				
					case MemoryDisplayFormat.FloatingPoint_32Bit:
					case MemoryDisplayFormat.ExponentialFloat_32Bit:
						// The IEEE flag chooses between FLOAT and TFLOAT, and the 64-bit branch
						// below chooses between DOUBLE and TDOUBLE. Example: FloatingPoint_32Bit
						// with the flag set gives FLOAT; with it clear it gives TFLOAT.
						if(m_bUseIEEEFloatFormat)
						{
							m_dspValueType = enumDspValueType.DSP_DATA_TYPE_FLOAT;
						}
						else
						{
							m_dspValueType = enumDspValueType.DSP_DATA_TYPE_TFLOAT;
						}
						break;

					case MemoryDisplayFormat.Hex_16Bit_C_Style:
					case MemoryDisplayFormat.Hex_16Bit_TI_Style:
					case MemoryDisplayFormat.SignedInt_16Bit:
					case MemoryDisplayFormat.UnsignedInt_16Bit:
					case MemoryDisplayFormat.Binary_16Bit:
						m_dspValueType = enumDspValueType.DSP_DATA_TYPE_HEXU16; break;

					case MemoryDisplayFormat.Hex_8Bit_C_Style:
					case MemoryDisplayFormat.Hex_8Bit_TI_Style:
					case MemoryDisplayFormat.SignedInt_8Bit:
					case MemoryDisplayFormat.UnsignedInt_8Bit:
					case MemoryDisplayFormat.Binary_8Bit:
						m_dspValueType = enumDspValueType.DSP_DATA_TYPE_HEXU8; break;

					case MemoryDisplayFormat.Character:
						m_dspValueType = enumDspValueType.DSP_DATA_TYPE_CHAR; break;

					case MemoryDisplayFormat.SignedInt_40Bit:
						m_dspValueType = enumDspValueType.DSP_DATA_TYPE_INT40; break;

					case MemoryDisplayFormat.UnsignedInt_40Bit:
						m_dspValueType = enumDspValueType.DSP_DATA_TYPE_UINT40; break;

					case MemoryDisplayFormat.Hex_64Bit_C_Style:
					case MemoryDisplayFormat.Hex_64Bit_TI_Style:
						m_dspValueType = enumDspValueType.DSP_DATA_TYPE_HEXU64; break;

					case MemoryDisplayFormat.FloatingPoint_64Bit:
					case MemoryDisplayFormat.ExponentialFloat_64Bit:
						if(m_bUseIEEEFloatFormat)
						{
							m_dspValueType = enumDspValueType.DSP_DATA_TYPE_DOUBLE;
						}
						else
						{
							m_dspValueType = enumDspValueType.DSP_DATA_TYPE_TDOUBLE;
						}
						break;
				}
			}

			//////////////////////////////////////////////////
			// Function Name : ChangeDataCellWidth()
			//
			// Description   : Change The Size of Data Cell of Dispaly Grid View
			//
			//////////////////////////////////////////////////
			public void ChangeDataCellWidth()
			{
				// Each string is a sample whose length grows with the widest text the format can
				// show, plus a trailing "-". Decimal counts follow the largest value: 255 needs 3
				// digits, 65535 needs 5, 4294967295 needs 10 and 2^40 = 1099511627776 needs 13.
				// Hex uses 2, 4, 8 or 16 digits, with "0x" added for C style.
				switch (m_displayFormat)
				{
					case MemoryDisplayFormat.MemoryDisplayFormat_FIRST:
						m_dataCellWidth = "0xXXXXXXXX-"; break;

					case MemoryDisplayFormat.Hex_32Bit_TI_Style:
						m_dataCellWidth = "XXXXXXXX-"; break;

					case MemoryDisplayFormat.SignedInt_32Bit:
						m_dataCellWidth = "XXXXXXXXXX-"; break;

					case MemoryDisplayFormat.UnsignedInt_32Bit:
						m_dataCellWidth = "XXXXXXXXXX-"; break;

					case MemoryDisplayFormat.Binary_32Bit:
						// Binary_32Bit uses one X per bit, 32 in all; the 16-bit and 8-bit binary
						// cases below use 16 and 8.
						m_dataCellWidth = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX-"; break;
	
					case MemoryDisplayFormat.FloatingPoint_32Bit:
						m_dataCellWidth = "XXXXXXXXXXXX-"; break;

					case MemoryDisplayFormat.ExponentialFloat_32Bit:
						m_dataCellWidth = "XXXXXXXXXXXXXXXX-"; break;

					case MemoryDisplayFormat.Hex_16Bit_C_Style:
						// The 16-bit and 8-bit hex samples carry one X more than the digit count
						// (5 and 3 instead of 4 and 2), and the TI-style strings below match them.
						m_dataCellWidth = "0xXXXXX-"; break;

					case MemoryDisplayFormat.Hex_16Bit_TI_Style:
						m_dataCellWidth = "XXXXX-"; break;

					case MemoryDisplayFormat.SignedInt_16Bit:
						m_dataCellWidth = "XXXXX-"; break;

					case MemoryDisplayFormat.UnsignedInt_16Bit:
						m_dataCellWidth = "XXXXX-"; break;

					case MemoryDisplayFormat.Binary_16Bit:
						m_dataCellWidth = "XXXXXXXXXXXXXXXX-"; break;

					case MemoryDisplayFormat.Hex_8Bit_C_Style:
						m_dataCellWidth = "0xXXX-"; break;

					case MemoryDisplayFormat.Hex_8Bit_TI_Style:
						m_dataCellWidth = "XXX-"; break;

					case MemoryDisplayFormat.SignedInt_8Bit:
						m_dataCellWidth = "XXX-"; break;

					case MemoryDisplayFormat.UnsignedInt_8Bit:
						m_dataCellWidth = "XXX-"; break;

					case MemoryDisplayFormat.Binary_8Bit:
						m_dataCellWidth = "XXXXXXXX-"; break;

					case MemoryDisplayFormat.Character:
						m_dataCellWidth = "XX-"; break;

					case MemoryDisplayFormat.SignedInt_40Bit:
						m_dataCellWidth = "XXXXXXXXXXXXX-"; break;

					case MemoryDisplayFormat.UnsignedInt_40Bit:
						m_dataCellWidth = "XXXXXXXXXXXXX-"; break;

					case MemoryDisplayFormat.Hex_64Bit_C_Style:
						m_dataCellWidth = "0xXXXXXXXXXXXXXXX-"; break;

					case MemoryDisplayFormat.Hex_64Bit_TI_Style:
						m_dataCellWidth = "XXXXXXXXXXXXXXXX-"; break;

					case MemoryDisplayFormat.FloatingPoint_64Bit:
						// The 64-bit float samples include a digit, a point and 19 places, and the
						// exponential one adds "+eXX" for a two-digit exponent.
						m_dataCellWidth = "X.XXXXXXXXXXXXXXXXXXX-"; break;

					case MemoryDisplayFormat.ExponentialFloat_64Bit:
						m_dataCellWidth = "X.XXXXXXXXXXXXXXXXXXX+eXX-"; break;
				}
			}
		#endregion
	}
}
