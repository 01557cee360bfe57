/*
 * Shows the details of one selected memory address as a property bag: one value spec per
 * memory-hierarchy level, optional cache LRU and dirty-bit specs, address-mapped attribute
 * summaries, access-error descriptions and nested bags. Config hides every property and records
 * the address, then the Update methods re-add or refresh the specs they need, mostly through
 * UpdateSpec. UpdateSpec looks specs up by name, so each name maps to one spec that is reused
 * across selections. The adrs field is shared state: every spec's category label ("Address 0x…")
 * and some error texts are built from it, so it must hold the current address before those methods
 * run.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Design;
using System.ComponentModel;

using CCS = CcsMemoryServerCOMInterface;
using CcsMemoryServer;
using CcsMemoryServer.TargetAbstractionClasses;
using CcsMemoryServer.MemoryAttributeHandlers;
using SeltaRia;

namespace CcsMemoryServer.GuiConfiguration
{
    public class CcsSelectedAdrsGuiProperties : CcsPropertyBag
    {
        /// <summary>
        /// Read through Adrs by UpdateSpec and UpdateNestedPropertyBag to build the category label,
        /// so a new value moves later specs into a new category and makes UpdateSpec drop
        /// categories labelled with older addresses.
        /// </summary>
        private long adrs;  // copied to match address of CcsSelectedMemItem

        public CcsSelectedAdrsGuiProperties(string name)
            : base(name)
        { }

        public long Adrs
        {
            get { return adrs; }
            set
            {
                adrs = value;
            }
        }

        /// <summary>
        /// Hides all properties first, so specs left from the previous address stay invisible until
        /// an Update call shows them again. It always returns true.
        /// </summary>
        public bool Config(long adrs)
        {
            HideAllProperties();

            if (this.adrs != adrs)
             {
                 this.adrs = adrs;
             }
             return (true);
        }

        /// <summary>
        /// Turns a memory result code into a short name and a longer explanation, each carrying the
        /// code in hex, and shows them as one visible spec for this memory type.
        /// </summary>
        public void DisplayMemAccessErrorInformation(CcsMemoryTypeDescriptor memType, EnumGtiMemResult memAccessErrorCode, long targetAdrs)
        {
            string specValue = "";
            string specName = "";
            string errorCode = " [0x" + memAccessErrorCode.ToString("X") + "]";
            // If the type has no hierarchy read-enable flags, the label falls back to the hex
            // address. Otherwise it is the type name, which is the same spec name
            // UpdateMemLevelInfo uses, so the error text replaces that level's value spec.
            string memTypeName = "Adrs " + targetAdrs.ToString("X");

            if (memType.GtiMemHierarchyReadEnableFlags != 0)
                memTypeName = memType.Name;

            switch (memAccessErrorCode)
            {

                case EnumGtiMemResult.MemAccessOK:
                    specName = "OK";
                    specValue = memTypeName + ": Memory access completed successfully.";
                    break;

                case EnumGtiMemResult.MemAccessFailed:
                    specName = "Access Failed." + errorCode;
                    specValue = memTypeName + ": Memory access failed." + errorCode;
                    break;

                case EnumGtiMemResult.MemAccessInvalid:
                    specName = "Invalid Memory Access." + errorCode;
                    specValue = memTypeName + ": data-less cache in the simulator does not support this type of access." + errorCode;
                    break;

                case EnumGtiMemResult.MemAccessNotAttempted:
                    specName = "Access Not Attempted." + errorCode;
                    specValue = memTypeName + ": Memory access was not attempted. (Is Memory Analysis Enabled?)" + errorCode;
                    break;

                case EnumGtiMemResult.MemAccessSecurityViolation:
                    specName = "Secured Memory." + errorCode;
                    // This message uses the stored adrs field rather than targetAdrs, so it
                    // reports whatever address was last stored.
                    specValue = memTypeName + ": Address 0x" + adrs.ToString("X") + " is configured as Secure and Non-emulatable memory." + errorCode;
                    break;

                case EnumGtiMemResult.MemNotPresent:
                    // Builds the same bracketed hex as errorCode inline, but the description has
                    // no closing period.
                    specName = "Memory Not Present. [0x" + memAccessErrorCode.ToString("X") + "]";
                    specValue = memTypeName + ": Memory is not present at this address [0x" + memAccessErrorCode.ToString("X") + "]";
                    break;

                case EnumGtiMemResult.MemRegionDspMemoryObjectNull:
                    specName = "Null memory object in Memory Server." + errorCode;
                    specValue = memTypeName + ": Memory server does not have a valid memory object for this address." + errorCode;
                    break;

                // Debug Server errors
                case EnumGtiMemResult.DebugServerErrorAccessNotAttempted:
                    specName = "Debug Server: Access Not Attempted." + errorCode;
                    specValue = memTypeName + ": Debug Server did not attempt memory access." + errorCode;
                    break;

                case EnumGtiMemResult.DebugServerErrorInvalidIndexIntoMemoryObject:
                    specName = "Debug Server: Invalid index into memory object." + errorCode;
                    specValue = memTypeName + ": The specified memory section does not exist in this memory object." + errorCode;
                    break;

                case EnumGtiMemResult.DebugServerErrorNotInMemoryMap:
                    specName = "Debug Server: Not In Memory Map." + errorCode;
                    specValue = memTypeName + ": This section was filtered by the memory map and was not read." + errorCode;
                    break;

                case EnumGtiMemResult.DebugServerErrorTargetAccessFailed:
                    specName = "Debug Server: Target Access Failed." + errorCode;
                    specValue = memTypeName + ": An unspecified error occurred accessing this memory on the target." + errorCode;
                    break;
                // Unknown codes get generic text without the memory-type prefix, and are logged as
                // errors together with the stored address and label.
                default:
                    specName = "Error Code Not Defined." + errorCode;
                    specValue = "Error Code Not Defined." + errorCode;
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Unexpected memAccessError Code (" + memAccessErrorCode.ToString("X") + " for adrs 0x" + adrs.ToString("X") + " (property name=" + memTypeName + ")",
                            "CcsSelectedAdrsGuiProperties.DisplayMemAccessErrorInformation", null, "");
                    break;
            }
            // Note the argument order: the long explanation goes in as the description and the
            // short name becomes the displayed value.
            UpdateSpec(memTypeName, (byte)memType.HierarchyDepth, specValue, specName, true);
        }

        /// <summary>
        /// Updates the Selected Memory Item GUI
        /// </summary>
        /// <param name="memType">the memory attribute corresponding to the specified adrs</param>
        /// <param name="dataValue">data value to be displayed</param>
        /// <param name="isTagRamDecodingEnabled">'if true' and the memory is a cache, the cache LRU bit and Dirty bit are displayed</param>
        /// <param name="cacheValidBit">'true' if data value belongs to a valid cache line</param>
        /// <param name="cacheLruBit">cache LRU bit if applicable</param>
        /// <param name="cacheDirtyBit">cache Dirty bit if applicable</param>
        /// <param name="targetAdrs">memory address that has just extracted data value</param>
        public bool UpdateMemLevelInfo(CcsMemoryTypeDescriptor memType, string dataValue, bool isTagRamDecodingEnabled, bool cacheValidBit, bool cacheLruBit, bool cacheDirtyBit, long targetAdrs, CCS.EnumMemoryViews memoryView)
        {
            // Every path returns true; the cache specs are only shown or hidden, and no failure is
            // reported.
            bool successful = true;
            bool isCache = memType.IsCache;
            CcsPropertySpec lruSpec = null;

            // The stored address is updated here, so every later Adrs read, including the category
            // label, uses this target.
            adrs = targetAdrs;
            // Negative addresses are masked to their low 32 bits. For example, -4 becomes
            // 0xFFFFFFFC, so a sign-extended 32-bit address is shown and looked up as unsigned.
            if (targetAdrs < 0) adrs = targetAdrs & 0xFFFFFFFF;


            byte rank;
            string specName;


            // Value Spec (or Value Decode for caches)
            rank = (byte)memType.HierarchyDepth;
            // Rank is the hierarchy depth, so value specs sort by level, and each level's value
            // spec is named after its memory type.
            specName = memType.Name;
            
            // Performance-Monitors-Master-View special handling
            if (memType.Name.Equals("CPU View") && memoryView != CCS.EnumMemoryViews.AS_Requested)
                specName = memoryView.ToString();

            // X8 pads to eight hex digits. For example, address 0x1000 is shown as 0x00001000.
            UpdateSpec(specName, rank, "Value at address 0x" + Adrs.ToString("X8") + " in " + specName, dataValue, true);
            

            // LRU and dirty specs are only considered for caches with tag-RAM decoding enabled; in
            // every other case they are hidden.
            if (isCache && isTagRamDecodingEnabled!=false)
            {
                CcsCacheLineDescriptor cacheLine = null;
                bool isAdrsInCache = memType.CacheTagRamHandler.IsAdrsInCache(Adrs);

                // process LRU bit
                if (isAdrsInCache && memType.CacheTagRamHandler.IsLruSupported)
                {
                    // Used only for its LruValue in the qualifier text. Eviction status comes from
                    // IsCachedAdrsLeastRecentlyUsed.
                    cacheLine = memType.CacheTagRamHandler.GetCacheLineContainingAdrs(Adrs, false); // gets LRU bit

                    bool isEvictable = false;
                    string specDescription = "LRU is true if this cache line is the next to be evicted from cache.";
                    string qualifierString = "";
                    if (isAdrsInCache)
                    {
                        qualifierString = "[LRU bits = " + cacheLine.LruValue.ToString() + "] ";
                        isEvictable = memType.CacheTagRamHandler.IsCachedAdrsLeastRecentlyUsed(Adrs);
                    }

                    // For depth 2 the rank becomes 0x82. This puts the LRU spec after the plain
                    // value ranks and before the dirty bit's 0xC2.
                    UpdateSpec(memType.Name + " LRU",
                                    (byte)(rank | 0x80), // lru bit sorted just ahead of cache dirty bit
                                    qualifierString + specDescription,
                                    isEvictable,
                                    true);
                }
                else
                {
                    // If the address is not cached or LRU is unsupported, any LRU spec from an
                    // earlier selection is hidden rather than removed, so UpdateSpec can find and
                    // show it again later by name.
                    lruSpec = base.FindPropertyByName(memType.Name + " LRU");
                    if (lruSpec != null)
                        HideProperty(lruSpec);
                }

                // Process Dirty bit (not all platforms support dirty-bit access)
                if (isAdrsInCache && memType.CacheTagRamHandler.IsCacheDirtyBitAccessible)
                {
                    bool isDirty = false;
                    string specDescription = "Dirty bit is true if this cache line has been written into";
                    string qualifierString = "";
                    if (isAdrsInCache)
                    {
                        qualifierString = "[Dirty bits =" + memType.CacheTagRamHandler.GetCacheLineContainingAdrs(Adrs, false).DirtyBit.ToString() + "] ";
                        isDirty = memType.CacheTagRamHandler.IsCacheLineDirty(Adrs);
                    }

                    // Rank is depth + 0xC0. For example, depth 1 gives 0xC1, which sorts after
                    // that level's LRU spec at 0x81.
                    UpdateSpec(memType.Name + " Dirty bit",
                                    (byte)(rank + 0xc0), // dirty bit sorted just behind lru bit
                                    qualifierString + specDescription,
                                    isDirty,
                                    true);
                }
                else
                {
                    lruSpec = base.FindPropertyByName(memType.Name + " Dirty bit");
                    if (lruSpec != null)
                        HideProperty(lruSpec);
                }
            }
            else // non-cache so remove sub-property specs that might have beeen added by something else
            {
                // Non-cache levels hide both sub-specs, if they exist, under this memory type's
                // names.
                lruSpec = base.FindPropertyByName(memType.Name + " LRU");
                if (lruSpec != null)
                    HideProperty(lruSpec);
                lruSpec = base.FindPropertyByName(memType.Name + " Dirty bit");
                if (lruSpec != null)
                    HideProperty(lruSpec);
            }
            
            return (successful);
        }

        /// <summary>
        /// Returns a label suffix. A cache whose tag RAM can be decoded gives " cache" when
        /// targetAdrs is currently cached and " memory" when it is not. Any other cache gives "
        /// Value", and a non-cache gives " memory". targetAdrs is used as passed, without the
        /// 32-bit masking.
        /// </summary>
        private string GetPropertySpecNameForMemType(CcsMemoryTypeDescriptor memType, long targetAdrs)
        {
            string memoryOrCache = " Value";
            if (memType.IsCache)
            {
                if (memType.IsCacheTagRamDecodingSupported && memType.CacheTagRamHandler != null)
                {
                    if (memType.CacheTagRamHandler.IsAdrsInCache(targetAdrs))
                    {
                        memoryOrCache = " cache";
                    }
                    else
                    {
                        memoryOrCache = " memory";
                    }
                }
            }
            else
            {
                memoryOrCache = " memory";
            }
            return (memoryOrCache);
        }

        /// <summary>
        /// Updates the Selected Memory Item GUI for an address-mapped-attribute handler (e.g. AET Control Register Bitfield)
        /// </summary>
        public bool UpdateAddressMappedAttrInfo(long adrs, CcsMemoryTypeDescriptor memType, CcsAddressMappedAttributeHandler attrHdlr, bool isVisible)
        {
            // Always returns true. The adrs parameter shadows the field and is only passed to the
            // handler, so the category label still uses the previously stored address.
            bool successful = true;

            bool isInformationComplete = isVisible;

            string strLabel = attrHdlr.GetSummaryText(adrs);

            // OR-ing with 0xC0 places attribute specs after that level's value spec. For example,
            // depth 3 gives 0xC3.
            byte rank = (byte)(memType.HierarchyDepth | 0xc0);

            UpdateSpec(attrHdlr.NameOfAttribute, rank, attrHdlr.Description, strLabel, isInformationComplete);

            return (successful);
        }
        
        /// <summary>
        /// Creates the named spec on first use; afterwards it overwrites the value, category and
        /// description, but keeps the rank it was created with.
        /// </summary>
        public void UpdateSpec(string specName, byte rank, string strDescription, object specValue, bool isSpecVisible)
        {
            string selectedAdrsLabel = "Address " + "0x" + Adrs.ToString("X");

            CcsPropertySpec spec = base.FindPropertyByName(specName);
            if (spec == null)
            {
                // New specs are typed as string. The display text combines name and value, for
                // example "L1D: 1234" for spec L1D with value 1234.
                spec = base.Add(rank, this, specName, specName + ": " + specValue, typeof(string),
                        selectedAdrsLabel, 1, strDescription, specValue, true, null);
            }
            else
            {
                spec.Value = specValue;
                spec.Category = selectedAdrsLabel;
                spec.Description = strDescription;
            }

            if (spec != null)
            {
                // Removes every category labelled with an address other than the current one. The
                // index only advances when nothing is removed, because Remove shifts later entries
                // down into slot i.
                for (int i = 0; i < base.Categories.Count; )
                {
                    CcsCategory cat = (CcsCategory)base.Categories[i];
                    if (((CcsPropertySpec)cat.CategoryInfo).Name.IndexOf("Address 0x") > -1
                        && !((CcsPropertySpec)cat.CategoryInfo).Name.Equals(selectedAdrsLabel))
                    {
                        base.Categories.Remove(cat);
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            // set visibility based on isSpecVisible
            if (isSpecVisible)
            {
                // The isHidden flag and the base hide or unhide call are both set, so they always
                // agree.
                spec.isHidden = false;
                UnhideProperty(spec);
            }
            else
            {
                spec.isHidden = true;
                HideProperty(spec);
            }
        }
        /// <summary>
        /// Assumes that the nested property bag ony contains one property spec and the actual target value is the Value in the spec
        /// </summary>
        public void UpdateNestedPropertyBag(CcsPropertyBag nestedPropertyBag, byte rank, string valueText, string strDescription, bool isVisible)
        {
            // Only the first call for a given bag name creates its spec. Later calls change
            // visibility alone; valueText and strDescription are not refreshed.
            string selectedAdrsLabel = "Address " + "0x" + Adrs.ToString("X");

            CcsPropertySpec propSpec = base.FindPropertyByName(nestedPropertyBag.Name);
            if (propSpec == null)
            {
                // Before adding a new nested spec, and only when more than one category exists, it
                // asks the base class to remove categories with names like the address label.
                if (base.Categories.Count > 1)
                    base.RemoveCategoriesWithSimilarName("Address 0x");

                // The nested spec is created under the current address label, and its display text
                // invites the user to pick another memory item.
                propSpec = base.AddNestedPropertyBag(rank, this, nestedPropertyBag.Name,
                                "Select another address by clicking on a memory item in the memory window",
                                selectedAdrsLabel, 1, strDescription, valueText, true, nestedPropertyBag, null);
            }

            // set visibility based on isVisible
            if (isVisible)
            {
                UnhideProperty(propSpec);
            }
            else
            {    
                HideProperty(propSpec);
            }

        }


    }
}
