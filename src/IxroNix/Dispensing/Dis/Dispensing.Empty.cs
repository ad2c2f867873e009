using System.Security.Cryptography;

namespace IxroNix.Dispensing.Dis;

public partial class Dispensing{

}
