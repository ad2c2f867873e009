/*
 * Holds one stored command byte array for a product, path and sub-path.
 */
using System;

namespace PLC.Dispensing.Main
{
    public class Dis_row : Garretor.Entities.Entity
    {
        public long ProductID { get; set; }
        public UInt32 PathNum { get; set; }
        public int SubPathNum { get; set; }
        public byte[] Command { get; set; }

    }
}
