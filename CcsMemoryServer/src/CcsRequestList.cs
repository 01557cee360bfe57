/*
 * Holds a set of request descriptors without duplicates in insertion order. Add ignores requests
 * that are already present, GetRequest finds one by id, and Clear empties the list without
 * releasing anything. Enumeration works like the request queue: Reset, MoveNext and Current share
 * a cursor, while GetEnumerator hands out a separate index-based iterator.
 */
using System;
using System.Collections;
using System.Diagnostics;



namespace CcsMemoryServer
{
  public class CcsRequestList : IEnumerable, IEnumerator
  {
    ArrayList requestList;
    int currentIndex = -1;
    
    public CcsRequestList()
    {
      requestList = new ArrayList();
    }

    #region Public methods
    /// <summary>
    /// Only the upper bound is checked here; an index at or past Count gives
    /// IndexOutOfRangeException.
    /// </summary>
    public CcsRequestDescriptorBaseClass this [int Index]
    {
      get
      {
        if (Index >= requestList.Count)
          throw new IndexOutOfRangeException();
        else
          return (CcsRequestDescriptorBaseClass)requestList[Index];
      }
    }

    public int Count
    {
      get
      {
        return requestList.Count;
      }
    }

    /// <summary>
    /// Duplicate adds are silently ignored, so each request appears at most once.
    /// </summary>
    public void Add(CcsRequestDescriptorBaseClass requestObj)
    {
      if (!requestList.Contains(requestObj))
        requestList.Add(requestObj);
    }
    
    public void Remove(CcsRequestDescriptorBaseClass requestObj)
    {
      requestList.Remove(requestObj);
    }
    
    public bool Contains(CcsRequestDescriptorBaseClass requestObj)
    {
      return requestList.Contains(requestObj);
    }

    /// <summary>
    /// Linear scan returning the first request with a matching id, or null.
    /// </summary>
    public CcsRequestDescriptorBaseClass GetRequest(int requestId)
    {
      CcsRequestDescriptorBaseClass req = null;

      foreach (CcsRequestDescriptorBaseClass req_loop in requestList)
      {
        if (req_loop.RequestId == requestId)
        {
          req = req_loop;
          break;
        }
      }

      return req;
    }
    
    /// <summary>
    /// Drops the references only; unlike the queue's Clear, Release is not called on any request.
    /// </summary>
    public void Clear()
    {
      if ((CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) &&
                            (CcsMemoryServerMgr.TraceRequestDescriptorLifecycle))
        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, Count.ToString() + "requests being cleared",
          "CcsRequestList.Clear", null, "");

      requestList.Clear();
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
        if (requestList.Count > currentIndex)
          nextObj = requestList[currentIndex];
        return nextObj;
      }
    }

    public bool MoveNext()
    {
      bool anotherObjExists = false;
      if (currentIndex + 1 < requestList.Count)
      {
        currentIndex++;
        anotherObjExists = true;
      }
      return anotherObjExists;
    }

    /// <summary>
    /// Resets the manual cursor and returns an iterator with its own index, which reads Count on
    /// each step.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      Reset();
      return EnumerateRequests();
    }

    private IEnumerator EnumerateRequests()
    {
      for (int index = 0; index < requestList.Count; index++)
        yield return requestList[index];
    }
    #endregion
  }
}
