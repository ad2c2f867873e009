using IxroNix.YKM;
using Xunit;

namespace IxroNix.Dispensing.Tests
{
    [Collection("Machine")]
    public class MotionTests
    {
        [Fact]
        public void Line2MovesTwoAxesAbsoluteOrRelative()
        {
            YKCat2.ProCon.Reset();
            Group g = YK_Controler.Groups[3];
            YK_Axis x = YK_Controler.Card.Axis[g.Axiss[0]], y = YK_Controler.Card.Axis[g.Axiss[1]];

            // The relative move adds to the absolute target: 10 + 1.5 = 11.5 and 20 − 2 = 18.
            YK_Controler.Line2(x, y, 10, 20, 50, YK_Controler.Posi_Mode.Absolute);
            YK_Controler.Line2(x, y, 1.5, -2, 50, YK_Controler.Posi_Mode.Relative);

            Assert.Equal(11.5, x.Position);
            Assert.Equal(18, y.Position);
        }
    }
}
