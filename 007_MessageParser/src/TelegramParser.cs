/*
 * Provides the regex-driven base that each sentence parser builds on. A subclass fills m_ParamList
 * with the names it wants and calls ConfigureDecoder, and Decode then copies each matching named
 * group into its CmdParams entry. GetParam and dGetParam look values up by name, and subclasses
 * override them to scale or derive values. A failed Decode changes nothing, so reads reflect the
 * last successful one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace MessageParser
{
  public class CmdParams
  {
    public bool m_bSet;
    public string m_sValue = "";
    public string m_sName = "";
    public CmdParams(string sName){
      m_sName = sName;
    }
    public CmdParams(string sName, string sValue){
      m_sName = sName;
      m_sValue = sValue;
      m_bSet = true;
    }
  }
  
  public class TelegramParser
  {
    public delegate bool TelegramParserHandler(string sMsg);
    public TelegramParserHandler m_Handler;
    public List<CmdParams> m_ParamList;
    
    private Regex m_RegularExpression;
    protected bool m_IsValid = false;

    public bool IsValid()
    {
      return m_IsValid;
    }

    protected Regex CommandParser
    {
      get { return m_RegularExpression; }
    }

    public void ConfigureDecoder(string sRegularExpressionDecode)
    {

      // IgnoreCase lets letter classes such as [AV] or [NS] also match lower case, and because the
      // pattern is not anchored, a match may start anywhere in the text.
      m_RegularExpression = (new Regex(sRegularExpressionDecode,
                                             RegexOptions.IgnoreCase
                                             | RegexOptions.Multiline
                                             | RegexOptions.Compiled
                                             | RegexOptions.Singleline
                                             | RegexOptions.IgnorePatternWhitespace
                                             | RegexOptions.CultureInvariant));

    }
    public virtual bool Decode( string sMsg ){
      bool bSuccess = false;
      
      if (CommandParser.IsMatch(sMsg))
      {
        Match m1 = CommandParser.Match(sMsg);
        Group group = null;
        
        if (m1 != null)
        {
          foreach( CmdParams cReq in m_ParamList ){
            group = m1.Groups[cReq.m_sName];
            // A name with no group in the pattern, or with an empty capture, is marked unset, so a
            // stale value from an earlier sentence is not read.
            if (group != null && group.Value != String.Empty)
            {
              cReq.m_sValue = group.Value;
              cReq.m_bSet = true;
            }
            else
            {
              cReq.m_bSet = false;
            }
          }
          
          bSuccess = true;
        }

      }

      return bSuccess;

    }
    public virtual string GetParam( string sName ){
      string sResult = "";
      
      foreach( CmdParams cReq in m_ParamList ){
        if( cReq.m_sName == sName && cReq.m_bSet ){
          sResult = cReq.m_sValue;
          break;
        }
      }
      return sResult;
    }
    
    public virtual double dGetParam( string sName ){
      // Unset or unknown names parse "0.0", which gives 0.
      string sResult = "0.0";
      
      foreach( CmdParams cReq in m_ParamList ){
        if( cReq.m_sName == sName && cReq.m_bSet ){
          sResult = cReq.m_sValue;
          break;
        }
      }
      
      // Values are parsed with the invariant culture, so the point is the decimal separator; text
      // such as N throws FormatException.
      return Convert.ToDouble( sResult, CultureInfo.InvariantCulture );
      
    }
  }
}
