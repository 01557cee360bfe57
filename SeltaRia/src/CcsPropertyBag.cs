using System;
using System.Collections;
using System.Collections.Specialized;

namespace SeltaRia
{
	public class CcsPropertyBag: ICloneable
	{
		// this name is used as an id only
		private string m_name = "";
		
		// these are the categories (lists of properties)
		// a property bag.
		private ArrayList m_categories = null;
		// if false, don't draw the category rows
		// note that they're still needed below because
		// that's how we group the categories.
		private bool m_showCategories = true;
		
		// using the information above, build a linear list of all
		// the categories and properties.
		private ArrayList		m_specList = null;
		// and some extra info on how to lay this out on the screen
		private StringCollection 	m_prefixList = null;
		
		// This is the prop list as it last appeared on the screen.
		// When you make a change to it, it will automatically find out if it needs
		// to be redrawn (that is, if it's on the screen).  It will itself tell the
		// attached SeltaRialer to update accordingly.  If it's 
		// not on the screen now, well, okay.
		private SeltaRialer m_controller = null;
		
		// compares the categories to guarantee that they are in sorted order
		// all of them. Keep one in each propertybag. We cant just use the one
		// in m_controller because they might not be in each others bags
		// and their bags need to sort the categories.
		private CcsCategoryComparor m_catComparor = null;
		
		// When we need to save off the sorted categories (concatenated from all
		// the child bags) we'll use this ArrayList.
		private ArrayList	m_currentCategories = new ArrayList();
		
		// When you add a property bag to the mix, it goes in here
		// This is a list of PropertyBags that just need to be
		// added to the mix with ours at show time.
		private ArrayList  m_addedPropertyBags = new ArrayList();

		// This is used to know how much to indent the categories
		private static int m_indentLevel = 0;
		
		
		/// <summary>
		/// This is the memberwise clone version. Normally you should not clone the prop bag because
		/// it controls a control and it will get confused VelranexPropertySpec get copied because
		/// they are referred to by the control too. However, some controls need
		/// to have prop specs copied, set as a default setup which is done once, and then
		/// you can use the prop bag to control the real control. Look for example in 
		/// VelranexTrackMarkerFunction.AllocateLayout. I'm not sure when you would want a deep clone but
		/// you will probably need to do that someday too.
		/// </summary>
		public object Clone() 
		{
			return MemberwiseClone(); // note: not a deep copy
		}


		public CcsPropertySpec this[int row]
		{
			get
			{
				if(row < m_specList.Count)
					return m_specList[row] as CcsPropertySpec;
				else
					return null;
			}
		}

		
		/// <summary>
		/// Returns a collection of strings which are 'Prefix' strings - these go on the left side of the 
		/// property grid and indent the list of subgrids.  Each string corresponds to the spec in m_specList
		/// which is in the same position.
		/// </summary>
		public StringCollection Prefix
		{
			get
			{
				return m_prefixList;
			}
		}

		
		/// <summary>
		/// How many spec rows does this property bag have
		/// </summary>
		public int Rows
		{
			get
			{
				return m_specList.Count;
			}
		}
		
		
		/// <summary>
		/// How many rows are currently visible being shown on the propertyBag
		/// </summary>
		public int VisibleRows
		{
			get
			{
				CcsPropertySpecCollection specs = new CcsPropertySpecCollection();
				CollectVisibleProperties(specs);
				return specs.Count;
			}
		}

				
		/// <summary>
		/// Show the comment lines to categorize the properties or not.
		/// If false, don't draw the category rows
		/// </summary>
		public bool ShowCategories
		{
			get
			{
				return m_showCategories;
			}
			set
			{
				m_showCategories = value;
			}
		}


		/// <summary>
		/// Name of the property bag
		/// </summary>
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}
		
				
		/// <summary>
		/// Property collection of the hidden properties
		/// </summary>
		public CcsPropertySpecCollection HiddenProperties
		{
			get
			{
				CcsPropertySpecCollection specs = new CcsPropertySpecCollection();
				CollectHiddenProperties(specs);
				return specs;
			}
		}

				
		/// <summary>
		/// Property collection of all the properties
		/// </summary>
		public CcsPropertySpecCollection Properties
		{
			get
			{
				CcsPropertySpecCollection specs = new CcsPropertySpecCollection();
				CollectAllProperties(specs, false);
				return specs;
			}
		}
		
				
		/// <summary>
		/// Property collection of all the properties with categories
		/// </summary>
		public CcsPropertySpecCollection PropertiesWithCategories
		{
			get
			{
				CcsPropertySpecCollection specs = new CcsPropertySpecCollection();
				CollectAllProperties(specs, true);
				return specs;
			}
		}
				
						
		/// <summary>
		/// The current Controller
		/// </summary>
		public SeltaRialer PropertyGrid
		{
			get
			{
				return m_controller;
			}
			set
			{
				m_controller = value;
			}
		}

		// the categories and the specs within them are bundled together like this.
		public ArrayList Categories
		{
			get { return m_categories; }
		}
		
		// Constructor to start the show.
		public CcsPropertyBag()
		{
			m_categories = new ArrayList();
			m_specList = new ArrayList();
			m_prefixList = new StringCollection();
			m_catComparor = new CcsCategoryComparor();
			
			m_currentCategories = new ArrayList();
			m_addedPropertyBags = new ArrayList();
		}
		
