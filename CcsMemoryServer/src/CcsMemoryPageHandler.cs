using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using CodeComposer;

using CcsMemoryServer.GuiConfiguration;
using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.TargetAbstractionClasses;
using CcsMemoryServerCOMInterface;



namespace CcsMemoryServer
{
	public class CcsMemoryPageHandler : ICcsMemoryRequestClient
	{
		private string lastError;

		//parameters set during construction
		private string strMemoryPageName;    //display name
		private short memoryPageNumber;      //use to index memory page list
		private string strName;              //globally unique identifier

		private CcsMemoryServerClass owner = null;
		private CcsRequestDescriptorQueue cExprEvalRequestQueue = null; //C expression evaluation requests between CCS and the SDK's target interface
		private CcsAdrsRegionClassFactory targetMemoryClassFactoryObj = null;   //creates instances of CcsAdrsRegion and derived classes using completed target requests
		private CcsMemoryServer.MemoryRegionClassesAndInterfaces.CcsMemoryMapRegionClassFactory memoryMapRegionClassFactoryObj = null;   //creates instances of CcsAdrsRegion objects for the MemoryMap
		private CcsRequestDescriptorQueue targetAccessRequestQueue = null;   //memory read and write requests between CCS and the SDK's target interface
		private CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryHierarchyHandler memoryHierarchy = null;
		private CcsCacheList memoryViewList = null;
		private CcsMapClass ccsRegisterContextSaveMap = null;
		private CcsTargetHandler target = null;
		private CcsMemoryRWHandlerBaseClass memoryRWHandler = null;
		private CcsMemoryMapHandler memoryMapHandler = null;
		private CcsMemoryMapRegionList memoryMapRegionList = null;	//Represents configured readable memory on the target device
		private CcsServerOwnedGuiProperties serverOwnedGuiProperties = null;



		public CcsMemoryPageHandler(CcsMemoryServerClass ownerObj, CcsTargetHandler targetDevice, CcsRequestDescriptorQueue targetAccessRequestQueueObj, CcsRequestDescriptorQueue cExprEvalRequestQueueObj, string memPageName, short memPageNumber)
		{
			owner = ownerObj;
			targetAccessRequestQueue = targetAccessRequestQueueObj;
      cExprEvalRequestQueue = cExprEvalRequestQueueObj;
			target = targetDevice;
			targetMemoryClassFactoryObj = new CcsAdrsRegionClassFactory(target, targetAccessRequestQueue, owner.MmuHandler);
			strName = target.Info.StrTargetProcessorId + ": " + memPageName;
			strMemoryPageName = memPageName;
			memoryPageNumber = memPageNumber;
			serverOwnedGuiProperties = new CcsServerOwnedGuiProperties(StrName, owner);

			Init();
			memoryRWHandler = new CcsMemoryRWHandler(this, target.Info, targetAccessRequestQueue, cExprEvalRequestQueue, owner.MmuHandler);
			memoryMapHandler = new CcsMemoryMapHandler(this, target.Info);
			memoryMapRegionClassFactoryObj = new CcsMemoryMapRegionClassFactory(target.Info, memoryMapHandler);		//factory for configuring CcsMemoryMapRegion objects
			MemoryMapRegionList = new CcsMemoryMapRegionList(target.Info, memPageNumber, "SDK MemoryMap List", memoryHierarchy.ListOfMemoryViews[0] as CcsMemoryTypeDescriptor, memoryMapRegionClassFactoryObj, memoryMapHandler);	//Represents configured readable memory on the target device
		}

		public string LastError
		{
			get
			{	return lastError;   }
			set
			{
				lastError = value;
				CcsMemoryServerMgr.TraceLog(lastError.Length>0, TraceLevel.Error, false, lastError, "CcsMemoryPageHandler.LastError", null, this.Target.Info.StrTargetProcessorId); 
			}
		}

		public CcsRequestDescriptorQueue TargetAccessRequestQueue
		{	get {   return targetAccessRequestQueue;   }	}
		public CcsMemoryHierarchyHandler MemoryHierarchy
		{	get {   return memoryHierarchy;   }	}
		public CcsCacheList MemoryViewList
		{	get {   return memoryViewList;   }	}
		public CcsMapClass CcsRegisterContextSaveMap
		{	get {   return ccsRegisterContextSaveMap;  }	}
		public CcsTargetHandler Target
		{	get {   return target;   }	}
		public string StrMemoryPageName
		{	get {   return strMemoryPageName;   }	}
		public short MemoryPageNumber
		{	get {   return memoryPageNumber;	}	}
		public string StrName
		{	get {   return strName;   }	}

		public CcsMemoryRWHandlerBaseClass MemoryRWHandler
		{
			get { return memoryRWHandler; }
			set { memoryRWHandler = value; }
		}

	    public CcsMemoryMapHandler MemoryMapHandler
		{
			get { return memoryMapHandler; } 
			set { memoryMapHandler = value; }
		}
	    public CcsMemoryMapRegionList MemoryMapRegionList
		{
			get { return memoryMapRegionList;  } 
			set { memoryMapRegionList = value; }
		}
		public CcsServerOwnedGuiProperties ServerOwnedGuiProperties
		{	get {   return serverOwnedGuiProperties;  }	}

