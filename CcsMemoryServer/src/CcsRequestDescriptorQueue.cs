/*
 * Keeps an ordered queue of request descriptors for one named queue and stamps each added request
 * with an id, the queue's name and a back-reference to the queue. AddRequest appends normal
 * requests and puts blocking ones at the head, so PeekAtFirstRequest and DeleteFirstRequest see
 * them first. The delete methods rename a removed request's RequestQueueName to a "Deleted from"
 * text and call Release when asked. Clear releases every entry. Ids come from a counter that is
 * seeded from the queue name and skips zero. Enumeration either walks a manual cursor through
 * Reset, MoveNext and Current, or uses a separate iterator returned by GetEnumerator.
 */
using System;
using System.Collections;
using System.Diagnostics;
using CcsMemoryServer.TargetAbstractionClasses;



namespace CcsMemoryServer
{
  public class CcsRequestDescriptorQueue : IEnumerable, IEnumerator
  {
    string name;
    /// <summary>
    /// Queue order: index 0 is the head, which PeekAtFirstRequest and DeleteFirstRequest act on and
    /// where blocking requests are inserted.
    /// </summary>
    ArrayList queue = new ArrayList();
    /// <summary>
    /// Id to hand to the next added request; AddRequest increments it after each use and skips
    /// zero.
    /// </summary>
    long nextRequestId = 1;
    CcsRequestDescriptorFactory requestDescriptorFactory = null;
    /// <summary>
    /// Cursor used only by the IEnumerator members; -1 means before the first entry, and foreach
    /// does not touch it.
    /// </summary>
    int currentIndex = -1;
        
    public CcsRequestDescriptorQueue(string nameOfQueue, CcsRequestDescriptorFactory factoryObj)
    {
      // The seed depends only on the first character, so nameOfQueue must be non-empty, and queues
      // whose names share a first character start at the same id; Next(0x7FFF) gives 0 to 32766,
      // and 0 is bumped to 1 so no request gets id 0.
      System.Random random = new System.Random(255 * nameOfQueue[0]);
      nextRequestId = random.Next(0x7FFF);
      if (NextRequestId == 0)
        NextRequestId = 1;

      name = nameOfQueue;
      requestDescriptorFactory = factoryObj;
    }
    
      
    #region Properties
    public int Count
    {
      get
      {
        return queue.Count;
      }
    }
    public string Name
    {
      get
      {
        return name;
      }
    }
    public long NextRequestId
    {
      get
      {
        return nextRequestId;
      }
      set
      {
        nextRequestId = value;
      }
    }
    public CcsRequestDescriptorFactory RequestDescriptorFactory
    {
      get
      {
        return requestDescriptorFactory;
      }
      set
      {
        requestDescriptorFactory = value;
      }
    }
    #endregion
    
    
    #region Public Methods
    /// <summary>
    /// Empties the queue, calling Release on each request from the head down and tracing each one
    /// when lifecycle tracing is on.
    /// </summary>
    public void Clear()
    {
      CcsRequestDescriptorBaseClass req = null;
      int numReqs = 0;
      while (queue.Count > 0)
      {
        numReqs = queue.Count;

        req = queue[0] as CcsRequestDescriptorBaseClass;
        if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                    (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
          CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
                             "Clearing RequestDescriptorQueue " + this.Name +
                             ", releasing req " + req.RequestQueueName + req.RequestId.ToString("X") +
                             "[req status = " + req.RequestStatus.ToString() + "]",
                             "CcsRequestDescriptorQueue.Clear", null, "");

        req.Release();

        // Release may take the request out of this queue itself; only if the count is unchanged is
        // the head removed here, so a second entry is never dropped unreleased.
        if (numReqs == queue.Count)
          queue.RemoveAt(0);

      }
      queue.Clear();
    }
    
    public void AddRequest(CcsRequestDescriptorBaseClass request)
    {
      AddRequest(request, false);
    }

