/*
 * Counts attribute items by runtime type across attribute collections.
 */
using System;
using System.Collections;

using MibeNo.Framework;

namespace MibeNo.Foundation
{
  public class HostAuditAttributeSummary 
  {
    /// <summary>
    /// IsInstanceOfType also matches subclasses, so passing a base type counts every derived item
    /// too. An empty collection gives 0, and the count is recomputed on each call.
    /// </summary>
    public int CountAttributesOfType(AttributeItemCollection aic, Type type)
    {
      int result = 0;

      foreach(AttributeItem ai in aic)
      {
        if (type.IsInstanceOfType(ai))
        {
          result++;
        }
      }

      return result;
    }

    public void SummarizeFrom(EntityAttributeCollection eac)
    {
      foreach(string key in eac.Keys)
      {
        foreach(AttributeItemCollection aic in eac[key])
        {
          int n = aic.Count;

          foreach(AttributeItem ai in aic)
          {
          }

        }
      }
    }

    public int Count(string key, Type elementType)
    {
      return 0;
    }

    private IDictionary countByFlagValue = new SortedList();
    
    public HostAuditAttributeSummary()
    {
    }
  }
}
