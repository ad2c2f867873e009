using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("IxroNix.Dispensing.Tests")]
