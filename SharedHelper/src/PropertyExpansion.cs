/*
 * Remembers which property-grid nodes are expanded for each grid control, so their state can be
 * restored after the grid's contents are reloaded. Each grid is registered with a reference count,
 * and registration hooks the grid's expand and collapse events. Those events add or remove the
 * node's key in that grid's hashtable. UpdatePropertyExpansion seeds the table from the current
 * rows on its first call for a grid, then applies the table to every row and refreshes the grid.
 */
using System;
using System.Collections;
using SeltaRia;

namespace SharedHelper
{
	public class PropertyExpansion
	{
		/// <summary>
		/// Shared by every caller; holds at most one DataCollection per registered grid, matched
		/// with Equals.
		/// </summary>
		static ArrayList m_DataCollection = null;

		static PropertyExpansion()
		{
			m_DataCollection = new ArrayList();
		}

		/// <summary>
		/// Registering a grid that is already listed only increments its count, so its handlers are
		/// attached once. For example, two calls need two RemoveGirdControl calls before the
		/// handlers are detached.
		/// </summary>
		public static void AddGridControl(SeltaRialer  gridControl)
		{
			// See if its already in the array
			for (int i = 0; i < m_DataCollection.Count; i ++)
			{
				DataCollection data = m_DataCollection[i] as DataCollection;
				if (data != null)
					if (data.m_PropertyGrid.Equals(gridControl))
					{
						data.m_RefCount ++;
						return ;
					}
			}
			// The constructor sets the count to 1; the delegate instances are stored so the same
			// ones can be unsubscribed later.
			DataCollection dataCollection = new DataCollection(gridControl, new SeltaRialer.OnNodeExpansion(PropertyGrid_NodeExpanded), new SeltaRialer.OnNodeExpansion(PropertyGrid_NodeCollapsed));
			dataCollection.m_PropertyGrid.NodeCollapsed += dataCollection.m_NodeCollapsed;
			dataCollection.m_PropertyGrid.NodeExpanded += dataCollection.m_NodeExpanded;
			m_DataCollection.Add(dataCollection);
		}

		/// <summary>
		/// Does nothing if the grid was never registered.
		/// </summary>
		public static void RemoveGirdControl(SeltaRialer  gridControl)
		{
			for (int iCount = 0; iCount < m_DataCollection.Count; iCount ++)
			{
				DataCollection data = m_DataCollection[iCount] as DataCollection;
				if (data != null)
					if (data.m_PropertyGrid.Equals(gridControl))
					{
						data.m_RefCount --;
					
						// Other registrations still use this grid, so it stays hooked and listed.
						if(data.m_RefCount > 0)
							break;

						data.m_PropertyGrid.NodeExpanded -= data.m_NodeExpanded;
						data.m_PropertyGrid.NodeCollapsed -= data.m_NodeCollapsed;
						m_DataCollection.RemoveAt(iCount);
						return;
					}
			}
		}

		private class DataCollection
		{
			public Hashtable  m_ExpandedPropertyNode = null;
			public SeltaRialer.OnNodeExpansion m_NodeExpanded = null;
			public SeltaRialer.OnNodeExpansion m_NodeCollapsed = null;

			public SeltaRialer m_PropertyGrid = null;
			public int m_RefCount = 0;
			/// <summary>
			/// Stays false until the first UpdatePropertyExpansion call for this grid, which uses
			/// it to trigger seeding.
			/// </summary>
			public bool m_HashtableInitialized = false;

			public DataCollection(SeltaRialer  propertyGrid, SeltaRialer.OnNodeExpansion nodeExpanded, SeltaRialer.OnNodeExpansion nodeCollapsed)
			{
				m_ExpandedPropertyNode = new Hashtable();
				m_PropertyGrid = propertyGrid;
				m_NodeExpanded = nodeExpanded;
				m_NodeCollapsed = nodeCollapsed;
				m_RefCount ++;
			}
		}

		public static void PropertyGrid_NodeExpanded(object  sender, CcsPropertySpec propertySpec)
		{
			SeltaRialer gridControl = sender as SeltaRialer ;
			// Search for this collection 
			for (int iCount = 0; iCount < m_DataCollection.Count; iCount ++)
			{
				DataCollection data = m_DataCollection[iCount] as DataCollection;
				if (data != null)
					if (data.m_PropertyGrid.Equals(gridControl))
					{
						try
						{
							// Hashtable.Add throws on a duplicate key; the empty catch makes
							// expanding an already recorded node a no-op.
							data.m_ExpandedPropertyNode.Add(GetPropertyPath(propertySpec), true);
						}
						catch
						{}
						break;
					}
			}

		}

