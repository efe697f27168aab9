namespace MessageParser
{
  /// <summary>
  /// A value that survives two Clear calls after each write, so a single missed update does not
  /// zero it.
  /// </summary>
  public class RubberVal
  {
    private double m_Val;
    private ushort m_nClear;

    public RubberVal()
    {
      m_Val = 0.0;
      m_nClear = 0;
    }
    // when read, will potentially return a zero value depending
    // whether it has been cleared n times
    public double Value {
      get{
        return m_Val;
      }
      set{
        m_Val = value;
        // Each write grants two Clear calls before the value is zeroed.
        m_nClear = 2;
      }
    }
    // attempt to clear the value - depends on whether the property
    // has been cleared n times. In Get, the value is read, masking this issue.
    public void Clear() {
      // Third Clear after a write zeroes the value; the first two only count down.
      if ( m_nClear == 0 )
        // nothing have been written recently, so return a clear value
      {
        m_Val = 0.0;
      }else{
        // have been a recent write, so decrememnt cycles
        m_nClear--;
      }
    }
    // returns true if the value should return clear. 
    public bool isClear(){
      return ( m_nClear == 0 );
    }
  }
}
