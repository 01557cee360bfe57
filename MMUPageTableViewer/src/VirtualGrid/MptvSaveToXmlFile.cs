/*
 * Writes the list entries marked displayable to a text file as XML. CreateXMLFile creates the
 * file, then writes the XML declaration, a comment and the root element. It then opens a log
 * element stamped with the current time, writes one indented line per displayable entry using that
 * entry's own attribute string, and closes the elements in reverse order before closing the
 * writer. Write does nothing while no writer is open, so the private helpers only produce output
 * during CreateXMLFile.
 */
using System;
using System.Collections;
using System.IO;
using MMUPageTableViewer.MMUHandlers;

namespace MMUPageTableViewer.VirtualGrid
{
    public class MptvSaveToXmlFile
    {
        private StreamWriter streamWriter = null;
        public MptvSaveToXmlFile()
        {
        }

        public void CreateXMLFile(ArrayList displayList, string fileName)
        {
            // File.CreateText overwrites any existing file of that name.
            streamWriter = File.CreateText(fileName);
            Open();
            WriteStartLogElement();

            // The foreach casts each element to MptvPteDisplayHdlr, so an element of any other
            // type throws InvalidCastException.
            foreach (MptvPteDisplayHdlr pteDisplay in displayList)
            {
                if (pteDisplay.IsDisplayable)
                {
                    Write("    " + pteDisplay.GetXmlAttributeString());
                }
            }            
            WriteEndLogElement();
            Close();
            streamWriter.Close();
            streamWriter = null;
        }

        private void Write(string text)
        {
            if (streamWriter != null)
            {
                streamWriter.WriteLine(text);
            }
        }

        private void Open()
        {
            Write("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            Write("<!-- Example Corp. MMU Page Table data -->");
            Write("<MMUPageTable>");
        }

        private void Close()
        {
            Write("</MMUPageTable>");
        }

        private void WriteStartLogElement()
        {
            string timeStamp = DateTime.Now.ToLongTimeString();
            Write("<log>");
            Write("  <TimeStamp>" + timeStamp + "</TimeStamp>");
        }

        private void WriteEndLogElement()
        {
            Write("</log>");
        }

        /// <summary>
        /// Builds the opening Core tag with Id and Status, and adds a PC attribute only when the
        /// target is halted.
        /// </summary>
        private void WriteStartCoreElement(MptvCoreHdlr core)
        {
            string programCounterString = "PC=\"0x";
            if (core.TargetState != EnumTargetStates.Halted)
            {
                programCounterString = "";
            }
            else
            {
                // PC is written as eight uppercase hex digits, so 4096 becomes PC="0x00001000".
                programCounterString += core.DspTaskItem.PC.ToString("X8") + "\" ";
            }

            string str = "  <Core Id=\"" + core.StrCoreId + "\" Status=\"" + core.TargetState.ToString() + "\" "
                + programCounterString + ">";

            Write(str);
        }

        private void WriteEndCoreElement()
        {
            Write("  </Core>");
        }
    }
}
