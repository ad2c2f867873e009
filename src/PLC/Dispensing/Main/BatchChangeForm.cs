/*
 * Collects the settings for a batch change: a start and end index, which quantity to change (X, Y
 * or Z position, speed or threshold) and an amount. The caller sets Max before the form loads.
 * Load then limits both index spinners to 0..Max, fills the choice list in the current culture and
 * selects its first entry, which runs the selection handler to set the amount's range. The two
 * index spinners' ValueChanged handlers keep start no greater than end. Clicking the button copies
 * the numbers into public fields, sets DialogResult to OK and closes, and the caller then reads
 * SartDot, EndDot, Value and MeOption.
 */
using PLC.Control.Control;
using PLC.Control.Forms;
using System;
using System.Windows.Forms;
using PLC.Control.Main;
using PLC.Data;
using PLC.Data.PLC;
using IxroNix.Dispensing;
using Garretor.VisionCore;

namespace PLC.Dispensing.Main
{
    public partial class BatchChangeForm:PLCForm
    {
        /// <summary>
        /// Start index, copied from numericUpDown1 only when the button is clicked; if the dialog
        /// closes any other way it keeps 0.
        /// </summary>
        public int SartDot = 0;
        /// <summary>
        /// End index, copied from numericUpDown2 on the button click; Load starts it at Max.
        /// </summary>
        public int EndDot = 0;
        /// <summary>
        /// Amount from numericUpDown3, whose allowed range depends on MeOption.
        /// </summary>
        public double Value = 0;
        /// <summary>
        /// Set on every selection change, not only on OK, so after a cancelled dialog it can still
        /// hold the last choice shown.
        /// </summary>
        public _Option MeOption = _Option.X轴位置;
        /// <summary>
        /// Upper bound for both index spinners, read only in Load, so it must be assigned before
        /// the form is shown; left at 0, both spinners are fixed to 0..0.
        /// </summary>
        public int Max =0;
        public BatchChangeForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The numeric values must match the order in which Load adds the combo items, because the
        /// selection handler casts SelectedIndex straight to this enum.
        /// </summary>
        public enum _Option : short
        {
            X轴位置 = 0,
            Y轴位置 = 1,
            Z轴位置 = 2,
            速度 = 3,
            阀值 = 4
        }
        /// <summary>
        /// Raising the start lifts the end's lower bound to match. With Max 50, moving start to 10
        /// makes 10 the lowest end allowed, so start never passes end.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            numericUpDown2.Minimum = numericUpDown1.Value;
        }

