using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using ElroBex.Values;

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
					// The cache keeps constants, static and read-only fields too; only instance
					// fields that can be set again are stored.
					if (fi.IsStatic || fi.IsInitOnly)
					{
						continue;
					}
					Write(writer, fi.Name, fi.GetValue(value), fi.FieldType);
				}
			}
			writer.WriteEndElement();
		}

		internal static string ToText(object value, _CBXmlTypeSerializerInfo info)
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
				else if (info.FieldNameIndex.TryGetValue(reader.LocalName, out fi) && !fi.IsStatic && !fi.IsInitOnly)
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

		internal static object FromText(string text, Type t, _CBXmlTypeSerializerInfo info)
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

		/// <summary>
		/// A CBValue is written with its state in the State attribute and its value as the
		/// element's text, or as a Value element when its value type is not stored as text.
		/// </summary>
		public void WriteXml(XmlWriter writer, object o)
		{
			object value = _Property.GetValue(o, null);
			ICBValue cbvalue = value as ICBValue;
			if (cbvalue == null)
			{
				CBXmlSerializer.Write(writer, ElementName, value, _Property.PropertyType);
				return;
			}
			writer.WriteStartElement(ElementName);
			writer.WriteAttributeString("State", StateOf(cbvalue).ToString());
			object v = cbvalue.GetValue();
			if (v != null)
			{
				_CBXmlTypeSerializerInfo info = CBXmlSerializer.GetInfo(v.GetType());
				if (info.IsStringValue)
				{
					writer.WriteString(CBXmlSerializer.ToText(v, info));
				}
				else
				{
					CBXmlSerializer.Write(writer, "Value", v, cbvalue.ValueType);
				}
			}
			writer.WriteEndElement();
		}

		private static CBValueStates StateOf(ICBValue v)
		{
			if (v.IsValue)
				return CBValueStates.Value;
			if (v.IsAuto)
				return CBValueStates.Auto;
			if (v.IsDefault)
				return CBValueStates.Default;
			if (v.IsUndefined)
				return CBValueStates.Undefined;
			return CBValueStates.Error;
		}

		public object Deserialize(XmlReader reader)
		{
			return CBXmlSerializer.Read(reader, _Property.PropertyType);
		}

		/// <summary>
		/// Reads the element into the property of o; a CBValue is read into a copy of the one o
		/// holds.
		/// </summary>
		public void ReadInto(XmlReader reader, object o)
		{
			if (!typeof(ICBValue).IsAssignableFrom(_Property.PropertyType))
			{
				_Property.SetValue(o, Deserialize(reader), null);
				return;
			}
			ICBValue current = _Property.GetValue(o, null) as ICBValue;
			ICBValue cbvalue = current != null ? current.Clone() : (ICBValue)Activator.CreateInstance(_Property.PropertyType, true);
			string state = reader.GetAttribute("State");
			if (!CBXmlSerializer.GetInfo(cbvalue.ValueType).IsStringValue && !reader.IsEmptyElement)
			{
				reader.ReadStartElement();
				reader.MoveToContent();
				if (reader.NodeType == XmlNodeType.Element)
				{
					cbvalue.SetValue(CBXmlSerializer.Read(reader, cbvalue.ValueType));
					reader.MoveToContent();
				}
				reader.ReadEndElement();
			}
			else
			{
				string text = reader.ReadElementContentAsString();
				if (text.Length > 0)
				{
					cbvalue.SetValue(CBXmlSerializer.FromText(text, cbvalue.ValueType, CBXmlSerializer.GetInfo(cbvalue.ValueType)));
				}
			}
			if (!string.IsNullOrEmpty(state))
			{
				cbvalue.SetState((CBValueStates)Enum.Parse(typeof(CBValueStates), state));
			}
			_Property.SetValue(o, cbvalue, null);
		}
	}
}