    /// <summary>
    /// The id, queue name and queue reference are stamped before the duplicate check, so a rejected
    /// request still carries them.
    /// </summary>
    public void AddRequest(CcsRequestDescriptorBaseClass request, bool isBlocking)
    {
      request.RequestId = NextRequestId++;
      // Keeps zero out of the id sequence even when the counter wraps.
      if (NextRequestId == 0)
        NextRequestId = 1;
      request.RequestQueueName = Name;
      request.RequestQueue = this;

      // A clash can only arise if the counter has come back to a pending id, for example through
      // the NextRequestId setter. In that case the new request is traced as an error and is not
      // queued.
      CcsRequestDescriptorBaseClass matchingReq = FindRequestWithId(request.RequestId);
      if (matchingReq != null)
      {
        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError)
          CcsMemoryServerMgr.TraceLog(true, System.Diagnostics.TraceLevel.Error, false, 
            "[" + this.Name + "]: Attempt to add request with same Id as pending request:\nNew request: " +
            request.ToString() + "\nPending request: " + matchingReq.ToString(),
            "CcsRequestDescriptorQueue.AddRequest", null, "");
      }
      else
      {
        if (!isBlocking)
        {
          queue.Add(request);

          if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                      (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "new request added to " +
                                     request.RequestQueueName + ": " + request.ToString(),
                                     "CcsRequestDescriptorQueue.AddRequest", null, "");
        }
        else  // it is a blocking request
        {
          // A blocking request jumps ahead of everything pending; two blocking adds leave the
          // later one first.
          queue.Insert(0, request);

          if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                      (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "new blocking request inserted at the beginning of  " +
                                     request.RequestQueueName + ": " + request.ToString(),
                                     "CcsRequestDescriptorQueue.AddRequest", null, "");
        }
      }
    }
    
    /// <summary>
    /// Removes the head, marks it as deleted and releases it only when releaseRequest is true; an
    /// empty queue is just traced.
    /// </summary>
    public void DeleteFirstRequest(bool releaseRequest)
    {
      if (queue.Count > 0)
      {
        CcsRequestDescriptorBaseClass req = (CcsRequestDescriptorBaseClass)queue[0];
        if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                    (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
          CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
                             "delete first request = " + req.RequestQueueName + "_" +
                             req.RequestId.ToString("X") +
                             ", release request = " + releaseRequest,
                             "CcsRequestDescriptorQueue.DeleteRequest", null, "");

        queue.RemoveAt(0);
        // The new name keeps the old id in hex, e.g. queue "Q" and id 26 give "Deleted from Q (was
        // req.ID 0x1A)".
        req.RequestQueueName = "Deleted from " + this.Name + " (was req.ID 0x" + req.RequestId.ToString("X") + ")";

        if (releaseRequest)
          req.Release();
      }
      else
      {
        if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                    (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
          CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
            Name + ": Could not delete first request in queue, queue is empty. release request = " + releaseRequest,
            "CcsRequestDescriptorQueue.DeleteFirstRequest", null, "");
      }
    }

    /// <summary>
    /// Unlike the id overload, this overload releases the request when releaseRequest is true even
    /// if the request was not in this queue.
    /// </summary>
    public void DeleteRequest(CcsRequestDescriptorBaseClass request, bool releaseRequest)
    {
      if (queue.Contains(request))
      {
        if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                    (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
          CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
                             Name + ".DeleteRequest = " + request.RequestQueueName + "_" + request.RequestId.ToString("X") +
                             ", release request = " + releaseRequest,
                             "CcsRequestDescriptorQueue.DeleteRequest", null, "");

        queue.Remove(request);
        request.RequestQueueName = "Deleted from " + this.Name + " (was req.ID 0x" + request.RequestId.ToString("X") + ")";
      }
      else
      {
        if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                    (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
          CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, Name + " Could not delete = " + request.RequestIdStr + ", not in queue. release request = " + releaseRequest,
            "CcsRequestDescriptorQueue.DeleteRequest_request", null, "");
      }

      if (releaseRequest)
        request.Release();
    }
    
