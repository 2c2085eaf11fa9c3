/*
 * Marker attributes for fields and properties, and a repeatable class attribute naming the type
 * that class serializes; SerializesType is internal, so only this assembly can read it.
 */
using System;

namespace Serialization
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DoNotSerialize : Attribute
	{
	}

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DoNotChecksum : Attribute
    {
    }
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class SerializerId : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class SerializerAttribute : Attribute
	{
		internal Type SerializesType;

		public SerializerAttribute(Type serializesType)
		{
			SerializesType = serializesType;
		}
	}
}
