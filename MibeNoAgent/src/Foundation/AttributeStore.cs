/*
 * Keeps user flags and notes, plus the entities they belong to, in one AttributePackage, and saves
 * it to and loads it from an XML file. Entities are grouped into named containers, and attribute
 * collections are keyed by entity id. StoreAttributes reads added or modified DataTable rows into
 * the package. RetrieveAttributes writes stored flags and notes back into matching rows.
 * UpdateData serializes the whole package to AttributeFilePath, and RefreshData replaces the
 * package from that file, so AttributeFilePath must be set before either is called.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;

using MibeNo.Framework;
using ICSharpCode.SharpZipLib.Zip;
using log4net;

namespace MibeNo.Foundation {
	/// <summary>
	/// Stores and retrieves attributes.
	/// </summary>
	public class AttributeStore : IRefreshableData, IUpdatableData {
		/// <summary>
		/// One logger shared by the static and instance members of the class.
		/// </summary>
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Additional types that will need to be serialized.
		/// </summary>
		private Type[] extraTypes = new Type[] {
													   typeof(PortItem),
													   typeof(FileItem),
													   typeof(RegistryItem),
													   typeof(AuditIssueItem),
													   typeof(ProcessItem),
													   typeof(ServiceItem),
													   typeof(SystemInfoItem),
													   typeof(EntityCollection),
													   typeof(EventLogItem),
													   typeof(TaskItem),
													   typeof(EntityAttributeCollection),
												 typeof(ContainerEntityCollection),
												 typeof(AttributeItemCollection),
												 typeof(NoteAttributeItem),
												 typeof(FlagAttributeItem),
												 typeof(StreamItem),
												 typeof(FileStreamItem),
												 typeof(AlternateDataStreamItem)
											   };

		/// <summary>
		/// Both UpdateData and RefreshData use this path; RefreshData throws if it is null.
		/// </summary>
		private String attributeFilePath;
		/// <summary>
		/// RefreshData replaces this whole object, so collections taken earlier through Entities or
		/// EntityAttributes still point to the old package after a refresh.
		/// </summary>
		private AttributePackage package = new AttributePackage();


		public String AttributeFilePath {
			get { return attributeFilePath; }
			set { attributeFilePath = value; }
		}

		/// <summary>
		/// Returns the live collection, so changes made through it are written by the next
		/// UpdateData.
		/// </summary>
		public ContainerEntityCollection Entities {
			get { return package.Entities; }
		}

		public EntityAttributeCollection EntityAttributes {
			get { return package.Attributes; }
		}

		/**
		 * Returns the first item in the collection that matches the type of
		 * the valueToCheck parameter.
		 * 
		 * If there is no type match, the valueIfMissing parameter is added to the
		 * collection and returned.
		 */
		public static AttributeItem FindOrAddMatchingType(
			AttributeItemCollection attributes, AttributeItem valueIfMissing
			) {
			// Finds items by exact runtime type, not assignability. Example: a collection holding
			// only a FlagAttributeItem, given a NoteAttributeItem, gets the note added and returns
			// the note. valueIfMissing must not be null because its GetType is called.
			for (int i = 0; i < attributes.Count; i++) {
				if (attributes[i].GetType() == valueIfMissing.GetType()) {
					return attributes[i];
				}
			}
			attributes.Add(valueIfMissing);
			return valueIfMissing;
		}

		/// <summary>
		/// Creates an empty collection for a new id first, so FindOrAddMatchingType never gets
		/// null. The item it returns is the stored instance, so editing it edits the package.
		/// </summary>
		public AttributeItem FindOrAddAttribute(
			string referenceId, AttributeItem valueIfNull) {
			if (package.Attributes[referenceId] == null) {
				package.Attributes[referenceId] = new AttributeItemCollection();
			}
			return FindOrAddMatchingType(package.Attributes[referenceId], valueIfNull);
		}

		/**
		 * Adds the entity to the container, which is located by cehcking the name of the table the entity came from
		 */
		private static void StoreRowEntity(AttributePackage package, String container, DataRow row) {
			// Any exception is logged and swallowed, so one bad row does not stop the
			// StoreAttributes loop.
			try {
				if (row.Table.Columns.Contains("Entity")) {
					// A DBNull value, or any value that is not an EntityBase, is skipped without
					// logging.
					if (row["Entity"] is EntityBase) {
						if (package.Entities[container] == null) {
							log.Debug("Creating storage for new Entity container:" + container);
							package.Entities[container] = new EntityCollection();
						}
						// The Contains check keeps the same entity from being added twice when its
						// row is saved again; the match depends on EntityBase equality.
						if (!package.Entities[container].Contains((EntityBase) row["Entity"])) {
							package.Entities[container].Add((EntityBase) row["Entity"]);
						}
					}
				}
				else {
					log.Warn("No Entity column in container table " + container);
				}
			}
			catch (Exception ex) {
				log.Error("Failed to package Entity from container " + container, ex);
			}
		}

		public static void ClearAttributeContainer(AttributePackage package, String container) {
			log.DebugFormat("++++++++++++++++++++++++++++++++++++++\nClearing container \"{0}\"", container);
			// Loops over a copy of the keys, because removing entries from package.Attributes
			// while enumerating its live Keys would throw.
			foreach (string entityId in new ArrayList(package.Attributes.Keys)) {
				log.DebugFormat("Checking attribute collection \"{0}\"", entityId);
				AttributeItemCollection coll = package.Attributes[entityId];
				if (coll == null) {
					continue;
				}
				// Ids to remove are gathered first and removed only after the scan of coll ends.
				ArrayList toRemove = new ArrayList();
				foreach (AttributeItem item in coll) {
					if (item.Container == container) {
						toRemove.Add(item.EntityId);
						log.DebugFormat("Queueing removal of \"{0}\"", item);
					}
				}
				foreach (string id in toRemove) {
					package.Attributes.Remove(id);
					log.DebugFormat("Removed id \"{0}\"", id);
				}
			}
			log.Debug("------------------------------------------------\n");
		}

		/// <summary>
		/// Each row builds a new collection that replaces any collection stored for its id; the two
		/// are not merged. Rows with neither a flag nor a note delete the stored entry and the
		/// entity.
		/// </summary>
		public static void StoreAttributes(AttributePackage package,
		                                   String container,
		                                   DataRowCollection rows,
		                                   String entityIdColumn,
		                                   String flagColumnName,
		                                   String noteColumnName) {
			/* Store any flags and notes that were created for the items we just added. */
			foreach (DataRow row in rows) {
				AttributeItemCollection coll = new AttributeItemCollection();

				// The id column must hold a string; any other type throws InvalidCastException,
				// which is not caught here.
				String currentItemId = (String) row[entityIdColumn];

				/* Add a flag attribute if one exists */
				if (DBNull.Value != row[flagColumnName]) {
					FlagAttributeItem flagItem = new FlagAttributeItem();
					flagItem.ReferenceId = currentItemId;
					flagItem.Modified = DateTime.UtcNow;
					flagItem.Container = container;
					// The flag column must hold a boxed int for this cast to succeed.
					flagItem.FlagValue = (int) row[flagColumnName];
					coll.Add(flagItem);
					log.DebugFormat("Added {0}", flagItem);
				}


				/* Add a notes attribute if one exists */
				if (DBNull.Value != row[noteColumnName]) {
					NoteAttributeItem noteItem = new NoteAttributeItem();
					noteItem.ReferenceId = currentItemId;
					noteItem.Modified = DateTime.UtcNow;
					noteItem.Container = container;
					noteItem.Text = (String) row[noteColumnName];
					coll.Add(noteItem);
					log.DebugFormat("Added {0}", noteItem);
				}
				/* Only save the attributes if there's at least one in the collection */
				if (coll.Count != 0) {
					StoreRowEntity(package, container, row);
					package.Attributes[currentItemId] = coll;
				}
				else {
					/*
					 * Remove previously stored attribute information because there are no longer any attributes 
					 * for this item
					 */
					// Remove related entity
					if (package.Entities[container] != null) {
						// Matches are collected first and removed afterwards, because removing
						// during the foreach would invalidate the enumerator.
						ArrayList toBeRemoved = new ArrayList();
						foreach (EntityBase entity in package.Entities[container]) {
							if (entity.EntityId == currentItemId) {
								toBeRemoved.Add(entity);
							}
						}
						foreach (EntityBase entityToBeRemoved in toBeRemoved) {
							package.Entities[container].Remove(entityToBeRemoved);
						}
					}
					package.Attributes.Remove(currentItemId);
				}
			}
		}

		public static void StoreAttributes(AttributePackage package,
		                                   String auditorName,
		                                   DataTable items,
		                                   String entityIdColumn,
		                                   String flagColumnName,
		                                   String noteColumnName) {
			// A null table is a no-op.
			if (items == null) {
				return;
			}
			// Only added or modified rows are read, so unchanged and deleted rows keep their
			// stored attributes. GetChanges returns null when no such rows exist.
			DataTable dt = items.GetChanges(DataRowState.Added | DataRowState.Modified);
			if (dt == null) {
				// Nothing to save.
				return;
			}
			StoreAttributes(package, auditorName, dt.Rows, entityIdColumn, flagColumnName, noteColumnName);
		}

		/**
		 * Associates notes and flags with their corresponding rows.
		 */
		public static void RetrieveAttributes(AttributePackage package,
		                                      String auditorName,
		                                      DataTable items,
		                                      String entityIdColumn,
		                                      String flagColumnName,
		                                      String noteColumnName) {
			// For each stored item, it finds rows whose id column equals the key. Single quotes
			// are doubled for the filter syntax: id O'Neil becomes EntityId = 'O''Neil'. Rows are
			// written only when exactly one row matches; zero or several matches leave the table
			// as it was.
			foreach (String itemId in package.Attributes.Keys) {
				foreach (AttributeItem item in package.Attributes[itemId]) {
					DataRow[] rows = items.Select(String.Format("{0} = '{1}'", entityIdColumn, itemId.Replace("'", "''")));
					if (rows.Length == 1) {
						FlagAttributeItem flagItem = item as FlagAttributeItem;
						if (flagItem != null) {
							rows[0][flagColumnName] = flagItem.FlagValue;
						}
						NoteAttributeItem noteItem = item as NoteAttributeItem;
						if (noteItem != null) {
							rows[0][noteColumnName] = noteItem.Text;
						}
					}
				}
			}
		}

		/// <summary>
		/// Wrapper that uses the fixed column names EntityId, Flag and Note.
		/// </summary>
		public void StoreAttributes(String auditorName, DataTable items) {
			StoreAttributes(package, auditorName, items, "EntityId", "Flag", "Note");
		}

		public void RetrieveAttributes(String auditorName, DataTable items) {
			RetrieveAttributes(package, auditorName, items, "EntityId", "Flag", "Note");
		}

		public event EventHandler DataUpdated;

		/// <summary>
		/// Writes the whole package over the file at attributeFilePath, then raises DataUpdated.
		/// </summary>
		public void UpdateData(bool persistToStorage) {
			log.Debug(String.Format("Updating {0} Attributes and {1} entity containers to {2}", package.Attributes.Count, package.Entities.Count, attributeFilePath));
			Xml.Serialize(attributeFilePath, package, typeof (AttributePackage), extraTypes);
			if (DataUpdated != null) {
				DataUpdated(this, EventArgs.Empty);
			}
		}

		public void RefreshData(bool reload) {
			if (attributeFilePath == null) {
				throw new ApplicationException("AttributeFilePath cannot be null");
			}

			// If the file does not exist, the current in-memory package is kept and DataRefreshed
			// is not raised.
			if (!File.Exists(attributeFilePath)) {
				return;
			}

			package = (AttributePackage) Xml.Deserialize(
				attributeFilePath,
				typeof (AttributePackage),
				extraTypes);

			if (DataRefreshed != null) {
				DataRefreshed(this, EventArgs.Empty);
			}
		}

		public event EventHandler DataRefreshed;
	}
}
