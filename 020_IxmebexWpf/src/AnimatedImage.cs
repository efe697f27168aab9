using System.Windows.Controls;

namespace Ixmebex.Wpf
{
    /// <summary>
    /// The splash window's busy animation: a moving bar while started, still when stopped.
    /// </summary>
    public class AnimatedImage : ProgressBar
    {
        public AnimatedImage()
        {
            Height = 10;
        }

        public void Start()
        {
            IsIndeterminate = true;
        }

        public void Stop()
        {
            IsIndeterminate = false;
        }
    }
}
