/*
 * Holds one symbol's name, kind flags, type and inclusive start and end addresses, and orders
 * symbols by address or by name. The address setters fold values that have the top bit set down to
 * their low 32 bits, and construction guarantees the end is not below the start, so a newly built
 * symbol spans at least one address. CompareTo uses this object's SortBy to pick the primary key
 * and uses the other key to break ties.
 */
using System;
using System.Collections;

namespace CacheTagRamViewer
{

	public class CtrvSymbolInfo : IComparable
	{

		#region Member Variables

		private string name = "";
		private UInt64 startAdrs = 0;
		private UInt64 endAdrs = 0;
		private Boolean isData = false;
		private Boolean isCode = false;
		private EnumSymbolType symbolType = EnumSymbolType.Global;
		private ArrayList listOfCacheLinesThisSymbolResidesIn = null;
		private EnumSymbolSortOptions sortBy = EnumSymbolSortOptions.SortByAdrs;

		#endregion

		public CtrvSymbolInfo(string name, bool isData, bool isCode, UInt64 startAdrs, UInt64 endAdrs, EnumSymbolType symbolType, EnumSymbolSortOptions sortBy)
		{
			this.name = name;
			this.isData = isData;
			this.isCode = isCode;
			StartAdrs = startAdrs;
			EndAdrs = endAdrs;
			// The comparison runs on the already masked values, e.g. start 0x1000 and end 0xFFF
			// give end 0x1000 and a length of 1.
			if( EndAdrs < StartAdrs )
			{
				EndAdrs = StartAdrs;
			}
			this.symbolType = symbolType;
			this.sortBy = sortBy;

			listOfCacheLinesThisSymbolResidesIn = new ArrayList();
		}

		#region Public Properties

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public UInt64 StartAdrs
		{
			get
			{
				return startAdrs;
			}
			set
			{
				// Lop off anything above 32bits
				if( ((Int64)value) < 0 )
				{
					startAdrs = value & 0xFFFFFFFF;
				}
				else
				{
					startAdrs = value;
				}
			}
		}

		public UInt64 EndAdrs
		{
			get
			{
				return endAdrs;
			}
			set
			{
				// Lop off anything above 32bits
				if( ((Int64)value) < 0 )
				{
					endAdrs = value & 0xFFFFFFFF;
				}
				else
				{
					endAdrs = value;
				}
			}
		}

		public bool IsData
		{
			get
			{
				return isData;
			}
			set
			{
				isData = value;
			}
		}

		public bool IsCode
		{
			get
			{
				return isCode;
			}
			set
			{
				isCode = value;
			}
		}

		public EnumSymbolType SymbolType
		{
			get
			{
				return symbolType;
			}
			set
			{
				symbolType = value;
			}
		}

		public ArrayList ListOfCacheLinesThisSymbolResidesIn
		{
			get { return listOfCacheLinesThisSymbolResidesIn; }
		}

		public EnumSymbolSortOptions SortBy
		{
			get
			{
				return sortBy;
			}
			set
			{
				sortBy = value;
			}
		}

		public UInt64 LengthInMAUs
		{
			get
			{
				// Both ends are inclusive, so 0x1000 to 0x101F gives 32.
				UInt64 ret = endAdrs - startAdrs + 1;
				return ret;
			}
		}

		#endregion

		#region IComparable Members

		//We decide whether to sort by address or name FIRST.
		//And only when those are identical, do we move on to the other criteria.
		public int CompareTo(object obj)
		{
			int ret = 0;

			if(obj is CtrvSymbolInfo)
			{
				CtrvSymbolInfo obj2 = obj as CtrvSymbolInfo;

				// Only this object's sortBy is used; any other option leaves ret at 0.
				switch (sortBy)
				{
					case EnumSymbolSortOptions.SortByAdrs:
						ret = this.startAdrs.CompareTo(obj2.StartAdrs);
						if (ret == 0)
						{
							ret = this.name.CompareTo(obj2.Name);
						}
						break;
					case EnumSymbolSortOptions.SortByName:
						ret = this.name.CompareTo(obj2.Name);
						if (ret == 0)
						{
							ret = this.startAdrs.CompareTo(obj2.StartAdrs);
						}
						break;
					default:
						break;
				}
			}
			else
			{
				throw new ArgumentException("object is not a CtrvSymbolInfo");
			}

			return ret;
		}
		#endregion
	}


}
