/*
 * Turns a breakpoint's tree of properties into rows of a property bag for editing, and writes the
 * user's edits into a clone of the breakpoint instead of the original. Building walks the clone's
 * properties recursively and gives each row a PropertyTag, which the value-changing handler reads
 * back to find the edited property by its path. String, boolean and file edits are stored at once.
 * Integer edits and expression-based location edits go out through GELEvent and are stored only
 * when the host calls GELExprEvaluated with the result; requests made while one is pending wait in
 * a queue and go out one at a time. After each edit the whole bag is rebuilt, the modified flag is
 * set and PropertyChangedEvent is raised, while error texts, address widths and page names pass to
 * and from the host through ErrorEvent, AddressSizeEvent and MemoryPages.
 */
using System;
using System.Data;
using System.Runtime;
using System.Diagnostics;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using SeltaRia;
using CodeComposer;

namespace BreakpointUserCtrl
{

	/// <summary>
	/// Holds the original breakpoint, the clone that receives edits, the cached Enable choice, the
	/// category ranks and the pending GEL requests; the edited clone is exposed through
	/// ClonedBreakpoint, and IsModified reports whether an edit has been handled since the clone
	/// was last discarded.
	/// </summary>
	public class BreakpointPropertyBuilder
	{
		/// <summary>
		/// Attached to each row that can be edited and read back in OnPropertyValueChangingHandler;
		/// a null PropertyPath marks the Misc Enable checkbox, which the handler recognises by
		/// category and name instead of by path.
		/// </summary>
		private class PropertyTag
		{
			public bool Editable = true;
			public bool Disabled = false;
			public BreakpointHelpers.PropertyType Type = BreakpointHelpers.PropertyType.eLabel;
			public string PropertyPath = null;
			public VV ValidValue = new VV();
			/// <summary>
			/// Page numbers the location may use; MakeLocationProperty builds a Page dropdown from
			/// them only when there is more than one.
			/// </summary>
			public Array AllowedPages = null;
			/// <summary>
			/// Bounds of an allowed integer range, kept as upper and lower 32-bit halves in the
			/// form HasAllowedRange returns them.
			/// </summary>
			public class VV
			{
				public uint nUpperMin = 0;
				public uint nUpperMax = 0;
				public uint nLowerMin = 0;
				public uint nLowerMax = 0;
				public Array ValidValues = null;
			}
		}
		public class ErrorEventArgs : EventArgs
		{
			public string ErrorMsg { get { return m_ErrorMsg; }}
			string m_ErrorMsg = "";

			public ErrorEventArgs(string ErrorMsg)
			{
				m_ErrorMsg = ErrorMsg;
			}
		}

		public class PropertyChangedEventArgs : EventArgs
		{
			public BreakpointPropertyBuilder Builder { get { return m_Builder; } }
			private BreakpointPropertyBuilder m_Builder = null;

			public PropertyChangedEventArgs(BreakpointPropertyBuilder builder)
			{
				m_Builder = builder;
			}
		}

		public class GELEventArgs : EventArgs
		{
			public string Expression { get { return m_Expression; } }
			public BreakpointPropertyBuilder Builder { get { return m_Builder; } }

			string m_Expression = "";
			BreakpointPropertyBuilder m_Builder = null;

			public GELEventArgs(string Expression, BreakpointPropertyBuilder Builder)
			{
				m_Expression = Expression; m_Builder = Builder;
			}
		}

		/// <summary>
		/// Sent through AddressSizeEvent; a handler sets Size in bits for the given page and
		/// GetAddressSize reads it back after the call, so a handler that leaves it alone yields 0
		/// and the address gets no zero padding.
		/// </summary>
		public class AddressSizeArgs : EventArgs
		{
			public uint Size { set { m_size = value; }get { return m_size; } }
			public short Page { get { return m_page; }}
			private short m_page = 0;
			private uint m_size = 0;

			public AddressSizeArgs(short page)
			{
				m_page = page;
			}
		}
		public delegate void ErrorEventHandler(ErrorEventArgs e);
		public delegate void PropertyChangedEventHandler(PropertyChangedEventArgs e);
		public delegate void GELEventHandler(GELEventArgs e);
		public delegate void AddressSizeEventHandler(AddressSizeArgs e);
		public event ErrorEventHandler ErrorEvent;
		public event PropertyChangedEventHandler PropertyChangedEvent;
		public event GELEventHandler GELEvent;
		public event AddressSizeEventHandler AddressSizeEvent;
		public SeltaRia.CcsPropertyBag Properties { get { return m_Properties; } }
		public Breakpoint Breakpoint { get { return m_Breakpoint; } set { m_Breakpoint = value; }}
		public Breakpoint ClonedBreakpoint { get { return m_ClonedBreakpoint; } }
		public bool Enabled { get { return m_Enabled; } }
		public bool IsEvaluatingGEL { get { return m_IsEvaluatingGEL; } }
		public bool IsModified { get { return PropertyModified; }}
		/// <summary>
		/// Property path of the last edited row; each rebuild compares nested rows against it to
		/// find LastModifiedNestedBag.
		/// </summary>
		private string LastModifiedNode = "";
		/// <summary>
		/// Set after every handled edit and cleared only when ResetBreakpointProperty discards the
		/// clone.
		/// </summary>
		private bool PropertyModified = false;
		private CcsNestedPropertyBag LastModifiedNestedBag = null;
		/// <summary>
		/// Maps page numbers to display names; keys must be boxed short values, because rows look
		/// pages up with a short and the page handler unboxes every key as short.
		/// </summary>
		public Hashtable MemoryPages { get { return m_memoryPages; } set { m_memoryPages = value; } }

