/*
 * A dictionary of audit results keyed by auditor name.
 */
using System;
using System.Xml.Serialization;

namespace MibeNo.Foundation
{
  public class HostAuditResultCollection : 
    XmlSerializableDictionary
  {
    public HostAuditResult this[string key] 
    {
      // 'as' yields null rather than throwing when the stored value is not a HostAuditResult.
      get { return Dictionary[key] as HostAuditResult; }
      set { Dictionary[key] = value; }
    }

    /// <summary>
    /// Keys by the result's Auditor. IDictionary.Add rejects an existing key, whereas the indexer's
    /// setter replaces it.
    /// </summary>
    public void Add(HostAuditResult value) 
    {
      Dictionary.Add(value.Auditor, value);
    }

    public void Add(string key, HostAuditResult value)
    {
      Dictionary.Add(key, value);
    }

    public void Remove(string key) 
    {
      Dictionary.Remove(key);
    }

    public bool Contains(string key) 
    {
      return Dictionary.Contains(key);
    }    
  }
}