		// Constructor to start the show.
		public CcsPropertyBag(string name)
		{
			m_name = name;
			m_categories = new ArrayList();
			m_specList = new ArrayList();
			m_prefixList = new StringCollection();
			m_catComparor = new CcsCategoryComparor();
			
			m_currentCategories = new ArrayList();
			m_addedPropertyBags = new ArrayList();
		}

		/// <summary>
		/// Do this once and the grid will display properly
		/// </summary>
		public void BuildSpecList()
		{
			m_specList.Clear();
			m_prefixList.Clear();
			m_indentLevel = 0;			
			CollectSpecs(ref m_specList, ref m_prefixList);		// it's recursive
		}


		/// <summary>
		/// Return a property by its name.
		/// </summary>
		/// 
		public CcsPropertySpec FindPropertyByName(string specName)
		{
			CcsPropertySpec spec = null;
			
			// First look in all categories and specs
			foreach(CcsCategory cat in m_categories)
			{
				foreach(CcsPropertySpec s in cat.Specifications)
				{
					if(s.Name.Equals(specName)) 
					{ 
						spec = s; 
						return spec; 
					} 
					else if(s.HasNestedPropertyBag())
					{
						CcsPropertyBag bag = s.GetNestedPropertyBag();
						if(bag != this)
							spec = bag.FindPropertyByName(specName);
						if(spec != null)
							return spec;
					}
				}
			}
			// Then this time, look through all the property bags added into this bag
			if(spec == null)
			{
				foreach(CcsPropertyBag bag in m_addedPropertyBags)
				if(bag != this)
				{
					spec = bag.FindPropertyByName(specName);
					if(spec != null)
						break;
				}
			}
			return spec;
		}

		
		/// <summary>
		/// Check for category that has a similar name.
		/// Sometimes builders remember a category name wrong, and this 
		/// function will tell you possible categories to change it to.
		/// </summary>
		/// 
		public ArrayList FindCategoryWithSimilarName(string catName)
		{
			ArrayList catList = new ArrayList();

			// First look in all categories
			foreach(CcsCategory cat in m_categories)
			{
  				if(catName == cat.CategoryInfo.Name)
				{ 
					catList.Add(cat.CategoryInfo); 
				} 
			}
			// Then this time, look through all the property bags added into this bag
			foreach(CcsPropertyBag bag in m_addedPropertyBags)
			{
				if(bag != this)
				{
					catList.AddRange(bag.FindCategoryWithSimilarName(catName));
				}
			}
			return catList;
		}


