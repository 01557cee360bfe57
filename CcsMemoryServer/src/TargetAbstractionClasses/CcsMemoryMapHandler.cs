/*
 * Builds the list of memory map regions for one memory page by querying a DspUser COM object. When
 * maps are off, the list gets a single unprotected region from the start address to the page
 * maximum. When maps are on, the code walks FindMemoryMapSection from the start address, clamps
 * each section to the page maximum and records its read/write protection. The constructor takes
 * the page number from its owner, gets the DspUser and creates a reusable cursor value. The
 * finalizer releases that cursor and dspLength. LastError logs each non-empty message as it is
 * set.
 */
using System;
using System.Diagnostics;

using CodeComposer  ;

using CcsMemoryServer.MemoryRegionClassesAndInterfaces  ;

namespace CcsMemoryServer.TargetAbstractionClasses
{
  public class CcsMemoryMapHandler
  {

    // Attributes
    protected CcsTargetDeviceInfo targetInfo ;

    private DspUser             dspUser     = null;
    /// <summary>
    /// Cursor passed to FindMemoryMapSection. It is moved past each found section to search for the
    /// next one.
    /// </summary>
    private DspValue            dspAdrs     = null;
    private DspValue            dspLength   = null;
    protected CcsMemoryPageHandler owner    = null;
    private String              lastError   = "";
    private short               memoryPageNumber = 0;

    // Construction << ctor >>
    public CcsMemoryMapHandler(CcsMemoryPageHandler owner, CcsTargetDeviceInfo deviceInfo)
    {
      this.owner = owner;
      // The page number is copied once here, so later changes on the owner do not affect this
      // handler.
      this.memoryPageNumber = owner.MemoryPageNumber;
      this.targetInfo = deviceInfo;
      InitDspUser();
    }

    // Construction << default ctor >>
    public CcsMemoryMapHandler()
    {
        // Nothing to do in this ctor.
    }

    // Destruction
    ~CcsMemoryMapHandler()
    {
        if (dspAdrs != null)
        {
            // Releases the COM wrappers created in InitDspUser, and only when they really are COM
            // objects.
            if (System.Runtime.InteropServices.Marshal.IsComObject(dspAdrs)) System.Runtime.InteropServices.Marshal.ReleaseComObject(dspAdrs);
        }
        if (dspLength != null)
        {
            if (System.Runtime.InteropServices.Marshal.IsComObject(dspLength)) System.Runtime.InteropServices.Marshal.ReleaseComObject(dspLength);
        }
    }

   // Properties
    public String LastError
    {
      get {

        // We are using this private variable to create an error check syntax shortcut.
        // It allows us to use this error parser in 'if' statements as follows
        //
        //   If (... != DSP_OK) { LastError = "...error message..."; return false;}
        //
        // To simplify the logging of errors, we log all errors here as we set them.
        // Callers do not need to test their 'if' everytime they read this value.
        // If we set an empty string, we can assume the error flag is cleared also.

        return lastError; 
      }
      set {
        lastError = value;
        // The first argument is false for an empty string, so clearing the error does not write a
        // log entry.
        CcsMemoryServerMgr.TraceLog((lastError.Length > 0), TraceLevel.Error, false, lastError, this.ToString(), null, targetInfo.StrTargetProcessorId);
      }
    }

    public short MemoryPageNumber
    {
      get { return memoryPageNumber; }
    }

