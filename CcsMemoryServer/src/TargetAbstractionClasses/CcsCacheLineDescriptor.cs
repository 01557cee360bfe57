/*
 * Mirrors one cache line, including its address, set, way, valid, dirty and LRU state. It records
 * in a Changes bit mask which tracked fields differed from their old values on their most recent
 * assignment. LineAdrs, CacheSetId, ValidBit, DirtyBit, WayNumber and LruWay update the mask, and
 * the line address before the latest change is kept in PreviousLineAdrs. CompareTo orders lines by
 * cache set and then by way.
 */
using System;


namespace CcsMemoryServer.TargetAbstractionClasses
{
  public class CcsCacheLineDescriptor : IComparable
  {
    /// <summary>
    /// Each tracked setter sets its flag when the value differs and clears it when the same value
    /// is assigned again, so the mask reflects only the latest assignment of each field.
    /// </summary>
    EnumCacheLineDescriptorChanges changes = EnumCacheLineDescriptorChanges.None;
    uint lineAdrs = 0;
    uint previousLineAdrs = 0;
    uint cacheSetId = 0;
    byte validBit = 0;
    byte dirtyBit = 0;
    byte lruValue = 0;
    short lruWay = 0;
    uint wayNumber = 0;
    int tagRamError = 0;

    public CcsCacheLineDescriptor()
    {
    }
    /// <summary>
    /// The copy goes through the setters, so the new object's Changes flags every copied field that
    /// differs from the default 0. LruWay is set before WayNumber and is therefore compared against
    /// way 0. Changes, LruValue-related flags and PreviousLineAdrs are not copied.
    /// </summary>
    public CcsCacheLineDescriptor(CcsCacheLineDescriptor objToCopyFrom)
    {
      this.LineAdrs = objToCopyFrom.LineAdrs;
      this.CacheSetId = objToCopyFrom.CacheSetId;
      this.ValidBit = objToCopyFrom.ValidBit;
      this.DirtyBit = objToCopyFrom.DirtyBit;
      this.LruWay = objToCopyFrom.LruWay;
      this.LruValue = objToCopyFrom.LruValue;
      this.WayNumber = objToCopyFrom.WayNumber;
      this.TagRamError = objToCopyFrom.TagRamError;
    }
    public EnumCacheLineDescriptorChanges Changes
    {
      get
      {
        return changes;
      }
      set
      {
        changes = value;
      }
    }
    public uint LineAdrs
    {
      get
      {
        return lineAdrs;
      }
      set
      {
        // The previous address is overwritten on every assignment, even when the value does not
        // change.
        previousLineAdrs = lineAdrs;

        if (lineAdrs != value)
          changes |= EnumCacheLineDescriptorChanges.LineAdrs;
        else
          changes &= (EnumCacheLineDescriptorChanges)(byte)~EnumCacheLineDescriptorChanges.LineAdrs;

        lineAdrs = value;
      }
    }
    public uint PreviousLineAdrs
    {
      get
      {
        return previousLineAdrs;
      }
      set
      {
        previousLineAdrs = value;
      }
    }
    public uint CacheSetId
    {
      get
      {
        return cacheSetId;
      }
      set
      {
        if (cacheSetId != value)
          changes |= EnumCacheLineDescriptorChanges.CacheSetId;
        else
          changes &= (EnumCacheLineDescriptorChanges)(byte)~EnumCacheLineDescriptorChanges.CacheSetId;

        cacheSetId = value;
      }
    }
    public byte ValidBit
    {
      get
      {
        return validBit;
      }
      set
      {
        if (validBit != value)
        {
          changes |= EnumCacheLineDescriptorChanges.ValidBit;

          // When the line becomes valid from 0, the current address is saved as the previous one.
          if (validBit == 0)
            previousLineAdrs = lineAdrs;

        }
        else
          changes &= (EnumCacheLineDescriptorChanges)(byte)~EnumCacheLineDescriptorChanges.ValidBit;

        validBit = value;
      }
    }
    public byte DirtyBit
    {
      get
      {
        return dirtyBit;
      }
      set
      {
        if (dirtyBit != value)
          changes |= EnumCacheLineDescriptorChanges.DirtyBit;
        else
          changes &= (EnumCacheLineDescriptorChanges)(byte)~EnumCacheLineDescriptorChanges.DirtyBit;
        
        dirtyBit = value;
      }
    }
    public byte LruValue
    {
      get
      {
        return lruValue;
      }
      set
      {
        lruValue = value;
      }
    }
    public short LruWay
    {
      get
      {
        return lruWay;
      }
      set
      {
        // The flag tracks only whether this line's own way is the LRU way. With wayNumber 2,
        // changing lruWay from 1 to 2 sets the flag, while changing it from 1 to 3 clears it.
        if (((value != wayNumber) && (lruWay == wayNumber)) || 
            ((value == wayNumber) && (lruWay != wayNumber)))
          changes |= EnumCacheLineDescriptorChanges.LruWay;
        else
          changes &= (EnumCacheLineDescriptorChanges)(byte)~EnumCacheLineDescriptorChanges.LruWay;
        
        lruWay = value;
      }

    }
    public uint WayNumber
    {
      get
      {
        return wayNumber;
      }
      set
      {
        if (wayNumber != value)
          changes |= EnumCacheLineDescriptorChanges.WayNumber;
        else
          changes &= (EnumCacheLineDescriptorChanges)(byte)~EnumCacheLineDescriptorChanges.WayNumber;
        
        wayNumber = value;
      }
    }
    public int TagRamError
    {
      get
      {
        return tagRamError;
      }
      set
      {
        tagRamError = value;
      }
    }

    public override string ToString()
    {
      return "Line Adrs: 0x" + lineAdrs.ToString("X") + " CacheSetId: " + cacheSetId.ToString() +
        " ValidBit: " + validBit.ToString() + " LRU value: " + lruValue.ToString() +
        " TagRamError: " + tagRamError.ToString();
    }

    #region IComparable Members

    /// <summary>
    /// Sorts by cacheSetId and then by WayNumber; a null or non-descriptor argument throws
    /// ArgumentException.
    /// </summary>
    public int CompareTo(object obj)
    {
      int compare = 0;
      int cacheSetCompare = 0, wayNumberCompare = 0;

      if (obj is CcsCacheLineDescriptor)
      {
        CcsCacheLineDescriptor cldescObj = obj as CcsCacheLineDescriptor;
        cacheSetCompare = this.cacheSetId.CompareTo(cldescObj.cacheSetId);
        wayNumberCompare = this.WayNumber.CompareTo(cldescObj.WayNumber);
        compare = cacheSetCompare;
        if (compare == 0)
          compare = wayNumberCompare;
      }
      else
        throw new ArgumentException("object is not a CcsCacheLineDescriptor");

      return compare;
    }

    #endregion
  }
}
