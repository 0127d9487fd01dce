// Stand-in for VoxelBusters.RuntimeSerialization's attributes and eSaveTarget: they mark what
// RSManager saves (see RSManager.cs).
using System;

namespace VoxelBusters.RuntimeSerialization
{
	// Marks a class or struct RSManager saves. Fields declared in objectBaseType and above are not
	// saved; the flags say whether all public and all non-public instance fields are.
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
	public sealed class RuntimeSerializableAttribute : Attribute
	{
		public readonly Type objectBaseType;
		public readonly bool serializeAllPublicVariables, serializeAllNonPublicVariables;

		public RuntimeSerializableAttribute(Type objectBaseType = null, bool serializeAllPublicVariables = true, bool serializeAllNonPublicVariables = false)
		{
			this.objectBaseType = objectBaseType;
			this.serializeAllPublicVariables = serializeAllPublicVariables;
			this.serializeAllNonPublicVariables = serializeAllNonPublicVariables;
		}
	}

	// A field RSManager neither saves nor restores.
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class NonRuntimeSerializedFieldAttribute : Attribute { }

	// A field RSManager saves even when its class's flags leave it out.
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RuntimeSerializeFieldAttribute : Attribute { }

	public enum eSaveTarget
	{
		FILE_SYSTEM
	}
}
