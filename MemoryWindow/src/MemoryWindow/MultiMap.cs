using System;
using System.Collections;

namespace MemoryWindow
{
	/// <summary>
	/// Summary description for MultiMap.
	/// This is a varation of SortedList in C# that allows a one to many Hashtable (Map).
	/// This collection allows the user to map one key to several items and even use IEnumerable to loop through the collection.
	/// </summary>
	public class MultiMap 
	{
		// private local variables
		private Hashtable map = new Hashtable();
		
		// this indexer returns an ArrayList of items
		public ArrayList this[object key] 
		{
			get 
			{
				return (ArrayList)map[key];
			}
			set 
			{
				map[key] = value;
			}
		}

		public void Add(object key, object item) 
		{
			AddSingleMap(key, item);
		}

		public void Clear() 
		{
			map.Clear();
		}

		// returns the total count of items in all lists
		public int Count 
		{
			get
			{
				int count = 0;
				IDictionaryEnumerator enumerator = map.GetEnumerator();
				while (enumerator.MoveNext()) 
				{
					count += ((ArrayList)enumerator.Value).Count;
				}
				return count;
			}
		}

		public bool ContainsKey(object key) 
		{
			return map.ContainsKey(key);
		}

		// loops through all keys and values
		// so ContainsKey is the faster call
		public bool ContainsValue(object item) 
		{
			if (item == null) 
			{
				// if item is null, see if any keys exist
				// with no items for them
				foreach (DictionaryEntry de in map) 
				{
					if (((ArrayList)de.Value).Count == 0) return true;
				}
				return false;
			}

			foreach (DictionaryEntry de in map) 
			{
				if (((ArrayList)de.Value).Contains(item)) return true;
			}
			return false;
		}

		// the GetEnumerator for the hashtable so that 
		// we allow foreach to work
		public IEnumerator GetEnumerator() 
		{
			return map.GetEnumerator();
		}

		// remove the whole ArrayList for a key
		public void Remove(object key) 
		{
			RemoveSingleMap(key);
		}

		// Return a copy of this map
		public object Clone()
		{
			// make a new, empty one
			MultiMap copyMap = new MultiMap();
			// walk all values in this one copying them out
			foreach (DictionaryEntry pair in map)
			{
				copyMap[pair.Key] = (ArrayList)((ArrayList)pair.Value).Clone();
			}
			return copyMap;
		}

		protected virtual void AddSingleMap(object key, object item) 
		{
			if (map.ContainsKey(key)) 
			{
				if (item == null) throw new 
					ArgumentNullException("value", "Cannot map a null to this key");

				ArrayList sameKeyMaps = (ArrayList)map[key];
				// Make sure there aren't any duplicates
				if (item is MemoryCell)
				{
					bool bFound = false;
					for (int i=0; i < sameKeyMaps.Count; i++)
					{
						if (((MemoryCell)sameKeyMaps[i]).Value == ((MemoryCell)item).Value)
						{
							bFound = true;
							break;
						}
					}
					if (!bFound)
						sameKeyMaps.Add(item);
				}
			} 
			else
			{
				if (item == null) 
				{
					map.Add(key, new ArrayList());
					return;
				}
				ArrayList sameKeyMaps = new ArrayList();
				sameKeyMaps.Add(item);
				map.Add(key, sameKeyMaps);
			}
		}

		protected virtual void RemoveSingleMap(object key) 
		{
			if (ContainsKey(key)) 
			{
				map.Remove(key);
				return;
			}
			throw new 
				ArgumentOutOfRangeException("key", key.ToString(), "This key does not exist in the map");		
		}
	}
}
