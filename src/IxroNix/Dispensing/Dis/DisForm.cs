/*
 * Wraps one DisEdit editor in a PLCForm, optionally binding a Dispensing object, and sets
 * CloseHide until PLC.ProClosing clears it and closes the form.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IxroNix.Control;
using IxroNix.Control.Forms;
using IxroNix.Control.Main;
using IxroNix.Data;
using Point = System.Drawing.Point;

namespace IxroNix.Dispensing.Dis;

public partial class DisForm : PLCForm
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DisForm()
    {
        InitializeComponent();
        CloseHide = true;
        // Disposing the form disposes the editor too.
        Disposed += (a, b) => DisEdit?.Dispose();
        IxroNix.Data.PLC.ProClosing += () =>
                          {
                              CloseHide = false;
                              Close();
                          };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DisForm(Dispensing Dis) : this()
    {
        // Chaining to this() builds DisEdit before Dis is assigned.
        DisEdit.Dis = Dis;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DisForm_Load(object a, EventArgs b)
    {
        // In the designer, load returns before starting the editor.
        if (Base.IsDesignMode) return;
        DisEdit.OnLoadComplete();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DisForm_FormClosed(object a, FormClosedEventArgs b)
    {
    }
}