		/// <summary>
		/// Return a property by its partial name.
		/// Sometimes builders remember a category name wrong - this way you
		/// can still find the right spec so it can show it.
		/// </summary>
		/// 
		public CcsPropertySpec FindPropertyWithSimilarName(string specName)
		{
			CcsPropertySpec spec = null;
			
			// First look in all categories and specs
			foreach(CcsCategory cat in m_categories)
			{
				foreach(CcsPropertySpec s in cat.Specifications)
				{
					if(s.Name.IndexOf(specName) > -1) 
					{ 
						spec = s; 
						return spec; 
					} 
					else if(s.HasNestedPropertyBag())
					{
						CcsPropertyBag bag = s.GetNestedPropertyBag();
						if(bag != this)
							spec = bag.FindPropertyWithSimilarName(specName);
						if(spec != null)
							return spec;
					}
				}
			}

			// Then this time, look through all the property bags added into this bag
			if(spec == null)
			{
				foreach(CcsPropertyBag bag in m_addedPropertyBags)
					if(bag != this)
					{
						spec = bag.FindPropertyWithSimilarName(specName);
						if(spec != null)
							break;
					}
			}
			return spec;
		}

		
		/// <summary>
		/// Set the isHidden flag for the passed objects.
		/// </summary>
		/// 
		public void HideProperty(CcsPropertySpec spec)
		{
			if(spec == null)
				return;

			spec.isHidden = true;
			if(spec.Controller != null) spec.Controller.RefreshProperties();
		}

		
		/// <summary>
		/// Set the isHidden flag for all the categories and properties in this bag,
		/// then refresh the window once.
		/// </summary>
		/// 
		public void HideAllProperties()
		{
			SeltaRialer controller = null;
			foreach(CcsCategory cat in m_categories)
			{
				cat.CategoryInfo.isHidden = true;
				foreach(CcsPropertySpec spec in cat.Specifications)
				{
					spec.isHidden = true;
					if(spec.Controller != null) controller = spec.Controller;
				}
			}
			if(controller != null) controller.RefreshProperties();
		}
				
		
		/// <summary>
		/// Stop hiding the property and its category
		/// </summary>
		/// 
		public void UnhideProperty(CcsPropertySpec spec)
		{
			if(spec == null)
				return;

			spec.CategoryObject.CategoryInfo.isHidden = false;
			spec.isHidden = false;
			if(spec.Controller != null) spec.Controller.RefreshProperties();
		}
				
		
		/// <summary>
		/// Unhide the property and expand every category and nested bag
		/// that leads to it.
		/// </summary>
		public void ShowProperty(CcsPropertySpec spec)
		{
			if(spec == null)
				return;
				
			ArrayList specsToShow = new ArrayList();

			// Handle bringing up nested bags and categories

			// Collect a list of specs - this is going to be annoying.
			// if a property comes back out of a nested bag, it's 
			// going to need to know which container it was in.
			CollectSpecsToMakeVisible(spec, specsToShow);

			// Now we have a list of specs to use.  Unhide them.
			CcsPropertySpec requestedSpec = null;

			foreach(object o in specsToShow)
			{
				// is this a spec?									      
				if(o is CcsPropertySpec)						      
				{																      
					requestedSpec = o as CcsPropertySpec;							      
				}																      
				else if(o is CcsCategory)					     
				{																      
					requestedSpec = (o as CcsCategory).CategoryInfo;						      
				}

				requestedSpec.isHidden = false;
				// if the container bag was found to be hidden.
				// unhide any containers we went through to get there and show up.
				if(requestedSpec is CcsPropertyCategory)
				{
					(requestedSpec as CcsPropertyCategory).Expanded = true;
					requestedSpec.isHidden = false;
				}
				// a nested bag is just like a category except for the way it is drawn.
				else if(requestedSpec is CcsNestedPropertyBag)
				{
					if(requestedSpec is CcsNestedPropertyBag)
					(requestedSpec as CcsNestedPropertyBag).Expanded = true;
				}
			}
			if(m_controller != null) m_controller.RefreshProperties();
		}

		
		/// <summary>
		/// Add a property bag to the mix.
		/// </summary>
		/// 
		public void UpdateProperties(CcsPropertyBag updatedProperties)
		{
			if(updatedProperties == null)
				return;

			// Remove previous occurences of updated properties from the list, and
			// re-add the new entry so it appears at the end of the list.
			if(m_addedPropertyBags.Contains(updatedProperties))
				m_addedPropertyBags.Remove(updatedProperties);
			
			m_addedPropertyBags.Add(updatedProperties);
		}

		
		/// <summary>
		/// Remove all the categories from the list
		/// </summary>
		/// 
		public void Clear()
		{
			m_categories.Clear();
			m_specList.Clear();
			m_prefixList.Clear();
			m_addedPropertyBags.Clear();
			if(m_controller != null) m_controller.RefreshProperties();
		}

		
		/// <summary>
		/// Add a propertyspec to the current list.  It may either add it to a
		/// category it already has, or add that category and put it in there.
		/// </summary>
		/// 
		public void AddProperty(CcsPropertySpec specToAdd)
		{
			if(specToAdd == null)
				return;

			CcsCategory category = GetCategory(specToAdd.Category);
			
			category.AddSpec(specToAdd);
		}

		
		public void AddProperties(CcsPropertyBag bagToAdd)
		{
			if(bagToAdd == null)
				return;

			bagToAdd.SetController(m_controller);
			m_addedPropertyBags.Remove(bagToAdd);
			m_addedPropertyBags.Add(bagToAdd);
		}

		
		/// <summary>
		/// Find a specific property to set its value.
		/// returns true if property exists
		/// </summary>
		/// 
		public bool SetPropertyValue(string propertyName, object newValue)
		{
			CcsPropertySpec spec = FindPropertyByName(propertyName);
			if(spec == null)
			{
				 return false;
			}
			spec.Value = newValue;
			return true;
		}

		
		
		/// <summary>
		/// We want all sub property bags to have the same controller to
		/// control and display them. This way, you only need to connect
		/// one propertymanager (controller) per control that you want
		/// to let the user configure.
		/// </summary>
		/// 
		public void SetController(SeltaRialer controller)
		{
			m_controller = controller;
			foreach(CcsCategory category in m_categories)
			{
				if(category != null && category.Specifications != null)
				{
					foreach(CcsPropertySpec spec in category.Specifications)
					{
						spec.Controller = controller;
					}
				}
			}
		}

		
		/// <summary>
		/// Return the row number containing this propspec, or -1
		/// if the propspec is not visible or otherwise not in the list
		/// </summary>
		/// 
		public int GetRowContainingPropertySpec(CcsPropertySpec spec)
		{
			return m_specList.IndexOf(spec);
		}

		
		/// <summary>
		/// Changes the rank, and the position in the categorylist. Returns true if
		/// it managed to do so.
		/// </summary>
		public bool SetCategoryRank(string category, int rank)
		{
			bool bFound = false;
			foreach(CcsCategory cat in m_categories)
			{
				if(cat.CategoryInfo.Name == category)
				{
					cat.CategoryInfo.Rank = rank;
					bFound = true;
					break; // could find other categories?
				}
			}
			return bFound;
		}

		#region hidden_spec_builder_functions
		
