using System;

namespace Ixmebex.Generic.DataTypes.Primitives
{
    /// <summary>
    /// Defines a delegate that has the signature of processing an event. The method provided
    /// will process the event that is provided as the parameter
    /// </summary>
    /// <param name="sender">Provide the sender so that where the Delegate is provided, one
    /// can tell where the operation is carried out on</param>
    /// <param name="ea">Provide the event that you wanted to process</param>
    public delegate void BaseDelegate(object sender, EventArgs ea);
}
