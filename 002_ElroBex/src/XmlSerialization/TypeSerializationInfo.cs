/*
 * Classifies a Type for XML serialization once, in the constructor, and exposes the outcome
 * through public fields. The checks run in a fixed order and stop at the first match: enum, then a
 * first interface looked up by name, then a second interface by name, then a TypeDescriptor
 * converter that can read strings. Only a type that matches none of these gets WritableProperties
 * and PropertiesByName filled; for every other type both stay null. Converter is non-null only in
 * the string-converter case.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Reflection;
namespace XmlSerialization {
    internal class TypeSerializationInfo
    {
        public bool IsSerializableByInterface;

        public bool IsConvertibleByInterface;

        public bool IsSimple;

        public List<PropertyInfo> WritableProperties;

        public Dictionary<string, PropertyInfo> PropertiesByName;

        public TypeConverter Converter;

        public TypeSerializationInfo(Type t)
        {
            if (t.IsEnum)
            {
                // Enums count as simple, and no converter or property lists are recorded for them.
                this.IsSimple = true;
            }
            else
            {
                // Type.GetInterface searches by name. A match here takes priority over the second
                // interface and over any converter.
                if (t.GetInterface(StringDecoder.bp("SQBYAG0AbABTAGUAcgBpAGEAbABpAHoAYQBiAGwAZQA=")) != null)
                {
                    this.IsSerializableByInterface = true;
                }
                else
                {
                    // Types with the second interface are marked both interface-convertible and
                    // simple, and their property lists stay null.
                    if (t.GetInterface(StringDecoder.bp("SQBDAG8AbgB2AGUAcgB0AGkAYgBsAGUA")) != null)
                    {
                        this.IsConvertibleByInterface = true;
                        this.IsSimple = true;
                    }
                    else
                    {
                        this.Converter = TypeDescriptor.GetConverter(t);
                        if (this.Converter != null)
                        {
                            // A converter that reads strings makes the type a simple value, and
                            // the early return leaves both property collections null.
                            if (this.Converter.CanConvertFrom(typeof(string)))
                            {
                                this.IsSimple = true;
                                return;
                            }
                            // A converter that cannot read strings is dropped, so a non-null
                            // Converter always means the type can be converted from string.
                            this.Converter = null;
                        }
                        PropertyInfo[] array = t.GetProperties();
                        this.WritableProperties = new List<PropertyInfo>();
                        this.PropertiesByName = new Dictionary<string, PropertyInfo>();
                        for (int i = 0; i < array.Length; i++)
                        {
                            PropertyInfo propertyInfo = array[i];
                            // A property is kept only if it has a public setter, a public and
                            // serializable property type, and no XmlIgnoreAttribute (inherited
                            // attributes included). When several properties share a name, for
                            // example one hidden with new in a derived class, only the first
                            // returned by GetProperties is kept, so Add never throws on a
                            // duplicate key.
                            if (propertyInfo.GetSetMethod(false) != null && propertyInfo.PropertyType.IsPublic && propertyInfo.PropertyType.IsSerializable && propertyInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), true).Length <= 0 && !this.PropertiesByName.ContainsKey(propertyInfo.Name))
                            {
                                this.WritableProperties.Add(propertyInfo);
                                this.PropertiesByName.Add(propertyInfo.Name, propertyInfo);
                            }
                        }
                    }
                }
            }
        }
    }
}