    // Methods
    private void InitDspUser()
    {
        try
        {
            dspUser = targetInfo.GetDspUser();
            if (dspUser != null)
            {
                dspAdrs   = dspUser.CreateDspValue (enumDspValueType.DSP_VAL_UINT32, 0);
                // A zero SizeOf is taken to mean the 32-bit type is unavailable. The value is
                // released and created again as 16-bit, and the same fallback is used for the
                // per-call values in GetMemoryMaps.
                if (dspAdrs.SizeOf() == 0)
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(dspAdrs)) System.Runtime.InteropServices.Marshal.ReleaseComObject(dspAdrs);
                    dspAdrs = dspUser.CreateDspValue (enumDspValueType.DSP_VAL_UINT16, 0); 
                }
                dspLength = dspUser.CreateDspValue ((enumDspValueType)8, 0); 
            }
        }
        catch (Exception e)
        {
            // The exception is logged and not rethrown, so dspUser and the values may remain null
            // after a failure.
            CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Exception in InitDspUser (memory page = " + memoryPageNumber.ToString() + "): " + e.Message, "CcsMemoryMapHandler.InitDspUser", e, targetInfo.StrTargetProcessorId);
        }
    }

    public bool IsMemoryMapEnabled
    {
      // Requires InitDspUser to have obtained a dspUser.
      get { return dspUser.MapOn; }
    }

    public void EnableMemoryMap()
    {
      dspUser.EnableMemoryMap(true);
    }

    public void DisableMemoryMap()
    {
      dspUser.EnableMemoryMap(false);
    }

    public virtual bool GetMemoryMaps(ulong startAdrs, CcsMemoryMapRegionList regionList)
    {
        bool isRead = true;
        bool isWrite = true;
        bool isMapToBeRead = true;
        // Every region added below is capped at this page maximum.
        ulong pageMaxAdrs = targetInfo.GetMaxAdrsInMemoryPage(MemoryPageNumber);

        // Fails without touching the list when there is no DspUser or no list.
        if ((dspUser == null) || (regionList == null) || (startAdrs < 0))
        {
            return false;
        }

        // The list is cleared first, so after the call it holds only the regions found by this
        // call.
        regionList.ClearMap();

        if(!dspUser.MapOn)
        {
        	regionList.AddRegion(startAdrs, pageMaxAdrs, EnumMemoryProtectionFlags.None);
        	CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Memory Maps are disabled - treating memory page " + memoryPageNumber.ToString() + " as unprotected.", "CcsMemoryMapHandler.GetMemoryMaps", null, targetInfo.StrTargetProcessorId);
        }
        else
        {
            // The search cursor starts at the requested address.
            dspAdrs.AssignLong((int)startAdrs);
            // Output values are created per call and released in the finally block below, even
            // when the loop throws.
            DspValue inStartAdrs  = dspUser.CreateDspValue(enumDspValueType.DSP_VAL_UINT32, 0);
            if (inStartAdrs.SizeOf() == 0)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(inStartAdrs)) System.Runtime.InteropServices.Marshal.ReleaseComObject(inStartAdrs);
                inStartAdrs = dspUser.CreateDspValue(enumDspValueType.DSP_VAL_UINT16, 0); 
            }
            DspValue outEndAdrs = dspUser.CreateDspValue(enumDspValueType.DSP_VAL_UINT32, 0);
            if (outEndAdrs.SizeOf() == 0)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(outEndAdrs)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outEndAdrs);
                outEndAdrs = dspUser.CreateDspValue(enumDspValueType.DSP_VAL_UINT16, 0);
            }

                try
            { 
                    ulong ulStartAdrs = 0;
                    ulong ulEndAdrs   = 0;
                    while (isMapToBeRead)
                    {
                        try
            {
                        // Each call fills the section start and end and its read/write
                        // permissions. A false return means no section was found, and the loop
                        // ends.
                        isMapToBeRead = dspUser.FindMemoryMapSection(dspAdrs,(ushort)memoryPageNumber,inStartAdrs,outEndAdrs,out isRead,out isWrite);
                        if (isMapToBeRead)
                        {
                            EnumMemoryProtectionFlags protectionFlags = EnumMemoryProtectionFlags.None;

                            // Missing permissions become protection flags. For example, isRead
                            // false and isWrite false give ReadProtected | WriteProtected.
                            if (!isRead)
                            {
                                protectionFlags |= EnumMemoryProtectionFlags.ReadProtected;
                            }
                            if (!isWrite)
                            {
                                protectionFlags |= EnumMemoryProtectionFlags.WriteProtected;
                            }

                            int tempAdrs = inStartAdrs.ToLong();
                            // The uint cast treats the 32-bit result as unsigned, so -1 becomes
                            // 0xFFFFFFFF instead of a huge ulong. It is then clamped to the page
                            // maximum.
                            ulStartAdrs = (uint)tempAdrs;
                            if (ulStartAdrs > pageMaxAdrs)
                            {
                                ulStartAdrs = pageMaxAdrs;
                            }
                            int tempEndAdrs = outEndAdrs.ToLong();
                            ulEndAdrs = (uint)tempEndAdrs;
                            // An end at or past the page maximum is clamped, and this region is
                            // the last one. For example, with a page maximum of 0xFFFF and a
                            // section end of 0x1FFFF, the region ends at 0xFFFF and the loop stops
                            // after adding it.
                            if (ulEndAdrs >= pageMaxAdrs)
                            {
                                ulEndAdrs = pageMaxAdrs;
                                isMapToBeRead = false;
                            }
                            regionList.AddRegion(ulStartAdrs, ulEndAdrs, protectionFlags);

                            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Memory Map region created for memory page " + memoryPageNumber.ToString() + ": 0x" + ulStartAdrs.ToString("X") + " - 0x" + ulEndAdrs.ToString("X") + " [" + protectionFlags.ToString() + "]", "CcsMemoryMapHandler.GetMemoryMaps", null, targetInfo.StrTargetProcessorId);

                            // Prep for the next memory map region read.
                            dspAdrs.AssignLong((int)ulEndAdrs+1);

                            // Check for wrap-around or page rollover.
                            ulong tempAdrs2 = (ulong)dspAdrs.ToLong();
                            // A read-back below the end means the cursor did not move past it, so
                            // the loop stops instead of searching again from a lower address.
                            if ( tempAdrs2 < ulEndAdrs)
                            {
                                isMapToBeRead = false;                                                                  
                            }
                        }

                        // Reset the bool flags on each iteration as a sanity check.
                        isRead  = true;
                        isWrite = true;
                    }
                        catch(Exception e)
                        {
                            // Setting LastError logs the message. Regions already added stay in
                            // the list, and the method still returns true.
                            this.LastError = e.Message;
                            isMapToBeRead = false;
                        }
                    }
                }
                finally
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(inStartAdrs)) System.Runtime.InteropServices.Marshal.ReleaseComObject(inStartAdrs);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(outEndAdrs)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outEndAdrs);
                }
            }
            // Returns true for both the maps-off and maps-on paths. Failures during the walk are
            // reported only through LastError.
            return true;
        }
    }
}
