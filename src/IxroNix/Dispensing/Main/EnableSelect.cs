/*
 * A WinForms panel that draws a grid of dispensing points from one of two array objects, chosen by
 * IsKuka, and lets the user select cells with a left-button rubber band. Each cell's look combines
 * the array's Enables flag with the panel's own selectIndex flag, and is labelled with its indices
 * and any nonzero X/Y offset. Assigning DJArray or DJArrayK reallocates selectIndex to the Enables
 * dimensions and grows the panel to fit. Painting and the mouse handlers dereference the chosen
 * array, so it is assigned before they run. Mouse down captures the mouse, mouse move redraws an
 * XOR frame, and mouse up turns the frame into a selection.
 */
using Garretor.Motion.TrajectoryPlannings;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IxroNix.Dispensing.Main
{
    public class EnableSelect : Panel
    {
        /// <summary>
        /// Per-cell selection, indexed [column, row] like Enables. Both array setters replace it
        /// with a new all-false array, so assigning an array clears any selection.
        /// </summary>
        internal bool[,] selectIndex;
        /// <summary>
        /// When true, mouse-up adds to the selection, or toggles cells on a small click, instead of
        /// replacing the selection.
        /// </summary>
        public bool IsControl = false;
        /// <summary>
        /// Picks which array every member reads and writes. Set it before assigning the matching
        /// array, because the setters size selectIndex through getXCount and getYCount, which
        /// consult this flag.
        /// </summary>
        public bool IsKuka = false;
        private IxroNix.Dispensing.Dis.Dispensing.DJ_Array mDJArray;
        private IxroNix.Dispensing.Kuka.DispensingKuka.DJ_Array mDJArrayKuka;
        /// <summary>
        /// True only between a left-button press and its release; MouseMove resizes the frame only
        /// while it is set.
        /// </summary>
        private bool down = false;
        //選択する領域
        private Rectangle downRect;
        /// <summary>
        /// Column count is the first dimension of the chosen array's Enables.
        /// </summary>
        internal int getXCount()
        {
            if (IsKuka)
                return DJArrayK.Enables.GetLength(0);
            else
                return DJArray.Enables.GetLength(0);
        }
        /// <summary>
        /// Row count is the second dimension of the chosen array's Enables.
        /// </summary>
        internal int getYCount()
        {
            if (IsKuka)
                return DJArrayK.Enables.GetLength(1);
            else
                return DJArray.Enables.GetLength(1);
        }

        public IxroNix.Dispensing.Dis.Dispensing.DJ_Array DJArray
        {
            get { return mDJArray; }
            set
            {
                mDJArray = value;
                selectIndex = new bool[getXCount(), getYCount()];
                // The panel only grows to the grid's needed size; a larger panel is left as it is.
                if (this.Width < getBorderWidth())
                    this.Width = getBorderWidth();
                if (this.Height < getBorderHeight())
                    this.Height = getBorderHeight();
                this.Invalidate();                          //Invalidateで本体のOnPaint関数を再起動させている為再描画することができる。マストメソッド
            }
        }
        public IxroNix.Dispensing.Kuka.DispensingKuka.DJ_Array DJArrayK
        {
            get {return mDJArrayKuka;}
            set
            {
                mDJArrayKuka = value;
                selectIndex = new bool[getXCount(), getYCount()];
                if (this.Width < getBorderWidth())
                    this.Width = getBorderWidth();
                if (this.Height < getBorderHeight())
                    this.Height = getBorderHeight();
                this.Invalidate();                          //Invalidateで本体のOnPaint関数を再起動させている為再描画することができる。マストメソッド
            }
        }

        /// <summary>
        /// Cells repeat every 65 px horizontally plus a 70 px margin; for example, 4 columns give
        /// 4*65+70 = 330 px, and the last cell ends at 3*65+30+40 = 265.
        /// </summary>
        internal int getBorderWidth()
        {
            return getXCount() * 65 + 70;
        }
        /// <summary>
        /// Rows repeat every 45 px plus a 48 px margin; for example, 3 rows give 3*45+48 = 183 px.
        /// </summary>
        internal int getBorderHeight()
        {
            return getYCount() * 45 + 48;
        }

        /// <summary>
        /// Sizes the new array from X_Count and Y_Count rather than from the Enables dimensions.
        /// </summary>
        internal void ResetOffset()
        {
            // Each branch writes the new offset array into the array that IsKuka selects.
            if (IsKuka)
                mDJArrayKuka.Offset = new TrajectoryPlanning.XYZ[DJArrayK.X_Count, DJArrayK.Y_Count];
            else
                mDJArray.Offset = new TrajectoryPlanning.XYZ[DJArray.X_Count, DJArray.Y_Count];
            this.Invalidate();                          //Invalidateで本体のOnPaint関数を再起動させている為再描画することができる。マストメソッド
        }

        public void AllEnable()
        {
            // Takes a reference to the Enables array itself, so the writes below change the array
            // object's own flags, not a copy.
            bool[,] enables = IsKuka ? mDJArrayKuka.Enables : mDJArray.Enables;
            for (int i = 0; i < getXCount(); i++)
            {
                for (int h = 0; h < getYCount(); h++)
                {
                    enables[i, h] = true;
                }
            }
            this.Invalidate();
        }
        public void AllCancelEnable()
        {
            bool[,] enables = IsKuka ? mDJArrayKuka.Enables : mDJArray.Enables;
            for (int i = 0; i < getXCount(); i++)
            {
                for (int h = 0; h < getYCount(); h++)
                {
                    enables[i, h] = false;
                }
            }
            this.Invalidate();
        }
        /// <summary>
        /// Only cells that are currently selected have their enable flag flipped; unselected cells
        /// keep theirs.
        /// </summary>
        public void AllInvertEnable()
        {
            bool[,] enables = IsKuka ? mDJArrayKuka.Enables : mDJArray.Enables;
            for (int i = 0; i < getXCount(); i++)
            {
                for (int h = 0; h < getYCount(); h++)
                {
                    if (this.selectIndex[i, h])
                    {
                        enables[i, h] = enables[i, h] ? false : true;
                    }
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// The selection methods touch only selectIndex and leave every enable flag unchanged.
        /// </summary>
        public void AllSelect()
        {
            for (int i = 0; i < getXCount(); i++)
            {
                for (int h = 0; h < getYCount(); h++)
                {
                    selectIndex[i, h] = true;
                }
            }
            this.Invalidate();
        }
        public void CancelSelect()
        {
            for (int i = 0; i < getXCount(); i++)
            {
                for (int h = 0; h < getYCount(); h++)
                {
                    selectIndex[i, h] = false;
                }
            }
            this.Invalidate();
        }
        public void InvertSelect()
        {
            for (int i = 0; i < getXCount(); i++)
            {
                for (int h = 0; h < getYCount(); h++)
                {
                    selectIndex[i, h] = !selectIndex[i, h];
                }
            }
            this.Invalidate();
        }
        //特定の座標の矩形を返すメソッド
        //描画基準
        //基準は左上枠線上隙間ちょっと
        //枠線のサイズは40,18
        public System.Drawing.Rectangle GetRect(int x, int y)
        {
            // Drawing and mouse hit-testing share this geometry. For example, cell (2,1) is at x =
            // 2*65+30 = 160, y = 1*45+30 = 75, and is 40x18 px.
            return new Rectangle(x * 65 + 30, y * 45 + 30, 40, 18);
        }
        /// <summary>
        /// The first call XOR-erases the old frame and the second draws the resized one. Width and
        /// height go negative when dragging left or up; MouseUp normalises them.
        /// </summary>
        private void MoveRect(Point newLocation)
        {
            EraceDownRect();
            this.downRect.Width = newLocation.X - this.downRect.Left;
            this.downRect.Height = newLocation.Y - this.downRect.Top;
            EraceDownRect();
        }

        /// <summary>
        /// DrawReversibleFrame inverts screen pixels, so drawing the same rectangle twice restores
        /// them. That is why it serves both to draw and to erase.
        /// </summary>
        private void EraceDownRect()
        {
            //XORで反転色で描く
            ControlPaint.DrawReversibleFrame(
                this.RectangleToScreen(this.downRect),
                Color.White,
                FrameStyle.Dashed);
        }

        private void SetDownRect(Point firstPoint)
        {
            // Capture keeps MouseMove and MouseUp coming to this panel. Cursor.Clip holds the
            // cursor inside the client area, given in screen coordinates.
            this.Capture = true;
            Cursor.Clip = this.RectangleToScreen(
                new Rectangle(0, 0,
                this.ClientSize.Width,
                this.ClientSize.Height));

            // The frame starts as a 1x1 rectangle at the press point, so a click with no movement
            // still hits the cell under it.
            downRect = new Rectangle(
                firstPoint.X, firstPoint.Y, 1, 1);
        }
        public EnableSelect()
        {
            //保険(null)
            this.downRect = Rectangle.Empty;
            //コントロールにPAINTイベントハンドラを追加。
            this.Paint += new PaintEventHandler(EnableSelect_Paint);
            this.Resize += new EventHandler(EnableSelect_Resize);
            this.MouseDown += new MouseEventHandler(EnableSelect_MouseDown);
            this.MouseMove += new MouseEventHandler(EnableSelect_MouseMove);
            this.MouseUp += new MouseEventHandler(EnableSelect_MouseUp);
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer paints off-screen in WM_PAINT,
            // which cuts flicker on each Invalidate.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        private void EnableSelect_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            //離されたのでMouseMoveイベントで座標を更新しない
            this.Capture = false;
            // An empty rectangle releases the cursor clip set in SetDownRect.
            Cursor.Clip = Rectangle.Empty;
            down = false;
            // Removes the last XOR frame before the panel repaints.
            EraceDownRect();

            // Turns a negative size into a positive one. For example, a drag from (200,100) to
            // (150,80) gives width -50 and height -20, which becomes a 50x20 rectangle at
            // (150,80).
            Rectangle selRect = this.downRect;
            if (selRect.Width < 0)
            {
                selRect.Offset(selRect.Width, 0);
                selRect.Width = -selRect.Width;
            }
            if (selRect.Height < 0)
            {
                selRect.Offset(0, selRect.Height);
                selRect.Height = -selRect.Height;
            }
            for (int i = 0; i < getXCount(); i++)
            {
                for (int h = 0; h < getYCount(); h++)
                {
                    Rectangle eachRect = GetRect(i, h);
                    if (IsControl)
                    {
                        if (selRect.IntersectsWith(eachRect))
                        {
                            // A frame no larger than 10 px each way counts as a click and toggles
                            // the cell. A larger drag only adds cells, never removes them.
                            if (selRect.Width <= 10 && selRect.Height <= 10)
                            {
                                selectIndex[i, h] = !selectIndex[i, h];
                            }
                            else
                            {
                                selectIndex[i, h] = true;
                            }
                        }

                    }
                    else
                    {
                        // Without IsControl the selection is replaced: only intersected cells stay
                        // selected, so a click on empty space clears all.
                        selectIndex[i, h] = selRect.IntersectsWith(eachRect);
                    }
                }
            }
            // Reset so the next frame does not start from stale bounds.
            downRect = Rectangle.Empty;
            this.Invalidate();
        }

        private void EnableSelect_MouseMove(object sender, MouseEventArgs e)
        {
            if (down)
            {
                System.Drawing.Point newpoint = e.Location;
                MoveRect(newpoint);
            }
        }

        private void EnableSelect_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                down = true;
                SetDownRect(e.Location);
            }
        }

        private void EnableSelect_Resize(object sender, EventArgs e)
        {
            this.Invalidate();    //リペイント……
        }


        /// <summary>
        /// Four looks per cell: enabled and selected is sky blue with a dotted blue border, enabled
        /// only is red, selected only is dark blue, and neither is a white outline only.
        /// </summary>
        private void EnableSelect_Paint(object sender, PaintEventArgs e)
        {
            if (IsKuka)
            {
                // Nothing is drawn until both the Enables array and the selection exist.
                if (null == DJArrayK.Enables) { return; }
                if (null == selectIndex) { return; }
                for (int i = 0; i < getXCount(); i++)
                {
                    for (int h = 0; h < getYCount(); h++)
                    {
                        Rectangle rect = GetRect(i, h);
                        if (DJArrayK.Enables[i, h] && selectIndex[i, h])        //Enables[i,h]でイネーブルとselectIndex[i,h]で指している最後クリックで選択された座標なりが返される。
                        {
                            e.Graphics.FillRectangle(Brushes.DeepSkyBlue, rect);
                            using (Pen pen = new Pen(Brushes.Blue))
                            {
                                pen.DashStyle = DashStyle.Dot;
                                e.Graphics.DrawRectangle(pen, rect);
                            }
                        }
                        else if (DJArrayK.Enables[i, h] && !selectIndex[i, h])
                        {
                            e.Graphics.FillRectangle(Brushes.Red, rect);
                            e.Graphics.DrawRectangle(Pens.White, rect);//色で判断しているだけなので、背景を白色にしてもOK。
                        }
                        else if (!DJArrayK.Enables[i, h] && selectIndex[i, h])
                        {
                            e.Graphics.FillRectangle(Brushes.DarkBlue, rect);
                            e.Graphics.DrawRectangle(Pens.SkyBlue, rect);
                        }
                        else
                        {
                            e.Graphics.DrawRectangle(Pens.White, rect);
                        }

                        // The index label is centred on the cell, nudged a couple of pixels right
                        // and down.
                        String String = String.Format("({0},{1})", i , h);
                        var size = e.Graphics.MeasureString(String, this.Font);
                        e.Graphics.DrawString(String, this.Font, Brushes.White, new PointF(rect.X - size.Width / 2 +rect.Width / 2 + 1, rect.Y + rect.Height / 2 - size.Height / 2 + 2));

                        // The offset is written above the cell only when X or Y is nonzero; Z is
                        // not checked.
                        if (DJArrayK.Offset[i, h].X != 0 || DJArrayK.Offset[i, h].Y != 0)
                        {
                            String = String.Format("({0}mm,{1}mm)", DJArrayK.Offset[i, h].X, DJArrayK.Offset[i, h].Y);
                            size = e.Graphics.MeasureString(String, this.Font);
                            e.Graphics.DrawString(String, this.Font, Brushes.White, new PointF(rect.X - size.Width / 2 + rect.Width / 2, rect.Y - size.Height));
                        }
                        
                    }
                }
            }
            else
            {
                // Same drawing as the branch above, but for DJArray; changes to one branch need
                // the same change in the other.
                if (null == DJArray.Enables) { return; }
                if (null == selectIndex) { return; }
                for (int i = 0; i < getXCount(); i++)
                {
                    for (int h = 0; h < getYCount(); h++)
                    {
                        Rectangle rect = GetRect(i, h);
                        if (DJArray.Enables[i, h] && selectIndex[i, h])        //Enables[i,h]でイネーブルとselectIndex[i,h]で指している最後クリックで選択された座標なりが返される。
                        {
                            e.Graphics.FillRectangle(Brushes.DeepSkyBlue, rect);
                            using (Pen pen = new Pen(Brushes.Blue))
                            {
                                pen.DashStyle = DashStyle.Dot;
                                e.Graphics.DrawRectangle(pen, rect);
                            }
                        }
                        else if (DJArray.Enables[i, h] && !selectIndex[i, h])
                        {
                            e.Graphics.FillRectangle(Brushes.Red, rect);
                            e.Graphics.DrawRectangle(Pens.White, rect);//色で判断しているだけなので、背景を白色にしてもOK。
                        }
                        else if (!DJArray.Enables[i, h] && selectIndex[i, h])
                        {
                            e.Graphics.FillRectangle(Brushes.DarkBlue, rect);
                            e.Graphics.DrawRectangle(Pens.SkyBlue, rect);
                        }
                        else
                        {
                            e.Graphics.DrawRectangle(Pens.White, rect);
                        }

                        String String = String.Format("({0},{1})", i, h);
                        var size = e.Graphics.MeasureString(String, this.Font);
                        e.Graphics.DrawString(String, this.Font, Brushes.White, new PointF(rect.X - size.Width / 2 + rect.Width / 2 + 1, rect.Y + rect.Height / 2 - size.Height / 2 + 2));

                        if (DJArray.Offset[i, h].X != 0 || DJArray.Offset[i, h].Y != 0)
                        {
                            String = String.Format("({0}mm,{1}mm)", DJArray.Offset[i, h].X, DJArray.Offset[i, h].Y);
                            size = e.Graphics.MeasureString(String, this.Font);
                            e.Graphics.DrawString(String, this.Font, Brushes.White, new PointF(rect.X - size.Width / 2 + rect.Width / 2, rect.Y - size.Height));
                        }
                    }
                }
            }
        }
    }
}
