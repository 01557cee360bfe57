/*
 * Turns a register's raw value into a field value, a looked-up value, a string, or the result of
 * another decoder, and back again, using settings read from a decoder element of the device
 * description XML. Decode applies XOR, mask and right shift, then an optional lookup by index,
 * then multiply and add. For decoder tables, that result picks a nested decoder that decodes the
 * same raw value. Encode runs the steps in reverse, merges the field into the register's other
 * bits, stores the result in the register handler and requests a write. The parameterless
 * overloads use the owning handler's DataValue; nested decoders built from XML have no owner and
 * are reached only through the overloads that take a value.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Xml.XPath;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.XmlHandlers;
using CcsMemoryServerCOMInterface;

namespace CcsMemoryServer.TargetAbstractionClasses
{
    public class CcsRegisterDecoder
    {
        private CcsRegisterHandler owner;
        private string name;
        /// <summary>
        /// Applied before the mask, so each set bit inverts the matching field bit. Encode applies
        /// it again after the shift, which undoes it.
        /// </summary>
        private Int64 xorWithRegValue = 0;
        /// <summary>
        /// The default keeps the low 32 bits of the register.
        /// </summary>
        private Int64 mask = 0xFFFFFFFFL;     // XOR with the register data and then apply this mask first...
        private int shift = 0;                // then shift to the right the number of bits
        /// <summary>
        /// True unless a lookup table is configured. String and decoder tables leave it set.
        /// </summary>
        private bool isAValueField = true;
        /// <summary>
        /// Applied after the lookup. Encode undoes it by subtracting AddToProduct first and then
        /// dividing by this multiplier.
        /// </summary>
        private double multiplier = 1.0;
        private Int64 addToProduct = 0;
        private bool isALookupTable = false;
        private bool isAStringTable = false;
        private bool isADecoderTable = false;
        private bool isTrueIfResultIsZero = false;              // decoders return an Int64.  Normally, this value is returned as True if it if non-zero.  This setting allows this test to be reversed.
        /// <summary>
        /// Int64 values indexed by the decoded field value.
        /// </summary>
        private ArrayList lookupTable = null;
        private ArrayList stringTable = null;
        /// <summary>
        /// Decoder names in XML order. The decoder list below skips names that could not be
        /// resolved, so positions line up with these names only when every name resolves.
        /// </summary>
        private ArrayList decoderNameTable = null;
        private ArrayList decoderTable = null;

        /// <summary>
        /// Reads all settings relative to strXPathQueryRoot under xPathNav. Settings that are
        /// absent keep the defaults passed to the helper, for example a mask of 0xFFFFFFFF and a
        /// multiplier of 1.0.
        /// </summary>
        public CcsRegisterDecoder(CcsRegisterHandler owner, string strXPathQueryRoot, XPathNavigator xPathNav)
        {
            this.owner = owner;

            try
            {
                CcsXmlHelper xmlHlpr = new CcsXmlHelper(strXPathQueryRoot, xPathNav);

                name = xmlHlpr.GetString("DecoderName", "none");
                xorWithRegValue = xmlHlpr.GetLong("XorWithRegValue", 0);
                mask = xmlHlpr.GetLong("BitfieldMask", 0xFFFFFFFFL);
                shift = xmlHlpr.GetInt("BitfieldShift", 0);
                multiplier = xmlHlpr.GetDouble("Multiplier", 1.0);
                addToProduct = xmlHlpr.GetLong("AddToProduct", 0);
                isTrueIfResultIsZero = xmlHlpr.GetBool("IsTrueIfResultIsZero", false);
                isAValueField = true;
                // Any NumIndexValues above zero turns the decoder into a lookup table and clears
                // isAValueField.
                int numIndexValues = xmlHlpr.GetInt("LookupTable/NumIndexValues", 0);
                if (numIndexValues > 0)
                {
                    isAValueField = false;
                    isALookupTable = true;
                }

                int numStrings = xmlHlpr.GetInt("StringTable/NumStrings", 0);
                if (numStrings > 0)
                {
                    IsAStringTable = true;
                }

                int numDecoderNames = xmlHlpr.GetInt("DecoderTable/NumDecoders", 0);
                if (numDecoderNames > 0)
                {
                    IsADecoderTable = true;
                }

                if (IsALookupTable)
                {
                    Int64 indexValue = 0;
                    lookupTable = new ArrayList();
                    XPathNavigator xPthNav = null;
                    // For each i from 0 to the declared count minus one, NavTo looks for the Array
                    // entry for i. When it returns false nothing is added, so the list can end up
                    // shorter than the declared count.
                    for (int i = 0; i < numIndexValues; i++)
                    {
                        if (xmlHlpr.NavTo("LookupTable/Array", "index", i, out xPthNav))
                        {
                            // The text is converted to a number, with 0 passed as the fallback
                            // value.
                            indexValue = xmlHlpr.GetLongFromString(xPthNav.Value, 0);
                            lookupTable.Add(indexValue);
                        }
                    }
                }

                if (IsAStringTable)
                {
                    stringTable = new ArrayList();
                    XPathNavigator xPthNav = null;
                    for (int i = 0; i < numStrings; i++)
                    {
                        if (xmlHlpr.NavTo("StringTable/Array", "index", i, out xPthNav))
                        {
                            stringTable.Add(xPthNav.Value);
                        }
                    }
                }

                if (IsADecoderTable)
                {
                    CcsRegisterDecoder tmpDecoder = null;
                    decoderNameTable = new ArrayList();
                    decoderTable = new ArrayList();
                    XPathNavigator xPthNav = null;
                    int i;
                    for (i = 0; i < numDecoderNames; i++)
                    {
                        if (xmlHlpr.NavTo("DecoderTable/Array", "index", i, out xPthNav))
                        {
                            decoderNameTable.Add(xPthNav.Value);
                        }
                    }
                    // Decoder definitions are searched relative to the parent of this decoder's
                    // navigator. GetDecoder steps up once more before selecting
                    // DecoderDefinitions, so the search starts two levels above xPathNav.
                    XPathNavigator parentXPathNav = xPathNav.Clone();
                    parentXPathNav.MoveToParent();
                    CcsXmlHelper dcdrXmlHlpr = new CcsXmlHelper("", parentXPathNav);
                    foreach (string decoderName in this.DecoderNameTable)
                    {
                        // Each match is a fresh decoder with no owner, built from its own XML
                        // element. A name with no match is logged and left out of decoderTable.
                        tmpDecoder = GetDecoder(decoderName, parentXPathNav);
                        if (tmpDecoder == null)
                        {
                            CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true, "Could not find decoder " + decoderName + " listed in DecoderTable of " + Name, "CcsRegisterDecoder xml constructor", null);
                        }
                        else
                        {
                            // Add the decoder to the end of the decoder table.  We'll reference individual decoders in this table
                            // in order of their placement.
                            decoderTable.Add(tmpDecoder);
                        }
                    }
                }                
            }
            catch(Exception e)
            {
                // Any exception is logged with the query root. Fields not yet read keep their
                // defaults, so the decoder is only partly configured.
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Exception parsing xml file path " + strXPathQueryRoot, "CcsRegisterDecoder xml constructor", e);
            }
        }

        /// <summary>
        /// The lookup and string tables are copied into new lists of the same values. decoderTable
        /// gets the same decoder objects as the source, so nested decoders are shared between the
        /// copy and the original. The source's tables must be non-null wherever its flags are set.
        /// </summary>
        public CcsRegisterDecoder(CcsRegisterHandler owner, CcsRegisterDecoder copyFromObj)
        {
            this.owner = owner;
            this.name = copyFromObj.Name;
            this.addToProduct = copyFromObj.AddToProduct;
            this.multiplier = copyFromObj.Multiplier;
            this.mask = copyFromObj.Mask;
            this.shift = copyFromObj.Shift;
            this.xorWithRegValue = copyFromObj.XorWithRegValue;
            this.isTrueIfResultIsZero = copyFromObj.IsTrueIfResultIsZero;
            this.isAValueField = copyFromObj.IsAValueField;
            this.isALookupTable = copyFromObj.IsALookupTable;
            this.isAStringTable = copyFromObj.IsAStringTable;
            this.isADecoderTable = copyFromObj.IsADecoderTable;

            if (this.IsALookupTable)
            {
                Int64 indexValue = 0;
                this.lookupTable = new ArrayList();
                int indexValueCount = copyFromObj.LookupTable.Count;
                for (int i = 0; i < indexValueCount; i++)
                {
                    indexValue = (Int64)copyFromObj.LookupTable[i];
                    this.lookupTable.Add(indexValue);
                }
            }

            if (this.IsAStringTable)
            {
                string strValue = "";
                this.stringTable = new ArrayList();
                int stringCount = copyFromObj.StringTable.Count;
                for (int i = 0; i < stringCount; i++)
                {
                    strValue = (string)copyFromObj.StringTable[i];
                    this.stringTable.Add(strValue);
                }
            }

            if (this.IsADecoderTable)
            {
                string strValue = "";
                CcsRegisterDecoder tmpDecoder = null;
                this.decoderNameTable = new ArrayList();
                this.decoderTable = new ArrayList();
                int decoderNameCount = copyFromObj.DecoderNameTable.Count;

                // Copy over the strings in the list of decoder names first...
                for (int i = 0; i < decoderNameCount; i++)
                {
                    strValue = (string)copyFromObj.DecoderNameTable[i];
                    this.decoderNameTable.Add(strValue);
                }
                
                // Now copy over the references to the decoders...
                decoderNameCount = copyFromObj.DecoderTable.Count;
                for (int i = 0; i < decoderNameCount; i++)
                {
                    tmpDecoder = (CcsRegisterDecoder)copyFromObj.DecoderTable[i];
                    this.decoderTable.Add(tmpDecoder);
                }
            }
        }

        /// <summary>
        /// Decode(), Decode_String() and Encode(Int64, bool) all read or write through this
        /// handler.
        /// </summary>
        public CcsRegisterHandler Owner
        {
            get
            {
                return owner;
            }

            set
            {
                owner = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public Int64 XorWithRegValue
        {
            get
            {
                return xorWithRegValue;
            }

            set
            {
                xorWithRegValue = value;
            }
        }

        public Int64 Mask
        {
            get
            {
                return mask;
            }

            set
            {
                mask = value;
            }
        }

        public int Shift
        {
            get
            {
                return shift;
            }

            set
            {
                shift = value;
            }
        }

        public bool IsAValueField
        {
            get
            {
                return isAValueField;
            }

            set
            {
                isAValueField = value;
            }
        }

        public double Multiplier
        {
            get
            {
                return multiplier;
            }

            set
            {
                multiplier = value;
            }
        }

        public Int64 AddToProduct
        {
            get
            {
                return addToProduct;
            }

            set
            {
                addToProduct = value;
            }
        }

        public bool IsALookupTable
        {
            get
            {
                return isALookupTable;
            }

            set
            {
                isALookupTable = value;
            }
        }

        public bool IsAStringTable
        {
            get
            {
                return isAStringTable;
            }

            set
            {
                isAStringTable = value;
            }
        }

        public bool IsADecoderTable
        {
            get
            {
                return isADecoderTable;
            }

            set
            {
                isADecoderTable = value;
            }
        }

        public bool IsTrueIfResultIsZero
        {
            get
            {
                return isTrueIfResultIsZero;
            }

            set
            {
                isTrueIfResultIsZero = value;
            }
        }

        public ArrayList LookupTable
        {
            get
            {
                return lookupTable;
            }
        }

        public ArrayList StringTable
        {
            get
            {
                return stringTable;
            }
        }

        public ArrayList DecoderNameTable
        {
            get
            {
                return decoderNameTable;
            }
        }

        public ArrayList DecoderTable
        {
            get
            {
                return decoderTable;
            }
        }

        /// <summary>
        /// Returns a new ownerless decoder built from the first Decoder element whose DecoderName
        /// matches nameOfDecoder, ignoring case. The search covers only the first
        /// DecoderDefinitions element under the parent of the given navigator. Returns null when
        /// that element or a match is absent.
        /// </summary>
        private CcsRegisterDecoder GetDecoder(string nameOfDecoder, XPathNavigator xPathNav)
        {
            XPathNavigator decodersXPathNav = null;
            XPathNavigator decoderXPathNav = null;
            XPathNodeIterator xPthNavIter = null;
            CcsRegisterDecoder createdDecoder = null;
            XPathNavigator parenXPathNav = null;
            string dbgString = "";

            parenXPathNav = xPathNav.Clone();
            parenXPathNav.MoveToParent();

            xPthNavIter = parenXPathNav.Select("DecoderDefinitions");
            if (xPthNavIter.MoveNext())
            {
                // Select generic decoders from memory map
                decodersXPathNav = xPthNavIter.Current.Clone();
                xPthNavIter = decodersXPathNav.Select("Decoder");
                // The loop stops at the first match, so a duplicate name further down is never
                // used.
                while ((createdDecoder == null) && xPthNavIter.MoveNext())
                {
                    decoderXPathNav = xPthNavIter.Current.Clone();
                    CcsXmlHelper dcdrXmlHlpr = new CcsXmlHelper("", decoderXPathNav);
                    dbgString = dcdrXmlHlpr.GetString("DecoderName", "").ToLower();
                    if (dbgString.Equals(nameOfDecoder.ToLower()))
                    {
                        // The empty query root makes the new decoder read its settings directly
                        // from this Decoder element.
                        createdDecoder = new CcsRegisterDecoder(null, "", decoderXPathNav);
                    }
                }
            }

            return createdDecoder;
        }

        /// <summary>
        /// Resolves each name against the owner's decoder list, ignoring case and taking the first
        /// match, and appends the result to decoderTable. A name with no match is logged and
        /// skipped. This needs a non-null owner.
        /// </summary>
        private void FillDecoderTable()
        {
            bool bMatch = false;
            string lcDecoderName = "";
            foreach (string decoderName in this.decoderNameTable)
            {
                lcDecoderName = decoderName.ToLower();
                bMatch = false;
                foreach (CcsRegisterDecoder dctr in owner.ListOfDecoders)
                {
                    if (lcDecoderName.Equals(dctr.Name.ToLower()))
                    {
                        bMatch = true;
                        this.decoderTable.Add(dctr);
                        break;
                    }
                }
                if (!bMatch)
                {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true, "Improperly configured DecoderTable for Decoder " + this.Name + "Could not find " + decoderName + " in register " + owner.Name + "'s list of decoders.", "CcsRegisterDecoder.FillDecoderTable", null, owner.TargetHdlr.Info.StrTargetProcessorId);
                }
            }
        }

        public Int64 Decode(Int64 regValue)
        {
            // For example, regValue 0x34 with XOR 0, mask 0xF0 and shift 4 gives (0x34 & 0xF0) >>
            // 4 = 3.
            Int64 retVal = ((regValue ^ this.XorWithRegValue) & this.Mask) >> this.Shift;

            if (this.IsALookupTable)
            {
                // The field value is used as a position. With a table of 10, 20 and 40, a field
                // value of 2 gives 40. A position past the end keeps the raw field value.
                int key = (int)retVal;
                if (key < lookupTable.Count)
                {
                    retVal = (Int64)this.lookupTable[key];
                }
            }

            // The multiplication is done in double and truncated to Int64. For example, 3 with
            // multiplier 2.0 and AddToProduct 1 gives 7.
            retVal = (Int64)(this.Multiplier * retVal);
            retVal += this.AddToProduct;

            if (this.isADecoderTable)
            {
                // Populate the decoder table using the decoder names in the table if it hasn't been populated yet...
                if (this.decoderTable.Count == 0)
                {
                    // When resolving the names from the XML found nothing, the table is filled
                    // here on first use from the owner's decoders.
                    FillDecoderTable();
                }

                // The scaled result selects a nested decoder by position. That decoder decodes the
                // original regValue, not the extracted field. A position past the end returns the
                // scaled value unchanged.
                int key = (int)retVal;
                CcsRegisterDecoder dcdr = null;
                if (key < this.DecoderTable.Count)
                {
                    dcdr = (CcsRegisterDecoder)this.decoderTable[key];
                }
                if (dcdr != null)
                    retVal = dcdr.Decode(regValue);
            }

            return retVal;
        }

        /// <summary>
        /// A non-zero result means true unless IsTrueIfResultIsZero reverses the test. For example,
        /// a result of 0 with the reversal set gives true.
        /// </summary>
        public bool Decode_Bool(Int64 regValue)
        {
            bool bRetVal = false;
            Int64 retValue = this.Decode(regValue);

            if (this.IsTrueIfResultIsZero)
            {
                if (retValue == 0)
                {
                    bRetVal = true;
                }
            }
            else
            {
                if (retValue != 0)
                {
                    bRetVal = true;
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Decodes the owner's cached DataValue. Without an owner it returns 0 and only traces when
        /// info tracing is on.
        /// </summary>
        public Int64 Decode()
        {
            Int64 retVal = 0;

            if (this.owner != null)
            {
                retVal = this.Decode(this.owner.DataValue);
            }
            else if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "CcsRegisterDecoder " + this.Name + " called Decode() with owner = null", "CcsRegisterDecoder.Decode()");
            }
            return retVal;
        }

        /// <summary>
        /// Applies the same true/false rule as Decode_Bool(Int64), using the owner's cached
        /// DataValue.
        /// </summary>
        public bool Decode_Bool()
        {
            bool bRetVal = false;
            Int64 retValue = this.Decode();

            if (this.IsTrueIfResultIsZero)
            {
                if (retValue == 0)
                {
                    bRetVal = true;
                }
            }
            else
            {
                if (retValue != 0)
                {
                    bRetVal = true;
                }
            }
            return bRetVal;
        }

        public string Decode_String()
        {
            // This overload reads the owner's DataValue directly, so it requires an owner.
            return this.Decode_String(this.owner.DataValue);
        }

        public string Decode_String(Int64 regValue)
        {
            string strRetVal = "";
            int key;

            // The fully decoded value becomes an index into the string table. For example, 1 with
            // the strings Off and On gives On.
            key = (int)Decode(regValue);

            // Returns an empty string when this is not a string table or the index is past the
            // end.
            if (this.IsAStringTable && (key < this.StringTable.Count))
            {
                strRetVal = (string)this.StringTable[key];
            }

            return strRetVal;
        }

        /// <summary>
        /// Inverse of Decode. For example, data 7 with AddToProduct 1 and multiplier 2.0 gives (7 -
        /// 1) / 2.0 = 3. Shifting by 4 gives 0x30, masking with 0xF0 keeps 0x30, and merging with
        /// regValue 0x1F keeps its low nibble, giving 0x3F.
        /// </summary>
        public Int64 Encode(Int64 regValue, Int64 dataToEncode, bool updateContextSaveValue, CcsRegisterHandler regHdlrToUpdate)
        {
            Int64 retVal = dataToEncode;
            int index = 0;

            retVal -= this.AddToProduct;
            // A zero multiplier skips the division. Otherwise the division is done in double and
            // truncated.
            if (this.Multiplier != 0)
                retVal = (Int64)(retVal / this.Multiplier);

            if (this.IsALookupTable)
            {
                int key = 0;
                bool bFound = false;
                // Reverse lookup: the result is the position of the first entry equal to the
                // value. A value not in the table encodes as position 0.
                foreach (Int64 indexValue in lookupTable)
                {
                    if (retVal == indexValue)
                    {
                        bFound = true;
                        break;
                    }
                    key++;
                }
                if (bFound)
                {
                    retVal = key;
                }
                else
                {
                    retVal = 0;
                }
            }

            retVal <<= this.Shift;
            // The XOR comes after the shift, mirroring Decode's XOR before the mask, so decoding
            // the result gives back the field.
            retVal ^= this.XorWithRegValue;
            retVal &= this.Mask;
            // Bits outside the mask come from regValue unchanged, so only this field is altered.
            retVal |= regValue & ~this.Mask;
            // With no handler, the merged value is only computed and returned, and nothing is
            // written.
            if (regHdlrToUpdate != null)
            {
                // Only the first data value is written (index 0), and the first saved context
                // value only when asked, before the write request gets the same flag.
                regHdlrToUpdate.DataValues[index] = retVal;
                if (updateContextSaveValue)
                {
                    regHdlrToUpdate.ContextSaveValues[index] = retVal;
                }
                CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, this.Name + ".Encode(0x" + dataToEncode.ToString("X") + ") for register " + this.owner.Name, "CcsRegisterDecoder.Encode");
                regHdlrToUpdate.RequestRegisterWrite(updateContextSaveValue);
            }
            return retVal;
        }

        /// <summary>
        /// Maps the bool to 1 or 0 and encodes that value through the owner. IsTrueIfResultIsZero
        /// reverses the mapping, so false becomes 1.
        /// </summary>
        public Int64 Encode_Bool(bool dataToEncode, bool updateContextSaveValue)
        {
            Int64 encodingValue = 0;
            
            if (this.IsTrueIfResultIsZero)
            {
                if (dataToEncode == false)
                {
                    encodingValue = 1;
                }
            }
            else
            {
                if (dataToEncode == true)
                {
                    encodingValue = 1;
                }
            }

            return this.Encode(encodingValue, updateContextSaveValue);
        }

        public Int64 Encode(Int64 dataToEncode, bool updateContextSaveValue)
        {
            // The owner's current DataValue supplies the bits outside the field, and the result is
            // stored back into the owner and written.
            return this.Encode(this.owner.DataValue, dataToEncode, updateContextSaveValue, this.owner);
        }

        /// <summary>
        /// Returns the largest lookup entry. Because the scan starts from 0, a table of only
        /// negative values gives 0. It also returns 0 when this is not a lookup table or is a
        /// string table.
        /// </summary>
        public Int64 GetMaxLookupValue()
        {
            Int64 maxValue = 0;
            if (this.IsALookupTable && !this.isAStringTable)
            {
                foreach (Int64 indexValue in lookupTable)
                {
                    if (maxValue < indexValue)
                    {
                        maxValue = indexValue;
                    }
                }
            }
            return maxValue;
        }


    }
}
