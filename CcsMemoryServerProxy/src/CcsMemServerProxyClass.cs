using System;
using System.Diagnostics;
using System.Drawing;

using CcsMemoryServerCOMInterface;
using CcsMemoryServer;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;

namespace CcsMemoryServerProxy
{
  /// <summary>
  /// Interface implementation
  /// </summary>
  public class CcsMemServerProxyClass : ICcsMemoryServerMgrProxy, IMFeelingLucky
  {
    private CcsMemoryServerMgr memoryServerMgr = null;

    public CcsMemServerProxyClass()
    {
      memoryServerMgr = CcsMemoryServerMgr.GetInstance();

      CcsMemoryServerMgr.TraceLog(false,
                                  TraceLevel.Info,
                                  true,
                                  "Disasm window called CcsMemServerProxyClass constructor",
                                  "CcsMemServerProxyClass constructor",
                                  null,
                                  "");
    }

    #region IMFeelingLucky Members

    public void Init()
    {
      try
      {
        ICcsMemoryServerClass svr = GetMemoryServer(null);
        ReleaseMemoryServer(svr);
        System.Windows.Forms.MessageBox.Show("COOL! IT WORKS!");
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(ex.Message);
      }
    }

    #endregion

    #region ICcsMemoryServerMgrProxy Members

    public virtual ICcsMemoryServerClass GetMemoryServer(object dspTask)
    {
      ICcsMemoryServerClass memoryServerInstance = null;

      memoryServerInstance = CcsMemoryServerMgr.GetMemoryServer(dspTask as CodeComposer.DspTask);

      CcsMemoryServerMgr.TraceLog(false,
                                  TraceLevel.Info,
                                  true,
                                  "Proxy",
                                  "CcsMemServerProxyClass.GetMemoryServer",
                                  null,
                                  (memoryServerInstance as CcsMemoryServerClass).Target.Info.StrTargetProcessorId);

      return memoryServerInstance;
    }

    public virtual void ReleaseMemoryServer(ICcsMemoryServerClass memoryServerInstance)
    {
      CcsMemoryServerMgr.ReleaseMemoryServer(memoryServerInstance as CcsMemoryServerClass);

      CcsMemoryServerMgr.TraceLog(false,
                                  TraceLevel.Info,
                                  true,
                                  "Proxy",
                                  "CcsMemServerProxyClass.ReleaseMemoryServer",
                                  null,
                                  (memoryServerInstance as CcsMemoryServerClass).Target.Info.StrTargetProcessorId);
    }

    public virtual bool RequestMemoryRead(ICcsMemoryServerClass memoryServerInstance,
                                          short memoryPageNumber,
                                          long startAdrs,
                                          int numMAUsToRead,
                                          EnumMemoryViews memoryView,
                                          int ccsStringFormatStyle,
                                          int ccsDataType,
                                          ICcsMemoryRequestClient clientToNotifyWhenRequestComplete)
    {
      bool retBool = false;
      EnumMemoryRequestErrorCodes retCode;
      CcsMemoryServerClass svr = memoryServerInstance as CcsMemoryServerClass;

      CcsMemoryRequestParameters CcsrequestParams = new CcsMemoryRequestParameters(memoryPageNumber,
                                                                                   (CodeComposer.enumDspValueType)ccsDataType,
                                                                                   memoryView,
                                                                                   0,
                                                                                   (CodeComposer.DSP_VALUE_FMT)ccsStringFormatStyle,
                                                                                   0);

      // make call to memory server to read memory
      // start a memory request...
      retCode = svr.RequestTargetMemoryRead(null,       // postExecutionData is for callback to server
                                                        // momory-doesn't have it
                                            startAdrs,  // startAdrs
                                            numMAUsToRead,  // numMAusToRead
                                            CcsrequestParams,   // requestParams
                                            clientToNotifyWhenRequestComplete,  // clientToNotify
                                            null,       // asyncCallback
                                            out long bytesRead,  // numBytesRead
                                           out string errMsg);   // errMsg

      // make sure we're doing well
      if (retCode == EnumMemoryRequestErrorCodes.SUCCESS)
      {
        retBool = true;
      }

      CcsMemoryServerMgr.TraceLog(false,
                                  TraceLevel.Info,
                                  true,
                                  "Proxy: startAdrs = 0x" + startAdrs.ToString("X")
                                  + ", numMAUsToRead=0x" + numMAUsToRead.ToString("X")
                                  + ", retCode = " + retCode.ToString(),
                                  "CcsMemServerProxyClass.RequestMemoryRead",
                                  null,
                                  (memoryServerInstance as CcsMemoryServerClass).Target.Info.StrTargetProcessorId);

      return retBool;
    }

