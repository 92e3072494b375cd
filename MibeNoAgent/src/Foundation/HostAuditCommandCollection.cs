/*
 * A typed, data-binding list of host audit commands that can report how many are still in play.
 */
using System;
using MibeNo.Foundation;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
  public class HostAuditCommandCollection :
    BindingCollectionBase
  {
    protected override Type ElementType
    {
      get { return typeof(HostAuditCommand); }
    }

    /// <summary>
    /// Counts each command that is neither stopped nor failed, so active and queued commands both
    /// count. For example, 5 commands with 1 failed and 1 stopped give 3. A command that is both
    /// stopped and failed is subtracted twice.
    /// </summary>
    public int CountRunning()
    {
      int numberFailed = 0;
      int numberPending = 0;
      int numberCancelled = 0;

      foreach(HostAuditCommand hc in List)
      {
        if (hc.IsActive) numberPending++;
        if (hc.IsStopped) numberCancelled++;
        if (hc.IsFailed) numberFailed++;
      }

      return List.Count - (numberFailed + numberCancelled);
    }

    public HostAuditCommand this[int index] 
    {
      // Casts on read, so items placed through the untyped list must be HostAuditCommand
      // instances.
      get { return ((HostAuditCommand)(List[index])); }
      set { List[index] = value; }
    }

    public bool Contains(HostAuditCommand value) 
    {
      return List.Contains(value);
    }

    public void Add(HostAuditCommand value) 
    {
      List.Add(value);
    }

    public void Remove(HostAuditCommand value) 
    {
      List.Remove(value);
    }

    public void Insert(int index, HostAuditCommand value)
    {
      List.Insert(index, value);
    }

    public void CopyTo(Array array, int index) 
    {
      List.CopyTo(array, index);
    }

    public int IndexOf(HostAuditCommand value) 
    {
      return List.IndexOf(value);
    }

    public object SyncRoot {
      get { return List.SyncRoot; }
    }    
  }
}
