using System;
using System.Reflection;
using System.Windows.Forms;

namespace TeldetraConsole
{
    /// <summary>
    /// The full copyright notice, from the program's assembly attributes.
    /// </summary>
    public partial class SplashCopyrightForm : BaseForm
    {
        public SplashCopyrightForm()
        {
            InitializeComponent();
            Assembly asm = Assembly.GetExecutingAssembly();
            AssemblyCopyrightAttribute copyright = Attribute.GetCustomAttribute(asm, typeof(AssemblyCopyrightAttribute)) as AssemblyCopyrightAttribute;
            AssemblyProductAttribute product = Attribute.GetCustomAttribute(asm, typeof(AssemblyProductAttribute)) as AssemblyProductAttribute;
            tbNotice.Text = String.Format("{0}\r\n{1}",
                (product != null) ? product.Product : asm.GetName().Name,
                (copyright != null) ? copyright.Copyright : "");
        }
    }
}
