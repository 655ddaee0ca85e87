/*
 * Emits designer code for DebugClass values as a constructor call, and otherwise hands work to the
 * serializer registered for DebugClass's base type. Serialize turns the DebugInfo member into a
 * code expression and wraps it in a "new DebugClass(...)" expression. Deserialize passes
 * DebugInfo, or the value itself, to that same base serializer.
 */
using System.ComponentModel.Design.Serialization;
using SymbolFactoryNetEngine;
using System.CodeDom;
using System.Reflection;



namespace SymbolFactoryDotNet
{
    [ObfuscationAttribute(Feature = "renaming", Exclude = true, StripAfterObfuscation = true)]
    public class DebugClassSerializer : CodeDomSerializer
    {

        public override object Serialize(IDesignerSerializationManager manager, object codeObject)
        {
            // The base serializer is fetched from the manager on every call and handles both
            // DebugInfo and any non-DebugClass object.
            CodeDomSerializer baseClassSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(DebugClass).BaseType, typeof(CodeDomSerializer));
            if (codeObject is DebugClass)
            {
                DebugClass myClass = codeObject as DebugClass;
                CodeExpression exp = baseClassSerializer.Serialize(manager, myClass.DebugInfo) as CodeExpression;
                // The serialized DebugInfo expression becomes the only constructor argument, so
                // the generated code rebuilds the instance from that one value.
                CodeObjectCreateExpression c = new CodeObjectCreateExpression(typeof(DebugClass), exp);
                return c;
            }
            else
                return baseClassSerializer.Serialize(manager, codeObject);
        }
        public override object Deserialize(IDesignerSerializationManager manager, object value)
        {
            CodeDomSerializer baseClassSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(DebugClass).BaseType, typeof(CodeDomSerializer));
            object codeObject;
            if (value is DebugClass)
            {
                DebugClass myClass = value as DebugClass;
                // Only DebugInfo is passed on, so a DebugClass input yields whatever the base
                // serializer builds from that member, not a DebugClass.
                codeObject = baseClassSerializer.Deserialize(manager, myClass.DebugInfo);
            }
            else
                codeObject = baseClassSerializer.Deserialize(manager, value);
            return codeObject;
        }
    }

}
