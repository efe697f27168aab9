/*
 * Holds a name with a 64-bit id and gives it value equality: Equals, == and != match only when
 * both Name and ID agree, and ToString shows just the name.
 */
using System;

namespace Ixmebex.Helpers
{
	/// <summary>
	/// Simple composite to hold a name and an id.
	/// </summary>
	public class NameIDPair
	{
		public NameIDPair(string name, Int64 id)
		{
			Name = name;
			ID = id;
		}

		public override string ToString()
		{
			// Only the name is shown, so two pairs with the same name and different ids print
			// alike.
			return Name;
		}

		public override int GetHashCode()
		{
			// Throws if Name is null, which the constructor allows when it is passed null.
			return Name.GetHashCode() ^ ID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			bool ret = false;
			if (obj != null)
			{
				NameIDPair pair = obj as NameIDPair;
				if (pair != null)
				{
					if (this.Name == pair.Name && this.ID == pair.ID)
					{
						ret = true;
					}
				}
			}
			return ret;
		}

		public static bool operator ==(NameIDPair lhs, NameIDPair rhs)
		{
			bool Ret = false;

			// Null checks go through Object.Equals since lhs == null would re-enter this operator.
			if (Object.Equals(lhs, null) == true)
			{
				if (Object.Equals(rhs, null) == true)
				{
					Ret = true;
				}
				else
				{
					Ret = false;
				}
			}
			else if (Object.Equals(rhs, null) == true)
			{
				Ret = false;
			}
			else
			{
				Ret = (lhs.Name == rhs.Name && lhs.ID == rhs.ID);
			}
			return Ret;
		}

		public static bool operator !=(NameIDPair lhs, NameIDPair rhs)
		{
			bool Ret = false;

			if (Object.Equals(lhs, null) == true)
			{
				if (Object.Equals(rhs, null) == true)
				{
					Ret = false;
				}
				else
				{
					Ret = true;
				}
			}
			else if (Object.Equals(rhs, null) == true)
			{
				Ret = true;
			}
			else
			{
				Ret = (lhs.Name != rhs.Name || (lhs.ID != rhs.ID));
			}
			return Ret;
		}

		public string Name = "";
		public Int64 ID;
	}
}
