namespace MachineOperations
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	using ElroBex.Values;

	/// <summary>
	/// Type descriptor of a machining operation for the property grid. The property tabs put
	/// CBAllValuesAttribute in their filter, which no property carries: that marker asks for every
	/// property, so only the other attributes of the filter are matched, the way TypeDescriptor
	/// matches them.
	/// </summary>
	class MachineOpTypeDescriptor : CustomTypeDescriptor
	{
		private object _instance;

		public MachineOpTypeDescriptor( ICustomTypeDescriptor parent, object instance )
			: base( parent )
		{
			this._instance = instance;
		}

		public override PropertyDescriptorCollection GetProperties( Attribute[] attributes )
		{
			PropertyDescriptorCollection all = base.GetProperties();
			if( attributes == null )
				return all;

			List<PropertyDescriptor> result = new List<PropertyDescriptor>( all.Count );
			foreach( PropertyDescriptor pd in all )
			{
				bool keep = true;
				foreach( Attribute a in attributes )
				{
					if( a is CBAllValuesAttribute )
						continue;
					Attribute pa = pd.Attributes[ a.GetType() ];
					if( pa == null ? !a.IsDefaultAttribute() : !a.Match( pa ) )
					{
						keep = false;
						break;
					}
				}
				if( keep )
					result.Add( pd );
			}
			return new PropertyDescriptorCollection( result.ToArray(), true );
		}
	}
}
