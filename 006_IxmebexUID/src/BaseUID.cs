/*
 * Defines the abstract root of a family of typed 64-bit identifiers, plus the static code that
 * turns them to and from text and XML. Each instance holds only Value. Subclasses differ only by
 * type, which equality ignores but serialization keeps as the full type name. SaveUIDToXML and
 * UpdateUIDToXML write a Type/Value pair. LoadUIDFromXML reads it back through GenerateUIDFromXML
 * and the two GenerateUIDFromNameValuePair overloads, which match the type against s_KnownUIDTypes
 * and build it with its long constructor. The other lookups use the same table, keyed by full
 * name, name hash or short name.
 */
using System;

using System.Xml;


namespace Ixmebex.UID
{
    /// <summary>
    /// [Serializable] covers the instance field Value only; static state such as PerProcessUID and
    /// s_KnownUIDTypes is not part of a serialized instance.
    /// </summary>
    [Serializable]
    public abstract class BaseUID
    {
        // The intent was to use (0) as an invalid number - but it is in fact a valid UID - so null is now considered invalid
        public const long InvalidValue = (-1);

        /// <summary>
        /// One table row, a UID class and its short Name, read in both directions by the lookups
        /// below.
        /// </summary>
        private class UIDInfo
        {
            public UIDInfo(Type t, string s)
            {
                UIDType = t;
                ShortName = s;
            }

            public Type UIDType { get; set; }

            public string ShortName { get; set; }
        }

        /// <summary>
        /// One process-wide instance, built with the default constructor and so a fresh random
        /// value when BaseUID's static fields are first initialized. The field shares its name with
        /// its type.
        /// </summary>
        public static PerProcessUID PerProcessUID = new PerProcessUID();


        /// <summary>
        /// The whole identity of a UID. It is public and mutable, so MakeNew or an assignment
        /// changes equality and hash code in place, which matters if the instance is already a key
        /// in a hash set or dictionary.
        /// </summary>
        public long Value;

        /// <summary>
        /// Each subclass returns the hash of its runtime type's full name, the same number
        /// GenerateUIDFromHashCode compares against the table to choose a class.
        /// </summary>
        public abstract int GetStaticHashCode();

        /// <summary>
        /// Draws from RandomNumberSingleton.NewInt64, the same as passing UIDType.Create.
        /// </summary>
        public BaseUID()
        {
            Value = RandomNumberSingleton.NewInt64;
        }

        public BaseUID(long nValue)
        {
            Value = nValue;
        }

        /// <summary>
        /// Create draws a random value. Unknown, and any other member, leave Value at the field
        /// default 0. That is a valid identifier and not InvalidValue, so such a UID is non-null
        /// and equals any other UID holding 0.
        /// </summary>
        public BaseUID(UIDType tUID)
        {
            switch (tUID)
            {
                case UIDType.Create:
                    Value = RandomNumberSingleton.NewInt64;
                    break;
                case UIDType.Unknown:
                default:
                    break;
            }
        }

