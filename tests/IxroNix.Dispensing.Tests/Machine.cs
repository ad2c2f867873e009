using Xunit;

namespace IxroNix.Dispensing.Tests
{
    /// <summary>Tests that share the machine's static state (PLC scan, unit lists) run one at a time.</summary>
    [CollectionDefinition("Machine", DisableParallelization = true)]
    public class MachineCollection
    {
    }
}
