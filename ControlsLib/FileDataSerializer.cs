/*
 * Code DOM serializer that passes serialization and deserialization straight to the base
 * CodeDomSerializer, with nothing added.
 */
using System.ComponentModel.Design.Serialization;

namespace ControlsLib
{
	public class FileDataSerializer : CodeDomSerializer
	{
		public override object Serialize(IDesignerSerializationManager manager, object codeObject)
		{
			return base.Serialize(manager, codeObject);
		}

		public override object Deserialize(IDesignerSerializationManager manager, object value)
		{
			return base.Deserialize(manager, value);
		}
	}
}