        /// <summary>
        /// Mirror of the start handler: lowering end to 30 makes 30 the highest start allowed. Load
        /// relies on this when it sets end to Max.
        /// </summary>
        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            numericUpDown1.Maximum = numericUpDown2.Value;
        }

        /// <summary>
        /// The fields are filled before Close, so a caller that checks for DialogResult.OK sees the
        /// values chosen here.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Explicit decimal-to-int casts drop any fractional part, and the spinners' ranges
            // come from the int Max, so both indices fit in an int.
            SartDot =(int) numericUpDown1.Value;
            EndDot =(int) numericUpDown2.Value;
            // numericUpDown3 shows two decimal places, so e.g. 12.35 arrives here as the double
            // 12.35.
            Value =(double) numericUpDown3.Value;
            Close();
        }

        /// <summary>
        /// Prepares the controls each time the form loads, using the Max the caller set and the
        /// current culture.
        /// </summary>
        private void BatchChangeForm_Load(object sender, EventArgs e)
        {
            // In the designer, the ranges and items are left as designed.
            if (DesignMode)
                return;
            // Minimum 0 and Value 0 put start at the bottom of 0..Max.
            numericUpDown1.Maximum = Max;
            numericUpDown1.Minimum = 0;
            numericUpDown1.Value = 0;
            numericUpDown2.Maximum = Max;
            numericUpDown2.Minimum = 0;
            // Setting end to Max runs numericUpDown2_ValueChanged, which sets start's Maximum back
            // to Max. Start at 0 and end at Max together cover the whole range.
            numericUpDown2.Value = Max;
            comboBox1.Items.Clear();

            // The combo text comes from Language resources for the default culture and from
            // literal strings for zh-CN, zh-TW and en-US. Every branch adds the five items in
            // _Option order.
            if (Language.IsDefaultCulture)
            {
                comboBox1.Items.Add(Language.StrXAxisPosiiton);
                comboBox1.Items.Add(Language.StrYAxisPosiiton);
                comboBox1.Items.Add(Language.StrZAxisPosiiton);
                comboBox1.Items.Add(Language.StrSpeed);
                comboBox1.Items.Add(Language.StrThreshold);
            }
            else if (Language.CultureLanguage == "zh-CN")
            {
                comboBox1.Items.Add("X轴位置");
                comboBox1.Items.Add("Y轴位置");
                comboBox1.Items.Add("Z轴位置");
                comboBox1.Items.Add("速度");
                comboBox1.Items.Add("阀值");
            }
            else if (Language.CultureLanguage == "zh-TW")
            {
                comboBox1.Items.Add("X軸位置");
                comboBox1.Items.Add("Y軸位置");
                comboBox1.Items.Add("Z軸位置");
                comboBox1.Items.Add("速度");
                comboBox1.Items.Add("閥值");
            }
            else if (Language.CultureLanguage == "en-US")
            {
                comboBox1.Items.Add("X-Axis Position");
                comboBox1.Items.Add("Y-Axis Position");
                comboBox1.Items.Add("Z-Axis Position");
                comboBox1.Items.Add("Speed");
                comboBox1.Items.Add("Threshold");
            }
            else 
            {
                // Any culture not matched above falls through to these Russian strings.
                comboBox1.Items.Add("Позиция по оси X");
                comboBox1.Items.Add("Позиция по оси Y");
                comboBox1.Items.Add("Позиция по оси Z");
                comboBox1.Items.Add("скорость");
                comboBox1.Items.Add("Порог");
            }
            // Setting index 0 on the freshly filled list raises SelectedIndexChanged, so
            // numericUpDown3 gets its range and MeOption is set before the user touches anything.
            comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// Maps the chosen item to MeOption and sets the window title, label5 and the amount's
        /// range for that choice. Each culture repeats the same switch with its own text, so a
        /// change to a range has to be made in all five copies.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is cast without checks; an index outside 0..4, such as -1 for no
            // selection, falls to the default branch and leaves the title, label and range as they
            // were.
            MeOption = (_Option)comboBox1.SelectedIndex;
            if (Language.IsDefaultCulture)
            {
                switch (MeOption)
                {
                    default:
                        break;
                    case _Option.X轴位置:
                        this.Text = Language.StrXAxisPosiiton;
                        label5.Text = Language.StrXPosiiton;
                        // X and Y take an amount in -200..200; Value is reset to 0 on every switch
                        // so that an old amount never carries over to a new quantity.
                        numericUpDown3.Maximum = 200;
                        numericUpDown3.Minimum = -200;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.Y轴位置:
                        this.Text = Language.StrYAxisPosiiton;
                        label5.Text = Language.StrXPosiiton;
                        numericUpDown3.Maximum = 200;
                        numericUpDown3.Minimum = -200;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.Z轴位置:
                        this.Text = Language.StrZAxisPosiiton;
                        label5.Text = Language.StrXPosiiton;
                        // Z has a narrower amount range, -10..10.
                        numericUpDown3.Maximum = 10;
                        numericUpDown3.Minimum = -10;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.速度:
                        this.Text = Language.StrSpeed;
                        label5.Text = Language.StrStep;
                        // Speed and threshold take only non-negative amounts, 0..100.
                        numericUpDown3.Maximum = 100;
                        numericUpDown3.Minimum = 0;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.阀值:
                        this.Text = Language.StrThreshold;
                        label5.Text = Language.StrStep;
                        numericUpDown3.Maximum = 100;
                        numericUpDown3.Minimum = 0;
                        numericUpDown3.Value = 0;
                        break;
                }
            }
            else if (Language.CultureLanguage == "zh-CN")
            {
                // Same ranges as the default-culture branch, with Simplified Chinese text.
                switch (MeOption)
                {
                    default:
                        break;
                    case _Option.X轴位置:
                        this.Text = "X轴位置";
                        label5.Text = "X轴位置";
                        numericUpDown3.Maximum = 200;
                        numericUpDown3.Minimum = -200;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.Y轴位置:
                        this.Text = "Y轴位置";
                        label5.Text = "X轴位置";
                        numericUpDown3.Maximum = 200;
                        numericUpDown3.Minimum = -200;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.Z轴位置:
                        this.Text = "Z轴位置";
                        label5.Text = "X轴位置";
                        numericUpDown3.Maximum = 10;
                        numericUpDown3.Minimum = -10;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.速度:
                        this.Text = "速度";
                        label5.Text = "步长";
                        numericUpDown3.Maximum = 100;
                        numericUpDown3.Minimum = 0;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.阀值:
                        this.Text = "阀值";
                        label5.Text = "步长";
                        numericUpDown3.Maximum = 100;
                        numericUpDown3.Minimum = 0;
                        numericUpDown3.Value = 0;
                        break;
                }
            }
            else if (Language.CultureLanguage == "zh-TW")
            {
                // Same ranges again, with Traditional Chinese text.
                switch (MeOption)
                {
                    default:
                        break;
                    case _Option.X轴位置:
                        this.Text = "X軸位置";
                        label5.Text = "X軸位置";
                        numericUpDown3.Maximum = 200;
                        numericUpDown3.Minimum = -200;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.Y轴位置:
                        this.Text = "Y軸位置";
                        label5.Text = "X軸位置";
                        numericUpDown3.Maximum = 200;
                        numericUpDown3.Minimum = -200;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.Z轴位置:
                        this.Text = "Z軸位置";
                        label5.Text = "X軸位置";
                        numericUpDown3.Maximum = 10;
                        numericUpDown3.Minimum = -10;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.速度:
                        this.Text = "速度";
                        label5.Text = "步長";
                        numericUpDown3.Maximum = 100;
                        numericUpDown3.Minimum = 0;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.阀值:
                        this.Text = "閥值";
                        label5.Text = "步長";
                        numericUpDown3.Maximum = 100;
                        numericUpDown3.Minimum = 0;
                        numericUpDown3.Value = 0;
                        break;
                }
            }
            else if (Language.CultureLanguage == "en-US")
            {
                // Same ranges again, with English text.
                switch (MeOption)
                {
                    default:
                        break;
                    case _Option.X轴位置:
                        this.Text = "X-Axis Position";
                        label5.Text = "X-Axis Position";
                        numericUpDown3.Maximum = 200;
                        numericUpDown3.Minimum = -200;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.Y轴位置:
                        this.Text = "Y-Axis Position";
                        label5.Text = "X-Axis Position";
                        numericUpDown3.Maximum = 200;
                        numericUpDown3.Minimum = -200;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.Z轴位置:
                        this.Text = "Z-Axis Position";
                        label5.Text = "X-Axis Position";
                        numericUpDown3.Maximum = 10;
                        numericUpDown3.Minimum = -10;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.速度:
                        this.Text = "Speed";
                        label5.Text = "Step";
                        numericUpDown3.Maximum = 100;
                        numericUpDown3.Minimum = 0;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.阀值:
                        this.Text = "Threshold";
                        label5.Text = "Step";
                        numericUpDown3.Maximum = 100;
                        numericUpDown3.Minimum = 0;
                        numericUpDown3.Value = 0;
                        break;
                }
            }
            else
            {
                // Fallback for any other culture: the same ranges with Russian text.
                switch (MeOption)
                {
                    default:
                        break;
                    case _Option.X轴位置:
                        this.Text = "Позиция по оси X";
                        label5.Text = "Позиция по оси X";
                        numericUpDown3.Maximum = 200;
                        numericUpDown3.Minimum = -200;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.Y轴位置:
                        this.Text = "Позиция по оси Y";
                        label5.Text = "Позиция по оси X";
                        numericUpDown3.Maximum = 200;
                        numericUpDown3.Minimum = -200;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.Z轴位置:
                        this.Text = "Позиция по оси Z";
                        label5.Text = "Позиция по оси X";
                        numericUpDown3.Maximum = 10;
                        numericUpDown3.Minimum = -10;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.速度:
                        this.Text = "Скорость";
                        label5.Text = "Шаг";
                        numericUpDown3.Maximum = 100;
                        numericUpDown3.Minimum = 0;
                        numericUpDown3.Value = 0;
                        break;
                    case _Option.阀值:
                        this.Text = "Порог";
                        label5.Text = "Шаг";
                        numericUpDown3.Maximum = 100;
                        numericUpDown3.Minimum = 0;
                        numericUpDown3.Value = 0;
                        break;
                }
            }
        }
    }
}
