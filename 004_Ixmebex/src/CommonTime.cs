namespace Ixmebex
{
	namespace Helpers
	{
		/// <summary>
		/// The time agreed between the PC and the instruments, as taken and returned by
		/// ITimeConverter and ITimeProvider. Nothing in the tree implements those interfaces, so
		/// the type carries no members yet.
		/// </summary>
		[System.Serializable()]
		public struct CommonTime
		{
		}
	}
}
