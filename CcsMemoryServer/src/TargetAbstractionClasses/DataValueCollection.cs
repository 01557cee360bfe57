/*
 * Holds a register handler's 64-bit data values as a fixed-size, zero-filled list indexed from 0.
 * Setting Count rebuilds the list. Every read goes through GetSafeValue, so entries stored as int
 * (the zero fill) or as Int64 both come back as Int64.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace CcsMemoryServer.TargetAbstractionClasses
{
    public class DataValueCollection
    {
        private readonly CcsRegisterHandler regHdlr;
        private ArrayList listOfDataValues = null;
        
        internal DataValueCollection(CcsRegisterHandler regHdlr, int numValuesInSet)
        {
            this.regHdlr = regHdlr;

            listOfDataValues = new ArrayList();

            Count = numValuesInSet;
       }
            
        /// <summary>
        /// An index at or past Count throws IndexOutOfRangeException on both get and set. A
        /// negative index reaches ArrayList, which throws its own out-of-range exception.
        /// </summary>
        public Int64 this[int index]
        {
            get
            {
                Int64 iRetVal = -1;
                if (index < listOfDataValues.Count)
                {
                    iRetVal = GetSafeValue(listOfDataValues[index]);
                }
                else
                {
                    throw new IndexOutOfRangeException();
                }
                return iRetVal;
            }
            set
            {
                if (index < listOfDataValues.Count)
                {
                    listOfDataValues[index] = value;
                }
                else
                {
                    throw new IndexOutOfRangeException();
                }
            }
        }

        public Int64 Count
        {
            get
            {
                return listOfDataValues.Count;
            }
            set
            {
                // Resizing discards every existing value. Zero or a negative count leaves the list
                // empty.
                listOfDataValues.Clear();
                for (int i = 0; i < value; i++)
                {
                    // Each fill value is a boxed int 0, which GetSafeValue unboxes through its int
                    // branch.
                    listOfDataValues.Add(0);
                }
            }
        }

        /// <summary>
        /// Unboxes an int or an Int64. Any other type, or null, makes the final cast throw; that
        /// exception is logged and 0 is returned.
        /// </summary>
        public Int64 GetSafeValue(object dataValue)
        {
            Int64 retVal = 0;
            int tmpInt = 0;
            Int64 tmpInt64 = 0;
            try
            {
                if (dataValue is int)
                {
                    tmpInt = (int)dataValue;
                    retVal = tmpInt;
                }
                else if (dataValue is Int64)
                {
                    tmpInt64 = (Int64)dataValue;
                    retVal = tmpInt64;
                }
                else
                {
                    retVal = (Int64)dataValue;
                }
            }
            catch(Exception e)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Exception while trying to get safe value", "CcsRegisterHandler.GetSafeValue", e);
            }
            return retVal;
        }
    }
}
