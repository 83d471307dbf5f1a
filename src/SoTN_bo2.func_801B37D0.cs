/*
 * Keeps the signed halfword at offset 2 of a globally referenced object within a range, measured
 * after adding a global signed offset: if the word at offset 8 is positive the sum is capped at
 * 424, and if it is negative the sum is raised to at least 88.
 */
namespace Recompiled {
    public static partial class SoTN_bo2 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B37D0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory ps = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
c.A1 = 2147942400u;
c.A1 = ps.ReadU32(c.A1 - 15432u);
c.V1 = 2147942400u;
c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12430u);
c.V0 = (uint)(short)ps.ReadU16(c.A1 + 2u);
c.A0 = c.V0 + c.V1;
c.V0 = ps.ReadU32(c.A1 + 8u);
if ((int)c.V0 <= (int)0u) {
c.SP = c.SP - 8u;
} else {
c.SP = c.SP - 8u;
// The test fires once the sum is 425 or more; for example, offset 100 and field 330 give 438, so
// the field becomes 324.
c.A0 = c.A0 + 8u;
c.V0 = (uint)((int)c.A0 < (int)433u ? 1 : 0);
if (c.V0 != 0u) {
c.V0 = 424u;
} else {
c.V0 = 424u;
c.V0 = c.V0 - c.V1;
ps.WriteU16(c.A1 + 2u, (ushort)c.V0);
c.A1 = 2147942400u;
c.A1 = ps.ReadU32(c.A1 - 15432u);
}
c.V0 = ps.ReadU32(c.A1 + 8u);
}
if ((int)c.V0 >= (int)0u) {
c.A0 = c.A0 - 8u;
} else {
c.A0 = c.A0 - 8u;
// This branch runs only for a negative word, so the plain sum minus 8 is tested, and any sum below
// 88 is raised to 88.
c.V0 = (uint)((int)c.A0 < (int)80u ? 1 : 0);
if (c.V0 == 0u) {
c.V0 = 88u;
} else {
c.V0 = 88u;
c.V1 = 2147942400u;
c.V1 = ps.ReadU16(c.V1 + 12430u);
c.V0 = c.V0 - c.V1;
ps.WriteU16(c.A1 + 2u, (ushort)c.V0);
}
}
// This releases the 8-byte stack frame reserved in both branches; nothing is stored in it.
c.SP = c.SP + 8u;
        }
    }
}
