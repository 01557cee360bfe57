/*
 * Saves and restores the per-page GUI state of a memory server as one XML string.
 * GetContextAsXmlString writes a CcsMemoryServer root holding a WorkspaceVersion element and one
 * PageN element per memory page, with each page's own XML inserted unescaped.
 * SetContextFromXmlString walks the same page count and gives each page the XPath prefix
 * xPathSearchPrefix + "CcsMemoryServer/PageN/" to read from. The element names written must stay
 * in step with the prefixes read back.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Diagnostics;
using CodeComposer;    // DSPTask, DSPUser, etc.
using CcsMemoryServer;
using CcsMemoryServer.GuiConfiguration;

namespace CcsMemoryServer.XmlHandlers {
    public class CcsWorkspaceXmlHandler {
        string strVersionId = "1.0.0.0";
        CcsMemoryServerClass owner;

        public CcsWorkspaceXmlHandler(CcsMemoryServerClass owner) {
            this.owner = owner;
        }

        public string StrVersionId {
            get { return strVersionId; }
        }

        public string GetContextAsXmlString() {
            string contextAsXmlString = "";

            string pageXmlString = "";
            StringWriter pageWriter = new StringWriter();
            XmlTextWriter pageXmlWriter = new XmlTextWriter(pageWriter);

            pageXmlWriter.Formatting = Formatting.Indented;

            pageXmlWriter.WriteStartElement("CcsMemoryServer");
            // Version ID
            pageXmlWriter.WriteStartElement("WorkspaceVersion");
                // WriteRaw does no escaping, so the version string must already be valid element
                // text.
                pageXmlWriter.WriteRaw(StrVersionId);
            pageXmlWriter.WriteEndElement();

            short pageNumber = 0;
            while (pageNumber < owner.Target.Info.NumMemoryPages) {
                pageXmlWriter.WriteStartElement("Page" + pageNumber.ToString());
                    // The counter is incremented only after the element name is built, so the
                    // properties fetched belong to the same PageN element. A page with null
                    // properties still gets an empty element, e.g. <Page2 />.
                    CcsServerOwnedGuiProperties serverOwnedGuiProperties = this.owner.GetServerOwnedGuiPropertiesForPage(pageNumber++);
                    if (serverOwnedGuiProperties != null) {
                        pageXmlString = serverOwnedGuiProperties.SaveContextAsXmlString();
                        // The page XML goes in unescaped and must be well-formed. The CRLF and two
                        // spaces pad it by hand, because indented formatting does not indent raw
                        // content.
                        pageXmlWriter.WriteRaw("\r\n  " + pageXmlString + "\r\n  ");
                    }
                pageXmlWriter.WriteEndElement();
            }
            pageXmlWriter.WriteEndElement();        // "CcsMemoryServer"

            // Closing flushes the XML writer into pageWriter; ToString before this could return
            // incomplete text.
            pageXmlWriter.Close();

            contextAsXmlString = pageWriter.ToString();
            return contextAsXmlString;
        }

        public void SetContextFromXmlString(string xPathSearchPrefix, string strXmlContext) {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) { 
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "CcsMemoryServer.CcsWorkspaceXmlHandler.RestoreContextFromXmlString : xPathSearchPrefix=" + xPathSearchPrefix + "\nstrXmlContext=" + strXmlContext, "CcsMemoryRWHandler.GetLevelInMemoryHierarchy", null, owner.Target.Info.StrTargetProcessorId);
            }

            // Sanity check on client's search path prefix
            if ((xPathSearchPrefix.Length > 0) && !xPathSearchPrefix.EndsWith("/")) {
                // A bad prefix is only logged and the restore goes on, so "Root" becomes
                // "RootCcsMemoryServer/".
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Badly formed xPathSearchPrefix: xPathSearchPrefix = " + xPathSearchPrefix, "CcsMemoryServer.CcsWorkspaceXmlHandler", null, owner.Target.Info.StrTargetProcessorId);
            }
            // 'root' of memory server xml elements
            string memServerSearchPrefix = xPathSearchPrefix + "CcsMemoryServer/";

            // For each memory page
            for (short page = 0; page < owner.Target.Info.NumMemoryPages; page++) {
                // Each page is restored in its own try, so one failing page is logged and the rest
                // are still restored.
                try {
                    CcsServerOwnedGuiProperties serverOwnedGuiProperties = owner.GetServerOwnedGuiPropertiesForPage(page);
                    if (serverOwnedGuiProperties != null) {
                        serverOwnedGuiProperties.RestoreContextFromXmlString(memServerSearchPrefix + "Page" + page.ToString() + "/", strXmlContext);
                    }
                }
                catch (Exception e) {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Failed to restore context for page " + page.ToString() + ": " + e.Message, "CcsMemoryServer.CcsWorkspaceXmlHandler", null, owner.Target.Info.StrTargetProcessorId);
                }
            }
        }
    }
}
