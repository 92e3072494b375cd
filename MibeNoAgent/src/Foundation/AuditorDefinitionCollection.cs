using System;

namespace MibeNo.Foundation {
  /// <summary>
  /// Stores a dictionary of <see cref="AuditorDefinition"/>.
  /// </summary>
  public class AuditorDefinitionCollection : XmlSerializableDictionary {
    /// <summary>
    /// Gets the definition for the specified Auditor.
    /// </summary>
    /// <param name="key">
    /// The Auditor name
    /// </param>
    /// <returns>
    /// The Auditor definition, if the specified Auditor exists within
    /// the collection; otherwise <c>null</c>.
    /// </returns>
    public AuditorDefinition this[string key] {
      get {
        return Dictionary[key] as AuditorDefinition;
      }
    }
    /// <summary>
    /// Gets the key for the specified Auditor.
    /// </summary>
    /// <param name="value">
    /// The Auditor definition
    /// </param>
    /// <returns>
    /// Always <c>null</c>.
    /// </returns>
    protected virtual object GetKeyFromValue(AuditorDefinition value) {
      // Always returns null; items are keyed by AuditorName in Add instead.
      return null;
    }

    /// <summary>
    /// Adds the specified value to the collection.
    /// </summary>
    /// <param name="value">The definition to add</param>
    public void Add(AuditorDefinition value) {
      // Keyed by the definition's own name; a duplicate name throws from the underlying
      // dictionary.
      Dictionary.Add(value.AuditorName, value);
    }

    /// <summary>
    /// Adds the specified value to the collection.
    /// </summary>
    /// <param name="key">The name of the specified Auditor.</param>
    /// <param name="value">The definition to add</param>
    public void Add(string key, AuditorDefinition value) {
      Dictionary.Add(key, value);
    }

    /// <summary>
    /// Removes the specified key from the collection.
    /// </summary>
    /// <param name="key">The name of the Auditor to remove.</param>
    public void Remove(string key) {
      Dictionary.Remove(key);
    }

    /// <summary>
    /// Determines whether the collection contains
    /// the specified key.
    /// </summary>
    /// <param name="key">The name of the Auditor.</param>
    /// <returns><c>true</c> if an Auditor of the specified name
    /// exists in the collection; otherwise <c>false</c></returns>
    public bool Contains(string key) {
      return Dictionary.Contains(key);
    }

    /// <summary>
    /// Gets the definition of the Auditor at the
    /// specified index in the collection.
    /// </summary>
    /// <param name="index">The index of the Auditor to get.</param>
    /// <returns>
    /// The Auditor definition at the specified index in the
    /// collection.
    /// </returns>
    public AuditorDefinition GetByIndex(int index) {
      // Index order follows the sorted inner list, not the order of insertion.
      return (AuditorDefinition)InnerSortedList.GetByIndex(index);
    }
  }
}