		/// <summary>
		/// 
		/// Simple public function that creates a propertyspec and adds to the 
		/// list with the specified category - or adds a category if the
		/// specific category doesn't exist. A null category goes to a default
		/// category called 'Misc'.
		/// 
		/// Note: the handler is not required to support ValueChanging events, but you should
		/// always supply one if it is possible to use it. You may get a call
		/// passing a null depending on what the control passing it does about
		/// events. The idea is to let our control do very little when we pop up.
		/// </summary>
		public CcsPropertySpec Add(byte rank, object tagObject, string name, string toolTipText, Type type, string category, string description, object defaultValue, bool isReadOnly, CcsPropertySpec.OnValueChangingHandler onValueChangingHandler)
		{
			// find the category
			CcsCategory categoryObject = GetCategory(category);
			
			// create the control
			// create in a way to instantiate the right class
			CcsPropertySpec propSpec = null;
			if(type == typeof(System.Drawing.Color))	// we're special here
			{
				propSpec = new CcsPropertyColor(); // Combo to choose colors
			}
			else if(type == typeof(bool))
			{
				propSpec = new CcsPropertyCheckbox();
				( propSpec as CcsPropertyCheckbox ).StringWhenChecked = "True";
				( propSpec as CcsPropertyCheckbox ).StringWhenUnchecked = "False";
				// make checkboxes a bit different
			}
			else 
				propSpec = new CcsPropertySpec();
			
			propSpec.Controller = m_controller;
			propSpec.Rank = rank;
			propSpec.CategoryObject = categoryObject;
			propSpec.ParentBag = this;
			propSpec.TagObject = tagObject;
			propSpec.Name = name;
			propSpec.ToolTipText = toolTipText;
			propSpec.Description = description;
			propSpec.DefaultValue = defaultValue;
			propSpec.Value = defaultValue;
			propSpec.isEnabled = !isReadOnly;
			if (onValueChangingHandler != null)
				propSpec.ValueChanging += onValueChangingHandler;

			categoryObject.AddSpec(propSpec);

			return propSpec;
		}

		
		/// <summary>
		/// Add a spec and set the rank of the category
		/// with one command.
		/// </summary>
		public CcsPropertySpec Add(byte rank, object tagObject, string name, string toolTipText, Type type, string category, int categoryRank, string description, object defaultValue, bool isReadOnly, CcsPropertySpec.OnValueChangingHandler onValueChangingHandler)
		{
			CcsPropertySpec spec = Add(rank, tagObject, name, toolTipText, type, category, description, defaultValue, isReadOnly, onValueChangingHandler);
			SetCategoryRank(category, categoryRank);
			return spec;
		}

		
		/// <summary>
		/// The builder for a checkbox property
		/// </summary>
		public CcsPropertySpec AddCheckBox(byte rank, object tagObject, string name, string toolTipText, string category, string description, bool isChecked, string textIfTrue, string textIfFalse, bool isReadOnly, CcsPropertySpec.OnValueChangingHandler onValueChangingHandler)
		{
			// find the category
			CcsCategory categoryObject = GetCategory(category);
			
			// create the control
			CcsPropertyCheckbox propSpec = new CcsPropertyCheckbox();
			propSpec.Controller = m_controller;
			propSpec.Rank = rank;
			propSpec.CategoryObject = categoryObject;
			propSpec.ParentBag = this;
			propSpec.TagObject = tagObject;
			propSpec.Name = name;
			propSpec.ToolTipText = toolTipText;
			propSpec.Description = description;
			propSpec.isEnabled = !isReadOnly;
			propSpec.StringWhenChecked = textIfTrue;
			propSpec.StringWhenUnchecked = textIfFalse;
			propSpec.Checked = isChecked;
			if (onValueChangingHandler != null)
				propSpec.ValueChanging += onValueChangingHandler;

			categoryObject.AddSpec(propSpec);

			return propSpec;
		}


		/// <summary>
		/// The builder for a checkbox property, and set the rank for the category.
		/// </summary>
		public CcsPropertySpec AddCheckBox(byte rank, object tagObject, string name, string toolTipText, string category, int categoryRank, string description, bool isChecked, string textIfTrue, string textIfFalse, bool isReadOnly, CcsPropertySpec.OnValueChangingHandler onValueChangingHandler)
		{
			CcsPropertySpec spec = AddCheckBox(rank, tagObject, name, toolTipText, category, description, isChecked, textIfTrue, textIfFalse, isReadOnly, onValueChangingHandler);
			SetCategoryRank(category, categoryRank);
			return spec;
		}


		/// <summary>
		/// The builder for a string list property
		/// </summary>
		public CcsPropertySpec AddStringList(byte rank, object tagObject, string name, string toolTipText, string category, string description, CcsStringList stringList, bool isReadOnly, CcsPropertySpec.OnValueChangingHandler onValueChangingHandler)
		{
			return AddStringList(rank, tagObject, name, toolTipText, category, description,
									stringList, 0, isReadOnly, onValueChangingHandler);
		}

						
		/// <summary>
		/// The builder for a string list property, with initial index.
		/// </summary>
		public CcsPropertySpec AddStringList(byte rank, object tagObject, string name, string toolTipText, string category, string description, CcsStringList stringList, ushort initialDisplayIndex, bool isReadOnly, CcsPropertySpec.OnValueChangingHandler onValueChangingHandler)
		{
			// find the category
			CcsCategory categoryObject = GetCategory(category);
			
			// create the control
			CcsPropertyCombobox propSpec = new CcsPropertyCombobox();
			propSpec.Controller = m_controller;
			propSpec.Rank = rank;
			propSpec.CategoryObject = categoryObject;
			propSpec.ParentBag = this;
			propSpec.TagObject = tagObject;
			propSpec.Name = name;
			propSpec.ToolTipText = toolTipText;
			propSpec.Description = description;
			propSpec.isEnabled = !isReadOnly;
			propSpec.Selections = stringList;
			propSpec.SelectedIndex = initialDisplayIndex; 
			if (onValueChangingHandler != null)
				propSpec.ValueChanging += onValueChangingHandler;

			categoryObject.AddSpec(propSpec);

			return propSpec;
		}


