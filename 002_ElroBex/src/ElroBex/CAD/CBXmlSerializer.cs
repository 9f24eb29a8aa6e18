using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace ElroBex.CAD
{
	/// <summary>
	/// Reads and writes objects as XML through the per-type _CBXmlTypeSerializerInfo: a value the
	/// type stores as text is the element's text, an IXmlSerializable writes itself, a list holds
	/// one Item element per entry, any other object one element per stored property and public
	/// field. An element whose value is of another type than the member declares names the type
	/// in its "type" attribute.
	/// </summary>
	public static class CBXmlSerializer
	{
		private const string ItemElement = "Item";
		private const string TypeAttribute = "type";

		private static readonly Dictionary<Type, _CBXmlTypeSerializerInfo> _Infos = new Dictionary<Type, _CBXmlTypeSerializerInfo>();

		internal static _CBXmlTypeSerializerInfo GetInfo(Type t)
		{
			lock (_Infos)
			{
				_CBXmlTypeSerializerInfo info;
				if (!_Infos.TryGetValue(t, out info))
				{
					info = new _CBXmlTypeSerializerInfo(t);
					_Infos.Add(t, info);
				}
				return info;
			}
		}

		#region Writing
		public static void Write(XmlWriter writer, string elementName, object value, Type declaredType)
		{
			if (value == null)
			{
				return;
			}
			Type t = value.GetType();
			writer.WriteStartElement(elementName);
			if (t != declaredType)
			{
				writer.WriteAttributeString(TypeAttribute, t.FullName + ", " + t.Assembly.GetName().Name);
			}
			_CBXmlTypeSerializerInfo info = GetInfo(t);
			if (info.IsStringValue)
			{
				writer.WriteString(ToText(value, info));
			}
			else if (info.IsIXmlSerializable)
			{
				((IXmlSerializable)value).WriteXml(writer);
			}
			else if (value is IList)
			{
				Type itemType = GetItemType(t);
				foreach (object item in (IList)value)
				{
					Write(writer, ItemElement, item, itemType);
				}
			}
			else
			{
				foreach (PropertyInfo pi in info.Properties)
				{
					if (pi.CanRead && pi.GetIndexParameters().Length == 0)
					{
						new CBXmlPropertySerializer(info.PropertyDescriptors[pi.Name], pi).WriteXml(writer, value);
					}
				}
				foreach (FieldInfo fi in info.PublicFields)
				{
					Write(writer, fi.Name, fi.GetValue(value), fi.FieldType);
				}
			}
			writer.WriteEndElement();
		}

		private static string ToText(object value, _CBXmlTypeSerializerInfo info)
		{
			if (value is double)
			{
				return ((double)value).ToString("R", CultureInfo.InvariantCulture);
			}
			if (value is float)
			{
				return ((float)value).ToString("R", CultureInfo.InvariantCulture);
			}
			if (value is Enum)
			{
				return value.ToString();
			}
			if (info.IsIConvertible)
			{
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			return info.Converter.ConvertToInvariantString(value);
		}
		#endregion

		#region Reading
		/// <summary>
		/// Reads the element the reader stands on, and moves past it.
		/// </summary>
		public static object Read(XmlReader reader, Type declaredType)
		{
			Type t = declaredType;
			string typeName = reader.GetAttribute(TypeAttribute);
			if (!string.IsNullOrEmpty(typeName))
			{
				t = Type.GetType(typeName, false);
				if (t == null || !declaredType.IsAssignableFrom(t))
				{
					throw new CBXmlFileUnexpectedElementException(reader);
				}
			}
			_CBXmlTypeSerializerInfo info = GetInfo(t);
			if (info.IsStringValue)
			{
				return FromText(reader.ReadElementContentAsString(), t, info);
			}
			if (info.IsIXmlSerializable)
			{
				IXmlSerializable xs = (IXmlSerializable)Activator.CreateInstance(t, true);
				xs.ReadXml(reader);
				return xs;
			}
			if (typeof(IList).IsAssignableFrom(t))
			{
				return ReadList(reader, t);
			}
			object o = Activator.CreateInstance(t, true);
			bool empty = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (empty)
			{
				return o;
			}
			reader.MoveToContent();
			while (reader.NodeType == XmlNodeType.Element)
			{
				PropertyInfo pi;
				FieldInfo fi;
				if (info.NameIndex.TryGetValue(reader.LocalName, out pi))
				{
					new CBXmlPropertySerializer(info.PropertyDescriptors[pi.Name], pi).ReadInto(reader, o);
				}
				else if (info.FieldNameIndex.TryGetValue(reader.LocalName, out fi))
				{
					fi.SetValue(o, Read(reader, fi.FieldType));
				}
				else
				{
					throw new CBXmlFileUnexpectedElementException(reader);
				}
				reader.MoveToContent();
			}
			reader.ReadEndElement();
			return o;
		}

		private static object ReadList(XmlReader reader, Type t)
		{
			Type itemType = GetItemType(t);
			IList list = t.IsArray ? new ArrayList() : (IList)Activator.CreateInstance(t, true);
			bool empty = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (!empty)
			{
				reader.MoveToContent();
				while (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.LocalName != ItemElement)
					{
						throw new CBXmlFileUnexpectedElementException(reader);
					}
					list.Add(Read(reader, itemType));
					reader.MoveToContent();
				}
				reader.ReadEndElement();
			}
			if (t.IsArray)
			{
				return ((ArrayList)list).ToArray(itemType);
			}
			return list;
		}

		private static object FromText(string text, Type t, _CBXmlTypeSerializerInfo info)
		{
			if (t.IsEnum)
			{
				return Enum.Parse(t, text);
			}
			if (info.IsIConvertible)
			{
				return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
			}
			return info.Converter.ConvertFromInvariantString(text);
		}
		#endregion

		/// <summary>
		/// The entry type of a list type: the array element type or the T of IList&lt;T&gt;.
		/// </summary>
		private static Type GetItemType(Type t)
		{
			if (t.IsArray)
			{
				return t.GetElementType();
			}
			foreach (Type i in t.GetInterfaces())
			{
				if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
				{
					return i.GetGenericArguments()[0];
				}
			}
			return typeof(object);
		}
	}

	/// <summary>
	/// Writes and reads one stored property of an object as an element named after it.
	/// </summary>
	internal class CBXmlPropertySerializer : ICBXmlSerializer
	{
		private readonly PropertyDescriptor _PropertyDescriptor;
		private readonly PropertyInfo _Property;

		public CBXmlPropertySerializer(PropertyDescriptor pd, PropertyInfo pi)
		{
			_PropertyDescriptor = pd;
			_Property = pi;
			ElementName = pi.Name;
		}

		public PropertyDescriptor PropertyDescriptor
		{
			get { return _PropertyDescriptor; }
		}

		public string ElementName { get; set; }

		public void WriteXml(XmlWriter writer, object o)
		{
			CBXmlSerializer.Write(writer, ElementName, _Property.GetValue(o, null), _Property.PropertyType);
		}

		public object Deserialize(XmlReader reader)
		{
			return CBXmlSerializer.Read(reader, _Property.PropertyType);
		}

		public void ReadInto(XmlReader reader, object o)
		{
			_Property.SetValue(o, Deserialize(reader), null);
		}
	}
}
