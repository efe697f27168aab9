/*
 * Drives a frequency-advice panel. Three settings (the LMF flag, the legacy warning flag and the
 * band) each rerun UpdateAdvice when set, which picks label texts and decides which markers are
 * Visible or Hidden. The band setter also reruns the size handler, so the high-elevation marker is
 * laid out at once for the new band. UpdateAdvice applies the legacy warning first, then takes
 * either an early LMF path or a per-band path. UserControl_SizeChanged computes the marker's span
 * from the current width and band.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixmebex.UI
{
    /// <summary>
    /// Interaction logic for FrequencyAdvice.xaml
    /// </summary>
    public partial class FrequencyAdvice : UserControl
    {
        public FrequencyAdvice()
        {
            // Must come before any property set below, since UpdateAdvice touches named elements
            // that only exist once the XAML is loaded.
            InitializeComponent();
            // Goes through the setter although the field already holds WB1, so the elements start
            // in the WB1 state; the layout call does nothing yet because ActualWidth is still 0.
            BandType = BandType.WB1;
        }

        private bool m_bLMFAddressRanges;
		private bool m_bWarnRestrictAddressRanges = false;

        public bool LMFAddressRanges
        {
            get { return m_bLMFAddressRanges; }
            // Every set reruns UpdateAdvice, even when the value is unchanged.
            set
            {
                m_bLMFAddressRanges = value;
                UpdateAdvice();
            }
        }

        public bool WarnRestrictAddressRanges
        {
            get { return m_bWarnRestrictAddressRanges; }
            set
            {
                m_bWarnRestrictAddressRanges = value;
                UpdateAdvice();
            }
        }

        private BandType m_BandType = BandType.WB1;
        public BandType BandType
        {
            get{ return m_BandType; }
            set
            {
                m_BandType = value;
                UpdateAdvice();
                // Called with a null event argument, which the handler never reads.
                UserControl_SizeChanged(this, null);
            }
        }

		private void UpdateAdvice()
		{
            // Done ahead of the LMF branch so the legacy swatch and text follow this flag on both
            // paths, including the early return.
            if (m_bWarnRestrictAddressRanges)
            {
                m_LegacySwatch.Visibility = Visibility.Visible;
                m_LegacyTextBox.Visibility = Visibility.Visible;
            }
            else
            {
                m_LegacySwatch.Visibility = Visibility.Hidden;
                m_LegacyTextBox.Visibility = Visibility.Hidden;
            }

			if(m_bLMFAddressRanges)
			{
                // In LMF mode every range and high-elevation element is hidden whatever the band;
                // only the two frequency labels vary below.
                m_LongerRangeArrow.Visibility = Visibility.Hidden;
                m_LongerRangeLabel.Visibility = Visibility.Hidden;
                m_USBLArrow.Visibility = Visibility.Hidden;
                m_USBLLabel.Visibility = Visibility.Hidden;
                m_HighElevArrowRight.Visibility = Visibility.Hidden;
                m_HighElevArrowLeft.Visibility = Visibility.Hidden;
                m_HighElevLineHigh.Visibility = Visibility.Hidden;
                m_HighElevLineLow.Visibility = Visibility.Hidden;
                m_HighElevLabel.Visibility = Visibility.Hidden;

				switch(BandType)
				{
                    case BandType.WB1:
                        m_19kHzLabel.Text = "(14kHz)";
                        m_33kHzLabel.Text = "(18kHz)";
                        m_19kHzLabel.Visibility = Visibility.Visible;
					    m_33kHzLabel.Visibility = Visibility.Visible;
					    break;

				    case BandType.WB2:
					    m_19kHzLabel.Text = "(14kHz)";
                        m_33kHzLabel.Text = "(19kHz)";
                        m_19kHzLabel.Visibility = Visibility.Visible;
					    m_33kHzLabel.Visibility = Visibility.Visible;
					    break;
                    // Same texts as WB2 in this mode; the two bands differ only in the marker
                    // layout.
                    case BandType.WB2_Plus:
                        m_19kHzLabel.Text = "(14kHz)";
                        m_33kHzLabel.Text = "(19kHz)";
                        m_19kHzLabel.Visibility = Visibility.Visible;
                        m_33kHzLabel.Visibility = Visibility.Visible;
                        break;
				    case BandType.HPR300_400:
				    case BandType.QuickSetWB1:
                    case BandType.QuickSetWB2:
                    // Hidden labels keep their previous Text; only their visibility changes.
                    default:
					    m_19kHzLabel.Visibility = Visibility.Hidden;
					    m_33kHzLabel.Visibility = Visibility.Hidden;
					    break;
				}

				// Returning here keeps the band switch below from showing the range arrows again.
				return;
			}


			switch(BandType)
			{
				// WB1 shows both labels and the range and USBL arrows but no high-elevation
				// marker, so the layout the size handler computes for it stays hidden.
				case BandType.WB1:
					m_19kHzLabel.Text = "(27kHz)";
                    m_33kHzLabel.Text = "(33.5kHz)";
                    m_19kHzLabel.Visibility = Visibility.Visible;
					m_33kHzLabel.Visibility = Visibility.Visible;
                    m_LongerRangeArrow.Visibility = Visibility.Visible;
                    m_LongerRangeLabel.Visibility = Visibility.Visible;
                    m_USBLArrow.Visibility = Visibility.Visible;
                    m_USBLLabel.Visibility = Visibility.Visible;
                    m_HighElevArrowRight.Visibility = Visibility.Hidden;
                    m_HighElevArrowLeft.Visibility = Visibility.Hidden;
                    m_HighElevLineHigh.Visibility = Visibility.Hidden;
                    m_HighElevLineLow.Visibility = Visibility.Hidden;
                    m_HighElevLabel.Visibility = Visibility.Hidden;
                    break;

				case BandType.WB2:
					m_19kHzLabel.Text = "(19kHz)";
					m_33kHzLabel.Text = "(33kHz)";
                    m_19kHzLabel.Visibility = Visibility.Visible;
                    m_33kHzLabel.Visibility = Visibility.Visible;
					m_LongerRangeArrow.Visibility = Visibility.Visible;
					m_LongerRangeLabel.Visibility = Visibility.Visible;
					m_USBLArrow.Visibility = Visibility.Visible;
					m_USBLLabel.Visibility = Visibility.Visible;
					m_HighElevArrowRight.Visibility = Visibility.Visible;
					m_HighElevArrowLeft.Visibility = Visibility.Visible;
                    m_HighElevLineHigh.Visibility = Visibility.Visible;
                    m_HighElevLineLow.Visibility = Visibility.Visible;
                    m_HighElevLabel.Visibility = Visibility.Visible;
                    break;
                // Identical to WB2 here; the width split in UserControl_SizeChanged is what tells
                // them apart.
                case BandType.WB2_Plus:
                    m_19kHzLabel.Text = "(19kHz)";
                    m_33kHzLabel.Text = "(33kHz)";
                    m_19kHzLabel.Visibility = Visibility.Visible;
                    m_33kHzLabel.Visibility = Visibility.Visible;
                    m_LongerRangeArrow.Visibility = Visibility.Visible;
                    m_LongerRangeLabel.Visibility = Visibility.Visible;
                    m_USBLArrow.Visibility = Visibility.Visible;
                    m_USBLLabel.Visibility = Visibility.Visible;
                    m_HighElevArrowRight.Visibility = Visibility.Visible;
                    m_HighElevArrowLeft.Visibility = Visibility.Visible;
                    m_HighElevLineHigh.Visibility = Visibility.Visible;
                    m_HighElevLineLow.Visibility = Visibility.Visible;
                    m_HighElevLabel.Visibility = Visibility.Visible;
                    break;
                case BandType.HPR300_400:
				case BandType.QuickSetWB1:
                case BandType.QuickSetWB2:
                default:
					// Hidden rather than Collapsed, so the elements keep their place in the layout
					// and are still measured.
					m_19kHzLabel.Visibility = Visibility.Hidden;
					m_33kHzLabel.Visibility = Visibility.Hidden;
                    m_LongerRangeArrow.Visibility = Visibility.Hidden;
                    m_LongerRangeLabel.Visibility = Visibility.Hidden;
                    m_USBLArrow.Visibility = Visibility.Hidden;
                    m_USBLLabel.Visibility = Visibility.Hidden;
                    m_HighElevArrowRight.Visibility = Visibility.Hidden;
                    m_HighElevArrowLeft.Visibility = Visibility.Hidden;
                    m_HighElevLineHigh.Visibility = Visibility.Hidden;
                    m_HighElevLineLow.Visibility = Visibility.Hidden;
                    m_HighElevLabel.Visibility = Visibility.Hidden;
                    break;
			}
		}

        public bool ShowAdvice { get; set; }

		/// <summary>
		/// Only lays out the high-elevation marker; the BandType setter also calls it, so a band
		/// change takes the new band's layout without waiting for a resize.
		/// </summary>
		private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{   
            // Zero width means no layout has happened yet, as during the constructor, so the
            // marker keeps its last placement.
            if(this.ActualWidth != 0)
            {
                // Bands other than WB2 and WB2_Plus span the full width, from 0 to ActualWidth.
                double lineRight = this.ActualWidth;
                double lineLeft = 0;
                if (m_BandType == BandType.WB2)
                {
                    // For width 300 this gives a span from 60 to 160.
                    lineRight = (8 * this.ActualWidth) / 15;
                    lineLeft = (3 * this.ActualWidth) / 15;
                }
                else if (m_BandType == BandType.WB2_Plus)
                {
                    // For width 280 this gives a span from 40 to 140.
                    lineRight = (7 * this.ActualWidth) / 14;
                    lineLeft = (2 * this.ActualWidth) / 14;
                }

                // Uses the label's width from the last layout pass.
                double labelWidth = m_HighElevLabel.ActualWidth;
                // The two arrows share what the span leaves after the label and a 3-unit gap on
                // each side: width 300 in WB2 with a 40-wide label gives (160 - 40 - 6 - 60) / 2 =
                // 27.
                double arrowWidth = (lineRight - labelWidth - 6 - lineLeft) / 2;
                // When the label is wider than the span allows, the arrows keep a 2-unit minimum
                // and no longer fit between the span ends and the label.
                if (arrowWidth < 2)
                    arrowWidth = 2;

                m_HighElevArrowRight.Width = arrowWidth;
                m_HighElevArrowLeft.Width = arrowWidth;
                // The right arrow ends at lineRight and the left one starts at lineLeft; with the
                // numbers above they cover 133 to 160 and 60 to 87, and the label runs from 90 to
                // 130, 3 units short of the right arrow.
                m_HighElevArrowRight.Margin = new Thickness(lineRight - arrowWidth, 15, 0, 0);
                m_HighElevArrowLeft.Margin = new Thickness(lineLeft, 15, 0, 0);
                m_HighElevLabel.Margin = new Thickness(lineLeft + arrowWidth + 3, 18, 0, 0);
                // Setting X1 equal to X2 makes each line vertical, marking the two ends of the
                // span.
                m_HighElevLineHigh.X1 = m_HighElevLineHigh.X2 = lineRight;
                m_HighElevLineLow.X1 = m_HighElevLineLow.X2 = lineLeft;
            }
		}
	}
}
