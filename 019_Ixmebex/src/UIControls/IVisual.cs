/*
 * Declares a single parameterless Update method that implementing types provide.
 */
using Ixmebex.UI;
using System.Windows;

namespace Ixmebex.UIControls
{
    public interface IVisual
    {
        void Update();
    }
}
