/*
 * Base of every STEP entity here. It gives each entity its STEP type name and a reflection-based
 * way to fold one parsed entity's data into another of a more derived type.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace STEPFileIO
{
    public class StepEntity
    {
        public virtual string TypeName
        {
            get 
            {
                // Falls back to the full .NET type name when no DisplayName is present.
                var attr = Attribute.GetCustomAttribute(this.GetType(), typeof(DisplayNameAttribute));

                return attr == null
                    ? this.GetType().ToString()
                    : ((DisplayNameAttribute)attr).DisplayName;
            }
        }

        public override string ToString()
        {
            return TypeName;
        }

        /// <summary>
        /// True only when this entity's type is a strict subclass of src's type; the same type
        /// returns false.
        /// </summary>
        public virtual bool CanMerge(StepEntity src)
        {
            Type t = GetType();
            Type f = src.GetType();
            if(t.IsSubclassOf(f))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies each public property of src onto a writable property of the same name here. It
        /// skips null values and IEntityRef values that are not defined, while a double such as
        /// Radius is boxed and so always copied.
        /// </summary>
        public virtual void Merge(StepEntity src)
        {
            BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public;
            PropertyInfo[] srcAttributes = src.GetType().GetProperties(bindingFlags);
            foreach (PropertyInfo p in srcAttributes)
            {
                PropertyInfo pConverted = this.GetType().GetProperty(p.Name, bindingFlags);
                if (pConverted != null && pConverted.CanWrite)
                {
                    var val = p.GetValue(src, null);
                    if (val != null)
                    {
                        if (!(val is IEntityRef) || ((IEntityRef)val).IsDefined)
                        {
                            pConverted.SetValue(this, val, null);
                        }
                    }
                }
            }
        }
    }
}