		// members
		protected CcsPropertySpec.OnValueChangingHandler m_OnValueChangingHandler = null;
		protected CcsPropertySpec.OnValueChangingHandler m_OnLocationValueChangingHandler = null;
		protected int m_CategoryCount = 0;
		protected Hashtable m_CategoryOrder = new Hashtable();
		protected CcsPropertyBag m_Properties = null;
		protected IBreakpointManager m_BreakpointManager = null;
		protected Breakpoint m_Breakpoint = null;
		protected Breakpoint m_ClonedBreakpoint = null;
		protected bool m_Enabled = false;
		protected string m_Group = "";
		protected bool m_TargetConnected = false;
		protected bool m_IsEvaluatingGEL = false;
		protected Hashtable m_memoryPages = null;
		/// <summary>
		/// Holds GELRequest entries raised while m_IsEvaluatingGEL is true; m_CurrentGELRequestID
		/// is the property path that the next GELExprEvaluated call applies its result to.
		/// </summary>
		protected Queue m_GELRequestQ = new Queue();
		protected string m_CurrentGELRequestID = null;
		/// <summary>
		/// Pairs a queued expression with the property path its result belongs to, so the path can
		/// become current when the request is sent.
		/// </summary>
		public class GELRequest
		{
			public GELEventArgs EventArg = null;
			public string GELRequestID = null;

			public GELRequest(GELEventArgs EventArg, string RequestID)
			{
				this.EventArg = EventArg;
				this.GELRequestID = RequestID;
			}
		}
		const uint kProgramPage = 0;
		public static string kPropertyPathDelimiter = ".";

		/// <summary>
		/// constructor
		/// </summary>
		BreakpointPropertyBuilder()
		{
			// Only the bag and the handler are set up here; m_ClonedBreakpoint stays null until
			// ResetBreakpointProperty creates it, so nothing can be built before that.
			m_Properties = new CcsPropertyBag("BreakpointPropertyBuilder");
			m_OnValueChangingHandler = new CcsPropertySpec.OnValueChangingHandler(OnPropertyValueChangingHandler);
		}

		/// <summary>
		/// constructor
		/// </summary>
		public BreakpointPropertyBuilder(ref IBreakpointManager BreakpointManager, Breakpoint Breakpoint)
		{
			m_BreakpointManager = BreakpointManager;
			m_Breakpoint = Breakpoint;
			if(m_ClonedBreakpoint != null) if (Marshal.IsComObject(m_ClonedBreakpoint)) Marshal.ReleaseComObject(m_ClonedBreakpoint);
			// Edits from the handler go to this clone, so the original breakpoint is not the
			// object they change.
			m_ClonedBreakpoint = m_Breakpoint.Clone();


			m_Properties = new CcsPropertyBag("BreakpointPropertyBuilder");
			m_OnValueChangingHandler = new CcsPropertySpec.OnValueChangingHandler(OnPropertyValueChangingHandler);
		}

		/// <summary>
		/// Releases the COM references held for both breakpoints and drops the clone, so this
		/// builder cannot build again until a new clone is made.
		/// </summary>
		public void CleanupResources()
		{
			if (Marshal.IsComObject(m_ClonedBreakpoint)) Marshal.ReleaseComObject(m_ClonedBreakpoint);
			if (Marshal.IsComObject(m_Breakpoint)) Marshal.ReleaseComObject(m_Breakpoint);
			m_ClonedBreakpoint = null;
		}

		/// <summary>
		/// Refreshes the rows for a new connection state; ReleaseCloneBreakpoint chooses between
		/// discarding unsaved edits and keeping them.
		/// </summary>
		public void ResetBreakpointProperty(bool TargetConnected, bool ReleaseCloneBreakpoint)
		{
			m_TargetConnected = TargetConnected;
			if(ReleaseCloneBreakpoint)
			{
				// Discarding starts over: a fresh clone, no pending GEL requests, no modified flag
				// and Enable reloaded from the breakpoint.
				if(m_ClonedBreakpoint != null) if (Marshal.IsComObject(m_ClonedBreakpoint)) Marshal.ReleaseComObject(m_ClonedBreakpoint);
				m_ClonedBreakpoint = m_Breakpoint.Clone();
				m_GELRequestQ.Clear();
				PropertyModified = false;
				m_Enabled = m_Breakpoint.enabled;
			}
			else
			{
				// Keeping edits reuses the clone and, once the user has changed something, also
				// the cached Enable choice, so the rebuild below shows the unsaved state.
				if(m_ClonedBreakpoint == null) m_ClonedBreakpoint = m_Breakpoint.Clone();
				if(!PropertyModified) m_Enabled = m_Breakpoint.enabled;
			}
			BuildPropertiesUsingCachedValues(true);
		}

		/// <summary>
		/// Reads Enable straight from the breakpoint and then copies it into the cache, so any
		/// cached unsaved Enable choice is lost.
		/// </summary>
		public void BuildProperties()
		{
			BuildPropertiesUsingCachedValues(false);
		}

		private void BuildPropertiesUsingCachedValues(bool UseCachedEnableFlag)
		{
			// Ranks are handed out in the order categories are met during this walk, so they
			// restart from zero on every build.
			m_CategoryCount = 0; // reset
			m_CategoryOrder.Clear();
			m_Properties.Clear();
			
			try
			{
				BreakpointProperties BPOwnerProperties = m_ClonedBreakpoint.Properties;
				// Every category in the breakpoint's properties gets its rank before Misc is
				// added, so Misc ranks after them; for example roots met in the order Location,
				// Condition take 0 and 1, and Misc takes 2.
				AddSubProperties(BPOwnerProperties, m_Properties);
				if (Marshal.IsComObject(BPOwnerProperties)) Marshal.ReleaseComObject(BPOwnerProperties);

				string strMisc = "Misc";
				m_CategoryOrder[strMisc] = m_CategoryCount;m_CategoryCount ++;
				int nRank = GetCategoryRank(strMisc);
				PropertyTag propertytag = new PropertyTag();
				// The tag here has no PropertyPath, which routes the checkbox's edits to the
				// Enable branch of the handler; the flag argument is true when the target is
				// disconnected or the clone is a system breakpoint.
				m_Properties.AddCheckBox(0, propertytag, "Enable", "Enable", strMisc, nRank, "When enabled, the breakpoint will be set on the target and can be hit and triggered.", (UseCachedEnableFlag ? m_Enabled : m_Breakpoint.enabled), "Enabled", "Disabled", !m_TargetConnected || m_ClonedBreakpoint.System, m_OnValueChangingHandler);
				if(!UseCachedEnableFlag) m_Enabled = m_Breakpoint.enabled;
			}
			catch
			{
				// A failure part way leaves the bag with the rows added before it and is only
				// traced.
				Trace.WriteLine("UBM: Failed to build properties...");
			}
		}