    public long GetBackColorForAdrs(ICcsMemoryServerClass memoryServerInstance, Object requestDescriptor, long adrs)
    {
      long retColor;
      CcsMemoryServerClass svr = memoryServerInstance as CcsMemoryServerClass;
      CcsMemoryRequestDescriptor reqDes = requestDescriptor as CcsMemoryRequestDescriptor;

      // make call to memory server to read memory
      Color color = svr.ReadMemoryBackgroundColor(adrs,
                                                  reqDes,
                                                  false,
                                                  out EnumMemoryServerErrorCodes retCode);

      retColor = color.ToArgb();
      // ToArgb() returns in ARGB form -> R << 16 + G << 8 + B
      // but C# drawing routines use BGR form
      // so format it for C#
      long r = (retColor & 0xFF0000) >> 16;
      long g = (retColor & 0xFF00);
      long b = (retColor & 0xFF) << 16;

      retColor = r + g + b;

#if DEBUG
      if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose
          && adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs
          && adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)
      {
        CcsMemoryServerMgr.TraceLog(false,
                                    TraceLevel.Verbose,
                                    true,
                                    "Proxy: adrs = 0x" + adrs.ToString("X") + ", returned " + color.ToString(),
                                    "CcsMemServerProxyClass.GetBackColorForAdrs",
                                    null,
                                    (memoryServerInstance as CcsMemoryServerClass).Target.Info.StrTargetProcessorId);
      }
#endif

      return retColor;
    }

    public bool IsAdrsSpecificErrorInfoSupported(ICcsMemoryServerClass memoryServerInstance)
    {
      CcsMemoryServerClass svr = memoryServerInstance as CcsMemoryServerClass;

      bool retBool = svr.Target.Info.IsAdrsSpecificErrorInfoSupported;

      CcsMemoryServerMgr.TraceLog(false,
                                  TraceLevel.Info,
                                  true,
                                  "Proxy: returned " + retBool.ToString(),
                                  "CcsMemServerProxyClass.IsAdrsSpecificErrorInfoSupported",
                                  null,
                                  (memoryServerInstance as CcsMemoryServerClass).Target.Info.StrTargetProcessorId);
      return retBool;
    }

    public bool IsMemoryColoringSupported(ICcsMemoryServerClass memoryServerInstance)
    {
      CcsMemoryServerClass svr = memoryServerInstance as CcsMemoryServerClass;

      bool retBool = svr.Target.Info.IsMemoryColoringSupported;

      CcsMemoryServerMgr.TraceLog(false,
                                  TraceLevel.Info,
                                  true,
                                  "Proxy: returned " + retBool.ToString(),
                                  "CcsMemServerProxyClass.IsMemoryColoringSupported",
                                  null,
                                  (memoryServerInstance as CcsMemoryServerClass).Target.Info.StrTargetProcessorId);

      return retBool;
    }