		/// <summary>
		/// The builder for a string list property, with initial
		/// index parameter set, and set the rank of the category
		/// </summary>
		public CcsPropertySpec AddStringList(byte rank, object tagObject, string name, string toolTipText, string category, int categoryRank, string description, CcsStringList stringList, ushort initialDisplayIndex, bool isReadOnly, CcsPropertySpec.OnValueChangingHandler onValueChangingHandler)
		{
			CcsPropertySpec spec = AddStringList(rank, tagObject, name, toolTipText, category, description, 
													stringList, initialDisplayIndex, isReadOnly, onValueChangingHandler);
			SetCategoryRank(category, categoryRank);
			return spec;
		}

		
		/// <summary>
		/// The builder for a nested propertybag
		/// </summary>
		public CcsPropertySpec AddNestedPropertyBag(byte rank, object tagObject, string name, string toolTipText, string category, string description, string text, bool isReadOnly, CcsPropertyBag propertyBag, CcsPropertySpec.OnValueChangingHandler changedHandler)
		{
			// find the category
			CcsCategory categoryObject = GetCategory(category);
			
			// create the control
			CcsNestedPropertyBag propSpec = new CcsNestedPropertyBag();
			propSpec.Controller = m_controller;
			propSpec.Rank = rank;
			propSpec.CategoryObject = categoryObject;
			propSpec.ParentBag = this;
			propSpec.TagObject = tagObject;
			propSpec.Name = name;
			propSpec.Value = text;
			propSpec.DefaultValue = text;
			propSpec.ToolTipText = toolTipText;
			propSpec.Description = description;
			propSpec.isEnabled = !isReadOnly;

			propSpec.NestedPropertyBag = propertyBag;
			propertyBag.SetController(m_controller);
			if (changedHandler != null)
				propSpec.ValueChanging += changedHandler;

			categoryObject.AddSpec(propSpec);

			// do not draw this propertybag's categories.
			// the entire value (list of all its specs) will go in the category containing
			// it in the expandable gridrow.
			propertyBag.ShowCategories = false;

			return propSpec;
		}


		/// <summary>
		/// The builder for a nested propertybag, and set the category rank
		/// </summary>
		public CcsPropertySpec AddNestedPropertyBag(byte rank, object tagObject, string name, string toolTipText, string category, int categoryRank, string description, string text, bool isReadOnly, CcsPropertyBag propertyBag, CcsPropertySpec.OnValueChangingHandler changedHandler)
		{
			CcsPropertySpec spec = AddNestedPropertyBag(rank, tagObject, name, toolTipText, category, description, text, isReadOnly, propertyBag, changedHandler);
			SetCategoryRank(category, categoryRank);
			return spec;
		}
		
		
		/// <summary>
		/// Add a NestedPropertyBagArray -
		/// this takes a list of propertybags, and it
		/// shows the first one listed and a dropdown button
		/// that lets you select a new one.
		/// </summary>
		public CcsPropertySpec AddNestedPropertyBagList(byte rank, object tagObject, string name, string toolTipText, string category, string description, ArrayList listOfPropertyBags, ushort indexOfSelectedPropertyBag, bool isReadOnly, CcsPropertySpec.OnValueChangingHandler changedHandler)
		{
			if(listOfPropertyBags == null)
				return null;

			if(listOfPropertyBags.Count == 0)
				return null;
			
			if(listOfPropertyBags.Count == 1)
				return AddNestedPropertyBag(rank, tagObject, name, toolTipText, category,
												description, name, isReadOnly, (listOfPropertyBags[0] as CcsPropertyBag), changedHandler);

			// find the category
			CcsCategory categoryObject = GetCategory(category);
			
			// create the control
			CcsNestedPropertyBagArray propSpec = new CcsNestedPropertyBagArray();
			propSpec.Controller = m_controller;
			propSpec.Rank = rank;
			propSpec.CategoryObject = categoryObject;
			propSpec.ParentBag = this;
			propSpec.TagObject = tagObject;
			propSpec.Name = name;
			propSpec.Value = name;  // these values are ignored
			propSpec.DefaultValue = name;
			propSpec.ToolTipText = toolTipText;
			propSpec.Description = description;
			propSpec.isEnabled = !isReadOnly;
			propSpec.PropertyBagList = listOfPropertyBags;
			
			if (changedHandler != null)
				propSpec.ValueChanging += changedHandler;

			categoryObject.AddSpec(propSpec);

			return propSpec;
		}