		public static void PropertyGrid_NodeCollapsed(object  sender, CcsPropertySpec propertySpec)
		{
			SeltaRialer gridControl = sender as SeltaRialer ;
			// Search for this collection 
			for (int iCount = 0; iCount < m_DataCollection.Count; iCount ++)
			{
				DataCollection data = m_DataCollection[iCount] as DataCollection;
				if (data != null)
					if (data.m_PropertyGrid.Equals(gridControl))
					{
						try
						{
							// Removing an absent key leaves the table unchanged; any exception
							// thrown here, such as one from a null name, is swallowed.
							data.m_ExpandedPropertyNode.Remove(GetPropertyPath(propertySpec));
						}
						catch
						{}
						break;
					}
			}
		}

		public static void UpdatePropertyExpansion(SeltaRialer gridControl)
		{
			// Check if the object is valid
			if (gridControl == null || gridControl.SelectedCcsPropertyBag == null)
				return;

			bool isFirstTime = false;
			Hashtable list = null;
			// Search for this collection 
			for (int count = 0; count < m_DataCollection.Count; count++)
			{
				DataCollection data = m_DataCollection[count] as DataCollection;
				if (data != null)
					if (data.m_PropertyGrid.Equals(gridControl))
					{
						list = data.m_ExpandedPropertyNode;
						isFirstTime = !data.m_HashtableInitialized;
						data.m_HashtableInitialized = true;
						break;
					}
			}
			// Check if there is a valid hash table
			if (list == null)
				return;

            // Retrieve the Collection
			CcsPropertySpecCollection  collection = gridControl.SelectedCcsPropertyBag.PropertiesWithCategories;
			// On the first pass, rows that are already expanded are recorded, so the loop below
			// keeps them open instead of collapsing them.
			if (isFirstTime == true)
			{
				// Search thru the collection to intialize the list if its the first time
				for (int i = 0; list != null && collection != null && i < collection.Count; i ++)
				{
					CcsPropertySpec  row = collection[i];
					CcsPropertyCategory  categoryRow = row as CcsPropertyCategory ;
					CcsNestedPropertyBag   treeRow = row as CcsNestedPropertyBag ;
					string complexPath = GetPropertyPath(row);
					// Checking for the key first avoids the exception Hashtable.Add would throw on
					// a duplicate.
					if (categoryRow != null && list[complexPath] == null)
					{
						if(categoryRow.Expanded == true)
						{
							list.Add(complexPath, true);
						}
					}
					else if(treeRow != null && list[complexPath] == null)
					{
						if(treeRow.Expanded)
						{
							list.Add(complexPath, true);
						}
					}
				}
			}

			// Search thru the collection and expand or collapse each row according to the list
			for (int i = 0; list != null && collection != null && i < collection.Count; i ++)
			{
				CcsPropertySpec  row = collection[i];
				CcsPropertyCategory  categoryRow = row as CcsPropertyCategory;
				CcsNestedPropertyBag  treeRow = row as CcsNestedPropertyBag ;

				// A category or nested bag whose key is in the table is expanded; every other one
				// is collapsed, so nodes never recorded end up closed. Rows of other kinds are
				// left untouched.
				if (list[GetPropertyPath(row)] != null)
				{
					if(treeRow != null)
					{
						// Expand the item
						treeRow.Expanded = true;
					}
					else if(categoryRow != null)
					{
						// Expand the category
						categoryRow.Expanded = true;
					}
				}
				else
				{
					if(treeRow != null)
					{
						treeRow.Expanded = false;
					}
					else if(categoryRow != null)
					{
						categoryRow.Expanded = false;
					}
				}
			}

			// Refresh the Property Grid
			gridControl.RefreshProperties();

		}

		/// <summary>
		/// The key is the row's Name alone, so rows with the same name under different parents
		/// share one expanded state.
		/// </summary>
		private static string GetPropertyPath(CcsPropertySpec  row)
		{		
			return row.Name;
		}

		/// <summary>
		/// Records the row as expanded as though the grid had raised NodeExpanded, without changing
		/// the row itself. A null row is ignored, and nothing is recorded unless the controller is
		/// registered.
		/// </summary>
		public static void FakeExpandedNode(SeltaRialer  controller, CcsPropertySpec  row)
		{
			if (row != null)
				PropertyGrid_NodeExpanded(controller, row);
			return ;
		}
	}
}
