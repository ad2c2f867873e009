using System;
using System.Globalization;
using System.Windows.Forms;

namespace IxroNix.Control.Forms
{
    /// <summary>数字输入板：从 SourceValue 开始输入，确定时检查上下限与最大变化量，结果在 NumOutput。</summary>
    public class NumPadForm : PadForm
    {
        /// <summary>上下限。</summary>
        public double MAX = double.MaxValue, MIN = double.MinValue;

        /// <summary>上下限的来源地址（调用者都设为负数：上下限取 MAX/MIN）。</summary>
        public int AddrMaxMin = -1;

        /// <summary>小数位数。</summary>
        public int Float_Num;

        /// <summary>与原值相比允许的最大变化量（0 不限）。</summary>
        public double MaxDifferent;

        /// <summary>原值。</summary>
        public double SourceValue;

        /// <summary>输入的值。</summary>
        public double NumOutput;

        private readonly TextBox valueBox = new TextBox { Name = "value", Width = 220, TextAlign = HorizontalAlignment.Right };
        private readonly Label rangeLabel = new Label { AutoSize = true };

        public NumPadForm()
        {
            TableLayoutPanel keys = new TableLayoutPanel { ColumnCount = 4, AutoSize = true };
            foreach (string k in new[] { "7", "8", "9", "←", "4", "5", "6", "C", "1", "2", "3", "-", "0", "." })
            {
                Button b = new Button { Text = k, Width = 50, Height = 40 };
                b.Click += (s, e) => Key(k);
                keys.Controls.Add(b);
            }
            Panel.Controls.AddRange(new System.Windows.Forms.Control[] { rangeLabel, valueBox, keys });
            AddFooter();
        }

        private void Key(string k)
        {
            if (k == "C")
            {
                valueBox.Text = "";
            }
            else if (k == "←")
            {
                // With no selection, Backspace selects the character before the caret and then
                // deletes it. At position 0 with no selection, nothing is removed.
                if (valueBox.SelectionLength == 0 && valueBox.SelectionStart > 0)
                {
                    valueBox.Select(valueBox.SelectionStart - 1, 1);
                }
                valueBox.SelectedText = "";
            }
            else
            {
                // A key replaces the selection. After the SelectAll on load, the first digit
                // replaces the whole value.
                valueBox.SelectedText = k;
            }
            // Focus is returned to the box so the caret and selection are kept for the next key.
            valueBox.Focus();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Invariant culture matches the "." key and the parse in Accept, whatever the system
            // locale.
            valueBox.Text = SourceValue.ToString("F" + Float_Num, CultureInfo.InvariantCulture);
            rangeLabel.Text = MIN.ToString("G", CultureInfo.InvariantCulture) + " ~ " + MAX.ToString("G", CultureInfo.InvariantCulture);
            base.OnLoad(e);
            valueBox.SelectAll();
        }

        protected override string Accept()
        {
            if (!double.TryParse(valueBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
            {
                return "数值无效 / Invalid number";
            }
            // The range check runs on the rounded value. With MAX 10 and Float_Num 1, an input of
            // 10.04 becomes 10.0 and passes.
            v = Math.Round(v, Float_Num);
            if (v > MAX || v < MIN)
            {
                return "超出范围 / Out of range: " + rangeLabel.Text;
            }
            // The change is measured from SourceValue. A MaxDifferent of 0 or less turns the check
            // off.
            if (MaxDifferent > 0 && Math.Abs(v - SourceValue) > MaxDifferent)
            {
                return "变化过大 / Change exceeds " + MaxDifferent;
            }
            NumOutput = v;
            return null;
        }
    }
}
