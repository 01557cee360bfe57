/*
 * Loads an XML policy file once in the constructor and exposes the inner text of each child of its
 * onhalt element as a string array, which is built on the first successful read and then cached.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using SyncfusionEx;
using Syncfusion.Windows.Forms.Grid;
using BreakpointUserCtrl.Properties;
using CodeWarrior.SharedHelper;
using Uie = CodeComposer.UIBuilder.Events;
using BreakpointGUIInterface;
using PROPMANAGERLib;
using BONE = BreakpointGUILib;
namespace BreakpointUserCtrl
{
	#region PropertyUpdatePolicy Class
	public class PropertyUpdatePolicy
	{
		private string m_PolicyFile;
		private XmlDocument m_PolicyDoc = new XmlDocument();
		private XmlNode m_PolicyNode = null;

		private string[] m_OnHaltProperties = null;

		public PropertyUpdatePolicy(string policyFile)
		{
			m_PolicyFile = policyFile;
			try 
			{
				// A missing or unreadable file leaves m_PolicyNode null, so GetOnHaltProperties
				// returns null.
				if (File.Exists(m_PolicyFile))
				{
					m_PolicyDoc.Load(m_PolicyFile);
					// Without a root policy element, a new detached one is used, which has no
					// onhalt child, so the lookup also yields null.
					if (m_PolicyDoc["policy"] == null)
						m_PolicyNode = m_PolicyDoc.CreateNode(XmlNodeType.Element, "policy", "");
					else
						m_PolicyNode = m_PolicyDoc["policy"];
				}
			}
			catch (Exception del)
			{
				System.Diagnostics.Trace.WriteLine( del.Message );
			}
		}
		
		#region read xmlDoc file
		public string[] GetOnHaltProperties()
		{
			if (m_OnHaltProperties == null && m_PolicyNode != null)
			{
				XmlNode onHaltNode = m_PolicyNode.SelectSingleNode("onhalt");
				if (onHaltNode != null)
				{
					XmlNodeList nodes = onHaltNode.ChildNodes;
					m_OnHaltProperties = new string[nodes.Count];
					for (int i=0;i<nodes.Count;i++)
					{
						m_OnHaltProperties[i] = nodes.Item(i).InnerText;
					}
				}
			}
			return m_OnHaltProperties;
		}
		#endregion
	}
	#endregion
}
