namespace SymbolFactoryDotNet {
    using System;
    using System.ComponentModel.Design.Serialization;
    using SymbolFactoryNetEngine;

    /// <summary>
    /// The shape text of a StandardControl's symbol (see SymbolDebug.ConvertElementToString), as
    /// the designer writes it into form code through DebugClassSerializer. It is the engine's
    /// SymbolDebug, so the ActiveSymbol takes it as its SymbolDebugData.
    /// </summary>
    [Serializable]
    [DesignerSerializer(typeof(DebugClassSerializer), typeof(CodeDomSerializer))]
    public class DebugClass : SymbolDebug {
        public DebugClass(string debugInfo) : base(debugInfo) {
        }
    }
}
