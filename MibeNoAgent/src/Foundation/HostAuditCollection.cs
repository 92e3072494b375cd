/*
 * A typed, data-binding list of HostAudit objects. Each member forwards to the base List, and
 * ElementType names the item type for BindingCollectionBase.
 */
using System;
using MibeNo.Foundation;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
  public class HostAuditCollection :
    BindingCollectionBase
  {
    protected override Type ElementType
    {
      get { return typeof(HostAudit); }
    }

    public HostAudit this[int index] 
    {
      // The cast throws InvalidCastException if something other than a HostAudit was stored
      // through the untyped list.
      get { return ((HostAudit)(List[index])); }
      set { List[index] = value; }
    }

    public bool Contains(HostAudit value) 
    {
      return List.Contains(value);
    }

    public void Add(HostAudit value) 
    {
      List.Add(value);
    }

    public void Remove(HostAudit value) 
    {
      List.Remove(value);
    }

    public void Insert(int index, HostAudit value)
    {
      List.Insert(index, value);
    }

    public void CopyTo(Array array, int index) 
    {
      List.CopyTo(array, index);
    }

    public int IndexOf(HostAudit value) 
    {
      return List.IndexOf(value);
    }

    public object SyncRoot {
      get { return List.SyncRoot; }
    }    
  }
}
