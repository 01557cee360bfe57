/*
 * Adapts COM connection-point events to .NET add/remove event accessors for two IDE event
 * interfaces. Each provider wraps the connection-point container passed to its constructor. On the
 * first subscription it looks up the single connection point for its event interface. Every added
 * handler gets its own sink helper, advised separately, and the cookie from that advise is stored
 * on the helper so removal can unadvise exactly that subscription. When the last helper is
 * removed, the connection point is released and set to null, so the next add looks it up again;
 * all accessors lock the provider instance.
 */
namespace CodeComposer {
using System;
using System.Runtime.InteropServices;

internal sealed partial class ISourceFileDocumentsEvents2_EventProvider: ISourceFileDocumentsEvents2_Event, IDisposable
{
  /// <summary>
  /// Supplied by the constructor; Init asks it for the connection point.
  /// </summary>
  private UCOMIConnectionPointContainer m_ConnectionPointContainer;

  /// <summary>
  /// Advised sink helpers, one per added handler; null before Init and again after the last helper
  /// is removed.
  /// </summary>
  private System.Collections.ArrayList m_aEventSinkHelpers;

  /// <summary>
  /// Null means not connected; the add accessors test this to decide whether Init must run first.
  /// </summary>
  private UCOMIConnectionPoint m_ConnectionPoint;

  private void Init()
  {
    // Fetches the connection point for the interface whose IID is built from the byte array, and
    // starts an empty helper list; only called under the lock.
    UCOMIConnectionPoint connectionPoint=null;
    Guid eventsIid=new Guid(new byte[]{74, 169, 217, 121, 245, 113, 212, 17, 142, 142, 0, 16, 90, 158, 26, 248});
    m_ConnectionPointContainer.FindConnectionPoint(ref eventsIid, out connectionPoint);
    m_ConnectionPoint = connectionPoint;
    m_aEventSinkHelpers = new System.Collections.ArrayList();
  }

  public void add_OnFileBeforeSave(ISourceFileDocumentsEvents2_OnFileBeforeSaveEventHandler handler)
  {
    lock(this){
      // Connects lazily on the first subscription, or again after the last removal released the
      // connection point.
      if(m_ConnectionPoint == null) Init();
      ISourceFileDocumentsEvents2_SinkHelper sinkHelper=new ISourceFileDocumentsEvents2_SinkHelper();
      int cookie=0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      // Remove passes this cookie to Unadvise to cancel only this helper's advise.
      sinkHelper.m_dwCookie = cookie;
      sinkHelper.m_OnFileBeforeSaveDelegate = handler;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  public void remove_OnFileBeforeSave(ISourceFileDocumentsEvents2_OnFileBeforeSaveEventHandler handler)
  {
    lock(this){
      int count=m_aEventSinkHelpers==null ? 0 : m_aEventSinkHelpers.Count;
      int index=0;
      if(0<count){
        while(true){
          ISourceFileDocumentsEvents2_SinkHelper sinkHelper=((ISourceFileDocumentsEvents2_SinkHelper)(m_aEventSinkHelpers[index]));
          // Only the first helper whose delegate equals the handler is removed, so a handler added
          // twice needs two removals.
          if((sinkHelper.m_OnFileBeforeSaveDelegate !=null)&&(sinkHelper.m_OnFileBeforeSaveDelegate.Equals(handler))){
            m_aEventSinkHelpers.RemoveAt(index);
            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
            // count is the size before removal: with 2 helpers, removing one leaves 1 and keeps
            // the connection point, while with 1 helper the list empties and the connection point
            // is released.
            if(count>1) break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
          index = (index+1);
          if(!(index<count)) break;
        }
      }
    }
  }

  public ISourceFileDocumentsEvents2_EventProvider(object container)
  {
    m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
  }

  public void Dispose()
  {
    // GC.SuppressFinalize only stops the garbage collector from finalizing this provider.
    GC.SuppressFinalize(this);
  }
}

internal sealed partial class IProfileSessionEvents_EventProvider: IProfileSessionEvents_Event, IDisposable
{
  private UCOMIConnectionPointContainer m_ConnectionPointContainer;

  private System.Collections.ArrayList m_aEventSinkHelpers;

  private UCOMIConnectionPoint m_ConnectionPoint;

  /// <summary>
  /// Same lazy connection as the source-file provider, but for the profile-session event interface.
  /// </summary>
  private void Init()
  {
    UCOMIConnectionPoint connectionPoint=null;
    Guid eventsIid=new Guid(new byte[]{39, 97, 165, 204, 202, 113, 211, 17, 190, 38, 0, 128, 173, 201, 192, 235});
    m_ConnectionPointContainer.FindConnectionPoint(ref eventsIid, out connectionPoint);
    m_ConnectionPoint = connectionPoint;
    m_aEventSinkHelpers = new System.Collections.ArrayList();
  }

  public void add_OnProfilePointError(IProfileSessionEvents_OnProfilePointErrorEventHandler handler)
  {
    lock(this){
      if(m_ConnectionPoint == null) Init();
      IProfileSessionEvents_SinkHelper sinkHelper=new IProfileSessionEvents_SinkHelper();
      int cookie=0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      sinkHelper.m_dwCookie = cookie;
      // Helpers for both profile events share one list; each helper only holds the delegate for
      // the event it was added for.
      sinkHelper.m_OnProfilePointErrorDelegate = handler;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  public void remove_OnProfilePointError(IProfileSessionEvents_OnProfilePointErrorEventHandler handler)
  {
    lock(this){
      int count=m_aEventSinkHelpers==null ? 0 : m_aEventSinkHelpers.Count;
      int index=0;
      if(0<count){
        while(true){
          IProfileSessionEvents_SinkHelper sinkHelper=((IProfileSessionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
          // The null check skips helpers that were added for the other profile event.
          if((sinkHelper.m_OnProfilePointErrorDelegate !=null)&&(sinkHelper.m_OnProfilePointErrorDelegate.Equals(handler))){
            m_aEventSinkHelpers.RemoveAt(index);
            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
            if(count>1) break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
          index = (index+1);
          if(!(index<count)) break;
        }
      }
    }
  }

  public void add_OnResultUpdated(IProfileSessionEvents_OnResultUpdatedEventHandler handler)
  {
    lock(this){
      if(m_ConnectionPoint == null) Init();
      IProfileSessionEvents_SinkHelper sinkHelper=new IProfileSessionEvents_SinkHelper();
      int cookie=0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      sinkHelper.m_dwCookie = cookie;
      // Advised separately from any OnProfilePointError helper, so each event keeps its own
      // cookie.
      sinkHelper.m_OnResultUpdatedDelegate = handler;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  public void remove_OnResultUpdated(IProfileSessionEvents_OnResultUpdatedEventHandler handler)
  {
    lock(this){
      int count=m_aEventSinkHelpers==null ? 0 : m_aEventSinkHelpers.Count;
      int index=0;
      if(0<count){
        while(true){
          IProfileSessionEvents_SinkHelper sinkHelper=((IProfileSessionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
          if((sinkHelper.m_OnResultUpdatedDelegate !=null)&&(sinkHelper.m_OnResultUpdatedDelegate.Equals(handler))){
            m_aEventSinkHelpers.RemoveAt(index);
            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
            // Same count rule: the connection point is kept while helpers for either event remain.
            if(count>1) break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
          index = (index+1);
          if(!(index<count)) break;
        }
      }
    }
  }

  public IProfileSessionEvents_EventProvider(object container)
  {
    m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
  }

  public void Dispose()
  {
    // As in the other provider, finalization is only suppressed.
    GC.SuppressFinalize(this);
  }
}

}