		/// <summary>
		/// Adds the propertybag list and sets the rank for thie category
		/// </summary>
		public CcsPropertySpec AddNestedPropertyBagList(byte rank, object tagObject, string name, string toolTipText, string category, int categoryRank, string description, ArrayList listOfPropertyBags, ushort indexOfSelectedPropertyBag, bool isReadOnly, CcsPropertySpec.OnValueChangingHandler changedHandler)
		{
			CcsPropertySpec spec = AddNestedPropertyBagList(rank, tagObject, name, toolTipText, category, description, listOfPropertyBags, indexOfSelectedPropertyBag, isReadOnly, changedHandler);
			SetCategoryRank(category, categoryRank);
			return spec;
		}
		
		
		/// <summary>
		/// The builder for a stringListedpropertybag - this will show a string list of options, and one
		/// property bag (rather than the list that above shows).
		/// The propertybag you pass in will be shown based on the index you pass to the function.
		/// Use this if you want to take many propertybags and put them in a different view.
		/// 
		/// Each property bag is assumed to be for a different thing (each can have different properties),
		/// and the string list is a different view of them which can be sorted in any way you like.
		/// </summary>
		public CcsPropertySpec AddStringListedPropertyBag(byte rank, object tagObject, string name, string toolTipText, string category, string description, string text, bool isReadOnly, CcsStringList stringList, int selectedIndex, CcsPropertyBag propertyBag, CcsPropertySpec.OnValueChangingHandler changedHandler)
		{
			// find the category
			CcsCategory categoryObject = GetCategory(category);
			
			// create the control
			CcsStringListedPropertyBag propSpec = new CcsStringListedPropertyBag();
			propSpec.Controller = m_controller;
			propSpec.Rank = rank;
			propSpec.CategoryObject = categoryObject;
			propSpec.ParentBag = this;
			propSpec.TagObject = tagObject;
			propSpec.Name = name;
			propSpec.Value = text;
			propSpec.DefaultValue = text;
			propSpec.ToolTipText = toolTipText;
			propSpec.Description = description;
			propSpec.isEnabled = !isReadOnly;
			
			propSpec.Selections = stringList;
			propSpec.SelectedIndex = selectedIndex;
			propSpec.NestedPropertyBag = propertyBag;
			propertyBag.SetController(m_controller);

			if (changedHandler != null)
				propSpec.ValueChanging += changedHandler;

			categoryObject.AddSpec(propSpec);

			// do not draw this propertybag's categories.
			// the entire value (list of all its specs) will go in the category containing
			// it in the expandable gridrow.
			propertyBag.ShowCategories = false;

			return propSpec;
		}


		/// <summary>
		/// The builder for a stringListedpropertybag, and set rank of category
		/// </summary>
		public CcsPropertySpec AddStringListedPropertyBag(byte rank, object tagObject, string name, string toolTipText, string category, int categoryRank, string description, string text, bool isReadOnly, CcsStringList stringList, int selectedIndex, CcsPropertyBag propertyBag, CcsPropertySpec.OnValueChangingHandler changedHandler)
		{
			CcsPropertySpec spec = AddStringListedPropertyBag(rank, tagObject, name, toolTipText, category, description, text, isReadOnly, stringList, selectedIndex, propertyBag, changedHandler);
			SetCategoryRank(category, categoryRank);
			return spec;
		}
		
		
		/// <summary>
		/// The builder for a PropertyBag that depends on a Bool parameter.
		/// If true, it uses the bag you specify, otherwise it uses an empty bag.
		/// </summary>
		public CcsPropertySpec AddBoolListedPropertyBag(byte rank, object tagObject, string name, string toolTipText, string category, string description, bool isReadOnly, string textWhenChecked, string textWhenUnchecked, bool isChecked, CcsPropertyBag propertyBag, CcsPropertySpec.OnValueChangingHandler changedHandler)
		{
			// find the category
			CcsCategory categoryObject = GetCategory(category);
			
			// create the control
			CcsBoolListedPropertyBag propSpec = new CcsBoolListedPropertyBag();
			propSpec.Controller = m_controller;
			propSpec.Rank = rank;
			propSpec.CategoryObject = categoryObject;
			propSpec.ParentBag = this;
			propSpec.TagObject = tagObject;
			propSpec.Name = name;
			propSpec.ToolTipText = toolTipText;
			propSpec.Description = description;
			propSpec.isEnabled = !isReadOnly;
			
			propSpec.Checked = isChecked;
			propSpec.StringWhenChecked = textWhenChecked;
			propSpec.StringWhenUnchecked = textWhenUnchecked;

			propSpec.NestedPropertyBag = propertyBag;
			propertyBag.SetController(m_controller);
			if (changedHandler != null)
				propSpec.ValueChanging += changedHandler;

			categoryObject.AddSpec(propSpec);

			// do not draw this propertybag's categories.
			// the entire value (list of all its specs) will go in the category containing
			// it in the expandable gridrow.
			propertyBag.ShowCategories = false;

			return propSpec;
		}


		/// <summary>
		/// The builder for a PropertyBag that depends on a Bool parameter, and sets the rank for
		/// the category.
		/// </summary>
		public CcsPropertySpec AddBoolListedPropertyBag(byte rank, object tagObject, string name, string toolTipText, string category, int categoryRank, string description, bool isReadOnly, string textWhenChecked, string textWhenUnchecked, bool isChecked, CcsPropertyBag propertyBag, CcsPropertySpec.OnValueChangingHandler changedHandler)
		{
			CcsPropertySpec spec = AddBoolListedPropertyBag(rank, tagObject, name, toolTipText, category, description, isReadOnly, textWhenChecked, textWhenUnchecked, isChecked, propertyBag, changedHandler);
			SetCategoryRank(category, categoryRank);
			return spec;
		}


