using System;
using SeltaRia;
using MMUPageTableViewer;
using System.Windows.Forms;

namespace MMUPageTableViewer.Properties
{
	/// <summary>
	/// Property item obj that handles the when/whether the memory view should be auto-updated.
	/// </summary>
	public class MptvProperty_AutoUpdate : IUserConfigurableProperty, IDisposable
	{

		#region Variables
		private bool		autoUpdate                            = true;
		private bool        isEventNotificationDisabled           = false;
		private string 		name                                  = "Auto-Update"; 
		private string 		toolTip                               = "Auto-Update";
		private string 		description							  =	"Controls whether the display is automatically updated when a target device halts,or requires a manual refresh.";
		private SeltaRia.CcsPropertySpec spec            = null;
		private string 		 xmlName                               = "AutoUpdate";
		private SeltaRia.CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;
		#endregion

		#region Events
		public event System.EventHandler OnPropertyChanged;
		public event System.EventHandler OnPropertyGridRefreshRequired;
		#endregion


		#region Constructor/Destructor
		public MptvProperty_AutoUpdate()
		{
		    this.propertyGridEventHandler += new SeltaRia.CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
		}
		#endregion


		#region Properties
		public bool Value 
		{
			get 
			{
				return autoUpdate;
			}
			set 
			{
				SetValueAndNotifyClients(value);
				UpdatePropertyGrid(value);
			}
		}

		public bool IsEventNotificationDisabled 
		{
			set 
			{
				isEventNotificationDisabled = value;
			}
			get 
			{
				return isEventNotificationDisabled;
			}
		}

		public string Name 
		{
			get 
			{
				return name;
			}
		}

		public string Tooltip 
		{
			get 
			{
				return toolTip;
			}
		}
		
		public string Description 
		{
			get 
			{
				return description;
			}
		}
		
		public CcsPropertySpec Spec 
		{
			get 
			{
				return spec;
			}
		}
		
		public string XmlName 
		{
			get 
			{
				return xmlName;
			} 
		}

		public string XmlValue
		{
			get 
			{
				return Value.ToString();
			} 
			set 
			{
				Value = Boolean.Parse(value);
			}
		}
		#endregion


		#region Methods
		
		/// <summary>
		/// Adds this property to an existing property bag.
		/// </summary>
		public void AddToPropertyBag(SeltaRia.CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly)
		{
			spec = propertyBag.AddCheckBox(rank, null, Name, Tooltip, categoryName, Description, Value, "Enabled", "Disabled", readOnly, this.propertyGridEventHandler);
		}
		#endregion


		#region Events
		//Notify listeners/clients that this object has changed
		private void SetValueAndNotifyClients(bool newValue)
		{
			//Set value first
			if (autoUpdate != newValue)
			{
				autoUpdate = newValue;
			
				if (isEventNotificationDisabled == false)
				{
					//Notify anyone that wants to know this object has changed.
					if (OnPropertyChanged != null)
					{
						EventArgs args = new EventArgs();
						OnPropertyChanged(this, args);
					}
				} // end if 
			} // end if
		}

		private void UpdatePropertyGrid(bool newValue)
		{
			//Tell the property grid to update its display because something changed the value
			//Notify anyone that wants to know this object has changed.
			if (spec != null && spec.Value.Equals(newValue) == false)
			{ 
				spec.Value = newValue;

                //Tell the property grid that is might need to refresh itself if it couldn't resolve certain relationships itself.
                if (this.OnPropertyGridRefreshRequired != null)
                {
                    EventArgs args = new EventArgs();
                    this.OnPropertyGridRefreshRequired(this, args);
                }
			} //end if
		}

		/// <summary>
		/// Receives a ValueChanging event from the property grid.
		/// </summary>
		private void ValueChanging(object sender, bool setValue, SeltaRia.CcsPropertyValueEventArgs e)
		{
			//Only set the value if the ValueChanging event has a set value of true.
			if (setValue == true)
			{ 
				SetValueAndNotifyClients((bool)e.Value);
			} //end if
		} 
		#endregion


		
		#region IDisposable Members
		public void Dispose()
		{
			this.propertyGridEventHandler -= new SeltaRia.CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
		}

		#endregion

	}	

}