		/// <summary>
		/// Recurses over one level of properties. A property with children and no parent is a root
		/// group whose children are added flat into the given bag, a property with children and a
		/// parent becomes one nested row holding a child bag built recursively, and a leaf becomes
		/// a single row whose kind follows its type. The COM references taken in each pass are
		/// released at its end.
		/// </summary>
		void AddSubProperties(BreakpointProperties SubProperties, CcsPropertyBag Parent)
		{
			for(byte i = 0; i < SubProperties.Count; i ++)
			{
				BreakpointProperty Property = SubProperties.Item(i);
				BreakpointHelpers.PropertyType ePropertyType = BreakpointHelpers.GetPropertyType(Property);
				string strCategory = GetCategory(Property);
				// The category is the name of the property's root ancestor, and its rank is the
				// order in which that root was first seen during this build.
				int nRank = GetCategoryRank(strCategory);
				PropertyTag propertytag = new PropertyTag();
				propertytag.Editable = Property.Editable;
				propertytag.Type = ePropertyType;
				propertytag.PropertyPath = BreakpointHelpers.GetPropertyPath(Property);
				BreakpointProperties SP = Property.SubProperties;
				if(SP.Count > 0)
				{
					BreakpointProperty PP = Property.ParentProperty;
					if(PP == null)
					{
						AddSubProperties(SP, Parent);
					}
					else
					{
						// The parent is only needed to choose between root group and nested row,
						// so it is released at once.
						if (Marshal.IsComObject(PP)) Marshal.ReleaseComObject(PP);
						CcsPropertyBag ChildBag = new CcsPropertyBag(Property.Name);
						AddSubProperties(SP, ChildBag);
						CcsPropertySpec NestedPropertyBag = null;
						switch(ePropertyType)
						{
							case BreakpointHelpers.PropertyType.eInteger:
								BreakpointIntegerProperty IntegerProperty = Property as BreakpointIntegerProperty;
								Array AllowedValues = null;
								string strValue1 = null;
								if(IntegerProperty != null)
								{
									uint nUpper = 0;
									// GetValue returns the lower 32 bits and gives the upper half
									// through the out parameter; the text is "0x" and uppercase
									// hex without leading zeros, so 255 shows as "0xFF".
									uint nLower = IntegerProperty.GetValue(out nUpper); 
									strValue1 = "0x" + BreakpointHelpers.Make64Bit(nUpper, nLower).ToString("X");
									// A property with a range keeps its bounds in the tag; a list
									// of allowed values is only fetched when there is no range.
									if(!IntegerProperty.HasAllowedRange(out propertytag.ValidValue.nUpperMin, out propertytag.ValidValue.nLowerMin, out propertytag.ValidValue.nUpperMax, out propertytag.ValidValue.nLowerMax))
									{
										try
										{
											object UpperSafeArray = null, LowerSafeArray = null;
											// The lower halves come back as the result and the
											// upper halves through the out parameter; element j of
											// both arrays forms one 64-bit allowed value, and any
											// failure here is only traced.
											LowerSafeArray = IntegerProperty.get_AllowedValues(out UpperSafeArray);
											Array UpperArray = UpperSafeArray as Array, LowerArray = LowerSafeArray as Array;
											if(LowerArray != null)
												AllowedValues = Array.CreateInstance(typeof(ulong), LowerArray.Length);
											for(int j = 0; LowerArray != null && j < LowerArray.Length; j ++)
											{
												AllowedValues.SetValue(BreakpointHelpers.Make64Bit((uint)UpperArray.GetValue(j), (uint)LowerArray.GetValue(j)), j);
											}
										}
										catch(Exception ex1)
										{
											Trace.WriteLine("UBM: " + ex1.Message);
										}
									}
								}
								// With no list the nested row shows the hex text; with a list it
								// becomes a dropdown whose entries use the same "0x" format, so
								// the current value can be found by matching its text.
								if(AllowedValues == null)
									NestedPropertyBag = Parent.AddNestedPropertyBag(i, propertytag, Property.Name, Property.Name, strCategory, nRank, Property.Description, strValue1
										, !m_TargetConnected || !Property.Editable || Property.Disabled, ChildBag, m_OnValueChangingHandler);
								else
								{
									ushort nIndex = 0;
									CcsStringList comboList = new CcsStringList(false);
									for(int j = 0; j < AllowedValues.Length; j ++)
									{
										comboList.Add("0x" + ((ulong)AllowedValues.GetValue(j)).ToString("X"));
									}
									nIndex = (ushort)comboList.IndexOf(strValue1.ToString());
									NestedPropertyBag = Parent.AddStringListedPropertyBag(i, propertytag, Property.Name, Property.Name, strCategory, nRank, Property.Description, ""
										, !m_TargetConnected || !Property.Editable || Property.Disabled, comboList, nIndex, ChildBag, m_OnValueChangingHandler);
								}
								
								break;

							case BreakpointHelpers.PropertyType.eString:
								BreakpointStringProperty StringProperty = Property as BreakpointStringProperty;
								Array AllowedValuesArray = null;
								string strValue2 = null;
								if(StringProperty != null)
								{
									strValue2 = StringProperty.value;
									try
									{
										AllowedValuesArray = StringProperty.AllowedValues as Array;
									}
									catch(Exception ex2)
									{
										Trace.WriteLine("UBM: " + ex2.Message);
									}
								}
								if(AllowedValuesArray == null)
									NestedPropertyBag = Parent.AddNestedPropertyBag(i, propertytag, Property.Name, Property.Name, strCategory, nRank, Property.Description, strValue2
										, !m_TargetConnected || !Property.Editable || Property.Disabled, ChildBag, m_OnValueChangingHandler);
								else
								{
									ushort nIndex = 0;
									// String allowed values are handed to the list as they are,
									// and the current value is selected by matching its text.
									CcsStringList comboList = new CcsStringList(false,false,AllowedValuesArray);
									nIndex = (ushort)comboList.IndexOf(strValue2);
									NestedPropertyBag = Parent.AddStringListedPropertyBag(i, propertytag, Property.Name, Property.Name, strCategory, nRank, Property.Description, ""
										, !m_TargetConnected || !Property.Editable || Property.Disabled, comboList, nIndex, ChildBag, m_OnValueChangingHandler);
								}
								break;

							case BreakpointHelpers.PropertyType.eBoolean:
								BreakpointBooleanProperty BoolProperty = Property as BreakpointBooleanProperty;
								bool bValue = false;
								// Only a true value sets the flag, so a property that isn't the
								// boolean type shows False.
								if(BoolProperty != null && BoolProperty.value) // if null, the control will set to 0 or false
									bValue = true;
								NestedPropertyBag = Parent.AddBoolListedPropertyBag(i, propertytag, Property.Name, Property.Name, strCategory, nRank, Property.Description
									, !m_TargetConnected || !Property.Editable || Property.Disabled, "True", "False", bValue, ChildBag, m_OnValueChangingHandler);
								break;

							// File properties with children get no row at all.
							case BreakpointHelpers.PropertyType.eFile:
								break;

							default:
								// Unknown kinds with children get a nested row with empty text and
								// no change handler, so edits on it never reach this builder.
								NestedPropertyBag = Parent.AddNestedPropertyBag(i, propertytag, Property.Name, Property.Name, strCategory, nRank, Property.Description
									, ""
									, !m_TargetConnected || !Property.Editable || Property.Disabled, ChildBag, (CcsPropertySpec.OnValueChangingHandler)null);
								break;
						}
						// Remembers the row rebuilt for the last edited path so
						// GetLastModifiedProperty can return it; only nested rows are checked.
						if(LastModifiedNode == BreakpointHelpers.GetPropertyPath(Property) && NestedPropertyBag != null)
							LastModifiedNestedBag = NestedPropertyBag as CcsNestedPropertyBag;
					}
				}
				else
				{
					switch(ePropertyType)
					{
						case BreakpointHelpers.PropertyType.eLocation:
							// A location leaf becomes a nested row with read-only Source, Symbolic
							// and Address children and, when several pages are allowed, a Page
							// dropdown.
							MakeLocationProperty(Property, ref Parent, i);
							if(Property is BreakpointLocationProperty) Property = null; // released in MakeLocationProperty
							break;
						
						case BreakpointHelpers.PropertyType.eInteger:
							BreakpointIntegerProperty IntegerProperty = Property as BreakpointIntegerProperty;
							string strName = Property.Name;
							Array AllowedValues = null;
							string strValue1 = null;
							if(IntegerProperty != null)
							{
								uint nUpper = 0;
								uint nLower = IntegerProperty.GetValue(out nUpper);
								strValue1 = "0x" + BreakpointHelpers.Make64Bit(nUpper, nLower).ToString("X");

								if(!IntegerProperty.HasAllowedRange(out propertytag.ValidValue.nUpperMin, out propertytag.ValidValue.nLowerMin, out propertytag.ValidValue.nUpperMax, out propertytag.ValidValue.nLowerMax))
								{
									try
									{
										object UpperSafeArray = null, LowerSafeArray = null;
										LowerSafeArray = IntegerProperty.get_AllowedValues(out UpperSafeArray);
										Array UpperArray = UpperSafeArray as Array, LowerArray = LowerSafeArray as Array;
										if(LowerArray != null)
											AllowedValues = Array.CreateInstance(typeof(ulong), LowerArray.Length);
										for(int j = 0; LowerArray != null && j < LowerArray.Length; j ++)
										{
											AllowedValues.SetValue(BreakpointHelpers.Make64Bit((uint)UpperArray.GetValue(j), (uint)LowerArray.GetValue(j)), j);
										}
									}
									catch(Exception ex1)
									{
										Trace.WriteLine("UBM: " + ex1.Message);
									}
								}
							}
							// Leaf integers follow the same range and list rules as nested ones,
							// shown as a text row or as a dropdown.
							if(AllowedValues == null)
								Parent.Add(i, propertytag, Property.Name, Property.Name, typeof(string), strCategory, nRank, Property.Description, strValue1
									, !m_TargetConnected || !Property.Editable || Property.Disabled, m_OnValueChangingHandler);
							else
							{
								// The selected index is found while filling the list, so a current
								// value missing from it leaves the first entry selected; with
								// entries 0x1 and 0x2 and a current value of 0x3, index 0 is
								// chosen.
								ushort nIndex = 0;
								CcsStringList comboList = new CcsStringList(false);
								for(ushort j = 0; j < AllowedValues.Length; j ++)
								{
									string val = "0x" + ((ulong)AllowedValues.GetValue(j)).ToString("X");
									comboList.Add(val);
									if(strValue1 == val) nIndex = j;
								}
								Parent.AddStringList(i, propertytag, Property.Name, Property.Name, strCategory, nRank, Property.Description, comboList, nIndex
									, !m_TargetConnected || !Property.Editable || Property.Disabled, m_OnValueChangingHandler);
							}
							break;

						case BreakpointHelpers.PropertyType.eString:
							BreakpointStringProperty StringProperty = Property as BreakpointStringProperty;
							Array AllowedValuesArray = null;
							string strValue2 = null;
							if(StringProperty != null)
							{
								strValue2 = StringProperty.value;
								try
								{
									AllowedValuesArray = StringProperty.AllowedValues as Array;
								}
								catch(Exception ex2)
								{
									Trace.WriteLine("UBM: " + ex2.Message);
								}
							}
							if(AllowedValuesArray == null)
								Parent.Add(i, propertytag, Property.Name, Property.Name, typeof(string), strCategory, nRank, Property.Description, strValue2
									, !m_TargetConnected || !Property.Editable || Property.Disabled, m_OnValueChangingHandler);
							else
							{
								// As for integers, the entry whose text equals the current value
								// is selected, else the first one.
								ushort nIndex = 0;
								CcsStringList comboList = new CcsStringList(false);
								for(ushort j = 0; j < AllowedValuesArray.Length; j ++)
								{
									string val = AllowedValuesArray.GetValue(j).ToString();
									comboList.Add(val);
									if(strValue2 == val) nIndex = j;
								}
								Parent.AddStringList(i, propertytag, Property.Name, Property.Name, strCategory, nRank, Property.Description, comboList, nIndex
									, !m_TargetConnected || !Property.Editable || Property.Disabled, m_OnValueChangingHandler);
							}
							break;

						case BreakpointHelpers.PropertyType.eBoolean:
							BreakpointBooleanProperty BoolProperty = Property as BreakpointBooleanProperty;
							bool bValue = false;
							// A property that isn't the boolean type leaves the checkbox unticked.
							if(BoolProperty != null)
								bValue = BoolProperty.value;
							Parent.AddCheckBox(i, propertytag, Property.Name, Property.Name, strCategory, nRank, Property.Description,
								bValue, "True", "False", !m_TargetConnected || !Property.Editable || Property.Disabled, m_OnValueChangingHandler);
							break;

						case BreakpointHelpers.PropertyType.eFile:
							BreakpointFileProperty FileProperty = Property as BreakpointFileProperty;
							string InitialValue = "";
							// Wildcards are joined with "|" after this prefix; wildcards "*.dat"
							// and "*.bin" give "data file *.dat|*.bin".
							string strFilter = "data file ";
							if(FileProperty != null)
							{
								InitialValue = FileProperty.value;
								Array FilesArray = FileProperty.Wildcards as Array;
								for(int j = 0; j < FilesArray.Length; j ++)
								{
									if(j > 0) strFilter += "|";
									strFilter += (string)FilesArray.GetValue(j); 
								}
							}
							Parent.AddOpenFileDialog(i, propertytag, Property.Name, Property.Name, strCategory, Property.Description,
								!m_TargetConnected || !Property.Editable || Property.Disabled, InitialValue, strFilter, false, m_OnValueChangingHandler);
							break;

						default:
							Parent.Add(i, propertytag, Property.Name, Property.Name, typeof(string), strCategory, nRank, Property.Description, ""
								, !m_TargetConnected || !Property.Editable || Property.Disabled, (CcsPropertySpec.OnValueChangingHandler)null);
							break;
					}
				}
				
				// Released on every pass, including root groups whose children were already added;
				// a location leaf's Property is null by now.
				if(SP != null) if (Marshal.IsComObject(SP)) Marshal.ReleaseComObject(SP);
				if(Property != null) if (Marshal.IsComObject(Property)) Marshal.ReleaseComObject(Property);
			}
		}

