/*
 * Wraps a CodeComposer DspValue that holds the result of evaluating a C expression on the target,
 * and turns it into long, double or formatted string values. A caller first passes an expression
 * to RequestInfoFromTarget, which hands it to the DspUser. Later, StoreEvaluationResult supplies
 * the result object and error code, and the error code fills ErrorString through the DspUser. The
 * Get methods then read that stored value, and some of them retype it in place to a requested type
 * and Q value before converting. Release frees the value's COM wrapper, and the finalizer calls it
 * as a last resort.
 */
using System;
using System.Globalization;
using CodeComposer;

using System.Runtime.InteropServices;
namespace CcsMemoryServer
{
    // =======================================================
    public class CcsDataValueFormatter
    // =======================================================
    {
        private CcsTargetDeviceInfo targetInfo = null;
        /// <summary>
        /// Taken from the device info in the constructor and needed for expression requests, error
        /// messages and the temporary values used for retyping; ReleaseReferencesOnly sets it to
        /// null, after which those paths cannot run.
        /// </summary>
        private DspUser dspUser = null;
        /// <summary>
        /// Result object from the target; stays null until StoreEvaluationResult or the DspValue
        /// setter supplies one, and every conversion method reads it.
        /// </summary>
        private DspValue dspValue = null;
        protected short errorCode = 0;
        private string errorString = "";
        protected string originalCExpression = "";

        // for float type "cast from int to float", default q value for float type
        private short floatingPointQ = 15;



        //############################
        public CcsDataValueFormatter(CcsTargetDeviceInfo deviceInfo)
        //############################
        {
            targetInfo = deviceInfo;
            dspUser = deviceInfo.GetDspUser();
            // create dsp value is only done only on demand, after expr - not here
        }

        //##################################
        ~CcsDataValueFormatter()
        //##################################
        {
            // Runs during garbage collection and frees the COM value if the owner never called
            // Release; after ReleaseReferencesOnly there is nothing left to free.
            Release();
        }

        //#######################################################
        public DspValue DspValue  //don't release until after getvalue 'stage' is done
        //#######################################################
        {
            get { return dspValue; }
            set { dspValue = value; }
        }


        //#######################################################
        public virtual short ErrorCode
        //#######################################################
        {
            get { return errorCode; }
            set
            {
                // A nonzero code looks up its message through the DspUser, so it needs dspUser to
                // still be set; a code of 0 clears the message to an empty string.
                errorCode = value;
                if (errorCode == 0) ErrorString = "";
                else ErrorString = DoDspUserGetCExprEvalErrorInfo(errorCode);
            }
        }

        //#######################################################
        public virtual string ErrorString
        //#######################################################
        {
            get { return errorString; }
            set { errorString = value; }
        }

        //#######################################################
        public string OriginalCExpression
        //#######################################################
        {
            get { return originalCExpression; }
        }
        //#######################################################
        public short FloatingPointQ
        //#######################################################
        {
            get { return floatingPointQ; }
            set { floatingPointQ = value; }
        }


        //###########################################################
        // this is called from 'stage 3' of data value refresh from target
        public virtual void StoreEvaluationResult(short errCode, DspValue dspValueObj)
        //###########################################################
        {
            // Takes the caller's object reference as it is, so from here on Release on this
            // formatter frees that same object.
            dspValue = dspValueObj;
            ErrorCode = errCode;
        }

        //#####################
        public void Release()
        //#####################
        {
            // Only a runtime-callable COM wrapper has a reference count to drop; a non-COM value
            // is simply forgotten. The field is then cleared, so a second Release, including the
            // finalizer's, does nothing.
            if (dspValue != null)
                if (System.Runtime.InteropServices.Marshal.IsComObject(dspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(dspValue);
            dspValue = null;
        }


        //####################################
        public void ReleaseReferencesOnly()
        //####################################
        {
            // Clears both references without calling ReleaseComObject, so the objects stay alive
            // for any other holder and a later Release or finalizer does nothing; a nonzero
            // ErrorCode and the retyping paths need dspUser, which is now null.
            dspValue = null;
            dspUser = null;
        }
        //###########################
        public virtual long GetLong() // supports 8bit, 16bit and 32 bit values (or smaller)
        //##############################
        {
            // Uses the value's own type and a Q of 0; the retyping step in the overload below
            // still runs whenever a value is present.
            return GetLong(dspValue.Type, 0);
        }

        //###########################
        public virtual long GetLong(enumDspValueType dspValueType, short qValue)
        //##############################
        {
            // for fractional type convert to int or long, then restore type of dsp value
            DspValue tmpVal;
            // Retypes dspValue in place: a temporary of the requested type and Q receives the
            // current value, then dspValue itself is cast to that type and assigned back from the
            // temporary. The stored value keeps the new type afterwards, so later calls such as
            // GetLong() see it.
            if (dspValue != null)
            {
                tmpVal = dspUser.CreateDspValue(dspValueType, 0);
                tmpVal.TypeCast(dspValueType, (int)qValue);
                tmpVal.Assign(dspValue);
                dspValue.TypeCast(dspValueType, (int)qValue);
                dspValue.Assign(tmpVal);
                
                if (Marshal.IsComObject(tmpVal)) Marshal.ReleaseComObject(tmpVal);
            }

            long val = 0;

            // Wide types are read from the value's hex text by the helpers below; every other type
            // uses ToLong, which needs dspValue to be set.
            switch (dspValueType)
            {
                // 48bit and 40 bit types
                
                case enumDspValueType.LongLongInt_40:
                    val = Get40bLong();
                    break;
                case enumDspValueType.LongLongInt_48:
                    val = Get48bLong();
                    break;
                
                case enumDspValueType.LongLongInt_64:
                    val = Get64bLong();
                    break;

                // since long is 64 bits, unsigned and signed are the same here
                case (enumDspValueType.LongLongInt_u40):  
                case (enumDspValueType.LongLongInt_u48):  
                case (enumDspValueType.LongLongInt_u64): 
                    // The unsigned wide types are parsed as ulong and cast to long, so a 64 bit
                    // value above Int64.MaxValue comes back negative, e.g. 0xFFFFFFFFFFFFFFFF
                    // gives -1.
                    val = (long)GetU64bLong();
                   break;
                default:
                    val = dspValue.ToLong();
                    break;

                
            }

            return val;
        }

        //#########################################
        internal virtual long Get64bLong()
        //#########################################
        {
            long val = 0;
            if (dspValue != null)
            {

                string Sval = dspValue.ToString(DSP_VALUE_FMT.N_CSTYLE_HEX, 0/*qvalue*/);
                // Lower-casing lets the 0x prefix test match either case.
                Sval = Sval.ToLower();

                if (Sval.StartsWith("0x"))
                {
                    Sval = Sval.Substring(2, (Sval.Length - 2)); //strip off 0x to ints will parse 
                    // With NumberStyles.HexNumber, Int64.Parse treats a 16 digit string as two's
                    // complement, so "ffffffffffffffff" yields -1; text without the prefix is
                    // parsed as decimal, which accepts a leading minus.
                    val = Int64.Parse(Sval, NumberStyles.HexNumber);
                }
                else
                    val = Int64.Parse(Sval); // handles -1234 and other signed ints
            }

            return val;
        }

        //#########################################
        internal virtual long Get40bLong()
        //#########################################
        {
            long val = 0;
            if (dspValue != null)
            {

                string Sval = dspValue.ToString(DSP_VALUE_FMT.N_CSTYLE_HEX, 0/*qvalue*/);
                Sval = Sval.ToLower();

                if (Sval.StartsWith("0x"))
                {
                    Sval = Sval.Substring(2, (Sval.Length - 2)); //strip off 0x to ints will parse 
                    val = Int64.Parse(Sval, NumberStyles.HexNumber);
                }
                else
                    val = Int64.Parse(Sval); 

                // if sign of value is "-", then need to sign extend twos comp by ones
                // bit 40 - 1 = bit 39, = 549,755,813,888 decimal =0x0000008000000000  
                // if neg then 40 bits needs to be sign extended onto 64 bits
                if (0 < val)
                {
                    // Only positive results are checked, since a decimal string already carries
                    // its sign. Bit 39 set means the 40 bit value is negative, so bits 40 to 63
                    // are filled with ones. Example: "0xffffffffff" parses to 1099511627775, bit
                    // 39 is set, and OR with 0xFFFFFF0000000000 gives -1; "0x8000000000" gives
                    // -549755813888.
                    if ((val & 0x0000008000000000) != 0)
                    {
                        // 1099511627775 decimal is 40 bit all ones: max 64 bit value minus "40 ones"
                        ulong tmpMask = 0x000000FFFFFFFFFF;
                        tmpMask = ~tmpMask; // now "64 minus "40 ones" ones
                        val = (Int64)(((ulong)val) | tmpMask);
                    }
                }
            }
            return val;
        }

        //#########################################
        internal virtual long Get48bLong()
        //#########################################
        {
            long val = 0;
            if (dspValue != null)
            {

                string Sval = dspValue.ToString(DSP_VALUE_FMT.N_CSTYLE_HEX, 0);
                Sval = Sval.ToLower();

                if (Sval.StartsWith("0x"))
                {
                    Sval = Sval.Substring(2, (Sval.Length - 2)); //strip off 0x to ints will parse 
                    val = Int64.Parse(Sval, NumberStyles.HexNumber);
                }
                else
                    val = Int64.Parse(Sval); 

                // if sign of value is "-", then need to sign extend twos comp by ones
                // bit 48 - 1 = bit 47, = 140,737,488,355,328 decimal = 0x0000800000000000
                // if neg then 48 bits needs to be sign extended onto 64 bits
                if (0 < val)
                {
                    // Same sign extension for 48 bits with bit 47 as the sign: "0x800000000000"
                    // gives -140737488355328 and "0xffffffffffff" gives -1.
                    if ((val & 0x0000800000000000) != 0)
                    {
                        // 281474976710655 decimal is 48 bit all ones: max 64 bit value minus "48 ones"
                        ulong tmpMask = 0x0000FFFFFFFFFFFF;
                        tmpMask = ~tmpMask; // now "64 minus "48 ones" ones
                        val = (Int64)(((ulong)val) | tmpMask);
                    }
                }
            }
            return val;
        }


        //#########################################
        internal virtual ulong GetU64bLong()
        //#########################################
        {
            ulong val = 0;
            if (dspValue != null)
            {

                string Sval = dspValue.ToString(DSP_VALUE_FMT.N_CSTYLE_HEX, 0/*qvalue*/);
                Sval = Sval.ToLower();

                if (Sval.StartsWith("0x"))
                {
                    Sval = Sval.Substring(2, (Sval.Length - 2));
                    // Parsed as unsigned so all 64 bits count as magnitude; a negative decimal
                    // string makes UInt64.Parse throw an OverflowException.
                    val = UInt64.Parse(Sval, NumberStyles.HexNumber);
                }
                else
                    val = UInt64.Parse(Sval);
            }

            return val;
        }


        //###############################################
        public virtual double GetFloat()
        //###############################################
        {
            // Goes through the DspValue property with no null check, unlike the integer helpers,
            // which return 0 when no value is stored.
            return DspValue.ToDouble();
        }


        //#####################
        public virtual string GetString(DSP_VALUE_FMT stringFormat, enumDspValueType dspValueType, short qValue)
        //#####################
        {

            // for fractional type convert to int (or long), then reset type of dsp value
            string str = "";
            DspValue tmpVal;
            // Unlike GetLong, retyping happens only when a nonzero Q is given and the requested
            // type differs from the current one; a Q of 0 leaves the value and its type untouched.
            // A retyped value keeps the new type afterwards.
            if (dspValue != null && qValue != 0 && dspValueType != dspValue.Type)
            {
                tmpVal = dspUser.CreateDspValue(dspValueType, 0);
                tmpVal.TypeCast(dspValueType, (int)qValue);
                tmpVal.Assign(dspValue);
                dspValue.TypeCast(dspValueType, (int)qValue);
                dspValue.Assign(tmpVal);
                if (Marshal.IsComObject(tmpVal)) Marshal.ReleaseComObject(tmpVal);
            }
            if (dspValue != null)
            {


                // A format without a matching case, and a null value, both return an empty string.
                switch (stringFormat)
                {
                    case DSP_VALUE_FMT.N_BINARY:
                        str = dspValue.ToStringBinary();
                        break;
                    case DSP_VALUE_FMT.N_OCTAL:
                        str = dspValue.ToStringOctal();
                        break;
                    case DSP_VALUE_FMT.N_CHARACTER:
                        str = dspValue.ToStringChar();
                        break;
                    case DSP_VALUE_FMT.N_DECIMAL:
                        // A nonzero FloatingPointQ turns the decimal formats into real-number text
                        // scaled by that Q; only a Q of 0 gives plain signed or unsigned integers.
                        if (0 != FloatingPointQ)
                        {
                            str = dspValue.ToStringReal(FloatingPointQ);
                        }
                        else
                        {
                            str = dspValue.ToStringSignedInt();
                        }
                        break;
                    case DSP_VALUE_FMT.N_UNSIGNED_DEC:
                        if (0 != FloatingPointQ)
                        {
                            str = dspValue.ToStringReal(FloatingPointQ);
                        }
                        else
                        {
                            str = dspValue.ToStringUnsignedInt();
                        }
                        break;

                    case DSP_VALUE_FMT.N_CSTYLE_HEX:
                        str = dspValue.ToStringCStyleHex();
                        break;
                    case DSP_VALUE_FMT.N_TISTYLE_HEX:
                        str = dspValue.ToStringTIStyleHex();
                        break;
                    case DSP_VALUE_FMT.N_SCIENTIFIC:
                        str = dspValue.ToStringScientific(FloatingPointQ);
                        break;
                    case DSP_VALUE_FMT.N_FLOATING:
                        str = dspValue.ToStringReal(FloatingPointQ);
                        break;
                    case DSP_VALUE_FMT.N_PACKED_CHAR:
                        str = dspValue.ToStringPackedChar();
                        break;
                    default:
                        break;
                }


            }

            return str;
        }
        //############################################################
        public virtual void RequestInfoFromTarget(string strCExpression)
        //##################
        {
            // The expression is stored before the request, so OriginalCExpression is set even when
            // dspUser is null and no request goes out; the result arrives later through
            // StoreEvaluationResult.
            originalCExpression = strCExpression;
            if (dspUser != null)
            {
                dspUser.RequestCExprEval(OriginalCExpression);

            }
        }

        //######################################
        protected virtual string DoDspUserGetCExprEvalErrorInfo(short errorCode)
        //######################################
        {
            // Virtual so a derived class can supply the message text that the ErrorCode setter
            // stores.
            return dspUser.get_CEvalErrorMessage(errorCode);
        }
    }
}
