using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines this overlay calls that no file of it holds. Their twins in bo4 differ only in the
    /// addresses of the doppelganger's state block in each overlay's own data; this overlay's own
    /// routines name the matching addresses here: the input word at 0x801D4308 (DopplegangerStepCrouch_rbo5,
    /// where bo4 reads 0x801D4D38), the flags at 0x801D4384 (func_us_801C4EE4, where bo4's
    /// func_us_801C58E4 writes 0x801D4DB4), the halfword at 0x801D438C (DopplegangerStepCrouch_rbo5,
    /// where bo4 reads 0x801D4DBC), and the halfwords at 0x801D433C and 0x801D433E
    /// (EntityDoppleganger40, where EntityDoppleganger10 uses 0x801D4D6C and 0x801D4D6E).
    /// </summary>
    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// As BO4_CheckMoveDirection: 0 while bit 2 of 0x801D4384 is set or neither 0x2000 nor
        /// 0x8000 is held in 0x801D4308; 1 when the held direction matches the facing at 0x800762EC;
        /// otherwise the facing is turned, 0x801D438C gets 1 and the result is -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckMoveDirection_rbo5(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.V0 = 0x801D0000;
            c.V0 = psm.ReadU16(c.V0 + 0x4384);
            c.V0 = c.V0 & 0x2;
            if (c.V0 != 0) {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x62EC;
            c.V1 = psm.ReadU16(c.A0);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V1 = 0x801D0000;
                c.V1 = psm.ReadU32(c.V1 + 0x4308);
                c.V0 = c.V1 & 0x2000;
                if (c.V0 != 0) {
                    c.V0 = 0xFFFFFFFF;
                    c.V1 = 0x1;
                    psm.WriteU16(c.A0, (ushort)0);
                    c.At = 0x801D0000;
                    psm.WriteU16(c.At + 0x438C, (ushort)c.V1);
                    return;
                }
                c.V0 = c.V1 & 0x8000;
                c.V0 = c.V0 != 0 ? 1u : 0u;
                return;
            }
            c.V1 = 0x801D0000;
            c.V1 = psm.ReadU32(c.V1 + 0x4308);
            c.V0 = c.V1 & 0x2000;
            if (c.V0 != 0) {
                c.V0 = 0x1;
                return;
            }
            c.V0 = c.V1 & 0x8000;
            c.V1 = 0x1;
            if (c.V0 != 0) {
                psm.WriteU16(c.A0, (ushort)c.V1);
                c.At = 0x801D0000;
                psm.WriteU16(c.At + 0x438C, (ushort)c.V1);
                c.V0 = 0xFFFFFFFF;
                return;
            }
            c.V0 = 0;
        }

        /// <summary>
        /// As func_us_801C5354 of bo4, with the count at 0x801D433E: a nonzero A0 clears the
        /// after-image nodes from 0x80086FEC and the fields of the entity at 0x800762D8; then
        /// 0x80076410 gets 1 and 0x80076412 gets 10, and a nonzero A1 (raised to at least 4) is
        /// stored at 0x801D433E.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C4954(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.V0 = 1;
            if (c.A0 != 0) {
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 + 0x34F8);
                c.At = 0x80070000;
                psm.WriteU8(c.At + 0x6411, (byte)c.V0);
                c.At = 0x80070000;
                psm.WriteU16(c.At + 0x6562, (ushort)0);
                c.At = 0x80070000;
                psm.WriteU16(c.At + 0x64A6, (ushort)0);
                c.At = 0x80070000;
                psm.WriteU16(c.At + 0x63EA, (ushort)0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.V0 = c.V0 + c.V1;
                while (c.V0 != 0) {
                    Interrupts.Poll(c, m);
                    psm.WriteU16(c.V0 + 0x14, (ushort)0);
                    c.V0 = psm.ReadU32(c.V0 + 0);
                }
            }
            c.V0 = 1;
            c.At = 0x80070000;
            psm.WriteU8(c.At + 0x6410, (byte)c.V0);
            c.V0 = 10;
            c.At = 0x80070000;
            psm.WriteU8(c.At + 0x6412, (byte)c.V0);
            c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
            if (c.A1 == 0) {
                return;
            }
            c.At = 0x801D0000;
            if (c.V0 != 0) {
                c.V0 = 4;
                psm.WriteU16(c.At + 0x433E, (ushort)c.V0);
                return;
            }
            c.V0 = 4;
            psm.WriteU16(c.At + 0x433E, (ushort)c.A1);
        }

        /// <summary>
        /// As BO4_func_us_801C5430, on 0x801D433C: keeps the larger of the stored halfword and A1,
        /// both signed 16-bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C4A30(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.V1 = c.A1;
            c.A0 = 0x801D0000;
            c.A0 = c.A0 + 0x433C;
            c.V0 = (uint)(short)psm.ReadU16(c.A0);
            c.A1 = c.A1 << 16;
            c.A1 = unchecked((uint)((int)c.A1 >> 16));
            c.A1 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.A1 == 0) {
                psm.WriteU16(c.A0, (ushort)c.V1);
            }
        }
    }
}