		/// <summary>
		/// Builds one row for a location property and releases the location property and its value
		/// before returning. The row's text shows the location the way it was recorded, and its
		/// children show every form of it the location has.
		/// </summary>
		void MakeLocationProperty(BreakpointProperty Property, ref CcsPropertyBag Parent, byte Rank)
		{
			BreakpointLocationProperty LocationProperty = Property as BreakpointLocationProperty;
			if(LocationProperty == null) return;

			BreakpointLocation RecordedLocation = null;
			PropertyTag propertytag = new PropertyTag();
			try
			{
				propertytag.PropertyPath = BreakpointHelpers.GetPropertyPath(Property);
				propertytag.Editable = LocationProperty.Editable;
				propertytag.Disabled = LocationProperty.Disabled;
				propertytag.Type = BreakpointHelpers.PropertyType.eLocation;
				propertytag.AllowedPages = LocationProperty.AllowedPages as Array;
				RecordedLocation = LocationProperty.value;
			}
			catch(Exception ex1)
			{
				Trace.WriteLine("UBM: " + ex1.Message);
			}

			CcsPropertyBag ChildBag = new CcsPropertyBag("NestedLocationProperty");
			string strCategory = GetCategory(Property);
			int nRank = GetCategoryRank(strCategory);
			string strDescription = LocationProperty.Description;

			string strSource = "";
			if(RecordedLocation.HasSourceLocation())
			{
				uint linenum = 0;
				strSource = RecordedLocation.GetSourceLocation(out linenum);
				strSource += ", line " + linenum.ToString();
			}
			ChildBag.Add(0, null, "Source", "Source", typeof(string), strCategory, nRank, "The source file name and line number that the breakpoint's address resolves to.", strSource, true, null);

			string strSymbolic = "";
			if(RecordedLocation.HasSymbolicLocation())
				strSymbolic = RecordedLocation.SymbolicLocation;
			ChildBag.Add(1, null, "Symbolic", "Symbolic", typeof(string), strCategory, "A symbolic expression that is equivalent to the address of the breakpoint.", strSymbolic, true, null);

			string strAddress = "";
			if(RecordedLocation.HasAddressLocation())
			{
				strAddress = RecordedLocation.AddressLocation.ToString("X");
				// Address text is zero-padded to one hex digit per four bits of the page's address
				// size; with the 32-bit default, 0x1F0 shows as "0x000001F0".
				strAddress = "0x" + strAddress.PadLeft((int)GetAddressSize(GetPageNo())/4, '0');
			}
			ChildBag.Add(2, null, "Address", "Address", typeof(string), strCategory, "The program address where the breakpoint is physically set.", strAddress, true, null);

			// The Page dropdown shares the location's tag, so its edits are routed by the
			// location's path, and the handler tells them apart because the sender is a combobox.
			if(propertytag.AllowedPages.Length > 1)
			{
				ushort nIndex = 0;
				CcsStringList comboList = new CcsStringList(false);
				for(short j = 0; j < propertytag.AllowedPages.Length; j ++)
				{
					// Each allowed page is unboxed as uint and narrowed to short to look up its
					// name in MemoryPages, and the entry equal to the recorded page becomes the
					// selected one.
					short nValue = (short)(uint)propertytag.AllowedPages.GetValue(j);
					string strPage = (string)m_memoryPages[nValue];
					comboList.Add(strPage);
					if((uint)RecordedLocation.page == nValue) nIndex = (ushort)j;
				}
				ChildBag.AddStringList(3, propertytag, "Page", "Page", strCategory, "The breakpoint page.", comboList, nIndex
					, !m_TargetConnected || !Property.Editable || Property.Disabled, m_OnValueChangingHandler);
			}

			string strValue = "";
			// The main row shows symbolic text first, then source text, and the address only when
			// the location is neither.
			if(RecordedLocation.IsSymbolicBased())
				strValue = strSymbolic;
			else if(RecordedLocation.IsSourceBased())
				strValue = strSource;
			else
				strValue = strAddress;
			Parent.AddNestedPropertyBag(Rank, propertytag, LocationProperty.Name, LocationProperty.Name, strCategory, LocationProperty.Description, strValue
				, !m_TargetConnected || !LocationProperty.Editable || LocationProperty.Disabled, ChildBag, m_OnValueChangingHandler);

			if(RecordedLocation != null) if (Marshal.IsComObject(RecordedLocation)) Marshal.ReleaseComObject(RecordedLocation);
			if(LocationProperty != null) if (Marshal.IsComObject(LocationProperty)) Marshal.ReleaseComObject(LocationProperty);
		}