		/// <summary>
		/// The builder for a property that is associated with a FileOpenDialog to visually select
		/// the file when the user wants.
		/// </summary>
		public CcsPropertySpec AddOpenFileDialog(byte rank, object tagObject, string name, string toolTipText, string category, string description, bool isReadOnly, string initialFileLocation, string wildCards, bool checkFileExist, CcsPropertySpec.OnValueChangingHandler changedHandler)
		{
			// create the control
			CcsPropertyOpenDialog propSpec = new CcsPropertyOpenDialog();

			// find the category
			CcsCategory categoryObject = GetCategory(category);
			
			propSpec.Controller = m_controller;
			propSpec.Rank = rank;
			propSpec.CategoryObject = categoryObject;
			propSpec.ParentBag = this;
			propSpec.TagObject = tagObject;
			propSpec.Name = name;
			propSpec.ToolTipText = toolTipText;
			propSpec.Description = description;
			propSpec.DefaultValue = initialFileLocation;
			propSpec.Filter = wildCards;
			propSpec.CheckFileExist = checkFileExist;
			propSpec.Value = initialFileLocation;	// this actually displays the value, others above, don't
			propSpec.isEnabled = !isReadOnly;
			if (changedHandler != null)
				propSpec.ValueChanging += changedHandler;

			categoryObject.AddSpec(propSpec);

			return propSpec;
		}

		#endregion // hidden_spec_builder_functions

		
		protected void AssembleCategories()
		{
			m_currentCategories.Clear();
			m_currentCategories.AddRange(m_categories);

			foreach(CcsPropertyBag bag in m_addedPropertyBags)
			{
				if(bag != this)
				{
					m_currentCategories.AddRange(bag.Categories);
				}
			}
			m_currentCategories.Sort(m_catComparor);
		}
		
		
		/// <summary>
		/// Go through the list of categories and build
		/// a list of all the cs needed to make the on-screen prop grid.
		/// Do this after you make any change in a prefs, or before you
		/// show the prefs the first time.
		/// </summary>
		/// 
		/// This is a recursive function that makes the list, too.
		/// I separated it out because it was making big 'if' loops
		/// inside, I thought it was kind of unclear.
		/// 
		protected void CollectSpecs(ref ArrayList specList, ref StringCollection prefixList)
		{
			string  curCat = "";
			
			AssembleCategories();

			m_categories.Sort(m_catComparor);
			
			m_indentLevel++;
			foreach(CcsCategory category in m_currentCategories)
			{
				// was the last one the same category?
				if(m_showCategories)
				{// and it should be shown
					if(!category.CategoryInfo.Name.Equals(curCat))
					{
						specList.Add(category.CategoryInfo);
						
						// make a prefix record
						AddPrefix(prefixList);
					}
				}
				// if the category is visible now
				if(category.CategoryInfo.Expanded == true)
				{
					// show this category 
					foreach(CcsPropertySpec propSpec in category.Specifications)
					{
						if(propSpec.isHidden) 
							continue;
							
						specList.Add(propSpec);

						// make a prefix
						AddPrefix(prefixList);

						// add it
						if((propSpec.HasNestedPropertyBag())
						   && ((propSpec as CcsNestedPropertyBag).Expanded == true)) // if it's expanded
						{
							CcsPropertyBag bag = propSpec.GetNestedPropertyBag();
							if(bag != this)
							{
								// add the children if visible
								bag.CollectSpecs(ref specList, ref prefixList);
							}
						}
					}
				}
				curCat = category.CategoryInfo.Name;
			}
			m_indentLevel--;
			
		}

		
		/// <summary>
		/// Removes the categories whose name contains the given text
		/// </summary>
		protected void RemoveCategoriesWithSimilarName(string catName)
		{
			ArrayList removeThese = new ArrayList();
			// First look in all categories
			foreach(CcsCategory cat in m_categories)
			{
  				if(cat.CategoryInfo.Name.IndexOf(catName) > -1)
				{ 
					removeThese.Add(cat); 
				} 
			}
			foreach(CcsCategory c in removeThese)
			{ 
				m_categories.Remove(c); 
			} 
		}
		
