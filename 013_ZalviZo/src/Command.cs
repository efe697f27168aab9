/*
 * Minimal serializable base whose Execute does nothing and returns false unless overridden.
 */
using System;

namespace ZalviZo
{
  [Serializable]
  public class Command
  {
    protected Command()
    {      
    }
    public virtual bool Execute()
    {
      return false;
    }
  };
}