		/// <summary>
		/// set int property
		/// only store the value when it is within valid range
		/// </summary>
		void SetIntegerProperties(BreakpointIntegerProperty IntegerProperty, LValue lValue)
		{
			// A null lValue, which GELExprEvaluated passes when evaluation failed, returns without
			// any error message.
			if(IntegerProperty == null || lValue == null) return;

			if(IntegerProperty != null)
			{
				value gelvalue = lValue.GetValue();
				DspValue ComponentValue = gelvalue.GetDspValue();
				// The GEL result is read as unsigned decimal text so it can be parsed into a
				// 64-bit value and split into halves.
				string strValue = ComponentValue.ToStringUnsignedInt();

				bool bInvalidValue = false;
				ulong u64Value = 0; // the evaluated value from GEL function
				uint nUpperMin = 0;
				uint nLowerMin = 0;
				uint nUpperMax = 0;
				uint nLowerMax = 0;
				bool bHasRange = IntegerProperty.HasAllowedRange(out nUpperMin, out nLowerMin, out nUpperMax, out nLowerMax);
				// the value returned from ToStringUnsignedInt() is a string
				// now convert it to lower/upper 32 bits and store it into the breakpoint property
				try
				{
					u64Value = ulong.Parse(strValue);
					uint u64Upper = 0;
					uint u64Lower = 0;
					BreakpointHelpers.GetUpperLowerBits(u64Value, out u64Upper, out u64Lower);
					// The value is stored only when there is no range or it lies within the
					// bounds, inclusive; with bounds 0 and 255, a result of 300 is not stored.
					if(!bHasRange || (u64Value >= BreakpointHelpers.Make64Bit(nUpperMin, nLowerMin) && u64Value <= BreakpointHelpers.Make64Bit(nUpperMax, nLowerMax)))
						IntegerProperty.SetValue(u64Upper, u64Lower);
				}
				catch(Exception ex1)
				{
					Trace.WriteLine("UBM: " + ex1.Message);
					bInvalidValue = true;
				}
				finally
				{
					// The finally block also runs after a parse failure, so both a non-numeric
					// result and an out-of-range one raise one error event that carries the
					// bounds.
					ulong r0 = BreakpointHelpers.Make64Bit(nUpperMin, nLowerMin); // lower limit
					ulong r1 = BreakpointHelpers.Make64Bit(nUpperMax, nLowerMax); // upper limit
					if(bHasRange) bInvalidValue = bInvalidValue || ( u64Value < r0 || u64Value > r1 );
					if(bInvalidValue)
					{
						string strMsg = BreakpointHelpers.GetInvalidIntProperty(r0, r1);
						FireErrorEvent(strMsg);
					}
				}

				if (Marshal.IsComObject(ComponentValue)) Marshal.ReleaseComObject(ComponentValue);
				if (Marshal.IsComObject(gelvalue)) Marshal.ReleaseComObject(gelvalue);
			}
		}

