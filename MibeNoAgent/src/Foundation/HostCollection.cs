/*
 * A Hashtable-backed dictionary of hosts keyed by host name, with read-only typed lookup.
 */
using System;
using System.Collections;
using MibeNo.Framework;
using MibeNo.Foundation;

namespace MibeNo.Foundation
{
  public class HostCollection :
    DictionaryBase
  {
    /// <summary>
    /// Returns null for an unknown name. There is no setter, so entries change only through Add and
    /// Remove.
    /// </summary>
    public Host this[string key] 
    {
      get { return Dictionary[key] as Host; }
    }
    
    protected virtual object GetKeyFromValue(Host value)
    {
      return null;
    }

    /// <summary>
    /// Uses HostName as the key, so adding a second host with the same name throws
    /// ArgumentException.
    /// </summary>
    public void Add(Host value) 
    {
      Add(value.HostName, value);
    }

    public void Add(string key, Host value)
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

    public System.Collections.ICollection Values 
    {
      get
      {
        return Dictionary.Values;
      }
    }

    public System.Collections.ICollection Keys 
    {
      get
      {
        return Dictionary.Keys;
      }
    }
  }
}
