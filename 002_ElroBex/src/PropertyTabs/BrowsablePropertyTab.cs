/*
 * Supplies a property-grid tab that lists a component's properties matching a CBAllValuesAttribute
 * filter and any caller attributes, keeping only the browsable ones. The one-argument
 * GetProperties forwards to the two-argument overload with no extra attributes. The type
 * descriptor comes either from the component itself or from its TypeDescriptor provider.
 */
namespace PropertyTabs {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.ComponentModel;
    using ElroBex.Values;
    using System.Windows.Forms.Design;
    using System.Windows.Forms;
    
    class BrowsablePropertyTab : PropertyTab {

        public BrowsablePropertyTab() {}
        
        static BrowsablePropertyTab () {
        }
        
        public override System.Drawing.Bitmap Bitmap {
            get  {
                return ElroBex.CAD.Properties.Resources.JoIqgeDik();
            }
        }
        
        public override string TabName  {
            get {
                return StringDecoder.cc("QQBMAEwAIABUAGEAYgA=");
            }
        }
        
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(object component) {
            // Passing null means only the CBAllValuesAttribute filter applies.
            return this.GetProperties(component, null);
        }
        
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(object component, System.Attribute[] attributes) {
            // A null component yields an empty read-only collection instead of an exception.
            if ((component == null)) {
                return new System.ComponentModel.PropertyDescriptorCollection(null, true);
            }
            System.Collections.Generic.List<System.Attribute> filter = new System.Collections.Generic.List<System.Attribute>();
            // CBAllValuesAttribute always heads the filter, so caller attributes can only narrow
            // the result further.
            filter.Add(new ElroBex.Values.CBAllValuesAttribute());
            if ((attributes != null)) {
                filter.AddRange(attributes);
            }
            System.ComponentModel.PropertyDescriptorCollection properties;
            System.Type componentType = component.GetType();
            System.ComponentModel.ICustomTypeDescriptor descriptor = null;
            // When the component's type implements the interface named by the decoded string, the
            // component is used as its own ICustomTypeDescriptor; otherwise its registered
            // provider supplies one.
            if ((componentType.GetInterface(StringDecoder.cc("SQBDAHUAcwB0AG8AbQBUAHkAcABlAEQAZQBzAGMAcgBpAHAAdABvAHIA")) != null)) {
                descriptor = ((System.ComponentModel.ICustomTypeDescriptor)(component));
            }
            else {
                System.ComponentModel.TypeDescriptionProvider provider = System.ComponentModel.TypeDescriptor.GetProvider(component);
                descriptor = provider.GetTypeDescriptor(component);
            }
            properties = descriptor.GetProperties(filter.ToArray());
            // Capacity is the unfiltered count, an upper bound; for example, 5 matched properties
            // with 2 non-browsable return 3.
            System.Collections.Generic.List<System.ComponentModel.PropertyDescriptor> browsable = new System.Collections.Generic.List<System.ComponentModel.PropertyDescriptor>(properties.Count);
            for (int i = 0; (i < properties.Count); i = (i + 1)) {
                if (properties[i].IsBrowsable) {
                    browsable.Add(properties[i]);
                }
            }
            return new System.ComponentModel.PropertyDescriptorCollection(browsable.ToArray());
        }
    }
}
