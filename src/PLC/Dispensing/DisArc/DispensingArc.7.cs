/*
 * Declares ArcType, nested in DispensingArc, with explicit values 0, 1 and 2 for Arc, Evolvent and
 * EvolventClose.
 */
using BrightIdeasSoftware;
using PLC.Control.Main.Language;
using PLC.Data.Main;
using PLC.DispensingEx;
using PLC.Drc;
using PLC.Main;
using PLC.YKM;
using netDxf;
using netDxf.Entities;




namespace PLC.Dispensing.DisArc
{
    public partial class DispensingArc : DispensingArcEx
    {
        public enum ArcType
        {
            Arc = 0,
            Evolvent = 1,
            EvolventClose = 2,
        }

    }
}
