using IxroNix.Control.Main;

namespace IxroNix.Dispensing.Dis;

partial class DisForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    public DisEdit DisEdit;


    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        DisEdit = new DisEdit();
        this.SuspendLayout();
        // 
        // DisEdit
        // 
        DisEdit.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
        DisEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        DisEdit.CurrTheme = BaseTheme.ThemeType.Dark;
        DisEdit.Dock = System.Windows.Forms.DockStyle.Fill;
        DisEdit.ForeColor = System.Drawing.Color.White;
        DisEdit.Location = new System.Drawing.Point(0, 0);
        DisEdit.LogName = "Dispensing";
        DisEdit.Name = "DisEdit";
        DisEdit.ShowObject = false;
        DisEdit.ShowRunCurve = false;
        DisEdit.Size = new System.Drawing.Size(1184, 711);
        DisEdit.TabIndex = 0;
        // 
        // DisForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
        this.ClientSize = new System.Drawing.Size(1184, 711);
        this.Controls.Add(DisEdit);
        this.Name = "DisForm";
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Edit canvas";
        this.FormClosed += DisForm_FormClosed;
        this.Load += new System.EventHandler(this.DisForm_Load);
        this.MinimumSize = new System.Drawing.Size(900, 700);
        this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
