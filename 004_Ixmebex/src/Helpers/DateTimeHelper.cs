using System;

namespace Ixmebex.Helpers
{
    /// <summary>
    /// Generic DateTimeHelper methods. 
    /// </summary>
    public class DateTimeHelper
    {
        /// <summary>
        /// Compares two DateTime instances and returns the maximum of them
        /// </summary>
        /// <param name="A">first date to compare</param>
        /// <param name="B">second date to compare</param>
        /// <returns></returns>
        public static DateTime Max(DateTime A, DateTime B)
        {
            // On a tie A is returned. The comparison uses ticks only, so DateTimeKind is ignored.
            if (A >= B)
                return A;
            return B;
        }

    }// DateTimeHelper
}// Helpers
