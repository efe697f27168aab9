using System;
using System.Collections.Generic;

namespace Ixmebex.Generic.DataTypes.Primitives
{
    /// <summary>
    /// Defines a delegate that would process a list of events. This allows for a firing of
    /// a list of events which is very useful when Your main owner object might want to block other
    /// other activity to defer the execution of other event handlers or to batch process a number
    /// of events rather than doing it individually. 
    /// 
    /// Note : Add them onto the List if your owner class would want to fire them off later rather than now
    /// </summary>
    /// <param name="sender">Provide the caller of this delegate</param>
    /// <param name="eaList">This is a list that contains events that haven't been fired
    /// yet and it is perhaps store up for processing in a later state.</param>
    public delegate void BaseSuperDelegate(object sender, IList<EventArgs> eaList);
}
