#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Diagnostics;
using System.IO;
using System.Media;
using System.Reflection;
using System.Windows.Forms;


using Ixmebex.Helpers;

using UISettings = Ixmebex.UISettings;

#endregion

namespace AlarmPage
{
    public partial class AlarmButtonForm : Form
    {
        private Color m_AlarmLightActiveColour = Color.FromArgb(255, 255, 0, 0);
        private Color m_AlarmLightInActiveColour = Color.FromArgb(255, 40, 0, 0);
        private Color m_AlarmLightSurroundColour = Color.FromArgb(255, 10, 0, 0);
        private Timer m_FlashTimer = new Timer();
        private Timer m_PulseTimer = new Timer();
        private bool m_bOn;
        private bool m_bFlashing;
        private bool m_bPulse;
        private bool m_bActive;
        private bool m_LeftButtonDown;
        private SoundPlayer m_SoundPlayer;
        private Image m_BigButtonImageOn;
        private Image m_BigButtonImageOff;
        private const float m_ButtonRadius = 20.0F;
        private const float m_IndentAmount = 2.0F;
        private SolidBrush m_TransparencyKeyBrush;
        private SolidBrush m_AlarmTextBrushOn;
        private SolidBrush m_AlarmTextBrushOff;
        private Font m_AlarmFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point);
        public string Description;

        public event AlarmButtonDelegate Click;

        public delegate void AlarmButtonDelegate(object sender, AlarmButtonPressedEventArgs e);

        public AlarmButtonForm()
        {
            InitializeComponent();

            DoubleBuffered = true;
            
            // subscribe to property changed events for the settings
            UISettings.Properties.Settings.Default.PropertyChanged += 
                new PropertyChangedEventHandler(UIPropertyChanged);

            m_FlashTimer.Tick += new EventHandler(m_FlashTimer_Tick);
            m_PulseTimer.Tick += new EventHandler(m_PulseTimer_Tick);

            // the visibility will be changed by the script/how we want to flash it in the page
            VisibleChanged += new EventHandler(AlarmButtonForm_VisibleChanged);

            var OptionMenu = UISettings.Properties.Settings.Default.AlarmAudioEnabled;

            CheckSoundChanges();
        }

