using System;
using System.Windows.Forms;
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using IxroNix.Data.Main;
using Xunit;

namespace IxroNix.Dispensing.Tests
{
    using PLC = IxroNix.Data.PLC;

    [Collection("Machine")]
    public class ControlTests
    {
        private class Input : PLCNumInput
        {
            public void Press() => OnClick(EventArgs.Empty);
        }

        private class Button : PLCButton
        {
            public void Down() => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            public void Up() => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            public void Press() => OnClick(EventArgs.Empty);
        }

        [Fact]
        public void NumInputWritesThePadValueInRangeAndReadoutShowsItAfterAScan()
        {
            DoubleClass value = new DoubleClass(PLC.DTBase, PLC.DT_Type.REAL, 300, 3);
            using (Form form = new Form())
            {
                Input input = new Input { Addr = value.Addr, DecimalPlaces = 3, Maximum = 100, Minimum = 0 };
                PLCNumShow show = new PLCNumShow { Addr = value.Addr, DecimalPlaces = 3 };
                form.Controls.Add(input);
                form.Controls.Add(show);
                Assert.NotEqual(IntPtr.Zero, input.Handle);
                Assert.NotEqual(IntPtr.Zero, show.Handle);

                // The pad opens on the input's value; 150 is past Maximum and keeps it open, 12.5 closes it.
                double source = -1;
                DialogResult afterBad = DialogResult.None;
                Base.NumPad.Dispose(); // a pad raises Shown on its first showing only: take a fresh one
                EventHandler shown = null;
                shown = (s, e) =>
                {
                    Base.NumPad.Shown -= shown;
                    source = Base.NumPad.SourceValue;
                    TextBox box = (TextBox)Base.NumPad.Controls.Find("value", true)[0];
                    box.Text = "150";
                    Base.NumPad.Confirm();
                    afterBad = Base.NumPad.DialogResult;
                    box.Text = "12.5";
                    Base.NumPad.Confirm();
                };
                Base.NumPad.Shown += shown;
                input.Press();

                Assert.Equal(0, source);
                Assert.Equal(DialogResult.None, afterBad);
                Assert.Equal(12.5, value.Value, 3);
                PLC.Scan();
                Assert.Equal(12.5.ToString("F3"), show.Text);
            }
        }

        [Fact]
        public void JogHoldsItsBitWhilePressedAndToggleFollowsItsFeedback()
        {
            using (Form form = new Form())
            {
                Button jog = new Button { SetType = Base.SetType.Momentary, WType = PLC.Bit_Type.Axis_CWSend, WAddr = 4, RType = PLC.Bit_Type.Axis_CWSend, RAddr = 4 };
                Button valve = new Button { WType = PLC.Bit_Type.WX, WAddr = 100.01, RType = PLC.Bit_Type.WY, RAddr = 100.01 };
                Button guarded = new Button { WType = PLC.Bit_Type.WX, WAddr = 100.02, UserClass = PLC.UserClass.Engineer };
                form.Controls.AddRange(new System.Windows.Forms.Control[] { jog, valve, guarded });
                Assert.NotEqual(IntPtr.Zero, valve.Handle);

                jog.Down();
                Assert.True(PLC.GetBit(PLC.Bit_Type.Axis_CWSend, 4));
                Assert.False(PLC.GetBit(PLC.Bit_Type.Axis_CCWSend, 4));
                jog.Up();
                jog.Press();
                Assert.False(PLC.GetBit(PLC.Bit_Type.Axis_CWSend, 4));

                // The valve writes request bit 100.1 and shows the feedback bit, which the machine sets.
                valve.Press();
                Assert.Equal(2, PLC.WXBase[100] & 2);
                Assert.False(valve.Checked);
                PLC.SetBit(PLC.WYBase, 100.01, true);
                PLC.Scan();
                Assert.True(valve.Checked);
                valve.Press();
                Assert.False(PLC.GetBit(PLC.WXBase, 100.01));

                // An operator below the button's user class cannot write.
                PLC.User = PLC.UserClass.Operator;
                guarded.Press();
                Assert.False(PLC.GetBit(PLC.WXBase, 100.02));
                PLC.User = PLC.UserClass.Automatic;
                PLC.SetBit(PLC.WYBase, 100.01, false);
            }
        }
    }
}
