using System.Drawing.Printing;
using System.Windows.Forms;

namespace ViewWrapper
{
    /// <summary>
    /// The interface provided by each kind of view
    /// </summary>
    public interface IViewParams
    {
        /// <summary>
        /// All six are doubles, so callers must keep this argument order.
        /// </summary>
        void SetValues(double dHeading, double dHeave, double dRoll, double dPitch, double dSurge, double dSway);
    }
}