        /// <summary>
        /// The sound follows the AlarmAudioEnabled setting. It only plays if the fixed file sits
        /// beside the assembly. If the file is missing, the current player is kept unchanged.
        /// Errors are traced, not shown.
        /// </summary>
        private void CheckSoundChanges()
        {
            try
            {
                // see if the audio sound needs changing
                if (UISettings.Properties.Settings.Default.AlarmAudioEnabled)
                {
                    string strPath = Path.GetDirectoryName(
                                     Assembly.GetExecutingAssembly().Location);
                    // just always go with this file
                    strPath += "\\136.ALM";

                    if (File.Exists(strPath))
                    {
                        // The old player is stopped before it is replaced, so two loops never play
                        // at once.
                        if (m_SoundPlayer != null)
                        {
                            m_SoundPlayer.Stop();
                        }

                        m_SoundPlayer = new SoundPlayer(strPath);
                        // Loads synchronously, so PlayLooping can start at once when the form is
                        // shown.
                        m_SoundPlayer.Load();
                    }
                }
                else if (m_SoundPlayer != null)
                {
                    m_SoundPlayer.Stop();
                    m_SoundPlayer = null;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        private void UIPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AlarmAudioEnabled")
            {
                CheckSoundChanges();
                // Replays the visibility handler so a newly loaded sound starts looping at once if
                // the form is already showing.
                AlarmButtonForm_VisibleChanged(null, null);
            }
        }

        /// <summary>
        /// The sound loops for as long as the form is visible. Showing and hiding the form is what
        /// starts and stops the audio.
        /// </summary>
        void AlarmButtonForm_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // start / stop the audio button
                if (m_SoundPlayer != null)
                {
                    if (Visible)
                    { 
                        m_SoundPlayer.PlayLooping();
                    }
                    else
                    {
                        m_SoundPlayer.Stop();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("That sound is not supported");
            }
        }

        private void FillPathGradientBrush(Graphics g, GraphicsPath path, bool bActive)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            PathGradientBrush brush = new PathGradientBrush(path);

            brush.SurroundColors = new Color[] { m_AlarmLightSurroundColour };
            brush.CenterColor = (bActive ? m_AlarmLightActiveColour : m_AlarmLightInActiveColour);
            // Keeps the centre colour over the middle 60% before it fades to the surround colour.
            brush.FocusScales = new PointF(0.6F, 0.6F);

            g.FillPath(brush, path);
        }

        /// <summary>
        /// The on and off images and both text brushes are built once here from the current
        /// colours. Colours set after Load only change what Paint draws if these are rebuilt.
        /// </summary>
        private void AlarmButtonForm_Load(object sender, EventArgs e)
        {
            Rectangle rc = ClientRectangle;
            m_BigButtonImageOn = new Bitmap(rc.Width, rc.Height);
            m_BigButtonImageOff = new Bitmap(rc.Width, rc.Height);

            // The text colours are the reverse of the light: dark text on the lit image, bright
            // text on the dark one.
            m_AlarmTextBrushOn = new SolidBrush(m_AlarmLightInActiveColour);
            m_AlarmTextBrushOff = new SolidBrush(m_AlarmLightActiveColour);

            m_TransparencyKeyBrush = new SolidBrush(TransparencyKey);

            Pen buttonPen = new Pen(Color.Black, 6.0F);

            RectangleF rcf = rc;

            rcf.Inflate(-m_IndentAmount, -m_IndentAmount);     // for the SmoothingMode.None

            GraphicsPath pathArcs = GraphicsSupport.CreateRoundedRectanglePath(rcf,
                                                        m_ButtonRadius);

            // One more pixel inside the outline path. The 6 pixel pen reaches 3 pixels either side
            // of pathArcs, so it covers the anti-aliased edge of the gradient fill, whose blended
            // pixels would not match the key colour.
            rcf.Inflate(-1.0F, -1.0F);

            GraphicsPath pathClip = GraphicsSupport.CreateRoundedRectanglePath(rcf,
                                                        m_ButtonRadius);

            try
            {
                // on
                Graphics gon = Graphics.FromImage(m_BigButtonImageOn);

                gon.SmoothingMode = SmoothingMode.Default;
                // Cyan is the form's TransparencyKey, so every pixel left in this colour is
                // see-through. That is what gives the borderless window its rounded corners.
                gon.FillRectangle(m_TransparencyKeyBrush, rc);

                FillPathGradientBrush(gon, pathClip, true);

                // Outline is drawn without anti-aliasing, so its outer edge has no pixels blended
                // with cyan. Such pixels would not be keyed out and would show as a fringe.
                gon.SmoothingMode = SmoothingMode.Default;
                gon.DrawPath(buttonPen, pathArcs);

                gon.Dispose();


                // off
                Graphics goff = Graphics.FromImage(m_BigButtonImageOff);

                goff.SmoothingMode = SmoothingMode.Default;
                goff.FillRectangle(m_TransparencyKeyBrush, rc);

                FillPathGradientBrush(goff, pathClip, false);

                goff.SmoothingMode = SmoothingMode.Default;
                goff.DrawPath(buttonPen, pathArcs);

                goff.Dispose();



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                buttonPen.Dispose();
                pathArcs.Dispose();
                pathClip.Dispose();
            }

        }

  

        private void AlarmButtonForm_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Rectangle rc = ClientRectangle;

            g.SmoothingMode = SmoothingMode.Default;
            g.FillRectangle(m_TransparencyKeyBrush, ClientRectangle);

            bool bSetAlarmActive = false;

            // Flashing only has a visible effect while On is true. Flashing alternates the two
            // images on m_bActive, and when not flashing a lit light stays on.
            if (m_bOn)
            {
                if (m_bFlashing)
                {
                    if (m_bActive)
                    {
                        g.DrawImage(m_BigButtonImageOn, rc);
                        bSetAlarmActive = true;
                    }
                    else
                    {
                        g.DrawImage(m_BigButtonImageOff, rc);
                    }
                }
                else
                {
                    g.DrawImage(m_BigButtonImageOn, rc);
                    bSetAlarmActive = true;
                }
            }
            else
            {               
                g.DrawImage(m_BigButtonImageOff, rc);
            }


            String strText = "Show Alarms";


            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;

            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            g.MeasureString(strText,
                     m_AlarmFont,
                     Size.Width, format);

            // Text sits 10 pixels below centre. For the default 150 x 150 client area that is (75,
            // 85).
            Point pt = new Point(Size.Width / 2, Size.Height / 2 + 10);
            g.DrawString(strText,
                        m_AlarmFont,
                        bSetAlarmActive ? m_AlarmTextBrushOn : m_AlarmTextBrushOff,
                        pt,
                        format);
        }

