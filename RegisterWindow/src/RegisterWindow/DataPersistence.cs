/*
 * Saves and restores two view settings as one "key=value;" string. GetDataString writes both
 * public fields, and SetDataString reads such a string back into them.
 */
using System;

namespace RegisterWindow
{
	public class DataPersistence
	{
		private const string delSelectedGroup = "SelectedGroup=";
		private const string delGroupExpanded = "GroupExpanded=";

		public string serSelectedGroup = "";
		public bool serGroupExpanded = true;



		public DataPersistence()
		{
		}

		// Change the internal variables to a string
		// such as "SelectedGroup=abc;GroupExpanded=True;"
		public string GetDataString()
		{
			return delSelectedGroup+serSelectedGroup
				+";"+delGroupExpanded+serGroupExpanded.ToString()
				+";";
		}

		// Set the internal variables from the string dataString
		public void SetDataString(string dataString)
		{
			int index = dataString.IndexOf(";");
			// Parsing stops at the first segment that is empty, such as ";;". Text after the last
			// ';' is ignored, and a selected group containing ';' would be split.
			while(index > 0)
			{
				string s = dataString.Substring(0,index);
				int iequal = s.IndexOf("=");
				// The key keeps its '=' so it matches the constants. A segment without '=' gives
				// an empty key, and the default branch ignores it.
				string var = s.Substring(0,iequal+1);
				string val = s.Substring(iequal+1);

				try
				{
					switch(var)
					{
                        case delSelectedGroup:
                            serSelectedGroup = val;
                            break;
                        case delGroupExpanded:
                            // If bool.Parse throws, serGroupExpanded keeps its previous value.
                            serGroupExpanded = bool.Parse(val);
                            break;
				        default:
				            break;
					}
				}
				catch{}	// ignore bad data input, let internal value be ""

				dataString = dataString.Substring(index+1);
				index = dataString.IndexOf(";");
			}
			return;
		}

	}
}
