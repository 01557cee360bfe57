using System.Collections;

namespace SyncfusionEx
{
	public class TreeGridDataSource
	{
		public class ItemType
		{ 
			public ItemType(bool Parent, bool HasChildren, 
                            string Name, string Alias, string Description, 
                            bool Readable, bool Writeable, 
                            int BitLength, int BitStartPos, 
                            string CellType,
                            System.Collections.Specialized.StringCollection ChoiceList,
							string DefaultHexValue,
							string DefaultTIHexValue,
							string DefaultDecValue,
							string DefaultOctValue,
							string DefaultBinValue)
			{
				hasChildren = HasChildren;
				parent = Parent;

                name = Name;
                alias = Alias;
                description = Description;
                readable = Readable;
                writeable = Writeable;
                bitLength = BitLength;
                bitStartPos = BitStartPos;
				cellType = CellType;
				choiceList = ChoiceList;
				defaultHexValue = DefaultHexValue;
				defaultTIHexValue = DefaultTIHexValue;
				defaultDecValue = DefaultDecValue;
				defaultOctValue = DefaultOctValue;
				defaultBinValue = DefaultBinValue;
			}
			public bool HasChildren
			{
				get { return hasChildren; }
			}
			public bool IsParent
			{
				get { return parent; }
			}
            public string Name
			{
                get { return name; }
			}
            public string Alias
			{
                get { return alias; }
			}
            public string Descripion
			{
                get { return description; }
			}
            public bool Readable
			{
                get { return readable; }
			}
            public bool Writeable
			{
                get { return writeable; }
			}
            public int BitLength
			{
                get { return bitLength; }
			}
            public int BitStartPos
			{
                get { return bitStartPos; }
			}
			public string CellType
			{
				get { return cellType; }
			}
			public System.Collections.Specialized.StringCollection ChoiceList
			{
				get { return choiceList; }
			}
			public string DefaultHexValue
			{
				get { return defaultHexValue; }
			}
			public string DefaultTIHexValue
			{
				get { return defaultTIHexValue; }
			}
			public string DefaultDecValue
			{
				get { return defaultDecValue; }
			}
			public string DefaultOctValue
			{
				get { return defaultOctValue; }
			}
			public string DefaultBinValue
			{
				get { return defaultBinValue; }
			}
			////////////////////////////////////////////////////////////////////////
			private bool   hasChildren;
			private bool   parent;
            private string name;
            private string alias;
            private string description;
            private bool readable;
            private bool writeable;
            private int bitLength;
            private int bitStartPos;
			private string cellType;
			private System.Collections.Specialized.StringCollection choiceList;
			private string defaultHexValue;
			private string defaultTIHexValue;
			private string defaultDecValue;
			private string defaultOctValue;
			private string defaultBinValue;
		}
		private int internalRowCount;
		private int internalColCount;
		private GridItem[] Items;
		private ArrayList visibleItems;
		/////
		public TreeGridDataSource(ArrayList GridItems)
		{
			internalColCount = 2;
			internalRowCount = GridItems.Count;

            visibleItems = new ArrayList();

			GridItem parent = null;
			Items = new GridItem[internalRowCount];

			for(int i=0;i<internalRowCount;i++)
			{
				TreeGridDataSource.ItemType item;
				item = (TreeGridDataSource.ItemType)GridItems[i];
				if(item.IsParent)
				{
                    Items[i] = new GridItem(null,0,item.HasChildren?TreeNodeState.Closed:TreeNodeState.NoChildren,
                                            item.Name, item.Alias, item.Descripion, item.Readable, item.Writeable, item.BitLength, item.BitStartPos, 
											item.CellType, item.ChoiceList,
											item.DefaultHexValue,item.DefaultTIHexValue,item.DefaultDecValue,item.DefaultOctValue,item.DefaultBinValue);
					parent = Items[i];
				}
				else
				{
                    Items[i] = new GridItem(parent,1,TreeNodeState.NoChildren,
                                            item.Name, item.Alias, item.Descripion, item.Readable, item.Writeable, item.BitLength, item.BitStartPos,
											item.CellType,item.ChoiceList,
											item.DefaultHexValue,item.DefaultTIHexValue,item.DefaultDecValue,item.DefaultOctValue,item.DefaultBinValue);
				}
			}

			RecalculateData();
		}

		// Moves an entire parent row to a new location
		// Function takes row #s not label ids
		public bool MoveVisibleItem(int FromParentRow, int ToParentRow)
		{
			if(FromParentRow < 0 || ToParentRow < 0 ||
				FromParentRow >= VisibleRowCount || ToParentRow >= VisibleRowCount)
			{
				return false;
			}

			if(FromParentRow < ToParentRow)
			{
				MoveParentRowDown(FromParentRow, ToParentRow);
			}
			else if(FromParentRow > ToParentRow)
			{
				MoveParentRowUp(FromParentRow, ToParentRow);
			}
			
			return true;
		}