    public bool IsCacheColoringSupported(ICcsMemoryServerClass memoryServerInstance)
    {
      CcsMemoryServerClass svr = memoryServerInstance as CcsMemoryServerClass;

      bool retBool = false;

      CcsMemoryPageHandler pageHandler = svr.GetMemoryPageHandlerForPage(0);
      if (pageHandler != null)
      {
        CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryHierarchyHandler hierarchyHandler = pageHandler.MemoryHierarchy;
        if (hierarchyHandler != null)
        {
          if (hierarchyHandler.ListOfTargetCaches.Count > 1)
          {
            retBool = true;
          }
        }
      }

      CcsMemoryServerMgr.TraceLog(false,
                                  TraceLevel.Info,
                                  true,
                                  "Proxy: returned " + retBool.ToString(),
                                  "CcsMemServerProxyClass.IsCacheColoringSupported",
                                  null,
                                  (memoryServerInstance as CcsMemoryServerClass).Target.Info.StrTargetProcessorId);
      return retBool;
    }

    public bool IsMemoryProtectionVisibilitySupported(ICcsMemoryServerClass memoryServerInstance)
    {
      CcsMemoryServerClass svr = memoryServerInstance as CcsMemoryServerClass;

      bool retBool = false;

      short numPages = svr.Target.Info.NumMemoryPages;
      short i = 0;
      while (i < numPages
             && !retBool)
      {
        CcsMemoryPageHandler pageHandler = svr.GetMemoryPageHandlerForPage(i++);
        if (pageHandler != null)
        {
          CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryHierarchyHandler hierarchyHandler = pageHandler.MemoryHierarchy;
          if (hierarchyHandler != null)
          {
            foreach (CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor memType in hierarchyHandler.ListOfMemoryTypes)
            {
              if (memType.CanBeProtected
                  || memType.CanBeProtected)
              {
                retBool = true;
                break;
              }
            }
          }
        }
      }

      CcsMemoryServerMgr.TraceLog(false,
                                  TraceLevel.Info,
                                  true,
                                  "Proxy: returned " + retBool.ToString(),
                                  "CcsMemServerProxyClass.IsMemoryProtectionVisibilitySupported",
                                  null,
                                  (memoryServerInstance as CcsMemoryServerClass).Target.Info.StrTargetProcessorId);
      return retBool;
    }

    public bool IsVirtualMemorySupported(ICcsMemoryServerClass memoryServerInstance)
    {
      return false;
    }

    public void RegisterForRefreshRequiredCallback(ICcsMemoryServerClass memoryServerInstance,
                                                   ICcsClientRefreshRequired clientInstance)
    {
      CcsMemoryServerClass svr = memoryServerInstance as CcsMemoryServerClass;

      svr.RegisterForRefreshRequiredCallback(clientInstance);

      CcsMemoryServerMgr.TraceLog(false,
                                  TraceLevel.Info,
                                  true,
                                  "Proxy: clientInstance = " + clientInstance.ToString(),
                                  "CcsMemServerProxyClass.RegisterForRefreshRequiredCallback",
                                  null,
                                  (memoryServerInstance as CcsMemoryServerClass).Target.Info.StrTargetProcessorId);

    }

    public void UnRegisterForRefreshRequiredCallback(ICcsMemoryServerClass memoryServerInstance,
                                                     ICcsClientRefreshRequired clientInstance)
    {
      CcsMemoryServerClass svr = memoryServerInstance as CcsMemoryServerClass;

      svr.UnRegisterForRefreshRequiredCallback(clientInstance, true);

      CcsMemoryServerMgr.TraceLog(false,
                                  TraceLevel.Info,
                                  true,
                                  "Proxy: clientInstance = " + clientInstance?.ToString(),
                                  "CcsMemServerProxyClass.UnRegisterForRefreshRequiredCallback",
                                  null,
                                  (memoryServerInstance as CcsMemoryServerClass).Target.Info.StrTargetProcessorId);

      if (clientInstance != null)
      {
        if (System.Runtime.InteropServices.Marshal.IsComObject(clientInstance))
        {
          System.Runtime.InteropServices.Marshal.ReleaseComObject(clientInstance);
          clientInstance = null;
          //this call is here to facilitate the scenario when "Dispose" is called right before the app exits,
          //in which case the clientInstance is still referenced in the CLR domain, so CLR is not able to release it.
          System.GC.Collect();
        }
      }
    }

    #endregion
  }

}
