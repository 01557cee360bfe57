/*
 * Keeps the probe-point clients created for one memory server and reacts to their state.
 * CreateClient builds a client, adds it to the list and subscribes to its released and
 * halt-changed events, and the released handler removes the client and unsubscribes. Whenever a
 * client's halt flag is set and no client is halted any more, the host caches of every target
 * memory page are flushed. Dispose releases every client still listed.
 */
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Remoting.Messaging;

namespace CcsMemoryServer.ProbePoints
{
	/// <summary>
	/// Summary description for CcsProbePointListMgr.
	/// </summary>
	public class CcsProbePointListMgr : IDisposable
	{
		CcsMemoryServerClass ccsMemoryServer = null;
		ArrayList listOfProbePointClients = null;

		public CcsProbePointListMgr(CcsMemoryServerClass owner)
		{
			this.ccsMemoryServer = owner;
			this.listOfProbePointClients = new ArrayList();
		}

		protected ArrayList ListOfProbePointClients
		{
			get { return listOfProbePointClients; }
		}

		public bool IsHaltedDueToProbePoint
		{
			get 
			{
				// True if any listed client is halted; an empty list gives false.
				bool bHalted = false;
				foreach (CcsProbePointClient client in this.listOfProbePointClients)
				{
					if (client.IsHaltedDueToProbePoint)
					{
						bHalted = true;
						break;
					}
				}
				return bHalted;
			}
		}

		public CcsProbePointClient CreateClient(string clientName)
		{
			CcsProbePointClient newClient = new CcsProbePointClient(ccsMemoryServer, clientName);

			listOfProbePointClients.Add(newClient);
			newClient.OnProbePointClientReleasedEvent += new EventHandler(newClient_OnProbePointClientReleasedEvent);
			newClient.OnIsHaltedDueToProbePointChangedEvent += new EventHandler(newClient_OnIsHaltedDueToProbePointChangedEvent);

			return newClient;
		}

		private void newClient_OnProbePointClientReleasedEvent(object sender, EventArgs e)
		{
			CcsProbePointClient client = sender as CcsProbePointClient;
			listOfProbePointClients.Remove(client);
			client.OnIsHaltedDueToProbePointChangedEvent -= new EventHandler(newClient_OnIsHaltedDueToProbePointChangedEvent);
			client.OnProbePointClientReleasedEvent -= new EventHandler(newClient_OnProbePointClientReleasedEvent);
		}

		private void newClient_OnIsHaltedDueToProbePointChangedEvent(object sender, EventArgs e)
		{
			// Runs on every set of any client's flag, and nothing is flushed while one client is
			// still halted. For example, with two memory pages it flushes pages 0 and 1.
			if (this.IsHaltedDueToProbePoint == false)
			{
				short numMemoryPages = this.ccsMemoryServer.Target.Info.NumMemoryPages;

				for (short i = 0; i < numMemoryPages; i++)
				{
					ccsMemoryServer.FlushHostCachesOfTargetMemory(i, false);
				}
			}
		}

		//Implement IDisposable.
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) 
		{
			// Check to see if Dispose has already been called.
			if(!this.disposed) 
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if(disposing) 
				{
					//Perform cleanup here
					try
					{
						// Each client is removed before Release, so the loop always shrinks the
						// list. Release then raises the released event, whose handler finds
						// nothing left to remove and only unsubscribes.
						while (this.listOfProbePointClients.Count > 0)
						{
							CcsProbePointClient client = this.listOfProbePointClients[0] as CcsProbePointClient;
					
							this.listOfProbePointClients.RemoveAt(0);
							if (client != null)
							{
								client.Release();
							}
							client = null;
						}
					}
					catch
					{
					}

					ccsMemoryServer = null;
				}
				
				//Indicate that the instance has been disposed.
				disposed = true;
			}
		}

		private bool disposed = false;
	}
}