		/// <summary>
		/// set the location property
		/// </summary>
		void SetLocationProperties(BreakpointLocationProperty LocationProperty, string Expression, LValue lValue)
		{
			// Text that IsSourceLocation accepts is split into file and line and stored directly;
			// otherwise a GEL result stores a symbolic location with that value, and without one
			// only the symbolic text is stored.
			BreakpointLocation RecordedLocation = LocationProperty.value;
			if(BreakpointHelpers.IsSourceLocation(Expression))
			{
				string file = ""; uint line = 0;
				BreakpointHelpers.GetSourceInfo(Expression, out file, out line);
				try
				{
					RecordedLocation.SetSourceLocation(line, file);
				}
				catch(Exception ex1)
				{
					// When the source location is rejected, the message goes to ErrorEvent and
					// nothing is written back to the property.
					FireErrorEvent(ex1.Message);
					if(RecordedLocation != null) if (Marshal.IsComObject(RecordedLocation)) Marshal.ReleaseComObject(RecordedLocation);
					return;
				}
			}
			else if(lValue != null)
			{
				RecordedLocation.SetSymbolicLocation(Expression, lValue);
			}
			else
				RecordedLocation.SymbolicLocation = Expression;
			// Assigning the location back to the property is the step that stores the change on
			// it.
			LocationProperty.value = RecordedLocation;

			if(RecordedLocation != null) if (Marshal.IsComObject(RecordedLocation)) Marshal.ReleaseComObject(RecordedLocation);
		}

