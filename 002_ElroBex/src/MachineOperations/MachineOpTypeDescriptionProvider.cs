/*
 * Each lookup wraps the parent provider's descriptor for the given instance in a new
 * MachineOpTypeDescriptor.
 */
namespace MachineOperations
{
	using System;

	using ElroBex.CAM;

	class MachineOpTypeDescriptionProvider :
		System.ComponentModel.TypeDescriptionProvider
	{
		System.ComponentModel.ICustomTypeDescriptor td;

		public MachineOpTypeDescriptionProvider(
			System.ComponentModel.TypeDescriptionProvider parent
			)
			: base( parent )
		{
		}

		public override
			System.ComponentModel.ICustomTypeDescriptor GetTypeDescriptor(
			Type objectType, object instance )
		{
			// td keeps only the most recent descriptor and is overwritten on every call.
			this.td = base.GetTypeDescriptor( objectType, instance );
			return new MachineOpTypeDescriptor( this.td, instance );
		}
	}
}
