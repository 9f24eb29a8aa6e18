using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.Geom;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace ElroBex.CAM
{
	/// <summary>
	/// A list of <see cref="CAMTemplate"/>s.
	/// </summary>
	public class CAMTemplateCollection : ICollection
	{
        /// <summary>
        /// A list of all the items in the list.
        /// </summary>
		protected ArrayList _items;

        /// <summary>
        /// Creates a new instance of the
        /// <see cref="CAMTemplateCollection"/> with no members.
        /// </summary>
		public CAMTemplateCollection()
		{
			_items = new ArrayList();
		}

        /// <summary>
        /// Gets the item at the specified index within the collection.
        /// </summary>
        /// <param name="i">The index of the item to get.</param>
        public CAMTemplate this[int i]
		{
			get 
			{
				// Throws if the index is out of range or the stored item is not a CAMTemplate.
				return (CAMTemplate)_items[i];
			}
		}
        /// <summary>
        /// Adds a new <see cref="CAMTemplate"/> to the collection.
        /// </summary>
        /// <param name="p">A new <see cref="CAMTemplate"/> to append to the 
        /// collection.</param>
        public void Add(CAMTemplate p)
        {
            _items.Add(p);
        }

        /// <summary>
        /// Removes a <see cref="CAMTemplate"/> from the collection.
        /// </summary>
        /// <param name="p">The <see cref="CAMTemplate"/> to remove from the
        /// collection.</param>
        public void Remove(CAMTemplate p)
        {
            _items.Remove(p);
        }

        /// <summary>
        /// Clears all items from the collection
        /// </summary>
        public void Clear()
        {
            _items.Clear();
        }



		/// <summary>
		/// Makes a copy of the collection.
		/// </summary>
		/// <returns>A new template collection with the same templates.</returns>
		public CAMTemplateCollection Clone()
		{
			CAMTemplateCollection ecol = new CAMTemplateCollection();
			// The copy is shallow: both collections share the same CAMTemplate instances, so
			// editing a template through one shows in the other.
			ecol._items = (ArrayList)_items.Clone();
			return ecol;
		}

		/// <summary>
		/// Writes the whole collection as XML, replacing any existing file and creating the folder
		/// first. Errors are passed to the application handler and reported as false rather than
		/// thrown.
		/// </summary>
		public bool WriteCAMTemplateFile( string filename )
		{
			try
			{
				FileInfo fi = new FileInfo(filename);
				if (!fi.Directory.Exists)
				{
					fi.Directory.Create();
				}
                System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(CAMTemplateCollection));
				using (TextWriter writer = new StreamWriter(filename, false))
				{
					serializer.Serialize(writer, this);
					writer.Close();
				}
			}
			catch (Exception exception)
			{
                ThisApplication.HandleException(exception);
                return false;
			}
            return true;
		}

		/// <summary>
		/// Returns null both when the file does not exist and when reading or deserializing fails,
		/// so callers cannot tell a missing file from a bad one.
		/// </summary>
		public static CAMTemplateCollection ReadConfigFile( string filename )
		{
			try
			{
				if (!File.Exists(filename))
				{
					return null;
				}
                System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(CAMTemplateCollection));
				using (TextReader reader = new StreamReader(filename))
				{
                    CAMTemplateCollection etools = (CAMTemplateCollection)serializer.Deserialize(reader);
					reader.Close();

					return etools;
				}
			}
			catch (Exception exception)
			{
                ThisApplication.HandleException(exception);
                return null;
			}
		}

		#region ICollection Members

		public bool IsSynchronized
		{
			get { return _items.IsSynchronized; }
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public void CopyTo(Array array, int index)
		{
			_items.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get { return _items.SyncRoot; }
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
            return _items.GetEnumerator();
		}

		#endregion
	}
}