        public int VisibleRowCount
        {
            get
            {
                return visibleItems.Count;
            }
        }

		public int VisibleColCount
		{
			get
			{
				return internalColCount;
			}
		}

		public void RecalculateData()
		{
			visibleItems = new ArrayList();
			int i = 0;
			// Build a list of all the items that are visible
			while(i<internalRowCount)
				i = ProcessNode(i);
		}

		public GridItem this[int VisibleRow]
		{
			get
			{
				try
				{
					// Retrieve item using the correct index
					return Items[(int)visibleItems[VisibleRow]];
				}
				catch
				{
					return null;
				}
			}
		}

        public bool IsParent(int VisibleRow)
        {
            try
            {
                if (VisibleRow > VisibleRowCount)
                {
                    return true;
                }

                return (this[VisibleRow].IndentLevel == 0);
            }
            catch
            {
                return false;
            }
        }

		//The Label (the convenient name) of a parent row's parent (or null if parent is null i.e. not a child)
		public string GetParentLabel(int VisibleRow)
		{
			GridItem parent = Items[(int)visibleItems[VisibleRow]].ParentItem;
			if(parent == null) return null;
			return parent.Label;
		}

        public void UpdateItem(string Label, 
                               string HexValue, 
                               string TIHexValue,
                               string DecValue,
                               string OctValue,
                               string BinValue,
                               string FloatValue)
        {
            // First find the parent item that should be updated
            for (int i = 0; i < internalRowCount; i++)
            {
                if (Items[i].Label == Label && Items[i].ParentItem == null)
                {
                    // Update the parent value, child values will updates afterwards
                    Items[i].HexValue = HexValue;
                    Items[i].TIHexValue = TIHexValue;
                    Items[i].DecValue = DecValue;
                    Items[i].OctValue = OctValue;
                    Items[i].BinValue = BinValue;
                    Items[i].FloatValue = FloatValue;

                    // Update the children, they directly follow their parent
                    ulong iCoreValue = 0;
                    try
                    {
                        iCoreValue = ulong.Parse(TIHexValue, System.Globalization.NumberStyles.HexNumber);
                    }
                    catch
                    {
                    }
                    while (((i + 1) < internalRowCount) &&
                           Items[i + 1] != null &&
                           Items[i + 1].ParentItem != null)
                    {
                        i++;
                        int j1, iStartPos, iLength;
                        string strMask;
                        strMask = "";
                        iStartPos = Items[i].BitStartPos;
                        iLength = Items[i].BitLength;
                        for (j1 = 0; j1 < iStartPos + iLength; j1++)
                        {
                            if (j1 < iStartPos)
                            {
                                strMask = '0' + strMask;
                            }
                            else
                            {
                                strMask = '1' + strMask;
                            }
                        }

                        ulong iChildMask;
                        iChildMask = RegisterWindow.BaseConverter.FromBinStringToULong(strMask);
                        ulong iChildValue = iCoreValue & iChildMask;
                        iChildValue >>= iStartPos;
                        Items[i].HexValue = RegisterWindow.BaseConverter.FromULongToHEXString(iChildValue);
                        Items[i].TIHexValue = RegisterWindow.BaseConverter.FromULongToTIHEXString(iChildValue);
                        Items[i].DecValue = RegisterWindow.BaseConverter.FromULongToDECString(iChildValue);
                        Items[i].OctValue = RegisterWindow.BaseConverter.FromULongToOCTString(iChildValue);
                        Items[i].BinValue = RegisterWindow.BaseConverter.FromULongToBINString(iChildValue);
                        Items[i].FloatValue = RegisterWindow.BaseConverter.FromULongToFLOATString(iChildValue);
                        if (TIHexValue.Length > 0 && TIHexValue [0] == '?')
                        {
                            Items [i].HexValue = "??";
                            Items [i].TIHexValue = "??";
                            Items [i].DecValue = "??";
                            Items [i].OctValue = "??";
                            Items [i].BinValue = "??";
                            Items [i].FloatValue = "??";
                        }
                    }
                    break;
                }
            }
        }

		public void ExpandAll()
		{
			for(int i=0;i<internalRowCount;i++)
			{
				if(Items[i].ExpandState == TreeNodeState.Closed)
					Items[i].ExpandState = TreeNodeState.Opened;
			}
			RecalculateData();
		}

		public void CollapseAll()
		{
			for(int i=0;i<internalRowCount;i++)
			{
				if(Items[i].ExpandState == TreeNodeState.Opened)
					Items[i].ExpandState = TreeNodeState.Closed;
			}
			RecalculateData();
		}

		//Counts the children of i, works only if i is a parent row
		private int VisibleChildCount(int i)
		{
			if(i >= internalRowCount)
				return 0;

			int j=i+1;

			if(j >= internalRowCount)
				return 0;

			int count = 0;
			while(j<internalRowCount)
			{
				if(Items[j].IndentLevel == 1)
				{
					count++;
					j++;
				}
				else
				{
					break;
				}
			}

			return count;
		}