		public void FlushCache()
		{
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "CcsMemoryPageHandler.FlushCache(): ", this.ToString(), null, this.Target.Info.StrTargetProcessorId); 
			}
			foreach(CcsMapClass cache in this.MemoryViewList)
			{
				cache.ClearMap();
			}
		}
		public void Init()
		{
			memoryHierarchy = new CcsMemoryHierarchyHandler(this.Target, this.MemoryPageNumber, owner.ListOfRegisterHandlers);
			ccsRegisterContextSaveMap = new CcsMapClass(target.Info, memoryPageNumber, strName, null, targetMemoryClassFactoryObj);

			//create memory views
			memoryViewList = new CcsCacheList();
			CcsMapClass newCache;
			foreach(CcsMemoryTypeDescriptor memoryType in memoryHierarchy.ListOfMemoryViews)
			{
				newCache = new CcsMapClass(target.Info, memoryPageNumber, strName, memoryType, targetMemoryClassFactoryObj);
				memoryViewList.Add(newCache);
			}
		}
		public UInt64 GetNumMAUsPerMemoryItem(CcsMemoryRequestDescriptor req)
		{
			UInt64 numMausPerMemoryItem = 1;
			this.MemoryRWHandler.Config(req);
			numMausPerMemoryItem = this.MemoryRWHandler.GetNumMAUsPerMemoryItem();
			return numMausPerMemoryItem;
		}
		public string GetSpecialDataString(CcsMemoryRequestDescriptor req, EnumSpecialDisplayStrings stringType)
		{
			string output = "?";
			this.MemoryRWHandler.Config(req);
			output = this.MemoryRWHandler.GetSpecialDataString(stringType);
			return output;
		}
		public string ReadMemory_String(Int64 adrs, CcsMemoryRequestDescriptor req, out Int64 nextAdrs, out EnumGtiMemResult memAccessErrorCode)
		{
			String readValue = "";
			long intValue = 0;
			UInt16 viewIndex = 0;

			memAccessErrorCode = EnumGtiMemResult.MemAccessOK;

			nextAdrs = (long)this.target.Info.GetNextAdrs((ulong)adrs, GetNumMAUsPerMemoryItem(req), memoryPageNumber);
			if(req.TargetMemoryLevelEnableFlags != MemoryHierarchy.MemoryLevelEnableFlags_AllLevels && req.TargetMemoryLevelEnableFlags != 0)
			{
				//Don't use view 0 because it contains the REQUESTBASE level only - so try the others first						
				//Use the first view that has data, otherwise use view 0
				viewIndex = 1;
				for(; viewIndex < (UInt16)this.memoryHierarchy.ListOfMemoryViews.Count; viewIndex++)
				{
					if(ReadMemory_DataAndString(adrs, req, viewIndex, out nextAdrs, out readValue, out intValue, out memAccessErrorCode))
					{
						break;
					}
				}
			}
			else
			{
				ReadMemory_DataAndString(adrs, req, viewIndex, out nextAdrs, out readValue, out intValue, out memAccessErrorCode);
			}
			return readValue;
		}
		public bool ReadMemoryView_String(Int64 adrs, CcsMemoryRequestDescriptor req, UInt16 viewIndex, out string strValue, out Int64 nextAdrs, out EnumGtiMemResult memAccessErrorCode)
		{
			Int64 dataValue = 0;
			return ReadMemory_DataAndString(adrs, req, viewIndex, out nextAdrs, out strValue, out dataValue, out memAccessErrorCode);
		}
		public Int64 ReadMemory_Data(Int64 adrs, CcsMemoryRequestDescriptor req, out Int64 nextAdrs, out EnumGtiMemResult memAccessErrorCode)
		{
			Int64 readValue = -1;
			string stringValue = "";
			UInt16 viewIndex = memoryHierarchy.GetMemoryViewIndex(req.TargetMemoryLevelEnableFlags);
			ReadMemory_DataAndString(adrs, req, viewIndex, out nextAdrs, out stringValue, out readValue, out memAccessErrorCode);
			return readValue;
		}
		public bool ReadMemory_DataAndString(Int64 adrs, CcsMemoryRequestDescriptor req, UInt16 viewIndex, out Int64 nextAdrs, out string stringValue, out Int64 dataValue, out EnumGtiMemResult memAccessErrorCode)
		{
			UInt16 memLevelHitCode = 0;
			memAccessErrorCode = EnumGtiMemResult.MemAccessNotAttempted;
			bool dataValid = false;
			UInt16 originalTargetMemoryLevelEnableFlags = req.TargetMemoryLevelEnableFlags;
			CcsMemoryTypeDescriptor viewMemType = this.MemoryHierarchy.ListOfMemoryViews[viewIndex] as CcsMemoryTypeDescriptor;
			bool cacheEnabled = this.MemoryHierarchy.IsMemoryLevelCacheEnabled(req.TargetMemoryLevelEnableFlags, viewIndex);
			dataValue = -1;

			//Set the text we will return if we don't update it with actual data(catches the
			//  case where requested data is outside the data window).
			if (this.Target.Disconnected)
			{
				stringValue = GetSpecialDataString(req, EnumSpecialDisplayStrings.NoDataAvailable);
			}
			else
			{
				stringValue = GetSpecialDataString(req, EnumSpecialDisplayStrings.MemoryDoesNotExist);
			}

			//Allow caller to use MemoryHierarchy.MemoryLevelType.AllLevels_Priority_Flag to read the first readable level... like GEL
			req.TargetMemoryLevelEnableFlags = viewMemType.MemoryLevelEnableFlags;
			nextAdrs = (long)this.target.Info.GetNextAdrs((ulong)adrs, GetNumMAUsPerMemoryItem(req), memoryPageNumber);
			if(adrs == req.StartAdrs)	//only log the main inquiry, not read-ahead on a multi-address view
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "ReadMemory_String: " + req.ToString(), "CcsMemoryPageHandler.ReadMemory_DataAndString", null, this.Target.Info.StrTargetProcessorId); 
			}
			CcsMapClass cache = MemoryViewList.GetCcsCache(viewIndex);
			CcsAdrsRegion adrsRegion = (CcsAdrsRegion)cache.FindAdrsRegionContainingAdrs((ulong)adrs);
			if(adrsRegion != null)
			{
				this.MemoryRWHandler.Config(req);
				memLevelHitCode = this.MemoryRWHandler.GetGtiMemoryHierarchyHitCode(adrs, adrsRegion);

				//See if the cache we found is one of the cache views we are allowed to see. 
				//  For external memory, there is no GTI flag (0 = external mem) so we can
				//  only determine if the hierarchy code is valid by getting info from the target
				//  after the read completes.
				//Always return data from view[0] since it is the main "memory map"
				if(viewIndex == 0 || (((viewMemType.IsExternalMemory == false) && ((memLevelHitCode & viewMemType.GtiMemHierarchyReadEnableFlags) != 0))
					|| ((viewMemType.IsExternalMemory == true) && (memLevelHitCode == MemoryHierarchy.GtiHitCodeForExternalMemory))))
				{
					//if the view is a cache, check the renderer memory cache to see if the address/hit code combination is really valid
					bool validData = true;
					if((cacheEnabled == false) && (viewMemType.IsExternalMemory == false) && (viewMemType.GtiMemHierarchyReadEnableFlags != 0))
					{
						validData = false;
						foreach(CcsMemoryTypeDescriptor dataType in viewMemType.ListOfAssociatedMemTypes)
						{
							if((dataType.IsCache == false) && ((dataType.GtiMemHierarchyReadEnableFlags & memLevelHitCode) != 0))
							{
								validData = true;
								break;
							}
						}
					}
					if(validData)
					{
						dataValue = this.MemoryRWHandler.GetData(adrs, adrsRegion, out nextAdrs, out memAccessErrorCode); 
						stringValue = this.MemoryRWHandler.GetString(adrs, adrsRegion, out nextAdrs, out memAccessErrorCode); 
						dataValid = true;
					}
				}

				//debugging code
				if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose == true) && (adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs))
				{
					CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, adrs.ToString("X") + ": " + 
						"ViewIndex =" + viewIndex.ToString() + " stringValue = " + stringValue + " memAccessErrorCode = " + memAccessErrorCode.ToString() + " viewMemType.IsExternalMemory=" + viewMemType.IsExternalMemory.ToString() + 
						" memLevelHitCode=0x" + memLevelHitCode.ToString("X") + " viewMemType.GtiMemHierarchyReadEnableFlags=0x" + viewMemType.GtiMemHierarchyReadEnableFlags.ToString("X"), 
						"CcsMemoryPageHandler.ReadMemory_DataAndString", null, this.Target.Info.StrTargetProcessorId);
				}
			}
			req.TargetMemoryLevelEnableFlags = originalTargetMemoryLevelEnableFlags;	//restore the flags from before we did subrequests on individual hierarchy views
			return dataValid;
		}

		public UInt16 ReadMemory_HierarchyInfo(Int64 adrs, CcsMemoryRequestDescriptor req,out Int64 nextAdrs)
		{
			UInt16 MemoryHierarchyLevelBits = 0;
			UInt64 numMausPerMemoryItem = 0;
			UInt16 memLevelHitCode = 0;
			UInt16 viewIndex = 0;

			nextAdrs = (long)this.target.Info.GetNextAdrs((ulong)adrs, GetNumMAUsPerMemoryItem(req), memoryPageNumber);
			CcsMapClass cache = MemoryViewList.GetCcsCache(0); //Always use view 0 to get hierarchy information because it contains the REQUESTBASE level only
			//Get the GTI memory hierarchy test flags we will need
			UInt16 myTargetMemoryLevelEnableFlags = MemoryHierarchy.GetMemoryHierarchyReadEnableFlags(req.TargetMemoryLevelEnableFlags, false, true);
			if(cache != null) //Maybe we clicked on L1P and the page doesn't have an L1P cache configured?
			{
				CcsAdrsRegion adrsRegion = (CcsAdrsRegion)cache.FindAdrsRegionContainingAdrs((ulong)adrs);
				if(adrsRegion != null)
				{
					try
					{
						MemoryRWHandler.Config(req);
						numMausPerMemoryItem = MemoryRWHandler.GetNumMAUsPerMemoryItem();
						nextAdrs = (long)this.target.Info.GetNextAdrs((ulong)adrs, numMausPerMemoryItem, memoryPageNumber);
						memLevelHitCode = this.MemoryRWHandler.GetGtiMemoryHierarchyHitCode(adrs, adrsRegion);
						MemoryHierarchyLevelBits = memLevelHitCode;
					}
					catch(Exception ex)
					{
						LastError = Target.GetExceptionInfo(ex);
						Target.LogException(ex);
					}
				}
				else
				{
					if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose == true) && (adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs))
					{
						CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, adrs.ToString("X") + " - not in cache", "CcsMemoryPageHandler.ReadMemory_HierarchyInfo", null, this.Target.Info.StrTargetProcessorId); 
					}
				}

				for(ushort viewIndex2 = 1; viewIndex2 < MemoryViewList.Count; viewIndex2++) //start at 1 to skip view 0
				{
					CcsMapClass viewCache = MemoryViewList[viewIndex2];
					adrsRegion = (CcsAdrsRegion)viewCache.FindAdrsRegionContainingAdrs((ulong)adrs);
					if(adrsRegion != null)
					{
						try
						{
							MemoryRWHandler.Config(req);
							memLevelHitCode = this.MemoryRWHandler.GetGtiMemoryHierarchyHitCode(adrs, adrsRegion);
							if(memLevelHitCode != 0)
							{
								MemoryHierarchyLevelBits |= memLevelHitCode;
							}
						}
						catch(Exception ex)
						{
							LastError = Target.GetExceptionInfo(ex);
							Target.LogException(ex);
						}
					}
				}
			}
			else
			{
                LastError = "CcsMemoryServer.CcsMemoryPageHandler.ReadMemory_Data error: invalid viewIndex ("+viewIndex.ToString()+")";
                Target.LogEvent(EventLogEntryType.Error, LastError);
			}
			return MemoryHierarchyLevelBits;
		}
		private CcsMemoryRequestDescriptor CreateTargetWriteRequest(CcsMemoryRequestDescriptor clientRequest)
		{
			CcsMemoryRequestDescriptor targetWriteRequest = (CcsMemoryRequestDescriptor)targetAccessRequestQueue.RequestDescriptorFactory.CreateInstance();
			this.targetAccessRequestQueue.AddRequest(targetWriteRequest);
			targetWriteRequest.Config(this, this, clientRequest);
			return targetWriteRequest;
		}

		public bool WriteMemory_String(Int64 adrs, CcsMemoryRequestDescriptor clientRequest, out Int64 nextAdrs, string strWriteData, out string strErrorInfo)
		{
			bool success = false;
			nextAdrs = (long)this.target.Info.GetNextAdrs((ulong)adrs, GetNumMAUsPerMemoryItem(clientRequest), memoryPageNumber);
			strErrorInfo = "";
			string strData = strWriteData.Trim();
			if (this.Target.Disconnected == false)
			{
				try
				{
					UInt64 writeValue;
					switch (clientRequest.FormatStyle)
					{
						case DSP_VALUE_FMT.DSP_VALUE_HEX:
						case DSP_VALUE_FMT.DSP_VALUE_HEX0x:
							writeValue = CcsBaseConverter.FromCharStringToULong(strWriteData);
							strData = "0x" + writeValue.ToString("X");
							break;
						case DSP_VALUE_FMT.DSP_VALUE_BIN:
							if (CcsBaseConverter.IsBin(strData))
							{
								writeValue = CcsBaseConverter.FromBinStringToULong(strData);
								strData = "0x" + writeValue.ToString("X");
							}
							break;
						case DSP_VALUE_FMT.DSP_VALUE_OCT:
							if (CcsBaseConverter.IsOct(strData))
							{
								writeValue = CcsBaseConverter.FromOctStringToULong(strData);
								strData = "0x" + writeValue.ToString("X");
							}
							break;
						default:
							string strHex = strData.ToLower().Replace("0x", ""); //remove any "0x" inserted by MemoryView
							try
							{	//If the string contains only 0-9 A-F we will assume it is hex
								Int64.Parse(strHex, System.Globalization.NumberStyles.AllowHexSpecifier);
								strData = "0x" + strHex;
							}
							catch
							{ //Cannot convert value - don't know how to treat it - let Target parser figure it out
							}
							break;
					}


					UInt16 viewIndex = MemoryHierarchy.GetMemoryViewIndex(clientRequest.TargetMemoryLevelEnableFlags);
					string requestInfoString;
					if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
					{
						requestInfoString = "adrs 0x" + adrs.ToString("X") + " [" + strWriteData + "]: " + "ViewIndex = " + viewIndex.ToString() + " = " + (MemoryHierarchy.ListOfMemoryViews[viewIndex] as CcsMemoryTypeDescriptor).Name;
						CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, requestInfoString, "CcsMemoryPageHandler.WriteMemory_String", null, this.Target.Info.StrTargetProcessorId); 
					}
					foreach(CcsMapClass cache in MemoryViewList)
					{
						if(cache != null)
						{
							CcsAdrsRegion adrsRegion = (CcsAdrsRegion)cache.FindAdrsRegionContainingAdrs((ulong)adrs);
							if(adrsRegion != null)
							{
								if(adrsRegion.Status != EnumMemoryRegionStatus.ReadyForUse)	//potential problem: write region with same start address as existing read region - replaces existing region but will read requested region
								{
									if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
									{
										requestInfoString = "WRITE CONFLICT at adrs 0x" + adrs.ToString("X") + " [" + strWriteData + "]: " + "Aborting " + adrsRegion.Status.ToString() + " request for adrs 0x" + adrsRegion.StartAdrs.ToString("X") + "-0x" + adrsRegion.EndAdrs.ToString("X");
										CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, requestInfoString, "CcsMemoryPageHandler.WriteMemory_String", null, this.Target.Info.StrTargetProcessorId); 
									}
									adrsRegion.Status = EnumMemoryRegionStatus.AbortPending;   //if we collide with another request go ahead and abort the other - writes are more important. Overrule status setting attempt(we are in a different thread)
									cache.RemoveRegion(adrsRegion);
								}
								else
								{
									cache.RemoveRegion(adrsRegion);
									adrsRegion.Release();
								}
							}
						}
					}
					if (clientRequest.MemoryView == EnumMemoryViews.SDKL2)
					{
						owner.MmuHandler.DisableMmu(false);
					}
					try
					{
						MemoryRWHandler.Config(clientRequest);
						success = this.MemoryRWHandler.SetString(adrs, clientRequest, out nextAdrs, strData, out strErrorInfo);
						if (!success)
						{
							LastError = strErrorInfo;
							Target.LogEvent(EventLogEntryType.Error, strErrorInfo);
						}
					}
					finally
					{
						if (clientRequest.MemoryView == EnumMemoryViews.SDKL2)
						{
							owner.MmuHandler.RestoreMmuEnableContext();
						}
					}
				}
				catch (Exception ex)
				{
					LastError = Target.GetExceptionInfo(ex);
					Target.LogException(ex);
				}
			}
			return success;
		}

		public bool WriteMemory_Data(Int64 adrs, CcsMemoryRequestDescriptor clientRequest, out Int64 nextAdrs, Int64 writeData, out string strErrorInfo)
		{
			bool success = false;
			EnumGtiMemResult memAccessErrorCode = EnumGtiMemResult.MemAccessOK;
			nextAdrs = (long)this.target.Info.GetNextAdrs((ulong)adrs, GetNumMAUsPerMemoryItem(clientRequest), memoryPageNumber);
			strErrorInfo = "";
			if (this.Target.Disconnected == false)
			{
				try
				{
					UInt16 viewIndex = MemoryHierarchy.GetMemoryViewIndex(clientRequest.TargetMemoryLevelEnableFlags);
                    string requestInfoString;
					if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
					{
						requestInfoString = "CcsMemoryPageHandler.WriteMemory_Data: adrs 0x" + adrs.ToString("X") + " [0x" + writeData.ToString("X") + "]: " + "ViewIndex = " + viewIndex.ToString() + " = " + (MemoryHierarchy.ListOfMemoryViews[viewIndex] as CcsMemoryTypeDescriptor).Name;
						CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, requestInfoString, "CcsMemoryPageHandler.WriteMemory_Data", null, this.Target.Info.StrTargetProcessorId);
					}

					foreach(CcsMapClass cache in MemoryViewList)
					{
						if(cache != null)
						{
							CcsAdrsRegion adrsRegion = (CcsAdrsRegion)cache.FindAdrsRegionContainingAdrs((ulong)adrs);
							if(adrsRegion != null)
							{
								cache.RemoveRegion(adrsRegion);
							}
						}
					}

					{
						if (clientRequest.MemoryView == EnumMemoryViews.SDKL2)
						{
							owner.MmuHandler.DisableMmu(false);
						}
						try
						{
							CcsMemoryRequestDescriptor targetWriteRequest = CreateTargetWriteRequest(clientRequest);
							MemoryRWHandler.Config(targetWriteRequest);
							success = this.MemoryRWHandler.SetData(adrs, targetWriteRequest, out nextAdrs, writeData, out strErrorInfo, out memAccessErrorCode);
							if(!success)
							{
								LastError = strErrorInfo;
								Target.LogEvent(EventLogEntryType.Error, strErrorInfo);
							}
						}
						finally
						{
							if (clientRequest.MemoryView == EnumMemoryViews.SDKL2)
							{
								owner.MmuHandler.RestoreMmuEnableContext();
							}
						}
					}
				}
				catch(Exception ex)
				{
					LastError = Target.GetExceptionInfo(ex);
					Target.LogException(ex);
				}
			}
			return success;
		}


		public bool WriteMemory_Float(Int64 adrs, CcsMemoryRequestDescriptor clientRequest, out Int64 nextAdrs, double writeData, out string strErrorInfo)
		{
			bool success = false;
			EnumGtiMemResult memAccessErrorCode = EnumGtiMemResult.MemAccessOK;
			nextAdrs = (long)this.target.Info.GetNextAdrs((ulong)adrs, GetNumMAUsPerMemoryItem(clientRequest), memoryPageNumber);
			strErrorInfo = "";
			if (this.Target.Disconnected == false)
			{
				try
				{
					UInt16 viewIndex = MemoryHierarchy.GetMemoryViewIndex(clientRequest.TargetMemoryLevelEnableFlags);
                    string requestInfoString;
					if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
					{
						requestInfoString = "CcsMemoryPageHandler.WriteMemory_Float: adrs 0x" + adrs.ToString("X") + " [" + writeData + "]: " + "ViewIndex = " + viewIndex.ToString() + " = " + (MemoryHierarchy.ListOfMemoryViews[viewIndex] as CcsMemoryTypeDescriptor).Name;
						CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, requestInfoString, "CcsMemoryPageHandler.WriteMemory_Float", null, this.Target.Info.StrTargetProcessorId); 
					}
					foreach(CcsMapClass cache in MemoryViewList)
					{
						if(cache != null)
						{
							CcsAdrsRegion adrsRegion = (CcsAdrsRegion)cache.FindAdrsRegionContainingAdrs((ulong)adrs);
							if(adrsRegion != null)
							{
								cache.RemoveRegion(adrsRegion);
							}
						}
					}

					{
						if (clientRequest.MemoryView == EnumMemoryViews.SDKL2)
						{
							owner.MmuHandler.DisableMmu(false);
						}
						try
						{
							CcsMemoryRequestDescriptor targetWriteRequest = CreateTargetWriteRequest(clientRequest);
							MemoryRWHandler.Config(targetWriteRequest);
							success = this.MemoryRWHandler.SetFloat(adrs, targetWriteRequest, out nextAdrs, writeData, out strErrorInfo, out memAccessErrorCode);
							if(!success)
							{
								LastError = strErrorInfo;
								Target.LogEvent(EventLogEntryType.Error, strErrorInfo);
							}
						}
						finally
						{
							if (clientRequest.MemoryView == EnumMemoryViews.SDKL2)
							{
								owner.MmuHandler.RestoreMmuEnableContext();
							}
						}
					}
				}
				catch(Exception ex)
				{
					LastError = Target.GetExceptionInfo(ex);
					Target.LogException(ex);
				}
			}
			return success;
		}

		public bool RequestMemoryRead(CcsMemoryRequestDescriptor clientRequest)
		{
			bool success = false;
			ushort viewIndex = 0;

			CcsMapClass cache = MemoryViewList.GetCcsCache(viewIndex);
			CcsMemoryServer.MemoryRegionClassesAndInterfaces.CcsMemoryMapRegion requestedAdrsRegion = null;
			ArrayList arrayOfReadableRegions = new ArrayList();
			ulong maxMemoryAdrs = target.Info.GetEndAdrsInRange((ulong)clientRequest.StartAdrs, clientRequest.LengthInMAUs, this.MemoryPageNumber);
			if (clientRequest.MemoryView == EnumMemoryViews.PhysicalMemory)
			{	//physical MemoryMapRegionList cache has not been configured - probably nothing there for this session
				//assume the request is readable - break requested memory into blocks and read it anyway - it might exist and might not, so look and see if anything is there
				requestedAdrsRegion = this.memoryMapRegionClassFactoryObj.CreateInstance() as CcsMemoryServer.MemoryRegionClassesAndInterfaces.CcsMemoryMapRegion;
				requestedAdrsRegion.Config(target.Info.GetMinAdrsInMemoryPage(0), target.Info.GetMaxAdrsInMemoryPage(0), this.MemoryPageNumber, EnumMemoryViews.PhysicalMemory);
				arrayOfReadableRegions.Add(requestedAdrsRegion);
			}
			else
			{	//get all the regions in the MemoryMapRegionList cache that overlaps our request
				MemoryMapRegionList.GetListOfReadableRegions((ulong)clientRequest.StartAdrs, maxMemoryAdrs, arrayOfReadableRegions);
			}
			if(arrayOfReadableRegions.Count > 0)
			{
				if(cache != null)
				{
					try
					{
						ArrayList targetMemoryAccessList = new ArrayList();

						//Refresh CCS renderer memory if required
						if (this.target.ContinuousRefreshEnabled == true || (clientRequest.MemoryView != EnumMemoryViews.Default && clientRequest.MemoryView != EnumMemoryViews.VirtualMemory))
						{
							this.FlushCache();
						}
						//Update the memory server views		
						if (clientRequest.TargetMemoryLevelEnableFlags != cache.MemoryTypeDescriptor.MemoryLevelEnableFlags || 
                            (clientRequest.ClientOwnedGuiProperties != null && clientRequest.ClientOwnedGuiProperties.IsMemoryAnalysisEnabled))
						{
							foreach(CcsMapClass viewCache in MemoryViewList)
							{
								viewIndex = MemoryHierarchy.GetMemoryViewIndex(viewCache.MemoryTypeDescriptor.MemoryLevelEnableFlags);
								UpdateView(viewIndex, clientRequest, targetMemoryAccessList, arrayOfReadableRegions);
							}
						}
						else
						{
							UpdateView(0, clientRequest, targetMemoryAccessList, arrayOfReadableRegions);
						}


                        //Examine regions to determine which (if any) are already in cache.
                        //Memory access (or caching) is complete if all data is already in cache.
                        //If some, but not all of the requested data is in cache, CLIO will not
                        //be notified until the parts of the request that are not in cache have
                        //completed.

                        if (targetMemoryAccessList.Count == 0)
                        {
                            //All data was already in the memory server cache - break from all loops and call NotifyClient
                            clientRequest.RequestStatus = EnumCcsMemoryRequestStates.RequestAlreadyInCache;
                            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "All memory addresses for the request have already been read and are available in the CcsCache. About to call NotifyClient()", "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                            clientRequest.RequestQueue.DeleteRequest(clientRequest, false);
                            clientRequest.NotifyClient();
                            clientRequest.Release();
                        }
                        else if (this.Target.Disconnected)
                        {
                            clientRequest.RequestStatus = EnumCcsMemoryRequestStates.RequestAlreadyInCache;
                            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Target Disconnected.  Use data available in the CcsCache. About to call NotifyClient()", "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                            clientRequest.RequestQueue.DeleteRequest(clientRequest, false);
                            clientRequest.NotifyClient();
                            clientRequest.Release();
                        }
                        else
                        {
                            //Attach the clients request to the last region being read. When that completes, also notify this client
                            ICcsMemoryRegion regionBeingRead = (ICcsMemoryRegion)targetMemoryAccessList[targetMemoryAccessList.Count - 1];
                            regionBeingRead.OnMemoryReadComplete += new EventHandler(CcsMemoryPageHandler_OnMemoryReadComplete);
                            regionBeingRead.OriginalClientRequestList.Add(clientRequest);

                            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo == true)
                            {
                                if (clientRequest.LengthInMAUs > 1 || regionBeingRead.OriginalClientRequestList.Count == 1)
                                {
                                    foreach (CcsAdrsRegion memObj in targetMemoryAccessList)
                                    {
                                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "OriginalClientRequestList.Count = " + memObj.OriginalClientRequestList.Count.ToString() + " for AdrsRegion " + memObj.ToString(), "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                                        foreach (CcsMemoryRequestDescriptor memReq in memObj.OriginalClientRequestList)
                                        {
                                            if (memReq.ClientToNotifyOnRequestComplete != null)
                                            {
                                                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "NotifyClient calls " + memReq.ClientToNotifyOnRequestComplete.ToString(), "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                                                if ((clientRequest.ClientToNotifyOnRequestComplete is CcsAdrsRegion) == true)
                                                {
                                                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "ReqID: " + clientRequest.RequestIdStr + ": ClientToNotifyOnRequestComplete is CcsAdrsRegion object [" + clientRequest.ClientToNotifyOnRequestComplete.ToString(), "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "ReqID: " + clientRequest.RequestIdStr + ": " +
                                targetMemoryAccessList.Count.ToString() + " address regions will be read from target. " +
                                regionBeingRead.OriginalClientRequestList.Count.ToString() + " clients will be notified",
                                "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose)
                            {
                                int regionIndex = 0;
                                foreach (CcsAdrsRegion memObj in targetMemoryAccessList)
                                {
                                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Region " + regionIndex.ToString() + ": " + memObj.ToString(), "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                                    regionIndex++;
                                }
                            }
                            foreach (CcsAdrsRegion memObj in targetMemoryAccessList)
                            {
                                if (memObj.StartAdrs != memObj.GetStartAddressOfLineContainingAdrs(memObj.StartAdrs))
                                {
                                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Start of Address region not aligned with start of cache line(adrs = 0x" + memObj.StartAdrs.ToString("X") + ")", "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                                }
                                if (memObj.EndAdrs != memObj.GetEndAddressOfLineContainingAdrs(memObj.EndAdrs))
                                {
                                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "End of Address region not aligned with end of cache line (adrs = 0x" + memObj.EndAdrs.ToString("X") + ")", "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                                }
                                if (memObj.Status != EnumMemoryRegionStatus.MemoryRequestPending)
                                {
                                    viewIndex = MemoryHierarchy.GetMemoryViewIndex(memObj.MemoryLevelEnableFlags);
                                    cache = MemoryViewList.GetCcsCache(viewIndex);
                                    if (cache != null)
                                    {
                                        memObj.RequestInfoFromTarget(); //The request cannot complete before the client is notified - just be sure to call NotifyClient after this call
                                    }
                                    else
                                    {
                                        memObj.Release();
                                        CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "AdrsRegion does not belong to a valid memory view", "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                                    }
                                }
                                else
                                {
                                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "AdrsRegion.RequestInfoFromTarget not called - request already pending (" + memObj.ToString() + ")", "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
                                }
                            }
                        }
						success = true;
					}
					catch(Exception ex)
					{
						CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "CcsMemoryServer.CcsMemoryPageHander.RequestMemoryRead Exception while handling request: " + clientRequest.ToString(), "CcsMemoryPageHandler.RequestMemoryRead", ex, target.Info.StrTargetProcessorId);
					}
					if (requestedAdrsRegion != null)
					{
						requestedAdrsRegion.Release();
					}
				}
				else
				{
					success = false;
					CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Error: invalid viewIndex (" + viewIndex.ToString() + ")", "CcsMemoryPageHandler.RequestMemoryRead", null, target.Info.StrTargetProcessorId);
				}
			}
			else
			{	//requested range does not intersect with the memory map
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Id " + clientRequest.RequestIdStr + " XXXX About to call NotifyClient. No readable memory in requested memory range [0x" + clientRequest.StartAdrs.ToString("X").ToString() + "-0x" + clientRequest.EndAdrs.ToString("X") + "]", "CcsMemoryPageHandler.RequestMemoryRead", null, this.Target.Info.StrTargetProcessorId);
                clientRequest.RequestStatus = EnumCcsMemoryRequestStates.RequestAlreadyInCache;
				clientRequest.RequestQueue.DeleteRequest(clientRequest, false);
				clientRequest.NotifyClient();
				clientRequest.Release();
			}
			return success;
		}

		public bool RequestCExprEval(CcsCExprEvalRequestDescriptor clientRequest)
		{
			bool success = false;
			UInt16 viewIndex = MemoryHierarchy.GetMemoryViewIndex(clientRequest.TargetMemoryLevelEnableFlags);
			CcsMapClass cache = MemoryViewList.GetCcsCache(viewIndex);
			if(cache != null)
			{
				try
				{
					CcsCExprEvalRequestDescriptor exprEvalRequest;

					if (clientRequest.MemoryView == EnumMemoryViews.SDKL2)
					{
						owner.MmuHandler.DisableMmu(false);
					}
					try
					{
						//create an evaluation request for the server to use to communicate with the target interface (with server owning the allocated memory)
						exprEvalRequest = (CcsCExprEvalRequestDescriptor)cExprEvalRequestQueue.RequestDescriptorFactory.CreateInstance();
						this.cExprEvalRequestQueue.AddRequest(exprEvalRequest);
						exprEvalRequest.Config(this, this, clientRequest);
						exprEvalRequest.RequestInfoFromTarget();
					}
					finally
					{
						if (clientRequest.MemoryView == EnumMemoryViews.SDKL2)
						{
							owner.MmuHandler.RestoreMmuEnableContext();
						}
					}
					success = true;
				}
				catch(Exception ex)
				{
					LastError = "CcsMemoryServer.CcsMemoryPageHander.RequestCExprEval Exception while handling request: " + clientRequest.ToString() + "\n" + Target.GetExceptionInfo(ex);
					Target.LogException(ex);
				}
			}
			else
			{
				success = false;
				LastError = "CcsMemoryServer.CcsMemoryPageHander.DoRequest error: invalid viewIndex ("+viewIndex.ToString()+")";
				Target.LogEvent(EventLogEntryType.Error, LastError);
			}
			return success;
		}

		private bool UpdateView(UInt16 viewIndex, CcsMemoryRequestDescriptor memRdRequest, ArrayList targetMemoryAccessList, ArrayList arrayOfReadableRegions)
		{	//returns true if all requested memory is already in the cache
			CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "(viewIndex = " + viewIndex.ToString() + ", arrayOfReadableRegions.Count = " + arrayOfReadableRegions.Count.ToString() + ")", "CcsMemoryPageHandler.UpdateView", null, target.Info.StrTargetProcessorId);
			CcsMapClass ccsCache = MemoryViewList.GetCcsCache(viewIndex);
			return UpdateMemoryServerCache(ccsCache, memRdRequest, targetMemoryAccessList, arrayOfReadableRegions);
		}
		private bool UpdateMemoryServerCache(CcsMapClass ccsCache, CcsMemoryRequestDescriptor memRdRequest, ArrayList targetMemoryAccessList, ArrayList arrayOfReadableRegions)
		{   //targetMemoryAccessList contains a list of AdrsRegion objects that need to be read from the target.
			//   If targetMemoryAccessList.Count is 0 when this method returns, the request is complete - the memory
			//   requested is already valid in the Memory Server cache and calling routines may take action on this information.

			CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "(ccsCache = " + ccsCache.MemoryTypeDescriptor.Name + ", targetMemoryAccessList.Count = " + targetMemoryAccessList.Count.ToString() + ")", "CcsMemoryPageHandler.UpdateMemoryServerCache", null, target.Info.StrTargetProcessorId);
			//the CCS Renderer (client) can specify a memory address range that straddles or overlaps non-existent memory. For
			//   example: The memory page is 0x0000-0xFFFF. On a particular target, 0x0000-0x7000 is VALID memory. 0x7001- 
			//   0xFFFF is INVALID memory and CANNOT be read. The CCS Renderer can request a memory range from 0x6FFF - 0x7FFF
			//   and this class will request a read of 0x6FFF-0x7000.
			//We want to GET this memory from the target AND put the VALID portion of the request (0x6FF-0x7000) into the
			//   Memory Server Cache. 
			//DO NOT PUT INVALID MEMORY (0x7001-0xFFFF) in the cache.

			bool requestAlreadyInCache = false;
			try
			{
				ArrayList listOfRequestsInMemoryServerCache = new ArrayList();
				foreach (CcsMemoryServer.MemoryRegionClassesAndInterfaces.CcsMemoryMapRegion memoryMapRegion in arrayOfReadableRegions)
				{   //Clip the requested range to the readable range (this forces the callers requested range to the valid range - and keeps us from putting invalid memory in the cache
					//if it straddles valid and invalid memory)
					ulong minReadAdrs;
					ulong maxReadAdrs;
					if (memoryMapRegion.StartAdrs < (ulong)memRdRequest.StartAdrs)
					{
						minReadAdrs = (ulong)memRdRequest.StartAdrs;
					}
					else
					{
						minReadAdrs = memoryMapRegion.StartAdrs;
					}
					if (memoryMapRegion.EndAdrs > (ulong)memRdRequest.EndAdrs)
					{
						maxReadAdrs = (ulong)memRdRequest.EndAdrs;
					}
					else
					{
						maxReadAdrs = memoryMapRegion.EndAdrs;
					}

					ulong lengthInMAUs = target.Info.GetNumMausInAddressRange(minReadAdrs, maxReadAdrs, MemoryPageNumber);
					ccsCache.GetListOfRegionsInAddressRange(minReadAdrs, lengthInMAUs, listOfRequestsInMemoryServerCache, EnumMemoryRegionStatus.Configured | EnumMemoryRegionStatus.MemoryRequestPending | EnumMemoryRegionStatus.MemoryRequestFailed);
					foreach (ICcsMemoryRegion memAdrsRegion in listOfRequestsInMemoryServerCache)
					{   //If the CCSDocView is requesting a read of a memory range that has already been read AND has already been refreshed, and if the Memory Server has not been asked
						//to update the memory , we don't want to send the read request again - we will notify the CCSDocView that its request has completed and the data is available.

						EnumMemoryRegionStatus objSt = memAdrsRegion.Status;
						switch (objSt)
						{
							case EnumMemoryRegionStatus.Configured:
							case EnumMemoryRegionStatus.ReadyForUse:
							case EnumMemoryRegionStatus.ReadyForUseOld:
							default:
								break;
							case EnumMemoryRegionStatus.MemoryRequestPending:
								if (targetMemoryAccessList.Contains(memAdrsRegion) == false)
								{
									targetMemoryAccessList.Add(memAdrsRegion);      //this region has been requested, but not yet updated.  We still need to be notified of its completion.
								}
								break;
							case EnumMemoryRegionStatus.AbortPending:
							case EnumMemoryRegionStatus.MemoryRequestFailed:
								ccsCache.RemoveRegion(memAdrsRegion);
								memAdrsRegion.Release();
								break;
						}
					}
					listOfRequestsInMemoryServerCache.Clear();
				}
				foreach (CcsMemoryServer.MemoryRegionClassesAndInterfaces.CcsMemoryMapRegion memoryMapRegion in arrayOfReadableRegions)
				{   //Clip the requested range to the readable range (this forces the callers requested range to the valid range - and keeps us from putting invalid memory in the cache
					//if it straddles valid and invalid memory
					ulong minReadAdrs;
					ulong maxReadAdrs;
					if (memoryMapRegion.StartAdrs < (ulong)memRdRequest.StartAdrs)
					{
						minReadAdrs = (ulong)memRdRequest.StartAdrs;
					}
					else
					{
						minReadAdrs = memoryMapRegion.StartAdrs;
					}
					if (memoryMapRegion.EndAdrs > (ulong)memRdRequest.EndAdrs)
					{
						maxReadAdrs = (ulong)memRdRequest.EndAdrs;
					}
					else
					{
						maxReadAdrs = memoryMapRegion.EndAdrs;
					}
					ccsCache.GetListOfHolesInMap(minReadAdrs, maxReadAdrs, memRdRequest.MemoryView, listOfRequestsInMemoryServerCache);   //get a list of list of holes in the requested range
					if (listOfRequestsInMemoryServerCache.Count != 0)
					{
						foreach (ICcsMemoryRegion memAdrsRegion in listOfRequestsInMemoryServerCache)
						{   //creae a CCSMemory region object for each hole (the client only wants to read READABLE memory)
							if (targetMemoryAccessList.Contains(memAdrsRegion) == false)
							{
								targetMemoryAccessList.Add(memAdrsRegion);
								ccsCache.AddRegion(memAdrsRegion);
							}
						}
						listOfRequestsInMemoryServerCache.Clear();
					}
				}
				if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose == true) && (memRdRequest.StartAdrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs) &&  (memRdRequest.EndAdrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs))
				{
					CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "Adrs 0x" + memRdRequest.StartAdrs.ToString("X") + 
						" - 0x" + memRdRequest.EndAdrs.ToString("X") + 
						" already in cache, TargetMemoryAccessList.Count = " + targetMemoryAccessList.Count.ToString(),
						"CcsMemoryPageHandler.UpdateMemoryServerCache", null, this.Target.Info.StrTargetProcessorId);
				}
			
				requestAlreadyInCache = true;
			}
			catch(Exception ex)
			{
				requestAlreadyInCache = false;
				LastError = "CcsMemoryServer.CcsMemoryPageHander.UpdateView Exception while handling request: " + memRdRequest.ToString() + "\n" + Target.GetExceptionInfo(ex);
				Target.LogException(ex);
			}
			return requestAlreadyInCache;
		}
		public void DiscardMemoryRequest(CcsMemoryRequestDescriptor request)
		{
			UInt16 viewIndex = MemoryHierarchy.GetMemoryViewIndex(request.TargetMemoryLevelEnableFlags);
			CcsMapClass cache = MemoryViewList.GetCcsCache(viewIndex);
			if(cache != null)
			{
				cache.DiscardRequest(request);
			}
		}
		//event subscriber
		public void CcsMemoryPageHandler_OnMemoryReadComplete(Object sender, EventArgs e)
		{
            CcsAdrsRegion targetMemoryAdrsRegionObj = (CcsAdrsRegion)sender;
            CcsMemoryRequestDescriptor memRdComplete = targetMemoryAdrsRegionObj.TargetAccessRequestDescriptor;
			ArrayList clientRequestList = new ArrayList();
			EnumMemoryRegionStatus targetMemoryAdrsRegionSt = targetMemoryAdrsRegionObj.Status;
			UInt64 startAdrs = targetMemoryAdrsRegionObj.StartAdrs;
            bool MemoryViewFlushRequired = true;
			bool MemoryRefreshRequired = false;
			try
			{
				if(targetMemoryAdrsRegionObj != null)
				{
					if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
					{
                        string reportMsg = "memObj.StartAdrs = 0x" + targetMemoryAdrsRegionObj.StartAdrs.ToString("X") + ", OriginalClientRequestList.Count = " + targetMemoryAdrsRegionObj.OriginalClientRequestList.Count.ToString();
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, reportMsg, "CcsMemoryPageHandler_OnMemoryReadComplete", null, this.Target.Info.StrTargetProcessorId);
					}
					if(targetMemoryAdrsRegionObj.OriginalClientRequestList.Count > 0)
					{
						//move targetMemoryAdrsRegionObj.OriginalClientRequestList into a local array to avoid collection was modified exceptions in the iterator below
						foreach(CcsRequestDescriptorBaseClass req in targetMemoryAdrsRegionObj.OriginalClientRequestList)
						{
							clientRequestList.Add(req);
						}
						//targetMemoryAdrsRegionObj.OriginalClientRequestList will be empty after this loop
						targetMemoryAdrsRegionObj.OriginalClientRequestList.Clear();

						for(short i = 0; i < this.MemoryViewList.Count; i++)
						{
							CcsMapClass cache = MemoryViewList[(ushort)i];
							MemoryViewFlushRequired = cache.Contains(targetMemoryAdrsRegionObj);
							//Treat each memory view independently, but don't release and change "targetMemoryAdrsRegionObj" until they are all done.
							cache.DefragmentMap();
							if(MemoryViewFlushRequired)
							{
								targetMemoryAdrsRegionObj = cache.FindAdrsRegionContainingAdrs(startAdrs) as CcsAdrsRegion;
							}
						}
						//now all memory views are done with targetMemoryAdrsRegionObj - flush it
						foreach(CcsRequestDescriptorBaseClass req in clientRequestList)
						{
							if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
							{
								CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "memObj.Status = " + targetMemoryAdrsRegionObj.Status.ToString() + ",OriginalClientRequestList req : " + req.ToString(), "CcsMemoryPageHandler_OnMemoryReadComplete", null, this.Target.Info.StrTargetProcessorId);
							}
							switch(targetMemoryAdrsRegionSt)
							{
								case EnumMemoryRegionStatus.AbortPending:
									req.RequestStatus = EnumCcsMemoryRequestStates.RequestAborted;
									req.ErrorCode = (short)EnumCcsMemoryRequestErrorCodes.MemRequestAborted2;
									req.ErrorInfoString = req.ErrorCode + ": " +  req.ToString();
									CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, req.ErrorInfoString, "CcsMemoryPageHandler_OnMemoryReadComplete", null, this.Target.Info.StrTargetProcessorId);
									break;
								case EnumMemoryRegionStatus.MemoryRequestFailed:
									req.ErrorCode = (short)EnumCcsMemoryRequestErrorCodes.TargetReportedRequestIncompleteOrFailure4;
									req.RequestStatus = EnumCcsMemoryRequestStates.RequestFailed;
									CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, req.ErrorInfoString, "CcsMemoryPageHandler_OnMemoryReadComplete", null, this.Target.Info.StrTargetProcessorId);
									break;
								case EnumMemoryRegionStatus.ReadyForUse:
									req.ErrorCode = (short)EnumCcsMemoryRequestErrorCodes.NoError;
									req.RequestStatus = EnumCcsMemoryRequestStates.RequestComplete;
									break;
								default:
									req.RequestStatus = EnumCcsMemoryRequestStates.RequestFailed;
									req.ErrorCode = (short)EnumCcsMemoryRequestErrorCodes.UnexpectedFormat;
									req.ErrorInfoString = "CcsMemoryPageHandler_OnMemoryReadComplete: Error code = " + req.ErrorCode + 
										":TargetMemoryRegionObjectInUnexpectedState (" +
										targetMemoryAdrsRegionObj.Status.ToString() + ")\n " + req.ToString();
									LastError = req.ErrorInfoString;
									break;
							}
							(req as CcsMemoryRequestDescriptor).MemoryUpdateInfo = memRdComplete.MemoryUpdateInfo;
							CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Memory Read Complete. About to call NotifyClient()", "CcsMemoryPageHandler_OnMemoryReadComplete", null, this.Target.Info.StrTargetProcessorId);
							req.RequestQueue.DeleteRequest(req, false);
							req.NotifyClient();
							if ((req is CcsMemoryRequestDescriptor) == true)
							{
								if (this.Target.Running == true)
								{
									MemoryRefreshRequired = true;
								}
								else
								{
                                    EnumMemoryViews refreshMemoryView = (req as CcsMemoryRequestDescriptor).MemoryView;
									if (refreshMemoryView == EnumMemoryViews.SDKL2)
									{
										MemoryRefreshRequired = true;
									}
								}
							}
							req.Release();
						}
						clientRequestList.Clear();

						if ((MemoryRefreshRequired == true) && (this.TargetAccessRequestQueue.Count == 0))
						{
							FlushCache();
						}
					}
				}
			}
			catch(Exception ex)
			{
				string errMsg = "Error handling OnMemoryReadComplete event ";
                if (targetMemoryAdrsRegionObj != null)
				{
					errMsg += "(AddressRegion.StartAdrs = 0x" + targetMemoryAdrsRegionObj.StartAdrs.ToString("X") + ", EndAdrs = 0x" + targetMemoryAdrsRegionObj.EndAdrs.ToString("X") + ")";
                }
				CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true, errMsg, "CcsMemoryPageHandler_OnMemoryReadComplete", ex, this.Target.Info.StrTargetProcessorId); 
			}
		}

		public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
		{
            short memoryPageNumberToRefresh = 0;
            ulong startAdrs = 0;
            ulong lengthInMAUs = 0;

			CcsMemoryRequestDescriptor writeRequestInProgress = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
			if(writeRequestInProgress.RequestType == EnumCcsMemoryRequestTypes.Write)
			{
				if (writeRequestInProgress.ClientTagObject is CcsMemoryRequestDescriptor)
				{
					CcsMemoryRequestDescriptor clientRequest = (CcsMemoryRequestDescriptor)writeRequestInProgress.ClientTagObject;
					writeRequestInProgress.MoveEvaluationResult(clientRequest);
					memoryPageNumberToRefresh = clientRequest.TargetMemoryPageNumber;
					startAdrs = (ulong)clientRequest.StartAdrs;
					lengthInMAUs = clientRequest.LengthInMAUs;
					CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Memory Write Request " + 
						writeRequestInProgress.RequestIdStr + " Complete. About to call " + 
						clientRequest.RequestIdStr + " NotifyClient()", "CcsMemoryPageHandler.OnCcsMemoryRequestCompleteHandler", null, this.Target.Info.StrTargetProcessorId);
					clientRequest.RequestQueue.DeleteRequest(clientRequest, false);
					clientRequest.NotifyClient();
					clientRequest.Release();
				}
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "startAdrs=" + startAdrs.ToString("X"), "CcsMemoryPageHandler.OnCcsMemoryRequestCompleteHandler", null, this.Target.Info.StrTargetProcessorId);
				owner.RaiseOnMemoryRefreshRequiredEvent(true, memoryPageNumberToRefresh, (Int64)startAdrs,
					(Int64)lengthInMAUs, EnumReasonForRefresh.CcsServerClient, "A Client memory write request has completed successfully");
			}
		}

		public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
		{   //The memory server receives this event when the target interface notifies it that the CExpressionEvalRequest has completed
			bool success = false;
			CcsCExprEvalRequestDescriptor cExprEvalRequest = ccsCExprEvalRequestDescriptor as CcsCExprEvalRequestDescriptor;			//the request that was sent to the SDK
			if(ccsCExprEvalRequestDescriptor is CcsCExprEvalRequestDescriptor)
			{
				if(cExprEvalRequest.ClientTagObject != null)
				{
					if(cExprEvalRequest.ClientTagObject is CcsCExprEvalRequestDescriptor)
					{   //Move the state, errorCode, error info, the result code, and the data from the exprEvalRequest to 
						//the previous request (the one that asked for the evaluation).
						CcsCExprEvalRequestDescriptor memServerRequest = (CcsCExprEvalRequestDescriptor)cExprEvalRequest.ClientTagObject;	//the request that came from the client
						cExprEvalRequest.MoveEvaluationResult(memServerRequest);
						//Disconnect the client request from the target request that was sent to the SDK.
						CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "CExprEval Request " +
							cExprEvalRequest.RequestIdStr + "  Complete. About to call " + 
							memServerRequest.RequestIdStr + " NotifyClient()", "CcsMemoryPageHandler.OnCcsCExpressionEvaluationCompleteHandler", null, this.Target.Info.StrTargetProcessorId);
						memServerRequest.RequestQueue.DeleteRequest(memServerRequest, false);
						memServerRequest.NotifyClient();
						memServerRequest.Release();
						success = true;
					}
				}
			}
			if(success == false)
			{
				LastError = "CcsMemoryPageHandler.OnCcsCExpressionEvaluationCompleteHandler - invalid request parameter";
				Target.LogEvent(EventLogEntryType.Error, LastError);
			}
		}
	}
}
