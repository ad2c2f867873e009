using System.Security.Cryptography;
using static IxroNix.Data.CoreFunc;

namespace IxroNix.Dispensing.Dis;

public partial class Dispensing{

}