        private void AlarmButtonForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Bounds is in screen coordinates for a top-level form, so the mouse point is
                // converted before the test.
                Point pt = PointToScreen(e.Location);

                if (Bounds.Contains(pt)) 
                {
                    m_LeftButtonDown = true;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Dragging out of the form disarms the press, and dragging back in re-arms it. Click only
        /// fires if the button is released inside.
        /// </summary>
        private void AlarmButtonForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Point pt = PointToScreen(e.Location);

                if (Bounds.Contains(pt))
                {
                    if (!m_LeftButtonDown)
                    {
                        m_LeftButtonDown = true;
                        Invalidate();
                    }
                }
                else
                {
                    if (m_LeftButtonDown)
                    {
                        m_LeftButtonDown = false;
                        Invalidate();
                    }
                }
            }
        }

        private void AlarmButtonForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Point pt = PointToScreen(e.Location);

                if (Bounds.Contains(pt))
                {
                    if (m_LeftButtonDown)
                    {
                        if (Click != null)
                        {
                            // Fired with empty event args after a full left press and release
                            // inside the form.
                            Click(this, new AlarmButtonPressedEventArgs());
                        }

                        m_LeftButtonDown = false;
                        Invalidate();
                    }
                }
            }
        }

        public Color AlarmLightActiveColour
        {
            get
            {
                return m_AlarmLightActiveColour;
            }
            set
            {
                m_AlarmLightActiveColour = value;
                Invalidate();
            }
        }

        public Color AlarmLightInActiveColour
        {
            get
            {
                return m_AlarmLightInActiveColour;
            }
            set
            {
                m_AlarmLightInActiveColour = value;
                Invalidate();
            }
        }

        public Color AlarmLightSurroundColour
        {
            get
            {
                return m_AlarmLightSurroundColour;
            }
            set
            {
                m_AlarmLightSurroundColour = value;
                Invalidate();
            }
        }

        // the on is the enabling of the colour background
        public bool On
        {
            get
            {
                return m_bOn;
            }
            set
            {
                m_bOn = value;
                Invalidate();
            }
        }

        // the on is the enabling of the colour background
        // and the flashing is whether the Enabled Colour is flashing
        public bool Flashing
        {
            get
            {
                return m_bFlashing;
            }
            set
            {
                // Any pulse is cancelled first, so a pending pulse tick cannot turn the light off
                // while it is flashing.
                m_PulseTimer.Stop();
                m_bPulse = false;

                m_bFlashing = value;

                if (m_bFlashing)
                {
                    // Toggles every 500 ms, giving one on/off cycle per second.
                    m_FlashTimer.Interval = 500;
                    m_FlashTimer.Enabled = true;
                    m_FlashTimer.Start();
                }
                else
                {
                    m_FlashTimer.Stop();
                    m_FlashTimer.Enabled = false;
                }

                Invalidate();
            }
        }

        /// <summary>
        /// Lights the button once for nMilliseconds, then turns it off, and cancels any flashing.
        /// Timer.Interval rejects values of zero or less.
        /// </summary>
        public void Pulse(int nMilliseconds)
        {
            m_FlashTimer.Stop();
            Flashing = false;

            m_bPulse = true;
            On = true;
            m_PulseTimer.Interval = nMilliseconds;
            m_PulseTimer.Enabled = true;
            m_PulseTimer.Start();
            Invalidate();
        }


        private void m_PulseTimer_Tick(object sender, EventArgs e)
        {
            // Guard so a tick that arrives after Flashing cleared m_bPulse does nothing.
            if (m_bPulse)
            {
                m_PulseTimer.Stop();
                m_PulseTimer.Enabled = false;
                m_bPulse = false;
                On = false;
                Invalidate();
            }
        }

        private void m_FlashTimer_Tick(object sender, EventArgs e)
        {
            m_bActive = !m_bActive;
            Invalidate(true);
        }
    }

#if false // second copy: AlarmButtonPressedEventArgs.cs holds the one that is built
    public class AlarmButtonPressedEventArgs : EventArgs
    {

    }
#endif
}