        public void MakeNew()
        {
            Value = RandomNumberSingleton.NewInt64;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Compares Value only, never the runtime type, so an AlarmUID and an EventUID both holding
        /// 5 are equal. GetHashCode hashes Value alone to match. A null or non-UID argument gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            BaseUID UID = obj as BaseUID;

            if (object.Equals(UID, null))
            {
                return false;
            }

            if (Value == UID.Value)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override string ToString()
        {
            return string.Format("BaseUID: {0}", ValueAsBase64String());
        }

        /// <summary>
        /// Decimal form of Value, e.g. "-1". GenerateUIDFromNameValuePair reads it back because it
        /// tries decimal before Base64.
        /// </summary>
        public string ToStringUnformatted()
        {
            return Value.ToString();
        }

        /// <summary>
        /// Two nulls are equal, null against non-null is not, and two instances compare Value only,
        /// as Equals does. The null tests use object.Equals because lhs == null inside this
        /// operator would call the operator again and recurse.
        /// </summary>
        public static bool operator ==(BaseUID lhs, BaseUID rhs)
        {
            bool bRet = false;

            if (object.Equals(lhs, null))
            {
                if (object.Equals(rhs, null))
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            else
            if (object.Equals(rhs, null))
            {
                bRet = false;
            }
            else
            {
                long lhs_value = lhs.Value;
                long rhs_value = rhs.Value;
                bRet = lhs_value == rhs_value;
            }

            return bRet;
        }

        /// <summary>
        /// Exact negation of ==, written out case by case rather than calling it.
        /// </summary>
        public static bool operator !=(BaseUID lhs, BaseUID rhs)
        {
            bool bRet = false;

            if (object.Equals(lhs, null))
            {
                if (object.Equals(rhs, null))
                {
                    bRet = false;
                }
                else
                {
                    bRet = true;
                }
            }
            else
            if (object.Equals(rhs, null))
            {
                bRet = true;
            }
            else
            {
                bRet = lhs.Value == rhs.Value ? false : true;
            }

            return bRet;
        }

        /// <summary>
        /// Encodes the 8 bytes BitConverter gives for Value, in the machine's byte order, as 12
        /// Base64 characters. TryParse_Base64StringToInt64 reverses this on a machine with the same
        /// byte order.
        /// </summary>
        public string ValueAsBase64String()
        {
            string sRetVal = null;

            try
            {
                sRetVal = Convert.ToBase64String(BitConverter.GetBytes(Value));
            }
            catch (Exception)
            {
                // Ignore for now because this method is called implicitly in a
                // debugger tool tip and an unhandled exception here could cause
                // a deadlock in the UID tool.
            }


            return sRetVal;
        }

        /// <summary>
        /// Returns false with n64 left at Int64.MinValue when the length is not a multiple of 4 or
        /// the text is not Base64. A null sBase64 also gives false, because the Length access
        /// throws and is caught.
        /// </summary>
        public static bool TryParse_Base64StringToInt64(string sBase64, out long n64)
        {
            bool bRetVal = false;
            n64 = System.Int64.MinValue;
            try
            {
                // A decimal string whose length is a multiple of 4, such as "1234", is also valid
                // Base64, so callers that may hold decimal text try decimal first.
                if (0 == sBase64.Length % 4)
                {
                    byte[] Base64Bytes = Convert.FromBase64String(sBase64);
                    byte[] e = new byte[8]; //if Base64Bytes is missing bytes, we must pad it with zeros. *.PadRight() does not seem to work for ByteArray.

                    // Decoded data shorter than 8 bytes fills the first bytes and the rest stay
                    // zero; longer data is cut to its first 8. Example: a 4-character string that
                    // decodes to 2 bytes sets only the first 2 of the 8.
                    int n = (Base64Bytes.Length < 8) ? Base64Bytes.Length : 8;
                    Buffer.BlockCopy(Base64Bytes, 0, e, 0, n);
                    // Reads in BitConverter's machine byte order, the same order
                    // ValueAsBase64String writes.
                    n64 = BitConverter.ToInt64(e, 0);

                    bRetVal = true;
                }
            }
            catch (Exception)
            {
                // Ignore for now because this method is called implicitly in a
                // debugger tool tip and an unhandled exception here could cause
                // a deadlock in the UID tool.

                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Each subclass hides this with new. Static members do not dispatch virtually, so code
        /// that reads BaseUID.Name gets "Base", and the table reads each class's Name through its
        /// own type.
        /// </summary>
        public static string CategoryName { get { return "Base"; } }


        public static string Name { get { return CategoryName; } }


        /// <summary>
        /// Returns its argument unchanged, as does the reverse mapping below.
        /// </summary>
        public static Type GetDeviceUIDTypeFromReferenceFrameUIDType(Type refType)
        {
            return refType;
        }

        public static Type GetReferenceFrameUIDTypeFromDeviceUIDType(Type DeviceType)
        {
            return DeviceType;
        }

        /// <summary>
        /// Always appends a new child named sName, even when parent already has one. A null uid is
        /// written as Type "Unknown" and Value "-1", which the long overload of
        /// GenerateUIDFromNameValuePair turns back into null. Otherwise Type is the full type name,
        /// e.g. "Ixmebex.UID.AlarmUID", and Value is the Base64 text.
        /// </summary>
        public static void SaveUIDToXML(ref XmlDocument doc, ref XmlElement parent, string sName, BaseUID uid)
        {
            XmlElement UIDElement = doc.CreateElement(sName);
            parent.AppendChild(UIDElement);

            if (uid == null)
            {
                XmlAttribute attrUIDTypeNull = doc.CreateAttribute("Type");
                attrUIDTypeNull.Value = "Unknown";
                UIDElement.Attributes.Append(attrUIDTypeNull);

                XmlAttribute attrUIDValueNull = doc.CreateAttribute("Value");
                attrUIDValueNull.Value = InvalidValue.ToString();
                UIDElement.Attributes.Append(attrUIDValueNull);
            }
            else
            {
                XmlAttribute attrUIDType = doc.CreateAttribute("Type");
                attrUIDType.Value = uid.GetType().ToString();
                UIDElement.Attributes.Append(attrUIDType);

                XmlAttribute attrUIDValue = doc.CreateAttribute("Value");
                attrUIDValue.Value = uid.ValueAsBase64String();
                UIDElement.Attributes.Append(attrUIDValue);
            }
        }

        /// <summary>
        /// Builds the same element as SaveUIDToXML. It then replaces the first child that
        /// SelectSingleNode(sName) finds, or appends when none is found. sName is evaluated as an
        /// XPath expression relative to parent. The element is created by doc, so parent must
        /// belong to doc or AppendChild and ReplaceChild throw.
        /// </summary>
        public static void UpdateUIDToXML(ref XmlDocument doc, ref XmlElement parent, string sName, BaseUID uid)
        {
            XmlElement UIDElement = doc.CreateElement(sName);

            if (uid == null)
            {
                XmlAttribute attrUIDTypeNull = doc.CreateAttribute("Type");
                attrUIDTypeNull.Value = "Unknown";
                UIDElement.Attributes.Append(attrUIDTypeNull);

                XmlAttribute attrUIDValueNull = doc.CreateAttribute("Value");
                attrUIDValueNull.Value = InvalidValue.ToString();
                UIDElement.Attributes.Append(attrUIDValueNull);
            }
            else
            {
                XmlAttribute attrUIDType = doc.CreateAttribute("Type");
                attrUIDType.Value = uid.GetType().ToString();
                UIDElement.Attributes.Append(attrUIDType);

                XmlAttribute attrUIDValue = doc.CreateAttribute("Value");
                attrUIDValue.Value = uid.ValueAsBase64String();
                UIDElement.Attributes.Append(attrUIDValue);
            }

            XmlElement elementToModify = parent.SelectSingleNode(sName) as XmlElement;

            if (elementToModify != null)
            {
                parent.ReplaceChild(UIDElement, elementToModify);
            }
            else
            {
                parent.AppendChild(UIDElement);
            }
        }

        /// <summary>
        /// Returns null when no child matches sName, when Type or Value is missing, or when the
        /// pair names no listed, constructible type or holds -1. A Value that is neither decimal
        /// nor Base64 throws ApplicationException.
        /// </summary>
        public static BaseUID LoadUIDFromXML(XmlElement parent, string sName)
        {
            BaseUID uidRet = null;

            XmlElement UIDElement = parent.SelectSingleNode(sName) as XmlElement;

            if (UIDElement != null)
            {
                uidRet = GenerateUIDFromXML(UIDElement);
            }

            return uidRet;
        }

        /// <summary>
        /// Both attributes must be present; if either is missing the result is null and nothing is
        /// parsed.
        /// </summary>
        public static BaseUID GenerateUIDFromXML(XmlElement e)
        {
            BaseUID retRef = null;

            if (e.Attributes["Type"] != null && e.Attributes["Value"] != null)
            {
                retRef = GenerateUIDFromNameValuePair(e.Attributes["Type"].Value, e.Attributes["Value"].Value);
            }

            return retRef;
        }

        /// <summary>
        /// Decimal is tried before Base64, since a decimal string whose length is a multiple of 4
        /// is also valid Base64. The Base64 that SaveUIDToXML writes always ends in '=', so it
        /// never reads as decimal. A value that fails both throws ApplicationException, unlike the
        /// other lookups here, which return null.
        /// </summary>
        public static BaseUID GenerateUIDFromNameValuePair(string typeAsString, string referenceFrameValue)
        {
            long lTmpValue = 0;
            // long.TryParse accepts a leading sign, so "-1" from a null-UID element parses here as
            // InvalidValue.
            if (!long.TryParse(referenceFrameValue, out lTmpValue))
            {
                //Not decimal. Try Base64
                if (!TryParse_Base64StringToInt64(referenceFrameValue, out lTmpValue))
                {
                    //Can't parse
                    throw new System.ApplicationException("UID \"" + referenceFrameValue + "\" is not a valid Base10 or Base64 number");
                }
            }
            // The long overload can still return null, for -1, an unlisted type or a constructor
            // that throws.
            return GenerateUIDFromNameValuePair(typeAsString, lTmpValue);
        }

        /// <summary>
        /// Backs every Generate... lookup. Full type name, type-name hash and short name are all
        /// matched by a linear scan, and the first match wins. A UID class missing from here is
        /// never produced by those methods. Building needs a public (long) constructor; abstract
        /// BaseUID is listed but cannot be instantiated, so it yields null.
        /// </summary>
        private static UIDInfo[] s_KnownUIDTypes = new UIDInfo[]
        {
            new UIDInfo(typeof(AccelerationObsUID), AccelerationObsUID.Name),
            new UIDInfo(typeof(AcousticCycleUID), AcousticCycleUID.Name),
            new UIDInfo(typeof(AcousticDeviceUID), AcousticDeviceUID.Name),
            new UIDInfo(typeof(AcousticEventUID), AcousticEventUID.Name),
            new UIDInfo(typeof(AlarmStateChangeUID), AlarmStateChangeUID.Name),
            new UIDInfo(typeof(AlarmUID), AlarmUID.Name),
            new UIDInfo(typeof(ArrayReferenceFrameUID), ArrayReferenceFrameUID.Name),
            new UIDInfo(typeof(AssociationUID), AssociationUID.Name),
            new UIDInfo(typeof(BaseUID), BaseUID.Name),
            new UIDInfo(typeof(BatteryObsUID), BatteryObsUID.Name),
            new UIDInfo(typeof(BeaconDeviceUID), BeaconDeviceUID.Name),
            new UIDInfo(typeof(BeaconGroupReferenceFrameUID), BeaconGroupReferenceFrameUID.Name),
            new UIDInfo(typeof(DataObjectUID), DataObjectUID.Name),
            new UIDInfo(typeof(DepthDeviceUID), DepthDeviceUID.Name),
            new UIDInfo(typeof(DepthObsUID), DepthObsUID.Name),
            new UIDInfo(typeof(DeviceUID), DeviceUID.Name),
            new UIDInfo(typeof(DisplacementObsUID), DisplacementObsUID.Name),
            new UIDInfo(typeof(DiverReferenceFrameUID), DiverReferenceFrameUID.Name),
            new UIDInfo(typeof(DPRefWayPointReferenceFrameUID), DPRefWayPointReferenceFrameUID.Name),
            new UIDInfo(typeof(DXMatrixObsUID), DXMatrixObsUID.Name),
			new UIDInfo(typeof(EventUID), EventUID.Name),
            new UIDInfo(typeof(GenericDeviceUID), GenericDeviceUID.Name),
            new UIDInfo(typeof(GPSLatLongObsUID), GPSLatLongObsUID.Name),
            new UIDInfo(typeof(TELDETRALatLongObsUID), TELDETRALatLongObsUID.Name),
            new UIDInfo(typeof(GridPositionObsUID), GridPositionObsUID.Name),
            new UIDInfo(typeof(HeadingDeviceUID), HeadingDeviceUID.Name),
            new UIDInfo(typeof(HeadingObsUID), HeadingObsUID.Name),
            new UIDInfo(typeof(TELDETRADeviceUID),TELDETRADeviceUID.Name),
            new UIDInfo(typeof(LatLongObsUID), LatLongObsUID.Name),
            new UIDInfo(typeof(LBLRangeObsUID), LBLRangeObsUID.Name),
            new UIDInfo(typeof(MUSBLObsUID),MUSBLObsUID.Name),
            new UIDInfo(typeof(NavControllerDeviceUID), NavControllerDeviceUID.Name),
            new UIDInfo(typeof(NavQualityObsUID), NavQualityObsUID.Name),
            new UIDInfo(typeof(NoiseObsUID), NoiseObsUID.Name),
            new UIDInfo(typeof(ObservationUID), ObservationUID.Name),
            new UIDInfo(typeof(PANDeviceUID), PANDeviceUID.Name),
            new UIDInfo(typeof(PerProcessUID), Ixmebex.UID.PerProcessUID.Name),
            new UIDInfo(typeof(PhysicalObjectUID), PhysicalObjectUID.Name),
            new UIDInfo(typeof(PitchRollDeviceUID), PitchRollDeviceUID.Name),
            new UIDInfo(typeof(ERA_DeviceUID), ERA_DeviceUID.Name),
            new UIDInfo(typeof(ERAObsUID), ERAObsUID.Name),
            new UIDInfo(typeof(PitchRollHeadingObsUID), PitchRollHeadingObsUID.Name),
            new UIDInfo(typeof(PitchRollObsUID), PitchRollObsUID.Name),
            new UIDInfo(typeof(PositionDeviceUID), PositionDeviceUID.Name),
            new UIDInfo(typeof(PressureObsUID), PressureObsUID.Name),
            new UIDInfo(typeof(RangeObsUID), RangeObsUID.Name),
            new UIDInfo(typeof(RCDDeviceUID), RCDDeviceUID.Name),
            new UIDInfo(typeof(ReferenceFrameUID), ReferenceFrameUID.Name),
            new UIDInfo(typeof(ReportDeviceUID),ReportDeviceUID.Name),
            new UIDInfo(typeof(RigReferenceFrameUID),RigReferenceFrameUID.Name),
            new UIDInfo(typeof(ROVReferenceFrameUID), ROVReferenceFrameUID.Name),
            new UIDInfo(typeof(SalinityObsUID), SalinityObsUID.Name),
            new UIDInfo(typeof(ShipReferenceFrameUID), ShipReferenceFrameUID.Name),
            new UIDInfo(typeof(SurfaceVesselReferenceFrameUID), SurfaceVesselReferenceFrameUID.Name),
            new UIDInfo(typeof(SoundSpeedObsUID), SoundSpeedObsUID.Name),
            new UIDInfo(typeof(SpeedObsUID), SpeedObsUID.Name),
            new UIDInfo(typeof(StructureReferenceFrameUID),StructureReferenceFrameUID.Name),
            new UIDInfo(typeof(TemperatureObsUID), TemperatureObsUID.Name),
            new UIDInfo(typeof(TemporaryReferenceFrameUID),TemporaryReferenceFrameUID.Name),
            new UIDInfo(typeof(TODDeviceUID), TODDeviceUID.Name),
            new UIDInfo(typeof(TransceiverDeviceUID), TransceiverDeviceUID.Name),
            new UIDInfo(typeof(GyroTransceiverDeviceUID), GyroTransceiverDeviceUID.Name),
            new UIDInfo(typeof(USBLRangeObsUID), USBLRangeObsUID.Name),
            new UIDInfo(typeof(USBLVectorObsUID), USBLVectorObsUID.Name),
            new UIDInfo(typeof(VehicleReferenceFrameUID), VehicleReferenceFrameUID.Name),
            new UIDInfo(typeof(VelocityObsUID), VelocityObsUID.Name),
            new UIDInfo(typeof(BeaconSensorObsUID),BeaconSensorObsUID.Name),
            new UIDInfo(typeof(WaterCurrentObsUID), WaterCurrentObsUID.Name),
            new UIDInfo(typeof(WayPointReferenceFrameUID),WayPointReferenceFrameUID.Name),
            new UIDInfo(typeof(WorldReferenceFrameUID), WorldReferenceFrameUID.Name),
            new UIDInfo(typeof(SignalTowerDeviceUID),SignalTowerDeviceUID.Name),
            new UIDInfo(typeof(SoundSpeedDeviceUID),SoundSpeedDeviceUID.Name),
            new UIDInfo(typeof(VehicleReferencePointReferenceFrameUID),VehicleReferencePointReferenceFrameUID.Name),
            new UIDInfo(typeof(ScoutAHRSDeviceUID),ScoutAHRSDeviceUID.Name)
        };

        /// <summary>
        /// Matches typeAsString exactly and case-sensitively against each table type's full name.
        /// Example: ("Ixmebex.UID.AlarmUID", 7) gives an AlarmUID with Value 7, but
        /// "ixmebex.uid.alarmuid" gives null. "null" in any letter case is rejected up front.
        /// </summary>
        public static BaseUID GenerateUIDFromNameValuePair(string typeAsString, long nValue)
        {
            // A typeAsString value of either "null", null or empty is used for invalid UIDs, so if it is encountered,
            //  then return null, no matter what the value of the nValue is.
            // if the nValue is InvalidValue (-1), then return null, no matter what the value of the typeAsString is.
            if (string.IsNullOrEmpty(typeAsString) || string.Compare(typeAsString, "null", true) == 0 || nValue == BaseUID.InvalidValue)
            {
                return null;
            }

            BaseUID uidRet = null;

            try
            {
                Type zType = null;


                foreach (var uid in s_KnownUIDTypes)
                {
                    if (typeAsString == uid.UIDType.ToString())
                    {
                        zType = uid.UIDType;
                        break;
                    }
                }

                if (zType != null)
                {
                    // The boxed long binds to the (long) constructor, so Value becomes exactly
                    // nValue and no random value is drawn. A missing constructor throws, which the
                    // catch turns into null.
                    uidRet = Activator.CreateInstance(zType, nValue) as BaseUID;
                }
            }
            catch (Exception)
            {
                uidRet = null;
            }

            return uidRet;
        }

        /// <summary>
        /// Same table match as GenerateUIDFromNameValuePair, but it returns the Type without
        /// building an instance; unlisted names give null.
        /// </summary>
        public static Type GenerateTypeFromName(string typeAsString)
        {
            if (string.IsNullOrEmpty(typeAsString) || string.Compare(typeAsString,"null",true)==0)
            {
                return null;
            }

            Type tRef = null;

            foreach (var uid in s_KnownUIDTypes)
            {
                if (typeAsString == uid.UIDType.ToString())
                {
                    tRef = uid.UIDType;
                    break;
                }
            }
            return tRef;
        }

        /// <summary>
        /// WorldReferenceFrameUID is answered with WorldReferenceFrameUID.WorldUID rather than a
        /// new object. Every other type uses its public parameterless constructor. A null type, or
        /// a type without such a constructor, throws and gives null; a type that is not a
        /// ReferenceFrameUID also gives null through the as cast.
        /// </summary>
        public static ReferenceFrameUID GenerateReferenceFrameUID(Type type)
        {

            ReferenceFrameUID rRef = null;

            try
            {
                if (type == typeof(WorldReferenceFrameUID))
                {
                    rRef = WorldReferenceFrameUID.WorldUID;
                }
                else
                {
                    rRef = Activator.CreateInstance(type) as ReferenceFrameUID;
                }

            }

            catch (Exception)
            {
                rRef = null;
            }

            return rRef;
        }

        /// <summary>
        /// Like the long name overload, but keyed on the hash of the full type name, the value
        /// GetStaticHashCode returns. If two names share a hash, the earlier table entry is chosen.
        /// </summary>
        public static BaseUID GenerateUIDFromHashCode(int typeAsHashCode, long nValue)
        {
            BaseUID uidRet = null;

            // Returns early only when both arguments are -1. A nValue of -1 with a listed hash
            // still builds a UID holding -1.
            if (typeAsHashCode == (-1) && nValue == BaseUID.InvalidValue)
            {
                //Hmm - this should not happen - both values should are now equal to (-1) indicating an invalid UID???
                return uidRet;
            }

            BaseUID uidRef = null;

            try
            {
                Type zType = null;


                foreach (var uid in s_KnownUIDTypes)
                {
                    if (typeAsHashCode == uid.UIDType.ToString().GetHashCode())
                    {
                        zType = uid.UIDType;
                        break;
                    }
                }

                if (zType != null)
                {
                    uidRef = Activator.CreateInstance(zType, nValue) as BaseUID;
                }
            }
            catch (Exception)
            {
                uidRef = null;
            }

            return uidRef;
        }

        /// <summary>
        /// Exact, case-sensitive short-name match. Example: "Alarm" gives "Ixmebex.UID.AlarmUID",
        /// and "Acoustic" gives "Ixmebex.UID.AcousticDeviceUID". No match, including a null name,
        /// gives null.
        /// </summary>
        public static string GenerateFullUIDNameTypeFromUserFriendlyName(string shortName)
        {
            string typename;

            try
            {
                typename = null;
                foreach (var uid in s_KnownUIDTypes)
                {
                    if (uid.ShortName == shortName)
                    {
                        typename = uid.UIDType.ToString();
                        break;
                    }
                }

            }
            catch (Exception)
            {
                typename = null;
            }

            return typename;
        }

        public static Type GenerateTypeFromUserFriendlyName(string shortName)
        {
            Type type;

            try
            {
                type = null;
                foreach (var uid in s_KnownUIDTypes)
                {
                    if (uid.ShortName == shortName)
                    {
                        type = uid.UIDType;
                        break;
                    }
                }

            }
            catch (Exception)
            {
                type = null;
            }

            return type;
        }

        /// <summary>
        /// Matches by exact Type equality, so a subclass absent from the table gives null even when
        /// its base class is listed.
        /// </summary>
        public static string GenerateUserFriendlyReferenceFrameName(Type type)
        {
            string typename;

            try
            {
                typename = null;
                foreach (var uid in s_KnownUIDTypes)
                {
                    if (uid.UIDType == type)
                    {
                        typename = uid.ShortName;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                typename = null;
            }

            return typename;
        }

        /// <summary>
        /// Builds the hierarchy depth-first: each class's static GetDerivedTypes puts itself first
        /// and then appends its children's lists. These methods are hidden with new, not
        /// overridden, so the class named in the call decides which list is returned.
        /// </summary>
        public static System.Collections.Generic.List<Type> GetDerivedTypes()
        {
            System.Collections.Generic.List<Type> r = new System.Collections.Generic.List<Type>{typeof(BaseUID)};

            r.AddRange(PhysicalObjectUID.GetDerivedTypes());
            r.AddRange(DataObjectUID.GetDerivedTypes());

            return r;
        }
    }
}
