/*
 * Turns clicks on the path-tool buttons of DisEdit into commands: each handler passes one fixed
 * DJ_Type value to AddCommand, defined elsewhere in the class. Every handler first checks
 * IxroNix.Data.PLC.CurrentID and returns without adding anything while it is 0, so the shared
 * CurrentID decides whether any tool works at all. The dot and shape-filling tools also check
 * collections on this.Dis. Dispose stops the 3D view's Direct3D rendering before the form
 * components and the base control are released.
 */
using System;
using System.Windows.Forms;
using IxroNix.Dispensing;
using PLC.Viewport.Main;
using IxroNix.Data;
using IxroNix.Control;
using IxroNix.DispensingEx;
using static IxroNix.DispensingEx.DispensingEx;
using HelixToolkit.Wpf.SharpDX;
using SharpDX;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// Checks the shared PLC.CurrentID on each click, so a click made while the ID is 0 is
        /// dropped and not kept for later.
        /// </summary>
        private void DispensingTracks_Click(object sender, EventArgs e)
        {
            // A value of 0 ends the handler before AddCommand, so no DJ_DispensingTracks command
            // is created; any other value, positive or negative, lets it through.
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DispensingTracks);
        }
        /// <summary>
        /// Adds the circle tool's command under the same CurrentID guard as the tracks handler.
        /// </summary>
        private void DispensingCircle_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DispensingCircle);
        }
        private void InWallTracks_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_InWallTracks);
        }
        /// <summary>
        /// This handler and FillingShape are the only ones with a second condition beyond the
        /// CurrentID check.
        /// </summary>
        private void DisDot_Click(object sender, EventArgs e)
        {
            // Needs at least one entry in this.Dis.Action as well as a nonzero ID. For example,
            // with CurrentID 5 and an empty Action list, the handler returns and DJ_DisDot is not
            // added. With the ID at 0, || stops the test before Action.Count is read.
            if (IxroNix.Data.PLC.CurrentID == 0 || this.Dis.Action.Count == 0)
                return;
            AddCommand(DJ_Type.DJ_DisDot);
        }
        private void OutWallDirection_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_OutWallDirection);
        }
        private void OutWallVerticalLines_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_OutWallVerticalLines);
        }
        private void OutWallHorizontalLines_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_OutWallHorizontalLines);
        }
        private void OutWallYLines_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_OutWallYLines);
        }
        private void OutWallTrack_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_OutWallTrack);
        }
        private void DropCrossLine_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DropCrossLine);
        }
        private void DropStar_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DropStar);
        }
        private void AddHLines_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_AddHLines);
        }
        private void AddHYLines_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_AddHYLines);
        }
        private void AddVLines_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_AddVLines);
        }
        /// <summary>
        /// The U-shape dot tool below checks only CurrentID, unlike DisDot. It is accepted even
        /// when this.Dis.Action is empty.
        /// </summary>
        private void DisUShapeDot_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DisUShapeDot);
        }
        private void DisShapeDot_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DisShapeDot);
        }
        private void SpotTrans_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_SpotTrans);
        }
        private void XSpotTrans_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_XSpotTrans);
        }
        private void WaveTrans_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_WaveTrans);
        }
        private void XWaveTrans_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_XWaveTrans);
        }
        private void DispensingHole_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DispensingHole);
        }
        /// <summary>
        /// The X-prefixed combine tool maps to DJ_XDJsCombineOneDJ, a separate value from the
        /// DJ_DJsCombineOneDJ used by DJsCombineOneDJ_Click further down.
        /// </summary>
        private void XDJsCombineOneDJ_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_XDJsCombineOneDJ);
        }
        private void TrackOffset_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_TrackOffset);
        }
        private void TrackReverse_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_TrackReverse);
        }
        private void DispensingRect_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DispensingRect);
        }
        private void AddVYLines_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_AddVYLines);
        }
        private void AddGridLines_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_AddGridLines);
        }
        private void DispensingArc_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DispensingArc);
        }
        private void InWallCircle_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_InWallCircle);
        }
        private void InWallDirection_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_InWallDirection);
        }
        /// <summary>
        /// JumpCoordination2 and JumpCoordination further down pass different DJ_Type values, so
        /// each button adds its own command type.
        /// </summary>
        private void JumpCoordination2_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_JumpCoordination2);
        }
        private void DefocusingTrack_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DefocusingTrack);
        }
        private void SpotJump_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_SpotJump);
        }
        /// <summary>
        /// Shape filling is the second handler with an extra precondition.
        /// </summary>
        private void FillingShape_Click(object sender, EventArgs e)
        {
            // Needs this.Dis.AOI to hold at least one entry. With CurrentID 3 and an empty AOI
            // collection, the click adds nothing. As with DisDot, a zero ID stops the test before
            // AOI.Count is read.
            if (IxroNix.Data.PLC.CurrentID == 0 || this.Dis.AOI.Count == 0)
                return;
            AddCommand(DJ_Type.DJ_FillingShape);
        }
        /// <summary>
        /// The second filling tool checks only CurrentID, so it adds DJ_FillingShape2 even when AOI
        /// is empty.
        /// </summary>
        private void FillingShape2_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_FillingShape2);
        }
        private void RemainingAndTailing_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_RemainingAndTailing);
        }
        private void DJsCombineOneDJ_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_DJsCombineOneDJ);
        }
        private void JumpCoordination_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            AddCommand(DJ_Type.DJ_JumpCoordination);
        }
        /// <summary>
        /// Shuts down the 3D viewport's rendering before the managed components and the base
        /// control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Each ?. returns early if View3D, its Viewport3D or the RenderHost is null, so a view
            // that never got a render host is skipped without an exception. The call runs whether
            // disposing is true or false and comes before the components are released.
            View3D?.Viewport3D?.RenderHost?.EndD3D();

            // Components are disposed only when disposing is true and the container exists. A call
            // with disposing false leaves them to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called last, so the base control is torn down only after rendering has stopped and
            // the components are gone.
            base.Dispose(disposing);
        }
    }
}
