/*
 * Dialog that collects a start and end value, one numeric amount and an option kind, for a caller
 * to read from public fields after it closes. The caller sets Max before the form loads. Load then
 * bounds both range pickers to 0..Max, fills the combo box with eight culture-specific entries and
 * selects the first one, which runs the selection handler. Each selection stores MeOption,
 * retitles the form and Label18 from the resource table, and gives MyNumericUpDown1 a range that
 * depends on the option, resetting it to 0. The two range pickers' change handlers keep start at
 * or below end, and Button1 publishes the three numbers with an OK result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Main;

public partial class BatchChangeForm : IxroNix.Control.Forms.PLCForm
{
    /// <summary>
    /// Start of the chosen range, copied from MyNumericUpDown2 only when Button1 is clicked. It
    /// keeps its default of 0 if the dialog closes any other way, so callers should check
    /// DialogResult before using it.
    /// </summary>
    public int SartDot;
    /// <summary>
    /// End of the chosen range, copied from MyNumericUpDown3 on Button1 click. The coupled change
    /// handlers keep it at or above SartDot.
    /// </summary>
    public int EndDot;
    /// <summary>
    /// Amount from MyNumericUpDown1, converted from decimal to double on Button1 click. It always
    /// lies in the range that the last combo selection gave that control, for example -10..10 when
    /// Z偏移 was chosen.
    /// </summary>
    public double Value;
    /// <summary>
    /// Updated on every combo selection change rather than on Button1 click. It can therefore hold
    /// a value even when the dialog is cancelled, and it becomes None when the combo has no
    /// selection (SelectedIndex -1).
    /// </summary>
    public _Option MeOption;
    /// <summary>
    /// Upper bound for both range pickers. It must be assigned before the form loads, because load
    /// reads it only once; changing it afterwards has no effect on the controls.
    /// </summary>
    public int Max;

    /// <summary>
    /// Declared with short as the base type so that combo SelectedIndex values can be cast straight
    /// to it. Members 0 to 7 follow the order in which load adds combo items, so index N selects
    /// the Nth member.
    /// </summary>
    public enum _Option : short
    {
        X偏移,
        Y偏移,
        Z偏移,
        A偏移,
        B偏移,
        C偏移,
        速度,
        阀值,
        /// <summary>
        /// Explicit -1 so that an empty combo selection (SelectedIndex -1) casts to this member
        /// instead of to an undefined value.
        /// </summary>
        None = -1
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BatchChangeForm()
    {
        // Builds the designer controls only. The ranges and combo items are filled later by the
        // Load handler, once Max is known.
        InitializeComponent();
    }

    /// <summary>
    /// Raises the end picker's lower bound to the new start value. Example: start set to 5 gives
    /// end a minimum of 5, so end can no longer be picked below start.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MyNumericUpDown2_ValueChanged(object a, EventArgs b)
    {
        MyNumericUpDown3.Minimum = MyNumericUpDown2.Value;
    }
    /// <summary>
    /// Mirror of the handler above: it lowers the start picker's upper bound to the end value.
    /// Example: end set to 12 stops start from going past 12. Together the two handlers keep start
    /// &lt;= end without any check at click time.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MyNumericUpDown3_ValueChanged(object a, EventArgs b)
    {
        MyNumericUpDown2.Maximum = MyNumericUpDown3.Value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Button1_Click(object a, EventArgs b)
    {
        // Set before the fields are filled and before Close, so that a modal caller sees OK
        // together with the values below.
        DialogResult = DialogResult.OK;
        // The (int) cast truncates any decimal part of the picker value. With integer pickers
        // bounded to 0..Max it is exact.
        SartDot = (int)MyNumericUpDown2.Value;
        EndDot = (int)MyNumericUpDown3.Value;
        Value = (double)MyNumericUpDown1.Value;
        // Close ends the modal dialog. The caller then reads SartDot, EndDot, Value and MeOption
        // from the still-live form object.
        Close();
    }

    /// <summary>
    /// Prepares the range pickers and the combo. It depends on Max having been set, and it ends by
    /// selecting index 0, which triggers MyComboBox1_SelectedIndexChanged to set up the amount
    /// picker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FormBatchChange_Load(object a, EventArgs b)
    {
        // In the designer none of the runtime setup below runs, so the form opens with its
        // designer defaults.
        if (IxroNix.Control.Main.Base.IsDesignMode) return;
        MyNumericUpDown2.Maximum = Max;
        MyNumericUpDown2.Minimum = 0;
        MyNumericUpDown2.Value = 0;

        // End picker gets the same 0..Max bounds. Its Value is then set to Max, which fires the
        // coupling handler and sets the start picker's Maximum to Max. By default the whole range
        // 0..Max is selected.
        MyNumericUpDown3.Maximum = Max;
        MyNumericUpDown3.Minimum = 0;
        MyNumericUpDown3.Value = Max;
        // Cleared first so that the list never holds duplicate entries. Clearing also leaves
        // SelectedIndex at -1, so setting it to 0 at the end is a real change that fires the
        // selection handler.
        MyComboBox1.Items.Clear();
        //如果是中文
        if (IxroNix.Control.Main.Language.IsDefaultCulture)
        {
            // Each branch adds exactly eight entries in the enum's member order (X偏移 to 阀值). The
            // selection handler and the MeOption cast depend on that index order, so any entry
            // added or removed here must match the enum.
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16502));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16512));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16522));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16532));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16542));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16552));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(3228));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16562));
        }
        else if (IxroNix.Control.Main.Language.CultureLanguage == ResourceStrings.Table.Get(16570))//英文
        {
            // Culture chosen by comparing Language.CultureLanguage against a resource-table
            // string. Branches are checked in order and the first match wins.
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16578));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16594));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16610));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16626));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16642));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16658));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(3250));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16674));
        }

        else if (IxroNix.Control.Main.Language.CultureLanguage == ResourceStrings.Table.Get(16682))//阿语
        {
            // Same eight-entry layout as the other branches, drawn from a different block of
            // resource ids.
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16690));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16702));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16714));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16726));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16738));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16750));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(3262));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16762));
        }
        else if (IxroNix.Control.Main.Language.CultureLanguage == ResourceStrings.Table.Get(16770))//日语
        {
            // Same eight-entry layout, keeping index order aligned with _Option.
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16778));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16794));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16810));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16826));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16842));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(17988));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(3270));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16858));
        }
        else if (IxroNix.Control.Main.Language.CultureLanguage == ResourceStrings.Table.Get(16868))//韩文
        {
            // Same eight-entry layout. Index positions must still line up with _Option members.
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16876));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16902));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16928));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16954));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16980));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(18414));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(3270));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(16858));
        }
        else
        {
            // Fallback for any culture matched by none of the branches above, so the combo is
            // never left empty.
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(17006));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(17026));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(8414));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(17046));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(17066));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(17086));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(3236));
            MyComboBox1.Items.Add(ResourceStrings.Table.Get(17106));
        }
        // Selecting the first item runs the selection handler. That sets MeOption to X偏移, the form
        // title and the -200..200 range before the form is shown.
        MyComboBox1.SelectedIndex = 0;
    }
    /// <summary>
    /// Runs on every combo change, including the programmatic one at the end of load. It stores the
    /// option, then picks title and label text for the active culture and the option's value range.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MyComboBox1_SelectedIndexChanged(object a, EventArgs b)
    {
        // Index 0..7 maps to the matching enum member. -1 maps to None, and in that case none of
        // the inner cases below match, so only MeOption changes.
        MeOption = (_Option)(short)MyComboBox1.SelectedIndex;
        // Switch on a bool: true handles the default culture, and the `case false when` guards are
        // tried top to bottom against CultureLanguage. Default catches every other non-default
        // culture. The order matches the branches in the Load handler.
        switch (IxroNix.Control.Main.Language.IsDefaultCulture)
        {
            #region 中文
            case true://中文
                {
                    // Within every culture block the numeric limits are the same: X/Y ±200, Z ±10,
                    // A/B ±30, C ±180, 速度 and 阀值 0..100. Only the resource ids for Text and
                    // Label18 differ.
                    switch (MyComboBox1.SelectedIndex)
                    {
                        // Text is the form's own caption. Label18 uses one shared id for X, Y and
                        // Z, and another for A, B and C, while the titles differ per axis.
                        case (int)_Option.X偏移:
                            Text = ResourceStrings.Table.Get(17120);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            // Maximum is assigned before Minimum, so each bound is set while the
                            // other still allows it. Value is then reset to 0, which lies inside
                            // every range used here, so a value left over from the previous option
                            // never carries over.
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Y偏移:
                            Text = ResourceStrings.Table.Get(17146);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        // Narrowest range. If the picker showed for example 150 from an X
                        // selection, lowering Maximum to 10 clamps it first, and the reset to 0
                        // follows.
                        case (int)_Option.Z偏移:
                            Text = ResourceStrings.Table.Get(17164);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 10;
                            MyNumericUpDown1.Minimum = -10;
                            MyNumericUpDown1.Value = 0;
                            break;
                        // A and B share the ±30 range and the same Label18 id. C, below, uses
                        // ±180.
                        case (int)_Option.A偏移:
                            Text = ResourceStrings.Table.Get(17182);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.B偏移:
                            Text = ResourceStrings.Table.Get(17210);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        // Widest rotation-style range, -180..180, still reset to 0.
                        case (int)_Option.C偏移:
                            Text = ResourceStrings.Table.Get(17228);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 180;
                            MyNumericUpDown1.Minimum = -180;
                            MyNumericUpDown1.Value = 0;
                            break;
                        // First option with no negative range. Minimum 0 means that a negative
                        // value left over from an earlier option is clamped and then reset to 0.
                        case (int)_Option.速度:
                            Text = ResourceStrings.Table.Get(17246);
                            Label18.Text = ResourceStrings.Table.Get(17262);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                        // Same 0..100 range as 速度 but with its own label id, which differs between
                        // the default culture and the others.
                        case (int)_Option.阀值:
                            Text = ResourceStrings.Table.Get(17268);
                            Label18.Text = ResourceStrings.Table.Get(17284);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                    }
                    // Leaves the outer culture switch. The inner switch has already applied the
                    // settings for the chosen index.
                    break;
                }
            #endregion
            #region 英文
            // Guarded case: only taken when the culture string equals the resource entry compared
            // in the Load handler's English branch, so the title ids stay consistent with the
            // combo items built there.
            case false when IxroNix.Control.Main.Language.CultureLanguage == ResourceStrings.Table.Get(16570)://英文
                {
                    // Same eight cases and limits as the default-culture block, with titles from a
                    // separate id range. Label ids 17138, 17200 and 17262 are shared with that
                    // block.
                    switch (MyComboBox1.SelectedIndex)
                    {
                        case (int)_Option.X偏移:
                            Text = ResourceStrings.Table.Get(17308);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Y偏移:
                            Text = ResourceStrings.Table.Get(17334);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Z偏移:
                            Text = ResourceStrings.Table.Get(17360);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 10;
                            MyNumericUpDown1.Minimum = -10;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.A偏移:
                            Text = ResourceStrings.Table.Get(17386);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.B偏移:
                            Text = ResourceStrings.Table.Get(17412);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.C偏移:
                            Text = ResourceStrings.Table.Get(17438);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 180;
                            MyNumericUpDown1.Minimum = -180;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.速度:
                            Text = ResourceStrings.Table.Get(17464);
                            Label18.Text = ResourceStrings.Table.Get(17262);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                        // The 阀值 label here uses id 17502, which the other non-default culture
                        // blocks also use; the fallback block at the end uses its own id.
                        case (int)_Option.阀值:
                            Text = ResourceStrings.Table.Get(17480);
                            Label18.Text = ResourceStrings.Table.Get(17502);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                    }
                    break;

                }
            #endregion
            #region 阿语
            // Tried only when the previous guard failed. The string comparison matches the third
            // branch of the Load handler.
            case false when IxroNix.Control.Main.Language.CultureLanguage == ResourceStrings.Table.Get(16682)://阿语
                {
                    // Index-to-range mapping identical to the blocks above. Only the resource ids
                    // for the form title change.
                    switch (MyComboBox1.SelectedIndex)
                    {
                        case (int)_Option.X偏移:
                            Text = ResourceStrings.Table.Get(17528);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Y偏移:
                            Text = ResourceStrings.Table.Get(17554);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Z偏移:
                            Text = ResourceStrings.Table.Get(17580);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 10;
                            MyNumericUpDown1.Minimum = -10;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.A偏移:
                            Text = ResourceStrings.Table.Get(17606);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.B偏移:
                            Text = ResourceStrings.Table.Get(17632);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.C偏移:
                            Text = ResourceStrings.Table.Get(17658);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 180;
                            MyNumericUpDown1.Minimum = -180;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.速度:
                            Text = ResourceStrings.Table.Get(17684);
                            Label18.Text = ResourceStrings.Table.Get(17262);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.阀值:
                            Text = ResourceStrings.Table.Get(17704);
                            Label18.Text = ResourceStrings.Table.Get(17502);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                    }
                    break;
                }
            #endregion
            #region 日语
            // Guard for the fourth culture branch, tested after the earlier guards.
            case false when IxroNix.Control.Main.Language.CultureLanguage == ResourceStrings.Table.Get(16770)://日语
                {
                    // Same limits again. A change to any range must be repeated in every culture
                    // block, or the limits will depend on the display language.
                    switch (MyComboBox1.SelectedIndex)
                    {
                        case (int)_Option.X偏移:
                            Text = ResourceStrings.Table.Get(17728);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Y偏移:
                            Text = ResourceStrings.Table.Get(17780);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Z偏移:
                            Text = ResourceStrings.Table.Get(17832);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 10;
                            MyNumericUpDown1.Minimum = -10;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.A偏移:
                            Text = ResourceStrings.Table.Get(17884);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.B偏移:
                            Text = ResourceStrings.Table.Get(17936);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.C偏移:
                            Text = ResourceStrings.Table.Get(17988);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 180;
                            MyNumericUpDown1.Minimum = -180;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.速度:
                            Text = ResourceStrings.Table.Get(18040);
                            Label18.Text = ResourceStrings.Table.Get(17262);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.阀值:
                            Text = ResourceStrings.Table.Get(18092);
                            Label18.Text = ResourceStrings.Table.Get(17502);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                    }
                    break;
                }
            #endregion
            #region 韩文
            // Last guarded culture before the fallback.
            case false when IxroNix.Control.Main.Language.CultureLanguage == ResourceStrings.Table.Get(16868)://韩文
                {
                    // Same eight cases, each resetting MyNumericUpDown1 to 0 inside its new
                    // bounds.
                    switch (MyComboBox1.SelectedIndex)
                    {
                        case (int)_Option.X偏移:
                            Text = ResourceStrings.Table.Get(18154);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Y偏移:
                            Text = ResourceStrings.Table.Get(18206);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Z偏移:
                            Text = ResourceStrings.Table.Get(18258);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 10;
                            MyNumericUpDown1.Minimum = -10;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.A偏移:
                            Text = ResourceStrings.Table.Get(18310);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.B偏移:
                            Text = ResourceStrings.Table.Get(18362);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.C偏移:
                            Text = ResourceStrings.Table.Get(18414);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 180;
                            MyNumericUpDown1.Minimum = -180;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.速度:
                            Text = ResourceStrings.Table.Get(18466);
                            Label18.Text = ResourceStrings.Table.Get(17262);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.阀值:
                            Text = ResourceStrings.Table.Get(18510);
                            Label18.Text = ResourceStrings.Table.Get(17502);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                    }
                    break;
                }
            #endregion
            #region 其他语言
            // Reached for any non-default culture that none of the guards matched, mirroring the
            // else branch in the Load handler, so every culture still gets titles and ranges.
            default:
                {
                    // Fallback titles come from their own id block, while the X/Y/Z and A/B/C
                    // label ids are the same as in the other blocks.
                    switch (MyComboBox1.SelectedIndex)
                    {
                        case (int)_Option.X偏移:
                            Text = ResourceStrings.Table.Get(18564);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Y偏移:
                            Text = ResourceStrings.Table.Get(18618);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 200;
                            MyNumericUpDown1.Minimum = -200;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.Z偏移:
                            Text = ResourceStrings.Table.Get(18672);
                            Label18.Text = ResourceStrings.Table.Get(17138);
                            MyNumericUpDown1.Maximum = 10;
                            MyNumericUpDown1.Minimum = -10;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.A偏移:
                            Text = ResourceStrings.Table.Get(18726);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.B偏移:
                            Text = ResourceStrings.Table.Get(18778);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 30;
                            MyNumericUpDown1.Minimum = -30;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.C偏移:
                            Text = ResourceStrings.Table.Get(18830);
                            Label18.Text = ResourceStrings.Table.Get(17200);
                            MyNumericUpDown1.Maximum = 180;
                            MyNumericUpDown1.Minimum = -180;
                            MyNumericUpDown1.Value = 0;
                            break;
                        case (int)_Option.速度:
                            Text = ResourceStrings.Table.Get(18882);
                            Label18.Text = ResourceStrings.Table.Get(17262);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                        // Only 阀值 in this block uses a label id (18962) not seen in the other
                        // blocks. Its 0..100 range is the same.
                        case (int)_Option.阀值:
                            Text = ResourceStrings.Table.Get(18922);
                            Label18.Text = ResourceStrings.Table.Get(18962);
                            MyNumericUpDown1.Maximum = 100;
                            MyNumericUpDown1.Minimum = 0;
                            MyNumericUpDown1.Value = 0;
                            break;
                    }
                    // After this break the handler returns. MeOption was already set before the
                    // switch, so it is current whichever culture block ran.
                    break;
                }
                #endregion
        }
    }
}
