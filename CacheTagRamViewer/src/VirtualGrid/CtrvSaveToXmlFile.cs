/*
 * Writes the displayable cache lines of a list to an XML text file, grouping each run of
 * consecutive lines from the same core under one Core element inside a single time-stamped log
 * element. Write does nothing unless CreateXMLFile has opened the stream writer, which its finally
 * block always closes.
 */
using System;
using System.Collections;
using System.IO;

namespace CacheTagRamViewer.VirtualGrid
{
	public class CtrvSaveToXmlFile
	{
		StreamWriter streamWriter = null;

		public CtrvSaveToXmlFile()
		{
		}

		public void CreateXMLFile(ArrayList displayList, string fileName)
		{
			streamWriter = File.CreateText(fileName);
			try
			{
				Open();

				CtrvCoreHdlr lastCore = null;

				WriteStartLogElement();
				foreach (CtrvCacheLineHdlr cacheLine in displayList)
				{
					// skip the blank cache lines
					if (cacheLine.IsDisplayable)
					{
						// Cores are compared by reference, so a core that reappears after another
						// one gets a second Core element.
						if (lastCore != cacheLine.CoreHdlr)
						{
							// End previous core if needed
							if (lastCore != null)
							{
								WriteEndCoreElement();
							}
							lastCore = cacheLine.CoreHdlr;
							WriteStartCoreElement(lastCore);
						}
						Write("    " + cacheLine.GetXmlAttributeString());		
					}
				}
				// An empty or all-blank list opens no Core element and leaves only the time stamp
				// in the log.
				if (lastCore != null)
				{
					WriteEndCoreElement();
				}

				WriteEndLogElement();

				Close();
			}
			finally
			{
				streamWriter.Close();
				streamWriter = null;
			}
		}

		private void Write(String text)
		{
			if (streamWriter != null)
				streamWriter.WriteLine(text);
		}

		private void Open()
		{
			Write("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
			Write("<!-- Example Devices Corp. Cache Tag RAM data -->");
			Write("<CacheTagRamLog>");
		}

		private void Close()
		{
			Write("</CacheTagRamLog>");
		}

		private void WriteStartLogElement()
		{
			string time = System.DateTime.Now.ToLongTimeString();
			Write("<log>");
			Write("  <TimeStamp>" + time + "</TimeStamp>");
		}

		private void WriteEndLogElement()
		{
			Write("</log>");
		}

		private void WriteStartCoreElement(CtrvCoreHdlr core)
		{
			string adrs = "";
			if (core.TargetState == EnumTargetStates.Halted)
			{
				// The PC is written as eight hex digits, and only for a halted core.
				adrs = "PC=\"0x" + core.DspTaskItem.PC.ToString("X8") + "\" ";
			}
			
			string text = "  <Core Id=\"" + core.StrCoreId + "\" Status=\"" + core.TargetState + "\" " + adrs + ">";
			Write(text);
		}

		private void WriteEndCoreElement()
		{
			Write("  </Core>");
		}
	}
}
