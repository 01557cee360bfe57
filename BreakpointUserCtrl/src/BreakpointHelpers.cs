/*
 * Static helpers that read and edit breakpoints held by a breakpoint manager, working over each
 * breakpoint's tree of COM properties. Most lookups walk that tree depth first. They either search
 * for the first location property or follow a dotted name or delimited path one segment at a time
 * through SubProperties, recursing on each child collection. Text entered by the user is parsed
 * here: locations of the form "file, line N", integers in decimal or 0x hex split into two 32-bit
 * halves, and booleans. COM objects taken from collections are released with
 * Marshal.ReleaseComObject once used, and failures mostly surface as a bool result, an error
 * message or the "---" placeholder.
 */
using System;
using CodeComposer;
using BreakpointUserCtrl;
using System.Diagnostics;
using System.Runtime.InteropServices;
using BREAKPOINTGUILib;

namespace BreakpointUserCtrl
{
    /// <summary>
    /// All members are static; the only field is the placeholder string kUnknownProperty, so calls
    /// share no other state.
    /// </summary>
    public class BreakpointHelpers
    {
        public static bool IsSourceLocation(String Expression)
        {
            // Lowercasing lets variants such as ", LINE " match as well.
            Expression = Expression.ToLower();
            int Index = Expression.IndexOf(", line ");

            // Index 0 would mean there is no text before the marker, which is not accepted as a
            // source location.
            bool IsSource = (Index > 0);

            if (IsSource)
            {
                // 7 is the length of ", line ", so this takes everything after the marker.
                String strLineNo = Expression.Substring(Index + 7);
                strLineNo = strLineNo.Trim();
                try
                {
                    // Parsed only to test the format; int.Parse accepts a leading sign, so a
                    // negative number passes here while GetSourceInfo's uint.Parse then fails and
                    // leaves LineNo at 0.
                    int.Parse(strLineNo);
                }
                catch
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        public static void GetSourceInfo(String Expression, out String Source, out uint LineNo)
        {
            Source = "";
            LineNo = 0;
            if (IsSourceLocation(Expression))
            {
                int Index = Expression.ToLower().IndexOf(", line ");
                Source = Expression.Substring(0, Index);
                Source = Source.Trim();
                String strLineNo = Expression.Substring(Index + 7);
                // Strips any further "line" text before parsing; a number that uint.Parse rejects
                // leaves LineNo at 0 because the exception is swallowed.
                strLineNo = strLineNo.Replace("line", "");
                strLineNo = strLineNo.Trim();
                try
                {
                    LineNo = uint.Parse(strLineNo);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Checks if the breakpoint's symbolic location is valid.
        /// </summary>
        /// <param name="BreakpointManager"></param>
        /// <param name="Breakpoint"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public static bool IsValidBreakpoint(IBreakpointManager BreakpointManager,
                                            Breakpoint Breakpoint,
                                            Breakpoint BreakpointToReplace,
                                            out String ErrorMsg)
        {
            ErrorMsg = "";

            return true;
        }

        /// <summary>
        /// Creates a group named NewGroup after trimming it and returns true only when the group
        /// was created. Empty names and "n/a" are refused, as is a name equal, case-sensitively, to
        /// an existing group. Any exception, including the one a null name causes at Trim, also
        /// yields false.
        /// </summary>
        public static bool CreateNewGroup(ref IBreakpointManager BreakpointManager, String NewGroup)
        {
            try
            {
                NewGroup = NewGroup.Trim();
                if (NewGroup == "n/a" || NewGroup == "")
                {
                    return false;
                }

                // Existing groups are read by index from 0 to NumGroups-1 to check for a duplicate
                // name before creating.
                uint numGoups = BreakpointManager.NumGroups;
                for (uint Idx = 0; Idx < numGoups; Idx++)
                {
                    string groupName = BreakpointManager.get_Group(Idx);
                    if (groupName == NewGroup)
                    {
                        return false;
                    }
                }

                BreakpointManager.CreateGroup(NewGroup);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when the manager reports at least one enabled user breakpoint; a null
        /// collection counts as none.
        /// </summary>
        public static bool HasUserDefinedBreakpoint(ref IBreakpointManager BreakpointManager)
        {
            // Check if is there a user defined breakpoint in the system

            bool HasUserBreakpoint = false;
            // Only breakpoints in the enabled user state are queried, so disabled user breakpoints
            // do not count.
            Breakpoints UserBreakpoints = BreakpointManager.GetUserBreakpoints(BreakpointState.State_UserBP_Enabled);
            if (UserBreakpoints != null)
            {
                HasUserBreakpoint = (UserBreakpoints.Count > 0);
                // The collection is released before returning so no COM reference to it is held
                // afterwards.
                if (System.Runtime.InteropServices.Marshal.IsComObject(UserBreakpoints)) System.Runtime.InteropServices.Marshal.ReleaseComObject(UserBreakpoints);
            }
            return HasUserBreakpoint;
        }

        /// <summary>
        /// This function disables an existing breakpoint, replaces it with the new one
        /// and checks if the breakpoint is valid.  If the new breakpoint cannot be added
        /// then the old breakpoint is restored, else the new breakpoint is enabled.
        /// </summary>
        /// <param name="BreakpointManager"></param>
        /// <param name="oldBreakpoint"></param>
        /// <param name="newBreakpoint"></param>
        /// <param name="Enable"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public static bool ReplaceBreakpoint(ref IBreakpointManager BreakpointManager,
                                             Breakpoint oldBreakpoint,
                                             Breakpoint newBreakpoint,
                                             bool bEnable,
                                             out String ErrorMsg)
        {
            bool bRet = true;
            bool bIsOldEnabled;

            ErrorMsg = "";

            // ErrorMsg is filled by the validity check; when it fails nothing is changed and false
            // is returned.
            if (IsValidBreakpoint(BreakpointManager, oldBreakpoint, newBreakpoint, out ErrorMsg))
            {

                // The enabled state and a clone of the old breakpoint are captured before it is
                // removed, so the outer catch can put back an equivalent breakpoint with the same
                // enabled state.
                bIsOldEnabled = oldBreakpoint.enabled;
                Breakpoint previousBreakpoint = oldBreakpoint.Clone();

                try
                {
                    //Disable breakpoint if necessary
                    if (oldBreakpoint.enabled)
                    {
                        BreakpointManager.Disable(oldBreakpoint);
                    }

                    //Remove the current breakpoint
                    BreakpointManager.Remove(oldBreakpoint);

                    // If Disable, Remove or Add throws, control jumps to the outer catch, which
                    // restores the clone.
                    BreakpointManager.Add(newBreakpoint);

                    // Enabling has its own try so that a failed enable keeps the new breakpoint
                    // added but not enabled, instead of triggering the restore of the old one.
                    try
                    {
                        if (bEnable)
                        {
                            BreakpointManager.Enable(newBreakpoint);
                        }
                    }
                    catch
                    {
                        // The enable failure is explained from the new breakpoint's location: an
                        // unresolved address or a lack of resources.
                        ErrorMsg = GetEnableBreakpointErrorMsg(newBreakpoint);

                        bRet = false;
                    }
                }
                catch (System.Exception)
                {
                    // Restores the old breakpoint from its clone and re-enables it only if it was
                    // enabled before; the message assumes the failure came from adding a duplicate
                    // breakpoint.
                    BreakpointManager.Add(previousBreakpoint);

                    if (bIsOldEnabled)
                    {
                        BreakpointManager.Enable(previousBreakpoint);
                    }
                    ErrorMsg = "A breakpoint with same properties already exists.";
                    bRet = false;
                }

                // Only the clone is released here; oldBreakpoint and newBreakpoint stay with the
                // caller.
                if (Marshal.IsComObject(previousBreakpoint)) Marshal.ReleaseComObject(previousBreakpoint);
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Searches the property tree depth first for the first location property, copies its parts
        /// into the ref arguments, and returns true once one is found. Each Has flag tells whether
        /// that part exists; an absent part leaves its value argument as passed in. Both the
        /// symbolic and the address branch write Page from the location's page. Exceptions are
        /// swallowed, and the result is whatever Done held at that point.
        /// </summary>
        public static bool GetLocationPropertyValues(BreakpointProperties Properties,
                                                ref uint Address,
                                                ref uint Page,
                                                ref String SymbolicLoc,
                                                ref String SourceFile,
                                                ref uint LineNo,
                                                ref bool HasAddress,
                                                ref bool HasSymbol,
                                                ref bool HasSource)
        {
            bool Done = false;

            try
            {
                // Done stops the loop once a recursive call into a subtree has found the location
                // property.
                for (int Idx = 0; (Done == false) && (Idx < Properties.Count); Idx++)
                {
                    BreakpointProperty Prop = Properties.Item(Idx);
                    PropertyType PropertyType = BreakpointHelpers.GetPropertyType(Prop);

                    if (PropertyType == PropertyType.eLocation)
                    {
                        // GetPropertyType has already confirmed the location interface, so this
                        // cast yields a usable object.
                        BreakpointLocationProperty LocProp = Prop as BreakpointLocationProperty;

                        if (LocProp.value.HasSourceLocation())
                        {
                            SourceFile = LocProp.value.GetSourceLocation(out LineNo);
                            HasSource = true;
                        }
                        else
                        {
                            HasSource = false;
                        }

                        if (LocProp.value.HasSymbolicLocation())
                        {
                            SymbolicLoc = LocProp.value.SymbolicLocation;
                            Page = LocProp.value.page;
                            HasSymbol = true;
                        }
                        else
                        {
                            HasSymbol = false;
                        }

                        if (LocProp.value.HasAddressLocation())
                        {
                            Address = LocProp.value.AddressLocation;
                            Page = LocProp.value.page;
                            HasAddress = true;
                        }
                        else
                        {
                            HasAddress = false;
                        }

                        if (Marshal.IsComObject(Prop)) Marshal.ReleaseComObject(Prop);

                        // Returns at the first location property, so later siblings are never
                        // examined.
                        return true;
                    }
                    else
                    {
                        // A non-location property may still hold a location among its
                        // SubProperties, so each is searched recursively and its child collection
                        // released afterwards.
                        BreakpointProperties SubProp = Prop.SubProperties;
                        Done = GetLocationPropertyValues(SubProp,
                                                        ref Address,
                                                        ref Page,
                                                        ref SymbolicLoc,
                                                        ref SourceFile,
                                                        ref LineNo,
                                                        ref HasAddress,
                                                        ref HasSymbol,
                                                        ref HasSource);
                        if (Marshal.IsComObject(SubProp)) Marshal.ReleaseComObject(SubProp);
                        if (Marshal.IsComObject(Prop)) Marshal.ReleaseComObject(Prop);
                    }
                }
            }
            catch
            {
            }

            return Done;
        }

        /// <summary>
        /// Sets the location of the first location property found depth first and returns true when
        /// one was set. Text accepted by IsSourceLocation becomes a source location, with file and
        /// line from GetSourceInfo. Anything else becomes a symbolic location, passed with lValue
        /// when one is given. The result is false when no location property exists, or when an
        /// exception occurs, because the catch leaves NotFound true.
        /// </summary>
        public static bool SetProgramExecutionCondition(ref BreakpointProperties Properties, string Expression, LValue lValue)
        {
            bool NotFound = true;
            try
            {
                // NotFound turns false when a recursive call reports success, which ends the loop.
                for (int Idx = 0; (Idx < Properties.Count) && (NotFound != false); Idx++)
                {
                    BreakpointProperty Prop = Properties.Item(Idx);
                    PropertyType PropertyType = BreakpointHelpers.GetPropertyType(Prop);

                    if (PropertyType == PropertyType.eLocation)
                    {
                        BreakpointLocationProperty LocProp = Prop as BreakpointLocationProperty;
                        BreakpointLocation Location = LocProp.value;
                        if (!IsSourceLocation(Expression))
                        {
                            if (lValue != null)
                            {
                                Location.SetSymbolicLocation(Expression, lValue);
                            }
                            else
                            {
                                Location.SymbolicLocation = Expression;
                            }
                        }
                        else
                        {
                            string Source = "";
                            uint LineNo = 0;
                            GetSourceInfo(Expression, out Source, out LineNo);
                            Location.SetSourceLocation(LineNo, Source);
                        }

                        // The edited location is assigned back to the property before both COM
                        // objects are released.
                        LocProp.value = Location;
                        if (Marshal.IsComObject(Prop)) Marshal.ReleaseComObject(Prop);
                        if (Marshal.IsComObject(Location)) Marshal.ReleaseComObject(Location);

                        return true;
                    }
                    else
                    {
                        BreakpointProperties SubProp = Prop.SubProperties;
                        // Subtrees are searched in turn until one of them contains a location
                        // property.
                        NotFound = !SetProgramExecutionCondition(ref SubProp, Expression, lValue);
                        if (Marshal.IsComObject(SubProp)) Marshal.ReleaseComObject(SubProp);
                        if (Marshal.IsComObject(Prop)) Marshal.ReleaseComObject(Prop);
                    }
                }
            }
            catch
            {
            }

            return !NotFound;
        }


        /// <summary>
        /// Builds the full path of Property by walking ParentProperty up to the root and putting
        /// each ancestor's name, followed by kPropertyPathDelimiter, in front. For "Access Type"
        /// under "Type" under "Physical Properties", the result is those three names joined by the
        /// delimiter, root first. An exception returns the path built so far.
        /// </summary>
        public static string GetPropertyPath(BreakpointProperty Property)
        {
            String Path = "";

            try
            {
                // The path starts as the property's own name; ancestors are added to the front.
                Path = Property.Name;

                BreakpointProperty ParentProp = Property.ParentProperty;
                //Keep track of parent since COM object will be replaced by GetPropertyPath's return object
                BreakpointProperty ParentPath = null;

                while (ParentProp != null)
                {
                    Path = ParentProp.Name + BreakpointPropertyBuilder.kPropertyPathDelimiter + Path;
                    ParentPath = ParentProp;
                    ParentProp = ParentProp.ParentProperty;
                    // Each ancestor is released only after its own parent has been read from it.
                    if (Marshal.IsComObject(ParentPath)) Marshal.ReleaseComObject(ParentPath);
                }
            }
            catch
            {
            }

            return Path;
        }

        /// <summary>
        /// Finds a property by its delimited path, starting at Properties, and returns null if the
        /// collection is null, nothing matches or an exception occurs. A property matches when the
        /// remaining path begins with its name. That name and one delimiter are cut off, and the
        /// rest is looked up in the property's SubProperties. The returned property is not released
        /// here, so the caller must release it, as the 55x checks below do.
        /// </summary>
        public static BreakpointProperty GetBreakpointPropertyFromPath(string PropertyPath,
                                                                        BreakpointProperties Properties)
        {
            if (Properties == null)
            {
                return null;
            }

            BreakpointProperty Property = null;

            try
            {
                for (int Idx = 0; Idx < Properties.Count; Idx++)
                {
                    BreakpointProperty Prop = Properties.Item(Idx);

                    // IndexOf returning 0 means the path begins with this property's name.
                    if (PropertyPath.IndexOf(Prop.Name) == 0)
                    {
                        // Strip Parent from Path
                        try
                        {
                            // When the path is exactly the property's name, the start index lies
                            // past the end of the string and Substring throws, so the catch makes
                            // the rest "" and this property becomes the result.
                            PropertyPath = PropertyPath.Substring(Prop.Name.Length + BreakpointPropertyBuilder.kPropertyPathDelimiter.Length); ;
                        }
                        catch
                        {
                            PropertyPath = "";
                        }

                        if (PropertyPath != "")
                        {
                            // The rest of the path is resolved among this property's children.
                            BreakpointProperties SubProps = Prop.SubProperties;
                            Property = GetBreakpointPropertyFromPath(PropertyPath, SubProps);
                            if (Marshal.IsComObject(SubProps)) Marshal.ReleaseComObject(SubProps);
                        }
                        else
                        {
                            GetPropertyPath(Prop);
                            Property = Prop;
                        }
                    }

                    // Stops at the first match; non-matching siblings are released at the end of
                    // each pass.
                    if (Property != null)
                    {
                        break;
                    }

                    if (Marshal.IsComObject(Prop)) Marshal.ReleaseComObject(Prop);
                }
            }
            catch (System.Exception ex)
            {
                // Errors are traced with a "UBM: " prefix, and the method returns whatever
                // Property held.
                Trace.WriteLine("UBM: " + ex.Message);
            }

            return Property;
        }

        /// <summary>
        /// Writes PropertyValue into the property named by PropertyName, a dot-separated name
        /// relative to Properties. A dotted name is split at its first dot: the part before selects
        /// a property by exact name, and the rest is resolved recursively in its SubProperties. The
        /// value is parsed according to the property's type, and a false result comes with an
        /// explanation in ErrorMsg. A name matching nothing at this level, or a property of an
        /// unhandled type, still yields true with an empty ErrorMsg.
        /// </summary>
        public static bool SetBreakpointPropertyValue(ref BreakpointProperties Properties,
                                                      string PropertyName,
                                                      string PropertyValue,
                                                      out string ErrorMsg)
        {
            ErrorMsg = "";

            try
            {
                //Empty property value
                if (PropertyName == "")
                {
                    ErrorMsg = "Property Name is not valid.";
                    return false;
                }

                for (int Idx = 0; Idx < Properties.Count; Idx++)
                {
                    BreakpointProperty Prop = Properties.Item(Idx);
                    //Sub Property?
                    int Index = PropertyName.IndexOf(".");
                    string first = kUnknownProperty;
                    if (Index > 0)
                    {
                        first = PropertyName.Substring(0, Index);
                        if (first == Prop.Name)
                        {
                            // Only reached on a match, and the method returns right after, so the
                            // shortened name never affects later siblings.
                            PropertyName = PropertyName.Substring(Index + 1);
                            BreakpointProperties SubProps = Prop.SubProperties;
                            bool Done = SetBreakpointPropertyValue(ref SubProps, PropertyName, PropertyValue, out ErrorMsg);
                            if (Marshal.IsComObject(SubProps)) Marshal.ReleaseComObject(SubProps);

                            return Done;
                        }
                    }
                    else
                    {
                        if (Prop.Name == PropertyName)
                        {
                            PropertyType PropertyType = BreakpointHelpers.GetPropertyType(Prop);

                            switch (PropertyType)
                            {

                                case PropertyType.eLocation:
                                    //Should never get here - Location properties cannot be set this way
                                    return true;
                                case PropertyType.eInteger:
                                    BreakpointIntegerProperty IntegerProprerty = Prop as BreakpointIntegerProperty;
                                    {
                                        bool rangeInvalid = false;
                                        ulong value = 0;
                                        uint allowedMin = 0, allowedMax = 0, allowedMinUpper = 0, allowedMaxUpper = 0;
                                        // The allowed bounds come back as upper and lower 32-bit
                                        // halves and are joined with Make64Bit for every
                                        // comparison.
                                        bool isConstrained = IntegerProprerty.HasAllowedRange(out allowedMinUpper,
                                                                                     out allowedMin,
                                                                                     out allowedMaxUpper,
                                                                                     out allowedMax);
                                        try
                                        {
                                            PropertyValue = PropertyValue.Trim();
                                            // A "0x" or "0X" prefix selects hex parsing of the
                                            // rest; otherwise the text is read as unsigned
                                            // decimal. "0x1F" and "31" both give 31, while "-1" or
                                            // "abc" throw and mark the value invalid.
                                            if ((PropertyValue.Length >= 2) && (PropertyValue.Substring(0, 2).ToLower() == "0x"))
                                            {
                                                PropertyValue = PropertyValue.Substring(2);
                                                value = System.UInt64.Parse(PropertyValue, System.Globalization.NumberStyles.AllowHexSpecifier);
                                            }
                                            else
                                            {
                                                value = System.UInt64.Parse(PropertyValue);
                                            }

                                            // SetValue takes the value as two 32-bit halves;
                                            // 0x100000005 becomes upper 1 and lower 5.
                                            uint lowerBits = 0;
                                            uint upperBits = 0;

                                            //Really is only doing a cast here.
                                            GetUpperLowerBits(value, out upperBits, out lowerBits);

                                            //Only write the value when it lies within the allowed range.
                                            if (!isConstrained || ((value >= Make64Bit(allowedMinUpper, allowedMin)) && (value <= Make64Bit(allowedMaxUpper, allowedMax))))
                                            {
                                                IntegerProprerty.SetValue(upperBits, lowerBits);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A parse failure leaves value at 0 and is reported
                                            // the same way as an out-of-range value.
                                            Trace.WriteLine("UBM: " + ex.Message);
                                            rangeInvalid = true;
                                        }
                                        finally
                                        {
                                            // Convert min/max to uint64
                                            UInt64 allowedMinAsUInt64 = Make64Bit(allowedMinUpper, allowedMin);
                                            UInt64 allowedMaxAsUInt64 = Make64Bit(allowedMaxUpper, allowedMax);
                                            // Check min/max
                                            if (isConstrained)
                                            {
                                                // The finally runs after both success and parse
                                                // failure. Repeating the range check here makes an
                                                // out-of-range value, which was not written above,
                                                // count as invalid. For bounds 1 to 10 and input
                                                // "0x20", value is 32, so ErrorMsg reads "Invalid
                                                // value, please enter a value from 1 to 10."
                                                rangeInvalid = rangeInvalid || ((value < allowedMinAsUInt64) || (value > allowedMaxAsUInt64));
                                            }

                                            if (rangeInvalid)
                                            {
                                                ErrorMsg = GetInvalidIntProperty(allowedMinAsUInt64, allowedMaxAsUInt64);
                                            }
                                        }
                                        //Parse value
                                        return (rangeInvalid == false);
                                    }

                                case PropertyType.eString:
                                    {
                                        BreakpointStringProperty StringProp = Prop as BreakpointStringProperty;
                                        // String values are stored exactly as given, without
                                        // trimming or validation.
                                        StringProp.value = PropertyValue;

                                        return true;
                                    }

                                case PropertyType.eBoolean:
                                    {
                                        BreakpointBooleanProperty BoolProp = Prop as BreakpointBooleanProperty;
                                        try
                                        {
                                            // Boolean.Parse accepts "true" or "false" in any
                                            // letter case, with surrounding white space; anything
                                            // else throws, and its message is returned.
                                            BoolProp.value = System.Boolean.Parse(PropertyValue);
                                        }
                                        catch(System.Exception ex)
                                        {
                                            ErrorMsg = ex.Message;
                                            return false;  //Something bad happened
                                        }            

                                        return true;
                                    }

                                case PropertyType.eFile:
                                    {
                                        BreakpointFileProperty FileProp = Prop as BreakpointFileProperty;
                                        try
                                        {
                                            // The file property may reject the value by throwing;
                                            // that message is passed back to the caller.
                                            FileProp.value = PropertyValue;
                                        }
                                        catch (System.Exception ex)
                                        {
                                            ErrorMsg = ex.Message;
                                            return false;  //Something bad happened
                                        }

                                        return true;
                                    }

                                default:
                                    //Eek?
                                    {
                                        break;
                                    }
                            }
                            return true;
                        }
                    }
                    if (Marshal.IsComObject(Prop)) Marshal.ReleaseComObject(Prop);
                }
            }
            catch (Exception ex)
            {
                // An exception from reading the collection or from a child ends the whole
                // operation with its message.
                ErrorMsg = ex.Message;
                return false;
            }

            // Reached when no property at this level matches the name.
            return true;
        }

        /// <summary>
        /// Returns the display text of the property named by a dot-separated PropertyName, resolved
        /// like SetBreakpointPropertyValue, and reports its Editable and Disabled flags. An empty
        /// name, no match, an unhandled type or an exception gives kUnknownProperty. The flags stay
        /// false unless the matching property was reached first.
        /// </summary>
        public static String GetBreakpointPropertyValue(BreakpointProperties Properties,
                                                        String PropertyName,
                                                        out bool Editable,
                                                        out bool Disabled,
                                                        BreakpointGUI ActiveXParent)
        {
            Editable = false;
            Disabled = false;

            try
            {
                //Empty property value
                if (PropertyName == "")
                {
                    // An empty name returns the placeholder before any collection is read.
                    return kUnknownProperty;
                }

                for (int Idx = 0; Idx < Properties.Count; Idx++)
                {
                    BreakpointProperty Prop = Properties.Item(Idx);

                    //Sub Property?
                    int Index = PropertyName.IndexOf(".");
                    string first = kUnknownProperty;
                    if (Index > 0)
                    {
                        first = PropertyName.Substring(0, Index);
                        if (first == Prop.Name)
                        {
                            // The part after the first dot is looked up among the matched
                            // property's children.
                            PropertyName = PropertyName.Substring(Index + 1);
                            BreakpointProperties SubProps = Prop.SubProperties;
                            string Done = GetBreakpointPropertyValue(SubProps, PropertyName, out Editable, out Disabled, ActiveXParent);
                            if (Marshal.IsComObject(SubProps)) Marshal.ReleaseComObject(SubProps);

                            return Done;
                        }
                    }
                    else
                    {
                        if (Prop.Name == PropertyName)
                        {
                            //Find property
                            Editable = Prop.Editable;
                            Disabled = Prop.Disabled;

                            PropertyType PropertyType = BreakpointHelpers.GetPropertyType(Prop);

                            switch (PropertyType)
                            {
                                case PropertyType.eLocation:
                                    {
                                        string Value = "";
                                        String SymbolicLoc = "";
                                        String SourceFile = "";
                                        uint LineNo = 0;

                                        BreakpointLocationProperty LocProp = Prop as BreakpointLocationProperty;
                                        object AllowedPages = LocProp.AllowedPages;

                                        if (LocProp.value.HasAddressLocation())
                                        {
                                            // The address is shown in hex, padded to the page's
                                            // address width in hex digits; with 32 bits and
                                            // address 0x1F00 the text is "0x00001F00".
                                            short nBits = ActiveXParent.GetAddrSizeInBits((short)LocProp.value.page);
                                            uint Address = LocProp.value.AddressLocation;

                                            Value = Address.ToString("X");
                                            Value = "0x" + Value.PadLeft((nBits / 4), '0');
                                        }

                                        if (LocProp.value.HasSymbolicLocation())
                                        {
                                            SymbolicLoc = LocProp.value.SymbolicLocation;
                                        }

                                        if (LocProp.value.HasSourceLocation())
                                        {
                                            uint LineNo2 = 0;
                                            String SourceFile2 = LocProp.value.GetSourceLocation(out LineNo2);
                                            // The source part uses the same "file, line N" form
                                            // that IsSourceLocation and GetSourceInfo parse.
                                            SourceFile = SourceFile2 + ", line " + LineNo2.ToString();
                                        }

                                        if (LocProp.value.IsSourceBased())
                                        {
                                            if ((Value != "") && (SymbolicLoc != ""))
                                            {
                                                Value = SourceFile + " (" + SymbolicLoc + ", " + Value + ")";
                                            }
                                            else if (Value != "")
                                            {
                                                Value = SourceFile + " (" + Value + ")";
                                            }
                                            else if (SymbolicLoc != "")
                                            {
                                                Value = SourceFile + " (" + SymbolicLoc + ")";
                                            }
                                            else
                                            {
                                                Value = SourceFile;
                                            }
                                        }
                                        else if (LocProp.value.IsSymbolicBased())
                                        {
                                            if ((SourceFile != "") && (Value != ""))
                                            {
                                                Value = SymbolicLoc + " (" + Value + ", " + SourceFile + ")";
                                            }
                                            else if (Value != "")
                                            {
                                                Value = SymbolicLoc + " (" + Value + ")";
                                            }
                                            else if (SourceFile != "")
                                            {
                                                Value = SymbolicLoc + " (" + SourceFile + ")";
                                            }
                                            else
                                            {
                                                Value = SymbolicLoc;
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise the address leads; without an address,
                                            // Value is "" and the text begins with the
                                            // parenthesised part.
                                            if ((SourceFile != "") && (SymbolicLoc != ""))
                                            {
                                                Value = Value + " (" + SymbolicLoc + ", " + SourceFile + ")";
                                            }
                                            else if (SymbolicLoc != "")
                                            {
                                                Value = Value + " (" + SymbolicLoc + ")";
                                            }
                                            else if (SourceFile != "")
                                            {
                                                Value = Value + " (" + SourceFile + ")";
                                            }
                                        }

                                        return Value;
                                    }

                                case PropertyType.eInteger:
                                    {
                                        BreakpointIntegerProperty IntegerProprerty = Prop as BreakpointIntegerProperty;
                                        uint upperBits = 0;
                                        // The 64-bit value is rebuilt from its halves and printed
                                        // in hex without padding; upper 1 and lower 0 give
                                        // "0x100000000".
                                        uint lowerBits = IntegerProprerty.GetValue(out upperBits);
                                        return "0x" + Make64Bit(upperBits,lowerBits).ToString("X");
                                    }



                                case PropertyType.eString:
                                    {
                                        BreakpointStringProperty StringProp = Prop as BreakpointStringProperty;
                                        return StringProp.value;
                                    }

                                case PropertyType.eBoolean:
                                    {
                                        BreakpointBooleanProperty BoolProp = Prop as BreakpointBooleanProperty;
                                        // Printed as "True" or "False", which Boolean.Parse in
                                        // SetBreakpointPropertyValue accepts back.
                                        return BoolProp.value.ToString();
                                    }

                                case PropertyType.eFile:
                                    {
                                        BreakpointFileProperty FileProp = Prop as BreakpointFileProperty;
                                        return FileProp.value.ToString();
                                    }

                                default:
                                    {
                                        return kUnknownProperty;
                                    }
                            }
                        }
                    }
                    // A non-matching property is released before the loop moves to its next
                    // sibling.
                    if (Marshal.IsComObject(Prop)) Marshal.ReleaseComObject(Prop);
                }
            }
            catch
            {
            }

            return kUnknownProperty;
        }

        #region helpers

        /// <summary>
        /// Placeholder text returned when a name is empty or unmatched, when a property's type is
        /// unhandled, or when an error occurs during lookup.
        /// </summary>
        public static String kUnknownProperty = "---";

        /// <summary>
        /// Property kinds used to dispatch on a property's interface; eLabel stands for any
        /// property that is none of the other kinds.
        /// </summary>
        public enum PropertyType
        {
            eLabel,
            eBoolean,
            eString,
            eInteger,
            eLocation,
            eFile
        }

        /// <summary>
        /// Maps a property to its PropertyType by testing its interfaces in a fixed order, falling
        /// back to eLabel. A null property throws NullReferenceException, which the tree-walking
        /// methods absorb in their catch blocks.
        /// </summary>
        public static PropertyType GetPropertyType(BreakpointProperty Property)
        {
            if (Property == null)
            {
                throw new System.NullReferenceException();
            }

            if (Property is BreakpointLocationProperty)
            {
                return PropertyType.eLocation;
            }
            else if (Property is BreakpointStringProperty)
            {
                return PropertyType.eString;
            }
            else if (Property is BreakpointIntegerProperty)
            {
                return PropertyType.eInteger;
            }
            else if (Property is BreakpointBooleanProperty)
            {
                return PropertyType.eBoolean;
            }
            else if (Property is BreakpointFileProperty)
            {
                return PropertyType.eFile;
            }
            else
            {
                return PropertyType.eLabel;
            }
        }

        /// <summary>
        /// Picks a message for a breakpoint that could not be enabled. When a location property is
        /// found and has no address, the location is blamed. In every other case, including no
        /// location property at all, a lack of resources is reported.
        /// </summary>
        public static String GetEnableBreakpointErrorMsg(Breakpoint breakpoint)
        {
            uint Address = 0;           /* Location.AddressLocation  */
            uint Page = 0;              /* Location.page             */
            uint LineNo = 0;            /* Location.LineNo           */
            String SymbolicLoc = null;  /* Location.SymbolicLocation */
            String SourceFile = null;   /* Location.SourceLocation   */
            bool HasAddress = false;    /* Location.HasAddress       */
            bool HasSymbol = false;     /* Location.HasSymbol        */
            bool HasSource = false;     /* Location.HasSource        */

            // The properties collection is released right after the location search, before a
            // message is chosen.
            BreakpointProperties properties = breakpoint.Properties;

            bool gotPropertyValues = GetLocationPropertyValues(properties, ref Address, ref Page, ref SymbolicLoc,
                                        ref SourceFile, ref LineNo, ref HasAddress, ref HasSymbol, ref HasSource);
            if (Marshal.IsComObject(properties)) Marshal.ReleaseComObject(properties);

            if (gotPropertyValues && !HasAddress)
            {
                return "The breakpoint's location does not resolve to an address.";
            }

            return "The system does not have enough resources to enable the breakpoint.";
        }

        public static String GetInvalidIntProperty(ulong min, ulong max)
        {
            // Bounds are printed in decimal, while GetBreakpointPropertyValue shows integers in
            // hex.
            return "Invalid value, please enter a value from " + min + " to " + max + ".";
        }

        /// <summary>
        /// True when the property implements the location interface; a null property gives false.
        /// </summary>
        public static bool IsLocationProperty(BreakpointProperty property)
        {
            BreakpointLocationProperty locationProperty = property as BreakpointLocationProperty;

            return (locationProperty != null);
        }

        /// <summary>
        /// True only when the "Physical Properties.Type" string property exists and its value
        /// equals "Counter" exactly. The found property and the collection are both released.
        /// </summary>
        public static bool Is55xCounter(Breakpoint Breakpoint)
        {
            bool Counter = false;

            BreakpointProperties Properties = Breakpoint.Properties;

            BreakpointProperty Type = GetBreakpointPropertyFromPath("Physical Properties.Type", Properties);
            if (Type != null)
            {
                BreakpointStringProperty TypeProp = Type as BreakpointStringProperty;
                if ((TypeProp != null) && (TypeProp.value == "Counter"))
                {
                    Counter = true;
                }
                if (Marshal.IsComObject(Type)) Marshal.ReleaseComObject(Type);
            }

            if (Marshal.IsComObject(Properties)) Marshal.ReleaseComObject(Properties);

            return Counter;
        }

        /// <summary>
        /// Reports whether the breakpoint's type is "Watchpoint" and, through IsRead, whether it
        /// watches reads. IsRead is set when the Access Type text contains "Read". It is also set
        /// when that text contains "Custom" and the Bus sub-property contains "Read". All these
        /// text matches are case-sensitive, and a non-watchpoint leaves IsRead false.
        /// </summary>
        public static bool Is55xWatchpoint(Breakpoint Breakpoint, out bool IsRead)
        {
            IsRead = false;
            bool IsWatchpoint = false;

            BreakpointProperties Properties = Breakpoint.Properties;

            BreakpointProperty Type = GetBreakpointPropertyFromPath("Physical Properties.Type", Properties);
            if (Type != null)
            {
                BreakpointStringProperty TypeProp = Type as BreakpointStringProperty;
                if ((TypeProp != null) && (TypeProp.value == "Watchpoint"))
                {
                    IsWatchpoint = true;

                    // Access Type is looked up from the root by its full path, one level below
                    // Type.
                    BreakpointProperty AccessType = GetBreakpointPropertyFromPath("Physical Properties.Type.Access Type", Properties);
                    if (AccessType != null)
                    {
                        TypeProp = AccessType as BreakpointStringProperty;
                        String Value = TypeProp.value;

                        if ((TypeProp != null) && (TypeProp.value.IndexOf("Read") != -1))
                        {
                            IsRead = true;
                        }
                        else if ((TypeProp != null) && (TypeProp.value.IndexOf("Custom") != -1))
                        {
                            // For a custom access type the bus setting decides whether reads are
                            // watched.
                            BreakpointProperty CustomAccessType = GetBreakpointPropertyFromPath("Physical Properties.Type.Access Type.Bus", Properties);
                            if (CustomAccessType != null)
                            {
                                TypeProp = CustomAccessType as BreakpointStringProperty;
                                if ((TypeProp != null) && (TypeProp.value.IndexOf("Read") != -1))
                                {
                                    IsRead = true;
                                }
                                if (Marshal.IsComObject(CustomAccessType)) Marshal.ReleaseComObject(CustomAccessType);
                            }
                        }

                        // Each property found along the way is released once its text has been
                        // checked.
                        if (Marshal.IsComObject(AccessType)) Marshal.ReleaseComObject(AccessType);
                    }
                }
                if (Marshal.IsComObject(Type)) Marshal.ReleaseComObject(Type);
            }

            if (Marshal.IsComObject(Properties)) Marshal.ReleaseComObject(Properties);

            return IsWatchpoint;
        }

        /// <summary>
        /// Joins two 32-bit halves into one value: upper 0x1 and lower 0x2 give 0x100000002.
        /// GetUpperLowerBits is the inverse.
        /// </summary>
        public static UInt64 Make64Bit(UInt32 upperBits, UInt32 lowerBits)
        {
            UInt64 ulRetVal = upperBits;
            ulRetVal <<= 32;
            return ulRetVal + lowerBits;
        }

        /// <summary>
        /// Masks off each half; 0x100000002 gives upper 1 and lower 2.
        /// </summary>
        public static void GetUpperLowerBits(UInt64 inputValue, out UInt32 upperBits, out UInt32 lowerBits)
        {
            lowerBits = (UInt32)(inputValue & 0x00000000FFFFFFFF);
            upperBits = (UInt32)((inputValue & 0xFFFFFFFF00000000) >> 32);
        }

        /// <summary>
        /// True when the property at propertyPath is a location or an integer property; a missing
        /// path gives null here, and therefore false.
        /// </summary>
        public static bool IsPropertyRequiredEvaluation(string propertyPath, BreakpointProperties properties)
        {
            BreakpointProperty property = GetBreakpointPropertyFromPath(propertyPath, properties);

            if(property is BreakpointLocationProperty)
            {
                return true;
            }

            if (property is BreakpointIntegerProperty)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
