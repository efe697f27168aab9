// Stands in for the Blend SDK drawing shape BlockArrow (Microsoft.Expression.Drawing,
// xmlns http://schemas.microsoft.com/expression/2010/drawing), which no package here serves.
// It is a plain arrow shape with the Orientation it is given; Fill and Stroke come from Shape.
// FrequencyAdvice.xaml maps its ed: prefix to this namespace.
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Microsoft.Expression.Shapes
{
    public enum ArrowOrientation
    {
        Left,
        Right,
        Up,
        Down,
    }

    public class BlockArrow : Shape
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            "Orientation", typeof(ArrowOrientation), typeof(BlockArrow),
            new FrameworkPropertyMetadata(ArrowOrientation.Right, FrameworkPropertyMetadataOptions.AffectsRender));

        public ArrowOrientation Orientation
        {
            get { return (ArrowOrientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public BlockArrow()
        {
            Stretch = Stretch.Fill;
        }

        /// <summary>
        /// A right-pointing block arrow (shaft of half the height, head of half the length),
        /// turned to the orientation; Stretch.Fill sizes it to the element.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                Geometry g = Geometry.Parse("M0,0.25 L0.5,0.25 L0.5,0 L1,0.5 L0.5,1 L0.5,0.75 L0,0.75 Z");
                double angle = Orientation == ArrowOrientation.Left ? 180 : Orientation == ArrowOrientation.Up ? 270 : Orientation == ArrowOrientation.Down ? 90 : 0;
                g.Transform = new RotateTransform(angle, 0.5, 0.5);
                return g;
            }
        }
    }
}