		/// <summary>
		/// Walks ParentProperty up to the root, releasing each parent on the way; the root's name
		/// is the category and gets the next rank the first time it is seen. Any failure gives
		/// "Unknown Category", which has no rank and so ranks 0.
		/// </summary>
		string GetCategory(BreakpointProperty Property)
		{
			try
			{
				BreakpointProperty PP = Property.ParentProperty;
				if(PP != null)
				{
					string name = GetCategory(PP);
					if (Marshal.IsComObject(PP)) Marshal.ReleaseComObject(PP);
					return name;
				}
				else
				{
					string strCategory = Property.Name;
					if(!m_CategoryOrder.Contains(strCategory))
					{
						m_CategoryOrder[strCategory] = m_CategoryCount;m_CategoryCount ++;
					}
					return strCategory;
				}
			}
			catch
			{
				return "Unknown Category";
			}
		}

		int GetCategoryRank(string Category)
		{
			try
			{
				// A category missing from the table unboxes a null, which throws and lands in the
				// catch.
				return (int)m_CategoryOrder[Category];
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Runs when the bag reports a value being set. The change goes into the clone's properties
		/// found by the tag's path, or into the cached Enable flag. After that the bag is rebuilt,
		/// the builder is marked modified and PropertyChangedEvent is raised.
		/// </summary>
		protected void OnPropertyValueChangingHandler(object sender, bool setValue, CcsPropertyValueEventArgs e)
		{
			if(setValue)
			{
				// Child rows such as Source, Symbolic and Address carry no tag, so their edits do
				// nothing here.
				PropertyTag propertytag = (PropertyTag)e.PropertySpec.TagObject;
				if(propertytag != null)
				{
					if(!propertytag.Editable)
					{
						// A property that is not editable gets Cancel set, and nothing is stored
						// or rebuilt.
						e.Cancel = true;
						return;
					}
					if(propertytag.PropertyPath != null)
					{
						// build up the new value first, in case the user decides to abandon it, we will discard the changed data
						BreakpointProperties BPOwnerProperties = m_ClonedBreakpoint.Properties;
						// The path is recorded even if the lookup fails, so the next rebuild still
						// matches the edited row.
						BreakpointProperty Property = BreakpointHelpers.GetBreakpointPropertyFromPath(propertytag.PropertyPath, BPOwnerProperties);
						LastModifiedNode = propertytag.PropertyPath;
						if(Property != null)
						{
							BreakpointHelpers.PropertyType ePropertyType = BreakpointHelpers.PropertyType.eLabel;
							ePropertyType = BreakpointHelpers.GetPropertyType(Property);
							switch(ePropertyType)
							{
								case BreakpointHelpers.PropertyType.eLocation:
									BreakpointLocationProperty LocationProperty = Property as BreakpointLocationProperty;
									try
									{
										string strCompact = e.Value.ToString();
										if(sender is CcsPropertyCombobox)
										{
											try
											{
												string strValue = e.Value.ToString();
												// Finds the page number by its display name; the
												// first match wins, and an unknown name leaves the
												// page unchanged.
												IDictionaryEnumerator enumerator = m_memoryPages.GetEnumerator();
												while(enumerator.MoveNext())
												{
													string page_name = (string)enumerator.Value;
													if(page_name == strValue)
													{
														short key = (short)enumerator.Key;
														BreakpointLocation RecordedLocation = LocationProperty.value;
														RecordedLocation.page = (uint)key;
														LocationProperty.value = RecordedLocation;
														if (Marshal.IsComObject(RecordedLocation)) Marshal.ReleaseComObject(RecordedLocation);
														break;
													}
												}
											}
											catch{}
										}
										else
										{
											// Source text is stored now; anything else is taken as
											// an expression and sent for evaluation, and its
											// result lands later in GELExprEvaluated.
											if(BreakpointHelpers.IsSourceLocation(strCompact))
												SetLocationProperties(LocationProperty, strCompact, null);
											else
												FireEvaluateGELExpr(strCompact, propertytag.PropertyPath);
										}
									}
									catch{}
									break;

								case BreakpointHelpers.PropertyType.eInteger:
									string strValue1 = e.Value.ToString();
									// Integer text always goes through GEL, and the value is
									// stored, range-checked, only when GELExprEvaluated runs.
									FireEvaluateGELExpr(strValue1, propertytag.PropertyPath);
									break;

								case BreakpointHelpers.PropertyType.eString:
									BreakpointStringProperty StringProperty = Property as BreakpointStringProperty;
									try
									{
										StringProperty.value = e.Value.ToString();
									}
									catch{}
									break;

								case BreakpointHelpers.PropertyType.eBoolean:
									BreakpointBooleanProperty BooleanProperty = Property as BreakpointBooleanProperty;
									try
									{
										// Text that is not "True" or "False" in any letter case
										// throws in Boolean.Parse and is ignored, leaving the
										// value unchanged.
										BooleanProperty.value = Boolean.Parse(e.Value.ToString());
									}
									catch{}
									break;

								case BreakpointHelpers.PropertyType.eFile:
									BreakpointFileProperty FileProperty = Property as BreakpointFileProperty;
									try
									{
										FileProperty.value = e.Value.ToString();
									}
									catch{}
									break;
							}

							// Writing the collection back to the clone keeps the change just made
							// to it.
							m_ClonedBreakpoint.Properties = BPOwnerProperties;
							if (Marshal.IsComObject(Property)) Marshal.ReleaseComObject(Property);
						}
						if(BPOwnerProperties != null) if (Marshal.IsComObject(BPOwnerProperties)) Marshal.ReleaseComObject(BPOwnerProperties);
					}
					else if(e.PropertySpec.Category.IndexOf("Misc") >= 0  &&  e.PropertySpec.Name.IndexOf("Enable") >= 0)
					{
						// Only the cached flag changes; the breakpoint's own enabled flag is not
						// touched here.
						m_Enabled = (bool)e.Value;
					}
					// The rebuild reads the clone as it is now, so an edit still waiting for GEL
					// keeps showing its old value until the bag is built again.
					BuildPropertiesUsingCachedValues(true);
					// Set even when the edit is only a GEL request that hasn't been answered yet.
					PropertyModified = true;
					if(PropertyChangedEvent != null)
						PropertyChangedEvent(new PropertyChangedEventArgs(this));
				}
			}
		}

		protected void FireErrorEvent(string strErrorMsg)
		{
			if(ErrorEvent != null)
				ErrorEvent(new ErrorEventArgs(strErrorMsg));
		}

		/// <summary>
		/// Without a GELEvent subscriber the request is dropped. While one request is pending, new
		/// ones are queued with their paths; otherwise the path becomes current and the event is
		/// raised at once. If the user edits two integers quickly, the first goes out, the second
		/// waits, and GELExprEvaluated sends it once the first result is applied.
		/// </summary>
		protected void FireEvaluateGELExpr(string strExpression, string RequestID)
		{
			if(GELEvent != null)
			{
				if( m_IsEvaluatingGEL )
				{ // handling a request and evaluating it with CCS, parent thread invoked,
					// pair the request with the id and queue it up
					m_GELRequestQ.Enqueue(new GELRequest(new GELEventArgs(strExpression, this), RequestID));
				}
				else // queue is empty, proceed with the request
				{
					m_CurrentGELRequestID = RequestID;// pair id
					m_IsEvaluatingGEL = true;
					GELEvent(new GELEventArgs(strExpression, this));
				}
			}
		}

		/// <summary>
		/// The host calls this once for each raised GELEvent. The result goes to the property at
		/// m_CurrentGELRequestID, and Expression is used as the location text. On Error, a location
		/// keeps only the expression text and an integer stays unchanged.
		/// </summary>
		public void GELExprEvaluated(LValue lValue, string Expression, bool Error, string ErrorMsg)
		{
			try
			{
				BreakpointProperties BPOwnerProperties = m_ClonedBreakpoint.Properties;
				string strPath = m_CurrentGELRequestID;
				BreakpointProperty Property = BreakpointHelpers.GetBreakpointPropertyFromPath(strPath, BPOwnerProperties);
				if(BreakpointHelpers.IsLocationProperty(Property))
				{
					SetLocationProperties(Property as BreakpointLocationProperty, Expression, (Error ? null : lValue));
					m_ClonedBreakpoint.Properties = BPOwnerProperties;
				}
				else	// integer field
				{
					SetIntegerProperties(Property as BreakpointIntegerProperty, (Error ? null : lValue));
					m_ClonedBreakpoint.Properties = BPOwnerProperties;
				}

				if (Marshal.IsComObject(Property)) Marshal.ReleaseComObject(Property);
				if (Marshal.IsComObject(BPOwnerProperties)) Marshal.ReleaseComObject(BPOwnerProperties);
				// The flag is cleared on success and on failure alike, so the queue keeps moving
				// after a bad result.
				m_IsEvaluatingGEL = false;
			}
			catch(Exception ex1)
			{
				Trace.WriteLine("UBM: " + ex1.Message);
				m_IsEvaluatingGEL = false;
			}
			if( m_GELRequestQ.Count > 0 )
			{// queue still has request, sending it out
				// The queued path becomes current before the event is raised, because the next
				// result will be applied to it.
				GELRequest GELReq = (GELRequest)m_GELRequestQ.Dequeue();
				m_CurrentGELRequestID = GELReq.GELRequestID; // parent thread invoked, change the pairing ID to the current one.
				m_IsEvaluatingGEL = true;
				GELEvent(GELReq.EventArg);
			}
		}

		/// <summary>
		/// Reads the location values of the clone and returns the second unsigned value that
		/// GetLocationPropertyValues fills, narrowed to short; MakeLocationProperty passes it to
		/// GetAddressSize to pick the address width.
		/// </summary>
		public short GetPageNo()
		{
			BreakpointProperties BPOwnerProperties = m_ClonedBreakpoint.Properties;
			uint u1 = 0, u2 = 0, u3 = 0;
			string a = null, b = null;
			short page = 0; // set default to code
			bool c1 = false, c2 = false, c3 = false;
			BreakpointHelpers.GetLocationPropertyValues(BPOwnerProperties, ref u1, ref u2, ref a, ref b, ref u3, ref c1, ref c2, ref c3);
			if (Marshal.IsComObject(BPOwnerProperties)) Marshal.ReleaseComObject(BPOwnerProperties);
			return (short)u2;
		}

		/// <summary>
		/// Asks the host for the address width in bits of the page and falls back to 32 when nobody
		/// listens, which gives 8 hex digits of padding.
		/// </summary>
		public uint GetAddressSize(short page)
		{
			if(AddressSizeEvent != null)
			{
				AddressSizeArgs args = new AddressSizeArgs(page);
				AddressSizeEvent(args);
				return args.Size;
			}
			else
				return 32;	// default to 32
		}

		/// <summary>
		/// Returns the nested row last found for the last edited path during a rebuild, or null if
		/// no nested row has matched yet.
		/// </summary>
		public CcsPropertySpec GetLastModifiedProperty()
		{
			return LastModifiedNestedBag;
		}
	}
}