    /// <summary>
    /// Looks the request up by id through FindRequestWithId; when no entry matches, nothing is
    /// removed or released.
    /// </summary>
    public void DeleteRequest(long id, bool releaseRequest)
    {
      CcsRequestDescriptorBaseClass req = FindRequestWithId(id);
      if (req != null)
      {
        if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                    (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
          CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
                             Name + ".Delete id = " + req.RequestQueueName + "_" + id.ToString("X") +
                             ", release request = " + releaseRequest,
                             "CcsRequestDescriptorQueue.DeleteRequest", null, "");

        queue.Remove(req);
        // This overload's deleted name does not include the old id.
        req.RequestQueueName = "Deleted from " + this.Name;

        if (releaseRequest)
          req.Release();
      }
      else
      {
        if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                    (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
          CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, Name + ": Could not delete request ID " + id.ToString("X") + ", NOT IN QUEUE",
            "CcsRequestDescriptorQueue.DeleteRequest_id", null, "");
      }
    }
    
    /// <summary>
    /// Removes by position, traces the removal, marks the request as deleted and releases it on
    /// request; an index at or past Count is only traced.
    /// </summary>
    public void DeleteRequestAtIndex(int index, bool releaseRequest)
    {
      if (index < queue.Count)
      {
        CcsRequestDescriptorBaseClass req = queue[index] as CcsRequestDescriptorBaseClass;
        queue.RemoveAt(index);
        if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                    (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
          CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
                    Name + ".Delete id = " + req.RequestQueueName + "_" + req.RequestId.ToString("X") +
                    ", release request = " + releaseRequest,
                    "CcsRequestDescriptorQueue.DeleteRequestAtIndex(" + index.ToString() + ")", null, "");

        queue.Remove(req);
        req.RequestQueueName = "Deleted from " + this.Name;

        if (releaseRequest)
          req.Release();
      }
      else
      {
        if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                            (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
          Name + ": Could not delete request at index " + index.ToString() + ", queue.Count = " + queue.Count.ToString(),
          "CcsRequestDescriptorQueue.DeleteRequestAtIndex", null, "");
      }
    }

    public bool ContainsRequest(CcsRequestDescriptorBaseClass request)
    {
      return queue.Contains(request);
    }
    
    /// <summary>
    /// Linear scan from the head; returns the first request whose id matches, or null if none does.
    /// </summary>
    public CcsRequestDescriptorBaseClass FindRequestWithId(long id)
    {
      CcsRequestDescriptorBaseClass req = null;

      foreach (CcsRequestDescriptorBaseClass req_loop in queue)
      {
        if (req_loop.RequestId == id)
        {
          req = req_loop;
          break;
        }
      }

      return req;
    }
    
    public CcsRequestDescriptorBaseClass PeekAtFirstRequest()
    {
      CcsRequestDescriptorBaseClass req = null;
      if (queue.Count > 0)
        req = (CcsRequestDescriptorBaseClass)queue[0];
      return req;
    }
    
    /// <summary>
    /// Returns null instead of throwing when index is at or past Count.
    /// </summary>
    public CcsRequestDescriptorBaseClass PeekAtRequestAtIndex(int index)
    {
      CcsRequestDescriptorBaseClass req = null;
      if (queue.Count > index)
        req = (CcsRequestDescriptorBaseClass)queue[index];
      return req;
    }
    #endregion
        
    #region IEnumerator methods
    public void Reset()
    {
      currentIndex = -1;
    }

    public object Current
    {
      get
      {
        object nextObj = null;
        if (queue.Count > currentIndex)
          nextObj = queue[currentIndex];
        return nextObj;
      }
    }

    /// <summary>
    /// Advances the shared cursor only while another entry exists, so repeated calls at the end
    /// keep returning false.
    /// </summary>
    public bool MoveNext()
    {
      bool anotherObjExists = false;
      if (currentIndex + 1 < queue.Count)
      {
        currentIndex++;
        anotherObjExists = true;
      }
      return anotherObjExists;
    }

    /// <summary>
    /// Resets the manual cursor, but the returned iterator keeps its own index and does not move
    /// currentIndex.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      Reset();
      return EnumerateQueue();
    }

    private IEnumerator EnumerateQueue()
    {
      // Count is read on every pass, so removals during a foreach shorten the walk instead of
      // throwing; entries behind a removed one shift down by one.
      for (int index = 0; index < queue.Count; index++)
        yield return queue[index];
    }
    #endregion
  }
}
