using System.Xml;
using HubConfig;
using System.Drawing;
using System;
namespace FeedPages
{
    public class PipeDrawer : PipeConfig
    {
        public UInt32 m_Id;
        public int m_Offset;
        public object m_Label;
        public Point ptStart, ptEnd;//line start and end
        public double dbLineAngle;
        public Point pt1, pt2;//2 triangle points
        // used to inform a canvas draw that it should redraw the pipe
        public bool bRedraw;
        // adds a redraw if changed
        new public UInt16 InPort
        {
            get { return base.InPort; }
            set { if (InPort != value) { bRedraw = true; base.InPort = value;} }
        }
        // adds a redraw if changed
        new public UInt16 OutPort
        {
            get { return base.OutPort; }
            set { if (OutPort != value) { bRedraw = true; base.OutPort = value; } }
        }
        // recreates the id and clears the redraw flag
        public void Redraw()
        {
            CreateId();
            bRedraw = false;
        }
        // constructor from xml
        public PipeDrawer(XmlElement el) : base(el) 
        {
            // m_Id is computed once from the ports read from XML.
            CreateId();
        }
        // returns name 
        public override string ToString() { return Name; }
        // creates unique pipe id from in/out ports
        void CreateId()
        {
            // The id is independent of direction: ports 4002 and 4003 give 4003 << 16 + 4002 =
            // 262344610 either way. UInt16 ports keep both halves apart in 32 bits.
            uint nMin = (InPort < OutPort) ? InPort:OutPort;
            uint nMax = (OutPort > InPort) ? OutPort : InPort;
            m_Id = (nMax << 16) + nMin;
        }
    }
}
