// Stand-in for the host program's API: the function bus library. The data provider recognises a library
// by this interface's full name; FunctionBusConfigurator.SetFunctionBusLibrary serves its symbols.
using System.Collections.Generic;
using Vector.SymbolAccess;

namespace Vector.CANoe.FunctionBus
{
    public interface IFunctionBusLibrary { }

    /// <summary>Reads function bus symbols from a stand-in XML file (format: see SymbolAccess.cs).</summary>
    public class FunctionBusLibrary : IFunctionBusLibrary
    {
        public FunctionBusLibrary(string path) { Symbols = Symbol.Load(path, null); }

        internal List<Symbol> Symbols { get; }
    }
}
