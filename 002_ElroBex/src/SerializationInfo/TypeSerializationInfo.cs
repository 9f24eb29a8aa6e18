/*
 * Classifies a type once for serialization using reflection, and the first matching case wins:
 * enum, IXmlSerializable, IConvertible, or a TypeConverter that reads strings. Each of these marks
 * the type as XML-serializable or a simple value and leaves the member lists null. Any other type
 * gets lists and name maps of public settable properties and public fields whose types are public,
 * serializable and not marked XmlIgnore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ElroBex.Util;

namespace SerializationInfo
{
	internal class TypeSerializationInfo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TypeSerializationInfo(Type type)
		{
			if (type.IsEnum)
			{
				this.IsSimpleValue = true;
				return;
			}
			// The lookup is by interface name, so any interface with this simple name matches.
			if (type.GetInterface("IXmlSerializable") != null)
			{
				this.IsXmlSerializable = true;
				return;
			}
			// Types such as int, string and DateTime land here and are left without a Converter.
			if (type.GetInterface("IConvertible") != null)
			{
				this.IsConvertible = true;
				this.IsSimpleValue = true;
				return;
			}
			this.Converter = TypeDescriptor.GetConverter(type);
			if (this.Converter != null)
			{
				if (this.Converter.CanConvertFrom(typeof(string)))
				{
					this.IsSimpleValue = true;
					return;
				}
				// A converter that cannot read from a string is cleared, so for complex types
				// Converter is null and the member lists are used instead.
				this.Converter = null;
			}
			PropertyInfo[] properties = type.GetProperties();
			this.SerializableProperties = new List<PropertyInfo>();
			this.PropertyMap = new Dictionary<string, PropertyInfo>();
			this.PropertyDescriptors = ClassHelper.GetPropertyDescriptors(type);
			foreach (PropertyInfo propertyInfo in properties)
			{
				// GetSetMethod(false) returns only a public setter, so read-only properties and
				// private setters are left out.
				if (propertyInfo.GetSetMethod(false) != null && propertyInfo.PropertyType.IsPublic && propertyInfo.PropertyType.IsSerializable && propertyInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), true).Length == 0 && !this.PropertyMap.ContainsKey(propertyInfo.Name))
				{
					this.SerializableProperties.Add(propertyInfo);
					// A name already mapped is skipped, as a property hiding an inherited one
					// may give.
					this.PropertyMap.Add(propertyInfo.Name, propertyInfo);
				}
			}
			FieldInfo[] fields = type.GetFields();
			this.SerializableFields = new List<FieldInfo>();
			this.FieldMap = new Dictionary<string, FieldInfo>();
			foreach (FieldInfo fieldInfo in fields)
			{
				// A field is added only if its own type is public and serializable and it carries
				// no XmlIgnore.
				if (fieldInfo.IsPublic && fieldInfo.FieldType.IsPublic && fieldInfo.FieldType.IsSerializable && fieldInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), true).Length == 0)
				{
					this.SerializableFields.Add(fieldInfo);
					this.FieldMap.Add(fieldInfo.Name, fieldInfo);
				}
			}
		}

		public bool IsXmlSerializable;

		public bool IsConvertible;

		public bool IsSimpleValue;

		public List<PropertyInfo> SerializableProperties;

		public PropertyDescriptorCollection PropertyDescriptors;

		public Dictionary<string, PropertyInfo> PropertyMap;

		public List<FieldInfo> SerializableFields;

		public Dictionary<string, FieldInfo> FieldMap;

		public TypeConverter Converter;
	}
}
