/*
 * Classifies a type for XML serialization. Enums, IXmlSerializable types, IConvertible types and
 * types whose TypeConverter reads strings are each flagged and return early, which leaves the
 * member lists and indexes null. Only other types get their eligible public properties and fields
 * collected, along with name lookups, for handling member by member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace ElroBex.CAD
{
	internal class _CBXmlTypeSerializerInfo
	{
		public bool IsIXmlSerializable;

		public bool IsIConvertible;

		public bool IsStringValue;

		public List<PropertyInfo> Properties;

		public PropertyDescriptorCollection PropertyDescriptors;

		public Dictionary<string, PropertyInfo> NameIndex;

		public List<FieldInfo> PublicFields;

		public Dictionary<string, FieldInfo> FieldNameIndex;

		public TypeConverter Converter;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public _CBXmlTypeSerializerInfo(Type t)
		{
			if (t.IsEnum)
			{
				this.IsStringValue = true;
				return;
			}
			if (t.GetInterface("IXmlSerializable") != null)
			{
				this.IsIXmlSerializable = true;
				return;
			}
			if (t.GetInterface("IConvertible") != null)
			{
				this.IsIConvertible = true;
				this.IsStringValue = true;
				return;
			}
			this.Converter = TypeDescriptor.GetConverter(t);
			if (this.Converter != null)
			{
				if (this.Converter.CanConvertFrom(typeof(string)))
				{
					this.IsStringValue = true;
					return;
				}
				// A converter that cannot read strings is dropped, so Converter stays non-null
				// only for string-valued types, and the type falls through to member reflection.
				this.Converter = null;
			}
			PropertyInfo[] typeProperties = t.GetProperties();
			this.Properties = new List<PropertyInfo>();
			this.NameIndex = new Dictionary<string, PropertyInfo>();
			this.PropertyDescriptors = ElroBex.Util.ClassHelper.GetPropertyDescriptors(t);
			foreach (PropertyInfo propertyInfo in typeProperties)
			{
				// A property is kept only if it has a public setter, a public and serializable
				// property type, and no XmlIgnore, inherited attributes included. A property typed
				// as a nested public class is left out, because Type.IsPublic is false for nested
				// types.
				if (!(propertyInfo.GetSetMethod(false) == null) && propertyInfo.PropertyType.IsPublic && propertyInfo.PropertyType.IsSerializable && propertyInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), true).Length == 0 && !this.NameIndex.ContainsKey(propertyInfo.Name))
				{
					this.Properties.Add(propertyInfo);
					// A name already indexed is skipped, as a property hidden with new in a subclass
					// may give.
					this.NameIndex.Add(propertyInfo.Name, propertyInfo);
				}
			}
			FieldInfo[] typeFields = t.GetFields();
			this.PublicFields = new List<FieldInfo>();
			this.FieldNameIndex = new Dictionary<string, FieldInfo>();
			foreach (FieldInfo fieldInfo in typeFields)
			{
				if (fieldInfo.IsPublic && fieldInfo.FieldType.IsPublic && fieldInfo.FieldType.IsSerializable && fieldInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), true).Length == 0)
				{
					this.PublicFields.Add(fieldInfo);
					this.FieldNameIndex.Add(fieldInfo.Name, fieldInfo);
				}
			}
		}
	}
}