		private void MoveParentRowDown(int FromParentRow, int ToParentRow)
		{
			int parentItemFrom = 0;
			int parentItemTo = 0;
			string cmpToLabel = this[FromParentRow].Label;
			string cmpLabel = this[ToParentRow].Label;
			string cmp = "bad";
			// determine actual index into item array for FromParentRow
			while(cmp != cmpToLabel)
			{
				cmp = Items[parentItemFrom].Label;
				parentItemFrom++;
			}
			parentItemFrom--;

			parentItemTo = parentItemFrom; // begin search where we left off
			cmp = "bad";
			// determine actual index into item array for ToParentRow
			while(cmp != cmpLabel)
			{
				cmp = Items[parentItemTo].Label;
				parentItemTo++;
			}
			parentItemTo--;

			ArrayList fromList = new ArrayList(); // Make the list of items to move in order
			fromList.Add(Items[parentItemFrom]);

			// Move children too
			for(int ctr=parentItemFrom+1;ctr<internalRowCount;ctr++)
			{
				if(Items[ctr].IndentLevel != 1) // if this item isn't a child we have all children
					break;
				fromList.Add(Items[ctr]);
			}

			int numToMove = fromList.Count; // Number that are moved or swapped
			
			int toNumVisibleChildren = VisibleChildCount(parentItemTo); // how many visible children does the Destination row have

			int fromNumVisibleChildren = VisibleChildCount(parentItemFrom); // how many visible children does the Source row have

			for(int i=parentItemFrom+numToMove; i<= parentItemTo+toNumVisibleChildren; i++)
            {
                Items[i-numToMove] = Items[i];
            }
			
			int j = 0;
			for(int i = parentItemTo+toNumVisibleChildren-fromNumVisibleChildren; i<= parentItemTo+toNumVisibleChildren; i++, j++)
			{
				Items[i] = (GridItem)fromList[j];
			}
			RecalculateData();
			return;
		}

		private void MoveParentRowUp(int FromParentRow, int ToParentRow)
		{
			int parentItemFrom = 0;
			int parentItemTo = 0;

			string cmpToLabel = this[FromParentRow].Label;
			string cmpLabel = this[ToParentRow].Label;
			string cmp = "bad";

			// determine actual index into item array for ToParentRow
			while(cmp != cmpLabel)
			{
				cmp = Items[parentItemTo].Label;
				parentItemTo++;
			}
			parentItemTo--;
			cmp = "bad";
			parentItemFrom = parentItemTo; // begin search where left off
			// determine actual index into item array for FromParentRow
			while(cmp != cmpToLabel)
			{
				cmp = Items[parentItemFrom].Label;
				parentItemFrom++;
			}
			parentItemFrom--;

			ArrayList fromList = new ArrayList(); // Make the list of items to move in order
			fromList.Add(Items[parentItemFrom]);

			// Move children too
			for(int ctr=parentItemFrom+1;ctr<internalRowCount;ctr++)
			{
				if(Items[ctr].IndentLevel != 1) // if this item isn't a child we have all children
					break;
				fromList.Add(Items[ctr]);
			}

			int numToMove = fromList.Count; // Number that are moved or swapped
			int toNumVisibleChildren = VisibleChildCount(parentItemTo); // how many visible children does the Destination row have

			for(int i=parentItemFrom+numToMove-1; i>=parentItemTo && i-numToMove>=0; i--)
			{
				Items[i] = Items[i-numToMove];
			}
			int j = 0;
			for(int i=parentItemTo; i<parentItemTo+numToMove; i++, j++)
			{
				Items[i] = (GridItem)fromList[j];
			}
			RecalculateData();
			return;
		}

		// i = index of parent row
        // returns i+1 if the node has no children
        // else returns the index after the last child (not necessarily a parent row)
		private int ProcessNode(int i)
		{
			if(i >= internalRowCount)
				return i;
			
			int iIndent = Items[i].IndentLevel;
			bool bExpanded = (Items[i].ExpandState == TreeNodeState.Closed);
			visibleItems.Add(i);
			// set previous row that is a "NoChildren" row to "Opened" because it's true children are not showing
			if(visibleItems.Count > 1)
			{
				int prevRow = (int)visibleItems[visibleItems.Count-2];
				if(Items[prevRow].ExpandState == TreeNodeState.NoChildren && iIndent > Items[prevRow].IndentLevel)
				{
					Items[prevRow].ExpandState = TreeNodeState.Opened;
				}
			}
			i++;

			if(bExpanded) // if we are not expanded fast forward i to the next parent row
            {
                while (i<internalRowCount && Items[i].IndentLevel > iIndent)
				{
                    i++;
				}
                return i;
            }

			// Process the next row on the same level
			if(i<internalRowCount && Items[i].IndentLevel == iIndent)
			{
                i = ProcessNode(i);
			} 									
			
			return i;
		}
	}
}
