/*
 * Pairs a work callback with a state object and two string lists, filling the lists from optional
 * arrays passed to the constructor.
 */
using System.Collections.Generic;

namespace PLC.Dispensing.Main.Camera
{
    public class Work_Class
    {
        public delegate void Work_Dl(uint GroupIndex, int Num, int[] Data, int CCD_Num);
        public Work_Dl Work;

        public PLC.Dispensing.Dis.Dispensing.State Flag = new PLC.Dispensing.Dis.Dispensing.State();

        public List<string> DataCN = new List<string>();
        public List<string> DataEN = new List<string>();
        public Work_Class(Work_Dl Work, string[] CN = null, string[] EN = null)
        {
            // The field starts null, so += just stores the callback, and a null argument leaves it
            // null.
            this.Work += Work;
            // Null or empty arrays leave the lists empty.
            if (CN != null && CN.Length > 0)
            {
                this.DataCN.AddRange(CN);
            }
            if (EN != null && EN.Length > 0)
            {
                this.DataEN.AddRange(EN);
            }
        }
    }
}
