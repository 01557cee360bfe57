/*
 * Shows a dialog that edits selected breakpoint parameters and writes the edits straight back to
 * the breakpoint's COM property objects. The constructor resolves each requested dotted name, such
 * as "Parent.Child", against the property tree and adds a text box, drop-down, check box or file
 * picker to a property bag. The bag is then shown in the grid. Every field shares one
 * value-changing delegate. When a value is committed, the delegate resolves the spec's tag path
 * back to a breakpoint property, parses the text according to the property's type and sets it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using CodeComposer;
using SeltaRia;

namespace BreakpointUserCtrl
{
	public class ParameterDialog	: System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Panel panel;
		/// <summary>
		/// Grid that displays m_PropertyBag; it fills the form above the button panel.
		/// </summary>
		private SeltaRialer		m_PropertyGrid;

		/// <summary>
		/// Root property collection, kept so the change handler can resolve paths after
		/// construction.
		/// </summary>
		private CodeComposer.BreakpointProperties	m_Properties = null;
		/// <summary>
		/// Requested parameter names; a dot separates a parent property from its sub-property.
		/// </summary>
		private string[]							m_ParamPropertyNames = null;
		private CcsPropertyBag						m_PropertyBag = new CcsPropertyBag();
		/// <summary>
		/// One delegate instance, handed to every field added to the bag.
		/// </summary>
		protected CcsPropertySpec.OnValueChangingHandler	m_OnValueChangingHandler = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		public ParameterDialog(ref CodeComposer.BreakpointProperties properties, string[] paramPropertyNames)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must exist before the loop below, because InsertProperty passes it to every field it
			// adds.
			m_OnValueChangingHandler = new CcsPropertySpec.OnValueChangingHandler(OnPropertyValueChangingHandler);

			m_Properties = properties;
			m_ParamPropertyNames = paramPropertyNames;

			m_PropertyBag.ShowCategories = false;

			// The loop index becomes the field's rank, so fields keep the order of
			// paramPropertyNames.
			for(byte i=0; i<m_ParamPropertyNames.Length; i++)
			{
				InsertProperty(ref properties, m_ParamPropertyNames[i], i);
			}

			m_PropertyGrid.AdjustDescriptionHeight = false;
			// The bag is selected only after it is fully populated.
			m_PropertyGrid.SelectCcsPropertyBag(m_PropertyBag);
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
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_PropertyGrid = new SeltaRia.SeltaRialer();
            this.panel = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_PropertyGrid
            // 
            this.m_PropertyGrid.DescriptionIconVisibility = false;
            this.m_PropertyGrid.DescriptionPanelHeight = 100;
            this.m_PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.m_PropertyGrid.Name = "m_PropertyGrid";
            this.m_PropertyGrid.Size = new System.Drawing.Size(264, 206);
            this.m_PropertyGrid.TabIndex = 2;
            this.m_PropertyGrid.TitleVisibility = false;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.btnCancel);
            this.panel.Controls.Add(this.btnOK);
            this.panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel.Location = new System.Drawing.Point(0, 166);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(264, 40);
            this.panel.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(96, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(176, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            // 
            // ParameterDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(264, 206);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.m_PropertyGrid);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(100, 50);
            this.Name = "ParameterDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parameter";
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Walks one level of the collection. If a property's name equals the part before the first
		/// dot, the method recurses into that property's SubProperties with the rest of the name.
		/// For example, "Trigger.Count" recurses into Trigger with "Count". A name without a dot,
		/// or with a leading dot, is compared directly against property names.
		/// </summary>
		void InsertProperty(ref CodeComposer.BreakpointProperties properties, string propertyName, byte rank)
		{
			// Any exception ends the walk with no message, so that parameter is simply missing
			// from the grid.
			try
			{
				// An empty name adds no field.
				if(propertyName == "")
					return;

				for(int i=0; i<properties.Count; i++)
				{
					CodeComposer.BreakpointProperty property = properties.get_Item(i);
					int nPos = propertyName.IndexOf(".");
					string parentName = BreakpointHelpers.kUnknownProperty;
					if(nPos>0)
					{
						parentName = propertyName.Substring(0, nPos);
					}

					if(parentName == property.Name)
					{
						propertyName = propertyName.Substring(nPos+1);
						CodeComposer.BreakpointProperties subProperties = property.SubProperties;
						InsertProperty(ref subProperties, propertyName, rank);
						// Sub-collections fetched for recursion are released here.
						if (Marshal.IsComObject(subProperties)) Marshal.ReleaseComObject(subProperties);
						continue;
					}

					if(property.Name == propertyName)
					{
						// The property's type decides which editor is added.
						BreakpointHelpers.PropertyType type = BreakpointHelpers.GetPropertyType(property);
						// This path goes to the bag with the field; the change handler later
						// resolves a path string back to a property with
						// GetBreakpointPropertyFromPath.
						string propertyPath = BreakpointHelpers.GetPropertyPath(property);

						switch(type)
						{
							case BreakpointHelpers.PropertyType.eInteger:
							{
								CodeComposer.BreakpointIntegerProperty intProperty = property as CodeComposer.BreakpointIntegerProperty;
								System.Array allowedValues = null;
								string strValue = null;
								if(intProperty != null)
								{
									uint nLowerMin = 0, nLowerMax = 0, nUpperMin = 0, nUpperMax = 0, nUpperBits = 0;
									// GetValue returns the lower 32 bits and yields the upper bits
									// through the out parameter. For example, upper 1 and lower 5
									// combine to 4294967301.
									uint nLowerBits = intProperty.GetValue(out nUpperBits);
									ulong nValue = nLowerBits;
									nValue += ((ulong)nUpperBits)<<32;

									//Get Defaults
									strValue = nValue.ToString();

									// A field with an allowed range gets a text box. Only a field
									// without a range looks for a list of allowed values.
									if(intProperty.HasAllowedRange(out nLowerMin, out nLowerMax, out nUpperMin, out nUpperMax) == false)
									{
										//If the allowed values are stored on the type, find them
										//and stick them in the CcsPropertyBag
										try
										{
											object lowerBits, upperBits;
											// Allowed values come back as two parallel arrays:
											// lower halves from the return value and upper halves
											// through the out parameter. Entry j of each is joined with
											// Make64Bit.
											object o = intProperty.get_AllowedValues(out lowerBits);
											System.Array subAllowedValues = o as System.Array;
											System.Array allowedValuesLowerBits = lowerBits as System.Array;
											allowedValues = null;
											if(allowedValuesLowerBits != null)
											{
												allowedValues = System.Array.CreateInstance(typeof(ulong), allowedValuesLowerBits.Length);
											}

											for(int j=0; allowedValuesLowerBits!=null && j<allowedValuesLowerBits.Length; j++)
											{
												//Get upper and lower bits and put together
												uint upper = Convert.ToUInt32(subAllowedValues.GetValue(j));
												uint lower = Convert.ToUInt32(allowedValuesLowerBits.GetValue(j));
								
												allowedValues.SetValue(BreakpointHelpers.Make64Bit(lower,upper), j);
											}
										}
										catch(Exception e)
										{
											// A failure here leaves the value list null or partly
											// filled.
											Trace.WriteLine("UBM: "+e.Message);
										}
									}

								}
								// With no list of values, the current value is edited as free text
								// in decimal.
								if(allowedValues == null)
								{
									//Display a text box for editing the value
									m_PropertyBag.Add(rank,
										propertyPath,
										intProperty.Name,
										intProperty.Name,
										typeof(string),
										"",
										0,
										intProperty.Description,
										strValue,
										intProperty.Disabled,
										m_OnValueChangingHandler);
								}
								else
								{
									//There are allowed values so display the combo box
									ushort iCurrent = 0;
									CcsStringList list = new CcsStringList(false);
									// Items are compared to the current value as strings. If none
									// matches, iCurrent stays 0 and the first item is preselected.
									for(ushort i0=0; i0<allowedValues.Length; i0++)
									{
										string item = allowedValues.GetValue(i0).ToString();
										list.Add(item);
										//Find current value
										if(strValue == item)
											iCurrent = i0;
									}

									//Display the value in a combo box
									m_PropertyBag.AddStringList(rank,
										propertyPath,
										intProperty.Name,
										intProperty.Name,
										"",
										0,
										intProperty.Description,
										list,
										iCurrent,
										intProperty.Disabled,
										m_OnValueChangingHandler);
								}
								break;
							}
							case BreakpointHelpers.PropertyType.eString:
							{
								CodeComposer.BreakpointStringProperty strProperty = property as CodeComposer.BreakpointStringProperty;
								System.Array allowedValues = null;
								string strValue = null;
								if(strProperty != null)
								{
									strValue = strProperty.value;

									try
									{
										// A null AllowedValues gives a free-text field.
										allowedValues = strProperty.AllowedValues as System.Array;
									}
									catch(Exception e)
									{
										Trace.WriteLine("UBM: "+e.Message);
									}
								}

								if(allowedValues == null)
								{
									m_PropertyBag.Add(rank,
										propertyPath,
										strProperty.Name,
										strProperty.Name,
										typeof(string),
										"",
										0,
										strProperty.Description,
										strValue,
										strProperty.Disabled,
										m_OnValueChangingHandler);
								}
								else
								{
									ushort iCurrent = 0;
									CcsStringList list = new CcsStringList(false);
									for(ushort i0=0; i0<allowedValues.Length; i0++)
									{
										string item = allowedValues.GetValue(i0).ToString();
										list.Add(item);
										//Find current value
										if(strValue == item)
											iCurrent = i0;
									}

									m_PropertyBag.AddStringList(rank,
										propertyPath,
										strProperty.Name,
										strProperty.Name,
										"",
										0,
										strProperty.Description,
										list,
										iCurrent,
										strProperty.Disabled,
										m_OnValueChangingHandler);
								}
								break;
							}
							case BreakpointHelpers.PropertyType.eBoolean:
							{
								CodeComposer.BreakpointBooleanProperty boolProperty = property as CodeComposer.BreakpointBooleanProperty;
								// Stays false if the cast to a Boolean property fails.
								bool bValue = false;
								if(boolProperty != null)
								{
									bValue = boolProperty.value;
								}

								// The labels "True" and "False" are the strings that Boolean.Parse
								// accepts in SetPropertyValue.
								m_PropertyBag.AddCheckBox(rank,
									propertyPath,
									boolProperty.Name,
									boolProperty.Name,
									"",
									0,
									boolProperty.Description,
									bValue,
									"True",
									"False",
									boolProperty.Disabled,
									m_OnValueChangingHandler);
								break;
							}
							case BreakpointHelpers.PropertyType.eFile:
							{
								CodeComposer.BreakpointFileProperty fileProperty = property as CodeComposer.BreakpointFileProperty;
								string strValue = "";
								// Wildcards are appended after this prefix and joined with "|".
								// For example, two wildcards "*.a" and "*.b" give "data file
								// *.a|*.b".
								string filter = "data file ";
								if(fileProperty != null)
								{
									strValue = fileProperty.value;
									System.Array wildcards = fileProperty.Wildcards as System.Array;
									for(int wildcardIndex=0; wildcardIndex<wildcards.Length; wildcardIndex++)
									{
										if(wildcardIndex>0)
											filter += "|";
										filter += wildcards.GetValue(wildcardIndex) as string;
									}
								}

								m_PropertyBag.AddOpenFileDialog(rank,
									propertyPath,
									fileProperty.Name,
									fileProperty.Name,
									"",
									fileProperty.Description,
									fileProperty.Disabled,
									strValue,
									filter,
									false,
									m_OnValueChangingHandler);

								break;
							}
							case BreakpointHelpers.PropertyType.eLocation:
							{
								// Location and label parameters add no field; debug builds also
								// assert.
								Debug.Assert(false, "Location type is not supported!");
								break;
							}
							case BreakpointHelpers.PropertyType.eLabel:
							{
								Debug.Assert(false, "Label type is not supported!");
								break;
							}
						}
						// The first property whose name matches ends the search.
						return;
					}
					// Non-matching properties are released as the scan moves on.
					if (Marshal.IsComObject(property)) Marshal.ReleaseComObject(property);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Converts the grid's text back to the property's native type.
		/// </summary>
		void SetPropertyValue(ref CodeComposer.BreakpointProperty property, string expression)
		{
			//Examine the type and call different operations to set the value
			BreakpointHelpers.PropertyType type = BreakpointHelpers.GetPropertyType(property);
			switch(type)
			{
				case BreakpointHelpers.PropertyType.eInteger:
				{
					//1. parse value from text
					//2. set integer as low and high values
					CodeComposer.BreakpointIntegerProperty intProperty = property as CodeComposer.BreakpointIntegerProperty;
					try
					{
						string strValue = expression;

						//Check for 0x infront of string
						ulong nValue = 0;
						// The "0x" prefix is matched case-insensitively, so "0X1F" is parsed as
						// hex "1F", which is 31. Other text must be an unsigned decimal; a minus
						// sign, an overflow or stray characters throw.
						if(strValue.Length>=2 && strValue.Substring(0,2).ToLower()=="0x")
						{
							strValue = strValue.Substring(2);
							//Parse as hex
							nValue = ulong.Parse(strValue, System.Globalization.NumberStyles.HexNumber);
						}
						else
						{
							//Parse as integer
							nValue = ulong.Parse(strValue);
						}

						uint nLowerBits = 0, nUpperBits = 0;
						// The value is split into 32-bit halves for SetValue. For example,
						// 0x100000002 gives lower 2 and upper 1.
						BreakpointHelpers.GetUpperLowerBits(nValue, out nLowerBits, out nUpperBits);
						intProperty.SetValue(nLowerBits, nUpperBits);
					}
					catch(Exception e)
					{
						// A parse or set failure is reported to the user, and the property keeps
						// its old value.
						MessageBox.Show(e.Message, "Error");
					}

					break;
				}
				case BreakpointHelpers.PropertyType.eString:
				{
					CodeComposer.BreakpointStringProperty strProperty = property as CodeComposer.BreakpointStringProperty;
					try
					{
						// String, Boolean and file failures are ignored without a message.
						strProperty.value = expression;
					}
					catch
					{
					}
					break;
				}
				case BreakpointHelpers.PropertyType.eBoolean:
				{
					CodeComposer.BreakpointBooleanProperty boolProperty = property as CodeComposer.BreakpointBooleanProperty;
					try
					{
						boolProperty.value = System.Boolean.Parse(expression);
					}
					catch
					{
					}
					break;
				}
				case BreakpointHelpers.PropertyType.eFile:
				{
					CodeComposer.BreakpointFileProperty fileProperty = property as CodeComposer.BreakpointFileProperty;
					try
					{
						fileProperty.value = expression;
					}
					catch
					{
					}

					break;
				}
				// Location, and any type without a case here such as labels, is left unchanged.
				case BreakpointHelpers.PropertyType.eLocation:
				{
					//Do nothing
					break;
				}
			}
		}

		/// <summary>
		/// Calls with setValue false are ignored; only committed values are written.
		/// </summary>
		protected void OnPropertyValueChangingHandler(Object sender, bool setValue, CcsPropertyValueEventArgs e)
		{
			if(setValue == true)
			{
				//Get the path to the value
				Trace.WriteLine(e.Value);
				// The tag holds the property path; a null tag means nothing is written.
				string path = (string)e.PropertySpec.TagObject;
				if(path != null)
				{
					//Retrieve the IBreakpointProperty and set the new value
					CodeComposer.BreakpointProperty breakpointProperty = BreakpointHelpers.GetBreakpointPropertyFromPath(path, m_Properties);
					SetPropertyValue(ref breakpointProperty, e.Value.ToString());
					// The property fetched for this path is released after each write.
					if (Marshal.IsComObject(breakpointProperty)) Marshal.ReleaseComObject(breakpointProperty);
				}
			}
		}
	}
}
