/*
 * Supplies an IXmlLoad that holds no data: every Load overload hands back the caller's default,
 * lookups report absence, and arrays and comments come back empty, so code reading settings can
 * run against it as if every key were missing.
 */
namespace Ixmebex
{
  namespace Helpers
  {
    using System;

	/// <summary>
	/// An XmlLoad implementation that returns nothing but defaults and never throws exceptions
	/// </summary>
    public sealed class NullXmlLoad : IXmlLoad
    {
		public string[] GetComments() { return new string[0]; }

		/// <summary>
		/// Reports success with a fresh empty loader rather than false, so callers that walk into
		/// child elements keep going and get defaults all the way down.
		/// </summary>
		public bool TryGetChild(string sName, out IXmlLoad xl) { xl = new NullXmlLoad(); return true; }

		public IXmlLoad[] GetArray(string sName) { return new IXmlLoad[0]; }

		public bool ContainsAttribute(string sName) { return false; }

		public bool Contains(string sName) { return false; }

		public string Load(string sName, string defaultVal) { return defaultVal; }
		public ushort Load(string sName, ushort defaultVal) { return defaultVal; }
		public uint Load(string sName, uint defaultVal) { return defaultVal; }
		public UInt64 Load(string sName, UInt64 defaultVal) { return defaultVal; }
		public short Load(string sName, short defaultVal) { return defaultVal; }
		public Int32 Load(string sName, Int32 defaultVal) { return defaultVal; }
		public bool Load(string sName, bool defaultVal) { return defaultVal;  }
		public byte Load(string sName, byte defaultVal) { return defaultVal; }
		public double Load(string sName, Double defaultVal) { return defaultVal; }
		public Int64 Load(string sName, Int64 defaultVal) { return defaultVal; }
		public DateTime Load(string sName, DateTime defaultVal) { return defaultVal; }
		public string GetValue() { return ""; }

		public string Name { get {return "null";}}
	}

  }
}
