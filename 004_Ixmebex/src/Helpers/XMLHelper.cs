using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Diagnostics;

namespace Ixmebex.Helpers
{
    /// <summary>
    /// Static helpers that write settings into an XML document and read them back. Every loader
    /// returns the caller's default when the value is missing or cannot be parsed, and may log a
    /// warning instead of throwing.
    /// </summary>
    public class XMLHelper
    {
        #region `double` support

        /// <summary>
        /// Reads a double from an attribute. If the element is null, the attribute is absent or the
        /// text does not parse, the result is dDefault. The flag controls whether either case logs
        /// a warning.
        /// </summary>
        public static double LoadAttribute(XmlElement e, string sName, double dDefault, bool logEventIfNotPresent)
        {
            double d = dDefault;

            // A null element is treated the same as a missing attribute, so callers may pass the
            // result of a lookup that found nothing.
            if (e != null && e.Attributes[sName] != null)
            {
                // Must be culture invariant because we always write the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                if (!double.TryParse(e.Attributes[sName].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                {
                    // A failed TryParse still writes its out argument (it becomes 0), so the
                    // default has to be restored here. Without this line a bad value would load as
                    // 0 instead of the caller's default.
                    d = dDefault;
                    if (logEventIfNotPresent)
                    {
                        // The same message is used for "missing" and "unparseable", so the log
                        // cannot tell the two apart.
                        WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }

            return d;
        }

        /// <summary>
        /// Reads a double from the text of a child element. GetElementsByTagName searches all
        /// descendants, not only direct children, so the first match in document order wins, even
        /// if it is nested deeper. Logging is on unless the caller turns it off.
        /// </summary>
        public static double LoadElement(XmlElement e, string sName, double dDefault, bool logEventIfNotPresent = true)
        {
            double d = dDefault;

            bool found = false;

            if (e != null)
            {
                XmlNodeList nl = e.GetElementsByTagName(sName);
                if (nl.Count > 0)
                {
                    // A node list from GetElementsByTagName holds only elements, so this cast is
                    // not expected to yield null.
                    XmlElement child = nl[0] as XmlElement;
                    if (child != null)
                    {
                        // Must be culture invariant because we always write the
                        // values in the file using the invariant culture to ensure
                        // portability between different Windows cultures.
                        if (double.TryParse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                        {
                            found = true;
                        }
                        else
                        {
                            // The failed TryParse left 0 in d, so the default is put back before
                            // returning.
                            d = dDefault;
                        }
                    }
                }
            }

            // found stays false both when the element is missing and when its text does not parse,
            // so both cases log.
            if ((!found) && (logEventIfNotPresent))
            {
                WindowsEvent.Log("XMLHelper.LoadElement " + sName + " Failed", EventLogEntryType.Warning);
            }

            return d;
        }

        /// <summary>
        /// This overload logs by default. The bool overload below does not, so callers see
        /// different behaviour depending on the value type.
        /// </summary>
        public static double LoadAttribute(XmlElement e, string sName, double dDefault)
        {
            return LoadAttribute(e, sName, dDefault, true);
        }

        /// <summary>
        /// Writes with "R" so that parsing the text gives back the exact same double. For example,
        /// 0.1 is written as "0.1", and very small or large values use exponent form such as
        /// "1E-07", which NumberStyles.Any accepts on load. Append replaces an existing attribute
        /// of the same name rather than adding a second one.
        /// </summary>
        public static void SaveAttribute(ref XmlDocument doc, ref XmlElement e, string sName, double value)
        {
            XmlAttribute a = doc.CreateAttribute(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = value.ToString("R", CultureInfo.InvariantCulture);

            e.Attributes.Append(a);
        }

        /// <summary>
        /// Always appends a new child element. Calling this twice with the same name leaves two
        /// elements, and the loaders read only the first.
        /// </summary>
        public static void SaveElement(ref XmlDocument doc, ref XmlElement element, string sName, double dValue)
        {
            XmlElement child = doc.CreateElement(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            child.InnerText = dValue.ToString("R", CultureInfo.InvariantCulture);

            element.AppendChild(child);
        }

        /// <summary>
        /// Load IEnumCollection
        /// </summary>
        public static List<T> LoadEnumCollection<T>(string sElementName, XmlElement e)
        {
            // Create list
            List<T> list = new List<T>();

            // Check parameters
            if (string.IsNullOrEmpty(sElementName) || list == null || e == null)
            {
                // Returns an empty list, not null, so callers can always enumerate the result.
                return list;
            }

            // Check element list
            if (e.ChildNodes != null)
            {
                // Get entry
                XmlElement listEntry = e.SelectSingleNode(string.Format(".//{0}", sElementName)) as XmlElement;

                // Check entry
                if (listEntry != null)
                {
                    // Get entry values
                    string attributeValues = listEntry.GetAttribute("Values");

                    // Check entry values
                    if (attributeValues != null)
                    {
                        // RemoveEmptyEntries skips the empty pieces left by doubled or trailing
                        // commas, e.g. "A,,B," gives A and B. Enum.Parse trims each entry but is
                        // case-sensitive, so a name in the wrong case is skipped, as is any unknown
                        // name.
                        foreach (string entry in attributeValues.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            //Add Value Converted to Array
                            try
                            {
                                list.Add((T)Enum.Parse(typeof(T), entry));
                            }
                            catch (ArgumentException)
                            {
                                // Names not in the enum are skipped.
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Save IEnumCollection
        /// </summary>
        public static void SaveEnumCollection<T>(ref XmlDocument doc, ref XmlElement e, string sElementName, IEnumerable<T> collectionToPersist)
        {
            // Check parameters
            if (doc == null || e == null || string.IsNullOrEmpty(sElementName) || collectionToPersist == null)
            {
                // Invalid arguments are silently ignored and nothing is written.
                return;
            }

            // Create List
            XmlElement list = doc.CreateElement(sElementName);
            // The child element is appended even when the collection is empty. It then gets a
            // Values attribute with an empty string, which loads back as an empty list.
            e.AppendChild(list);

            // Create Entry (ignore if this is still empty)
            XmlAttribute entryValues = doc.CreateAttribute("Values");

            //Track First Item
            bool first = true;

            // Each item is written with ToString. For an enum this is its name, or the numeric
            // value when no name matches. A name containing a comma, as flag combinations print
            // like "A, B", would be split apart on load.
            foreach (T entry in collectionToPersist)
            {
                //Check First Item
                if (!first)
                {
                    //Add Seperator
                    entryValues.Value += string.Format(",");
                }

                //Write Value
                entryValues.Value += string.Format("{0}", entry.ToString());

                //Clear
                first = false;
            }

            //Save Entry
            list.Attributes.Append(entryValues);
        }
        #endregion

        #region `boolean` support

        /// <summary>
        /// Reads a bool from an attribute. bool.TryParse ignores case and surrounding white space,
        /// so both the lower-case "true" written by this class and "True" are accepted.
        /// </summary>
        public static bool LoadAttribute(XmlElement e, string sName, bool bDefault, bool logEventIfNotPresent)
        {
            bool b = bDefault;

            if (e != null && e.Attributes[sName] != null)
            {
                if (!bool.TryParse(e.Attributes[sName].Value, out b))
                {
                    // TryParse sets b to false on failure, so the default is restored here.
                    b = bDefault;
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }

            return b;
        }

        /// <summary>
        /// Reads a bool from the first descendant element with this name. Unlike the number
        /// loaders, this one does not reset b after a failed parse.
        /// </summary>
        public static bool LoadElement(XmlElement e, string sName, bool bDefault, bool logEventIfNotPresent = true)
        {
            bool b = bDefault;

            bool found = false;

            if (e != null)
            {
                XmlNodeList nl = e.GetElementsByTagName(sName);
                if (nl.Count > 0)
                {
                    XmlElement child = nl[0] as XmlElement;
                    if (child != null)
                    {
                        // On failure TryParse has already set b to false, and that value is what
                        // gets returned.
                        found = bool.TryParse(child.InnerText, out b);
                    }
                }
            }

            if ((!found) && (logEventIfNotPresent))
            {
                WindowsEvent.Log("XMLHelper.LoadElement " + sName + " Failed", EventLogEntryType.Warning);
            }

            return b;
        }

        /// <summary>
        /// This overload does not log, unlike the other types' short overloads, which do.
        /// </summary>
        public static bool LoadAttribute(XmlElement e, string sName, bool bDefault)
        {
            return LoadAttribute(e, sName, bDefault, false);
        }

        /// <summary>
        /// Writes "true" or "false" in lower case, e.g. false becomes "false" rather than "False".
        /// </summary>
        public static void SaveAttribute(ref XmlDocument doc, ref XmlElement e, string sName, bool value)
        {
            XmlAttribute a = doc.CreateAttribute(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            // It needs to be also lower cased to follow Javascript standard.
            a.Value = value.ToString(CultureInfo.InvariantCulture).ToLowerInvariant();

            e.Attributes.Append(a);
        }

        public static void SaveElement(ref XmlDocument doc, ref XmlElement element, string sName, bool value)
        {
            XmlElement child = doc.CreateElement(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            // It needs to be also lower cased to follow Javascript standard.
            child.InnerText = value.ToString(CultureInfo.InvariantCulture).ToLowerInvariant();

            element.AppendChild(child);
        }
        #endregion

        #region `string` support

        /// <summary>
        /// Returns the attribute text as it is, including an empty string. Only a missing attribute
        /// or a null element gives sDefault.
        /// </summary>
        public static string LoadAttribute(XmlElement e, string sName, string sDefault, bool logEventIfNotPresent)
        {
            string s = sDefault;

            if (e != null && e.Attributes[sName] != null)
            {
                s = e.Attributes[sName].Value;
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }

            return s;
        }

        /// <summary>
        /// Returns the combined InnerText of the first descendant with this name. An empty element
        /// counts as found and gives "".
        /// </summary>
        public static string LoadElement(XmlElement e, string sName, string sDefault, bool logEventIfNotPresent = true)
        {
            string s = sDefault;

            bool found = false;

            if (e != null)
            {
                XmlNodeList nl = e.GetElementsByTagName(sName);
                if (nl.Count > 0)
                {
                    XmlElement child = nl[0] as XmlElement;
                    if (child != null)
                    {
                        s = child.InnerText;
                        found = true;
                    }
                }
            }

            if ((!found) && (logEventIfNotPresent))
            {
                WindowsEvent.Log("XMLHelper.LoadElement " + sName + " Failed", EventLogEntryType.Warning);
            }

            return s;
        }

        public static string LoadAttribute(XmlElement e, string sName, string sDefault)
        {
            return LoadAttribute(e, sName, sDefault, true);
        }

        /// <summary>
        /// A null value makes the attribute value an empty string, so it loads back as "" rather
        /// than as the default.
        /// </summary>
        public static void SaveAttribute(ref XmlDocument doc, ref XmlElement e, string sName, string value)
        {
            XmlAttribute a = doc.CreateAttribute(sName);

            a.Value = value;

            e.Attributes.Append(a);
        }

        public static void SaveElement(ref XmlDocument doc, ref XmlElement element, string sName, string sValue)
        {
            XmlElement child = doc.CreateElement(sName);

            child.InnerText = sValue;

            element.AppendChild(child);
        }
        #endregion

        #region `ushort` support

        /// <summary>
        /// ushort parse. Text outside 0..65535, such as "70000" or "-1", fails and gives nDefault.
        /// NumberStyles.Any also accepts things like thousands separators, "1,000", and a currency
        /// symbol.
        /// </summary>
        public static ushort LoadAttribute(XmlElement e, string sName, ushort nDefault, bool logEventIfNotPresent)
        {
            ushort n = nDefault;

            if (e != null && e.Attributes[sName] != null)
            {
                // Must be culture invariant because we always read the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                if (!ushort.TryParse(e.Attributes[sName].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out n))
                {
                    n = nDefault;
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }

            return n;
        }

        public static ushort LoadAttribute(XmlElement e, string sName, ushort nDefault)
        {
            return LoadAttribute(e, sName, nDefault, true);
        }

        /// <summary>
        /// A uint overload sits in the ushort region and follows the same pattern, with a range of
        /// 0..4294967295.
        /// </summary>
        public static uint LoadAttribute(XmlElement e, string sName, uint nDefault, bool logEventIfNotPresent)
        {
            uint n = nDefault;

            if (e != null && e.Attributes[sName] != null)
            {
                // Must be culture invariant because we always read the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                if (!uint.TryParse(e.Attributes[sName].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out n))
                {
                    n = nDefault;
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }

            return n;
        }

        public static uint LoadAttribute(XmlElement e, string sName, uint nDefault)
        {
            return LoadAttribute(e, sName, nDefault, true);
        }

        /// <summary>
        /// "D" writes plain decimal digits with no group separators, e.g. 1000 becomes "1000".
        /// </summary>
        public static void SaveAttribute(ref XmlDocument doc, ref XmlElement e, string sName, ushort value)
        {
            XmlAttribute a = doc.CreateAttribute(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = value.ToString("D", CultureInfo.InvariantCulture);

            e.Attributes.Append(a);
        }

        public static void SaveAttribute(ref XmlDocument doc, ref XmlElement e, string sName, uint value)
        {
            XmlAttribute a = doc.CreateAttribute(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = value.ToString("D", CultureInfo.InvariantCulture);

            e.Attributes.Append(a);
        }
        #endregion

        #region `int` support

        /// <summary>
        /// int parse. Values outside the int range fail and give nDefault.
        /// </summary>
        public static int LoadAttribute(XmlElement e, string sName, int nDefault, bool logEventIfNotPresent)
        {
            int n = nDefault;

            if (e != null && e.Attributes[sName] != null)
            {
                // Must be culture invariant because we always read the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                if (!int.TryParse(e.Attributes[sName].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out n))
                {
                    n = nDefault;
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }

            return n;
        }

        public static int LoadAttribute(XmlElement e, string sName, int nDefault)
        {
            return LoadAttribute(e, sName, nDefault, true);
        }

        public static void SaveAttribute(ref XmlDocument doc, ref XmlElement e, string sName, int value)
        {
            XmlAttribute a = doc.CreateAttribute(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = value.ToString("D", CultureInfo.InvariantCulture);

            e.Attributes.Append(a);
        }
        #endregion

        #region `long` support

        /// <summary>
        /// long parse, with the same missing, failure and default rules as the other integer
        /// loaders.
        /// </summary>
        public static long LoadAttribute(XmlElement e, string sName, long nDefault, bool logEventIfNotPresent)
        {
            long n = nDefault;

            if (e != null && e.Attributes[sName] != null)
            {
                // Must be culture invariant because we always read the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                if (!long.TryParse(e.Attributes[sName].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out n))
                {
                    n = nDefault;
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }

            return n;
        }

        /// <summary>
        /// Reads a long from the first descendant element with this name. The default is restored
        /// after a failed parse because TryParse leaves 0.
        /// </summary>
        public static long LoadElement(XmlElement e, string sName, long nDefault, bool logEventIfNotPresent = true)
        {
            long n = nDefault;

            bool found = false;

            if (e != null)
            {
                XmlNodeList nl = e.GetElementsByTagName(sName);
                if (nl.Count > 0)
                {
                    XmlElement child = nl[0] as XmlElement;
                    if (child != null)
                    {
                        // Must be culture invariant because we always read the
                        // values in the file using the invariant culture to ensure
                        // portability between different Windows cultures.
                        if (long.TryParse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out n))
                        {
                            found = true;
                        }
                        else
                        {
                            n = nDefault;
                        }
                    }
                }
            }

            if ((!found) && (logEventIfNotPresent))
            {
                WindowsEvent.Log("XMLHelper.LoadElement " + sName + " Failed", EventLogEntryType.Warning);
            }

            return n;
        }

        public static long LoadAttribute(XmlElement e, string sName, long nDefault)
        {
            return LoadAttribute(e, sName, nDefault, true);
        }

        public static void SaveAttribute(ref XmlDocument doc, ref XmlElement e, string sName, long value)
        {
            XmlAttribute a = doc.CreateAttribute(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = value.ToString("D", CultureInfo.InvariantCulture);

            e.Attributes.Append(a);
        }

        /// <summary>
        /// Appends a new child every time, so repeated saves create duplicate elements.
        /// </summary>
        public static void SaveElement(ref XmlDocument doc, ref XmlElement e, string sName, long value)
        {
            XmlElement child = doc.CreateElement(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            child.InnerText = value.ToString("D", CultureInfo.InvariantCulture);

            e.AppendChild(child);
        }
        #endregion

        #region `ulong` support

        /// <summary>
        /// ulong parse. A negative text such as "-5" fails and gives nDefault.
        /// </summary>
        public static ulong LoadAttribute(XmlElement e, string sName, ulong nDefault, bool logEventIfNotPresent)
        {
            ulong n = nDefault;

            if (e != null && e.Attributes[sName] != null)
            {
                // Must be culture invariant because we always read the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                if (!ulong.TryParse(e.Attributes[sName].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out n))
                {
                    n = nDefault;
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }

            return n;
        }

        public static ulong LoadAttribute(XmlElement e, string sName, ulong nDefault)
        {
            return LoadAttribute(e, sName, nDefault, true);
        }

        public static void SaveAttribute(ref XmlDocument doc, ref XmlElement e, string sName, ulong value)
        {
            XmlAttribute a = doc.CreateAttribute(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = value.ToString("D", CultureInfo.InvariantCulture);

            e.Attributes.Append(a);
        }
        #endregion

        #region `DateTime` support

        /// <summary>
        /// RoundtripKind keeps the Kind that the "o" format encodes: a "Z" suffix loads as Utc, an
        /// offset loads as Local, and no suffix loads as Unspecified. A null provider means the
        /// current culture handles text that is not in ISO form.
        /// </summary>
        public static DateTime LoadAttribute(XmlElement e, string sName, DateTime nDefault, bool logEventIfNotPresent)
        {
            DateTime d = nDefault;

            if (e != null && e.Attributes[sName] != null)
            {
                // Values are written in the round-trip format, which is
                // independent of the Windows culture.
                if (!DateTime.TryParse(e.Attributes[sName].Value, null, DateTimeStyles.RoundtripKind, out d))
                {
                    d = nDefault;
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }

            return d;
        }

        /// <summary>
        /// Unlike the other element loaders, this one tries every descendant with this name in
        /// document order and returns the first that parses. Later unparseable matches are never
        /// reached once one succeeds.
        /// </summary>
        public static DateTime LoadElement(XmlElement e, string sName, DateTime sDefault, bool logEventIfNotPresent = true)
        {
            DateTime d = sDefault;

            bool found = false;

            if (e != null)
            {
                XmlNodeList nl = e.GetElementsByTagName(sName);
                foreach (XmlElement child in nl)
                {
                    if (child != null)
                    {
                        // Values are written in the round-trip format, which is
                        // independent of the Windows culture.
                        if (DateTime.TryParse(child.InnerText, null, DateTimeStyles.RoundtripKind, out d))
                        {
                            found = true;
                            break;
                        }
                        else
                        {
                            // Reset after each failed attempt, so the default survives if no
                            // element parses.
                            d = sDefault;
                        }
                    }
                }
            }

            if ((!found) && (logEventIfNotPresent))
            {
                WindowsEvent.Log("XMLHelper.LoadElement " + sName + " Failed", EventLogEntryType.Warning);
            }

            return d;
        }

        public static DateTime LoadAttribute(XmlElement e, string sName, DateTime nDefault)
        {
            return LoadAttribute(e, sName, nDefault, true);
        }

        /// <summary>
        /// "o" is the ISO 8601 round-trip form, e.g. "2000-01-02T03:04:05.0000000Z" for a Utc
        /// value. It does not depend on the culture and keeps every tick and the Kind.
        /// </summary>
        public static void SaveAttribute(ref XmlDocument doc, ref XmlElement e, string sName, DateTime value)
        {
            XmlAttribute a = doc.CreateAttribute(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = value.ToString("o");

            e.Attributes.Append(a);
        }

        public static void SaveElement(ref XmlDocument doc, ref XmlElement e, string sName, DateTime value)
        {
            XmlElement child = doc.CreateElement(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            child.InnerText = value.ToString("o");

            e.AppendChild(child);
        }
        #endregion

        #region `TimeSpan` support
        /// <summary>
        /// TimeSpan.ToString() uses the constant "c" format, e.g. 1 day 2h 3m 4s becomes
        /// "1.02:03:04", which TryParse reads back.
        /// </summary>
        public static void SaveAttribute(ref XmlDocument doc, ref XmlElement e, string sName, TimeSpan value)
        {
            XmlAttribute a = doc.CreateAttribute(sName);
            a.Value = value.ToString();
            e.Attributes.Append(a);
        }

        /// <summary>
        /// The public overload always logs, because the overload with the flag is private.
        /// </summary>
        public static TimeSpan LoadAttribute(XmlElement e, string sName, TimeSpan sDefault)
        {
            return LoadAttribute(e, sName, sDefault, true);
        }

        private static TimeSpan LoadAttribute(XmlElement e, string sName, TimeSpan sDefault, bool logEventIfNotPresent)
        {
            TimeSpan d = sDefault;

            if (e != null && e.Attributes[sName] != null)
            {
                // A null provider means the current culture is used. The "c" text written above
                // carries no separators that depend on the culture apart from a fraction of a
                // second.
                if (!TimeSpan.TryParse(e.Attributes[sName].Value, null, out d))
                {
                    d = sDefault;
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }
            return d;
        }
        #endregion

        #region `enum` support

        /// <summary>
        /// Reads an enum by name or number through EnumSupport.TryParse. The warning here also
        /// includes the rejected text.
        /// </summary>
        public static T LoadEnumAttribute<T>(XmlElement e, string sName, T Default, bool logEventIfNotPresent) where T : struct
        {
            T value = Default;

            if (e != null && e.Attributes[sName] != null)
            {
                if (!EnumSupport.TryParse<T>(e.Attributes[sName].Value, out value))
                {
                    value = Default;
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " : " + e.Attributes[sName].Value + " -> Failed", EventLogEntryType.Warning);
                    }
                }
            }
            else
            {
                if (logEventIfNotPresent)
                {
                    WindowsEvent.Log("XMLHelper.LoadAttribute " + sName + " Failed", EventLogEntryType.Warning);
                }
            }

            return value;
        }

        /// <summary>
        /// Reads an enum from the first descendant element with this name. The default is restored
        /// if parsing fails.
        /// </summary>
        public static T LoadEnumElement<T>(XmlElement e, string sName, T Default, bool logEventIfNotPresent = true) where T : struct
        {
            T value = Default;

            bool found = false;

            if (e != null)
            {
                XmlNodeList nl = e.GetElementsByTagName(sName);
                if (nl.Count > 0)
                {
                    XmlElement child = nl[0] as XmlElement;
                    if (child != null)
                    {
                        if (EnumSupport.TryParse<T>(child.InnerText, out value))
                        {
                            found = true;
                        }
                        else
                        {
                            value = Default;
                        }
                    }
                }
            }

            if ((!found) && (logEventIfNotPresent))
            {
                WindowsEvent.Log("XMLHelper.LoadElement " + sName + " Failed", EventLogEntryType.Warning);

            }

            return value;
        }

        public static T LoadEnumAttribute<T>(XmlElement e, string sName, T Default) where T : struct
        {
            return LoadEnumAttribute<T>(e, sName, Default, true);
        }

        /// <summary>
        /// Enum ToString writes the member name, or the number when the value has no name, so
        /// loading depends on EnumSupport accepting what it produced.
        /// </summary>
        public static void SaveEnumAttribute<T>(ref XmlDocument doc, ref XmlElement e, string sName, T value) where T : struct
        {
            XmlAttribute a = doc.CreateAttribute(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = value.ToString();

            e.Attributes.Append(a);
        }

        public static void SaveEnumElement<T>(ref XmlDocument doc, ref XmlElement element, string sName, T value) where T : struct
        {
            XmlElement child = doc.CreateElement(sName);

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            child.InnerText = value.ToString();

            element.AppendChild(child);
        }
        #endregion

        #region `Size` support

        /// <summary>
        /// Writes the size as a child element with Width and Height attributes, e.g. &lt;Name
        /// Width="640" Height="480"/&gt;.
        /// </summary>
        public static void SaveSize(ref XmlDocument doc, ref XmlElement e, string sName, Size size)
        {
            XmlElement child = doc.CreateElement(sName);
            e.AppendChild(child);

            XmlAttribute a = doc.CreateAttribute("Width");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = size.Width.ToString("D", CultureInfo.InvariantCulture);

            child.Attributes.Append(a);

            XmlAttribute b = doc.CreateAttribute("Height");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            b.Value = size.Height.ToString("D", CultureInfo.InvariantCulture);

            child.Attributes.Append(b);
        }

        /// <summary>
        /// SelectSingleNode with a bare name looks only at direct children of e, unlike the
        /// GetElementsByTagName loaders. Both Width and Height must parse, otherwise the whole
        /// default is kept. e must not be null.
        /// </summary>
        public static Size LoadSize(XmlElement e, string sName, Size nDefault, bool logEventIfNotPresent)
        {
            Size n = nDefault;

            XmlElement child = e.SelectSingleNode(sName) as XmlElement;

            if (child != null)
            {
                int Width, Height;

                // Must be culture invariant because we always read the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                bool ok = int.TryParse(child.Attributes["Width"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out Width);
                // &= evaluates both parses even when the first one failed, and ok is true only if
                // both succeed.
                ok &= int.TryParse(child.Attributes["Height"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out Height);

                if (ok)
                {
                    n = new Size(Width, Height);
                }
                else
                {
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadSize " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }

            // A missing child returns the default without logging. Only a failed parse logs.
            return n;
        }

        public static Size LoadSize(XmlElement e, string sName, Size nDefault)
        {
            return LoadSize(e, sName, nDefault, true);
        }
        #endregion

        #region `SizeF` support

        /// <summary>
        /// Float values use "R" so they round-trip exactly, e.g. 0.1f is written as "0.1".
        /// </summary>
        public static void SaveSizeF(ref XmlDocument doc, ref XmlElement e, string sName, SizeF size)
        {
            XmlElement child = doc.CreateElement(sName);
            e.AppendChild(child);

            XmlAttribute a = doc.CreateAttribute("Width");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = size.Width.ToString("R", CultureInfo.InvariantCulture);

            child.Attributes.Append(a);

            XmlAttribute b = doc.CreateAttribute("Height");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            b.Value = size.Height.ToString("R", CultureInfo.InvariantCulture);

            child.Attributes.Append(b);
        }

        /// <summary>
        /// Same rules as LoadSize, but the parts are floats. Both must parse, or the default is
        /// kept.
        /// </summary>
        public static SizeF LoadSizeF(XmlElement e, string sName, SizeF nDefault, bool logEventIfNotPresent)
        {
            SizeF n = nDefault;

            XmlElement child = e.SelectSingleNode(sName) as XmlElement;

            if (child != null)
            {
                float Width, Height;

                // Must be culture invariant because we always read the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                bool ok = float.TryParse(child.Attributes["Width"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out Width);
                ok &= float.TryParse(child.Attributes["Height"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out Height);

                if (ok)
                {
                    n = new SizeF(Width, Height);
                }
                else
                {
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadSizeF " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }

            return n;
        }

        public static SizeF LoadSizeF(XmlElement e, string sName, SizeF nDefault)
        {
            return LoadSizeF(e, sName, nDefault, true);
        }
        #endregion

        #region `Point` support

        /// <summary>
        /// Writes X and Y as attributes of a new child element.
        /// </summary>
        public static void SavePoint(ref XmlDocument doc, ref XmlElement e, string sName, Point point)
        {
            XmlElement child = doc.CreateElement(sName);
            e.AppendChild(child);

            XmlAttribute a = doc.CreateAttribute("X");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = point.X.ToString("D", CultureInfo.InvariantCulture);

            child.Attributes.Append(a);

            XmlAttribute b = doc.CreateAttribute("Y");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            b.Value = point.Y.ToString("D", CultureInfo.InvariantCulture);

            child.Attributes.Append(b);
        }

        /// <summary>
        /// Only direct children are searched, and both X and Y must parse for the point to replace
        /// the default.
        /// </summary>
        public static Point LoadPoint(XmlElement e, string sName, Point nDefault, bool logEventIfNotPresent)
        {
            Point n = nDefault;

            XmlElement child = e.SelectSingleNode(sName) as XmlElement;

            if (child != null)
            {
                int X, Y;

                // Must be culture invariant because we always read the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                bool ok = int.TryParse(child.Attributes["X"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out X);
                ok &= int.TryParse(child.Attributes["Y"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out Y);

                if (ok)
                {
                    n = new Point(X, Y);
                }
                else
                {
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadPoint " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }

            return n;
        }

        public static Point LoadPoint(XmlElement e, string sName, Point nDefault)
        {
            return LoadPoint(e, sName, nDefault, true);
        }
        #endregion

        #region `PointF` support

        /// <summary>
        /// Float X and Y are written with "R" for an exact round trip.
        /// </summary>
        public static void SavePointF(ref XmlDocument doc, ref XmlElement e, string sName, PointF point)
        {
            XmlElement child = doc.CreateElement(sName);
            e.AppendChild(child);

            XmlAttribute a = doc.CreateAttribute("X");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = point.X.ToString("R", CultureInfo.InvariantCulture);

            child.Attributes.Append(a);

            XmlAttribute b = doc.CreateAttribute("Y");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            b.Value = point.Y.ToString("R", CultureInfo.InvariantCulture);

            child.Attributes.Append(b);
        }

        /// <summary>
        /// Same rules as LoadPoint with float coordinates.
        /// </summary>
        public static PointF LoadPointF(XmlElement e, string sName, PointF nDefault, bool logEventIfNotPresent)
        {
            PointF n = nDefault;

            XmlElement child = e.SelectSingleNode(sName) as XmlElement;

            if (child != null)
            {
                float X, Y;

                // Must be culture invariant because we always read the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                bool ok = float.TryParse(child.Attributes["X"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out X);
                ok &= float.TryParse(child.Attributes["Y"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out Y);

                if (ok)
                {
                    n = new PointF(X, Y);
                }
                else
                {
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadPointF " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }

            return n;
        }

        public static PointF LoadPointF(XmlElement e, string sName, PointF nDefault)
        {
            return LoadPointF(e, sName, nDefault, true);
        }
        #endregion

        #region `Color` support

        /// <summary>
        /// Writes the four channels as decimal bytes 0..255 in A, R, G, B attributes. A named or
        /// system colour is stored only as its ARGB values, so its name is not kept.
        /// </summary>
        public static void SaveColor(ref XmlDocument doc, ref XmlElement e, string sName, Color color)
        {
            XmlElement child = doc.CreateElement(sName);
            e.AppendChild(child);

            XmlAttribute a = doc.CreateAttribute("A");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            a.Value = color.A.ToString("D", CultureInfo.InvariantCulture);

            child.Attributes.Append(a);

            XmlAttribute r = doc.CreateAttribute("R");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            r.Value = color.R.ToString("D", CultureInfo.InvariantCulture);

            child.Attributes.Append(r);

            XmlAttribute g = doc.CreateAttribute("G");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            g.Value = color.G.ToString("D", CultureInfo.InvariantCulture);

            child.Attributes.Append(g);

            XmlAttribute b = doc.CreateAttribute("B");

            // Must be culture invariant because we always read the
            // values in the file using the invariant culture to ensure
            // portability between different Windows cultures.
            b.Value = color.B.ToString("D", CultureInfo.InvariantCulture);

            child.Attributes.Append(b);
        }

        /// <summary>
        /// The channels are parsed as int, so text that parses but lies outside 0..255 reaches
        /// Color.FromArgb, which throws ArgumentException for such values.
        /// </summary>
        public static Color LoadColor(XmlElement e, string sName, Color nDefault, bool logEventIfNotPresent)
        {
            Color n = nDefault;

            XmlElement child = e.SelectSingleNode(sName) as XmlElement;

            if (child != null)
            {
                int A, R, G, B;

                // Must be culture invariant because we always read the
                // values in the file using the invariant culture to ensure
                // portability between different Windows cultures.
                bool ok = int.TryParse(child.Attributes["A"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out A);
                ok &= int.TryParse(child.Attributes["R"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out R);
                ok &= int.TryParse(child.Attributes["G"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out G);
                ok &= int.TryParse(child.Attributes["B"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out B);

                if (ok)
                {
                    // Argument order is alpha, red, green, blue, e.g. (255, 255, 0, 0) is opaque
                    // red.
                    n = Color.FromArgb(A, R, G, B);
                }
                else
                {
                    if (logEventIfNotPresent)
                    {
                        WindowsEvent.Log("XMLHelper.LoadColor " + sName + " Failed", EventLogEntryType.Warning);
                    }
                }
            }

            return n;
        }

        public static Color LoadColor(XmlElement e, string sName, Color nDefault)
        {
            return LoadColor(e, sName, nDefault, true);
        }
        #endregion

        #region Proprietary Attribute/Element loading/saving functions

        /// <summary>
        /// The loaders from here on take no default and report success through bPresent. e must not
        /// be null, since it is dereferenced directly.
        /// </summary>
        public static T LoadEnumAttribute<T>(XmlElement e, string sName, out bool bPresent) where T : struct
        {
            bPresent = false;

            T value = default(T);

            if (e.Attributes[sName] != null)
            {
                // bPresent is true only when the attribute exists and parses. Otherwise value
                // keeps default(T), which for an enum is its zero value.
                bPresent = EnumSupport.TryParse<T>(e.Attributes[sName].Value, out value);
            }

            return value;
        }

        public static Int32 LoadInt32Attribute(XmlElement e, string sName, out bool bPresent)
        {
            // -1 is the result whenever bPresent is false, but a stored "-1" also returns -1, so
            // callers must check bPresent.
            Int32 value = -1;

            bPresent = false;

            if (e.Attributes[sName] != null)
            {
                // This parse passes no culture, so it follows the thread's current culture, and on
                // failure value becomes 0 rather than -1.
                bPresent = Int32.TryParse(e.Attributes[sName].Value, out value);
            }

            return value;
        }

        public static double LoadDoubleAttribute(XmlElement e, string sName, out bool bPresent)
        {
            // NaN is set up front, but a failed TryParse overwrites it with 0, so only a missing
            // attribute returns NaN.
            double value = double.NaN;

            bPresent = false;

            if (e.Attributes[sName] != null)
            {
                // Must be culture invariant because we always write the
                // values in the file using the invariant culture.
                bPresent = double.TryParse(e.Attributes[sName].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
            }

            return value;
        }

        public static bool LoadBoolAttribute(XmlElement e, string sName, out bool bPresent)
        {
            bool value = false;

            bPresent = false;

            if (e.Attributes[sName] != null)
            {
                // On failure value stays false, the same as a stored "false", so bPresent decides
                // which it was.
                bPresent = bool.TryParse(e.Attributes[sName].Value, out value);
            }

            return value;
        }

        public static string LoadStringAttribute(XmlElement e, string sName, out bool bPresent)
        {
            string value = string.Empty;

            bPresent = false;

            if (e.Attributes[sName] != null)
            {
                value = e.Attributes[sName].Value;
                // An attribute that exists but is empty is reported as not present, although its
                // empty value is still returned.
                bPresent = !string.IsNullOrEmpty(value);
            }

            return value;
        }

        /// <summary>
        /// Checks existence only, and an empty value still counts as present. e must not be null.
        /// </summary>
        public static bool IsAttributePresent(XmlElement e, string sName)
        {
            bool isPresent = false;

            if (e.Attributes[sName] != null)
            {
                isPresent = true;
            }

            return isPresent;
        }
        #endregion
    }
}