		/// <summary>
		/// Private: Add a prefix string
		/// 
		/// A prefix string is at the left in the grid
		/// to do some nice indenting.
		/// 
		/// These prefixes are controlled by the property bag.
		/// When a propertybag is nested into another one, it calls this 
		/// function to make sure it is indented properly.
		/// 
		/// Note that it's spaces at the beginning to make it indent.
		/// </summary>
		/// 
		private void AddPrefix(StringCollection prefixList)
		{
			string prefixLine = "";

			for(int i=1; i < m_indentLevel; i++)
			{
				prefixLine += "   "; // 3 spaces
			}
			
			prefixList.Add(prefixLine);
		}

		
		/// <summary>
		/// Private: Locate a category by name
		/// 
		/// If it doesn't exist, make it.
		/// 
		/// Okay to use anytime.
		/// </summary>
		private CcsCategory GetCategory(string name)
		{
			CcsCategory category = null;
			
			// If a category has been specified, use it;
			if(name == null) name = "Misc";	// (Scroll back up to 'Add' and see what I mean.)
			// Find the category with this name if it exists
			foreach(CcsCategory cat in m_categories)
			{
				if(cat.CategoryInfo.Name == name)
				{
					category = cat;
					return category; // found it
				}
			}
			
			// Doesn't exist - make it.
			category = new CcsCategory(name);

			m_categories.Add(category);

			m_categories.Sort(m_catComparor);

			return category;
		}
		
		
		/// <summary>
		/// Adds all the visible or expanded ( meaning not hidden ) properties to specCollection
		/// </summary>
		private void CollectVisibleProperties(CcsPropertySpecCollection specCollection)
		{
			// add all the properties of this prop bag
			foreach (CcsCategory cat in m_categories)
			{
				// Make sure the category is not hidden
				if(!cat.CategoryInfo.isHidden)
					foreach(CcsPropertySpec spec in cat.Specifications)
					{
						// make sure the property is not hidden
						if(!spec.isHidden)
						{
							specCollection.Add(spec);
							
							// walk the nested bag for its visible properties too
							if(spec.HasNestedPropertyBag())
							{
								CcsPropertyBag bag = spec.GetNestedPropertyBag();
								if(bag != this)
								{
									bag.CollectVisibleProperties(specCollection);
								}
							}
						}
					}
			}
			// add all bags already in here
			foreach(CcsPropertyBag bag in m_addedPropertyBags)
			{
				if(bag != this)
				{
					bag.CollectVisibleProperties(specCollection);
				}
			}
		}

		
		/// <summary>
		/// Return a propspecCollection of all the PropertySpecs that are in this bag, including this bag,
		/// which have isHidden set to true
		/// </summary>
		private void CollectHiddenProperties(CcsPropertySpecCollection specCollection)
		{
			// add all the properties of this prop bag
			foreach (CcsCategory cat in m_categories)
			{
				// Make sure the category is not hidden
				if(!cat.CategoryInfo.isHidden)
					foreach(CcsPropertySpec spec in cat.Specifications)
					{
						if(spec.isHidden)
						{
							specCollection.Add(spec);
						}
						else if(spec.HasNestedPropertyBag())
						{
							CcsPropertyBag bag = spec.GetNestedPropertyBag();
							if(bag != this)
							{
								bag.CollectHiddenProperties(specCollection);
							}
						}
					}
			}
			// add all bags already in here
			foreach(CcsPropertyBag bag in m_addedPropertyBags)
			{
				if(bag != this)
				{
					bag.CollectHiddenProperties(specCollection);
				}
			}
		}

		
		/// <summary>
		/// Return a propspecCollection of all the PropertySpecs that are in this bag, including
		/// nested and added bags, optionally with the category rows.
		/// </summary>
		/// 
		private void CollectAllProperties(CcsPropertySpecCollection specCollection, bool bCollectExpandableSpecs)
		{
			// add all the properties of this prop bag
			foreach (CcsCategory cat in m_categories)
			{
				if(bCollectExpandableSpecs == true)
					specCollection.Add(cat.CategoryInfo);

				foreach(CcsPropertySpec spec in cat.Specifications)
				{
					// Make sure the spec knows its category
					spec.Category = cat.CategoryInfo.Name;
					specCollection.Add(spec);
					
					if(spec.HasNestedPropertyBag())
					{
						CcsPropertyBag bag = spec.GetNestedPropertyBag();
						if(bag != this)
						{
							bag.CollectAllProperties(specCollection, bCollectExpandableSpecs );
						}
					}
				}
			}
			// add all bags already in here
			foreach(CcsPropertyBag bag in m_addedPropertyBags)
			{
				if(bag != this)
				{
					bag.CollectAllProperties(specCollection, bCollectExpandableSpecs);
				}
			}
		}
		
		
		/// <summary>
		/// Collects the categories and (maybe) nested properties that need to be unhidden
		/// (either programmatically or interactively) to show a given PropertySpec in the control.
		/// </summary>
		/// 
		private bool CollectSpecsToMakeVisible(CcsPropertySpec specToSearchFor, ArrayList specsToExpand)
		{
			foreach(CcsCategory cat in m_categories)
			{
				foreach(CcsPropertySpec spec in cat.Specifications)
				{
					// found the right one!
					if(spec == specToSearchFor)
					{
						specsToExpand.Add(cat);
						specsToExpand.Add(spec);
						return true;
					}
					// does the bag have the spec? if so, get it
					else if(spec.HasNestedPropertyBag())
					{
						specsToExpand.Add(cat);
						specsToExpand.Add(spec);

						CcsPropertyBag bag = spec.GetNestedPropertyBag();
						if(bag != this && bag.CollectSpecsToMakeVisible(specToSearchFor, specsToExpand) == true)
							return true;
						else
						{
							specsToExpand.Remove(cat);
							specsToExpand.Remove(spec);
						}
					}
				}
			}
			// add all bags already in here
			foreach(CcsPropertyBag bag in m_addedPropertyBags)
			{
				if(bag != this)
				{
					bag.CollectSpecsToMakeVisible(specToSearchFor, specsToExpand);
				}
			}
			return false;
		}
	}
}
