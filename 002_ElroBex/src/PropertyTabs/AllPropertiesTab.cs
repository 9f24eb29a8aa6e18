/*
 * Builds a property grid tab that lists a component's browsable properties, filtered by a
 * CBAllValuesAttribute together with any attributes the caller passes. The properties come from
 * the component itself or from its TypeDescriptionProvider, and non-browsable entries are removed
 * afterwards.
 */
using ElroBex.Values;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;

namespace PropertyTabs
{
	internal class AllPropertiesTab : PropertyTab
	{
		public AllPropertiesTab()
		{
		}

		public override System.Drawing.Bitmap Bitmap
		{
			get
			{
				return ElroBex.CAD.Properties.Resources.all_tab;
			}
		}

		public override string TabName
		{
			get
			{
				return StringTable.FOHvLfJAJP(145466);
			}
		}

		public override PropertyDescriptorCollection GetProperties(object component)
		{
			return this.GetProperties(component, null);
		}

		public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attrs)
		{
			// A null component gets an empty read-only collection.
			if (component == null)
				return new PropertyDescriptorCollection(null, true);

			List<Attribute> attributes = new List<Attribute>();
			// The CBAllValuesAttribute always goes first, and any caller attributes are added
			// after it to the same filter.
			attributes.Add(new CBAllValuesAttribute());
			if (attrs != null)
				attributes.AddRange(attrs);

			PropertyDescriptorCollection ret;

			Type type = component.GetType();
			ICustomTypeDescriptor ctd = null;

			// If the type implements the interface looked up by name, the component serves as its
			// own descriptor; otherwise its registered provider supplies one.
			if (type.GetInterface(StringTable.FOHvLfJAJP(145484)) != null)
				ctd = (ICustomTypeDescriptor)component;
			else
			{
				TypeDescriptionProvider prov = TypeDescriptor.GetProvider(component);
				ctd = prov.GetTypeDescriptor(component);
			}

			ret = ctd.GetProperties(attributes.ToArray());

			List<PropertyDescriptor> retL = new List<PropertyDescriptor>(ret.Count);

			// Any descriptor the filter returned is still dropped here when IsBrowsable is false.
			for (int i = 0; i < ret.Count; i++)
			{
				if (!ret[i].IsBrowsable)
					continue;
				retL.Add(ret[i]);
			}
			return new PropertyDescriptorCollection(retL.ToArray());
		}
	}
}
