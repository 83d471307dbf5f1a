using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines this stage calls that no file of it holds. Their twins in other stages call each stage's own
    /// helpers, so they are written here with this stage's.
    /// </summary>
    public static partial class SoTN_nz0
    {
        /// <summary>
        /// Runs one node (A0) of the chain its callers walk, for nodes with bit 8 of byte +43 set. The word at
        /// +0 is the node's primitive. On the first call (its byte +36 zero) the node and primitive are set up
        /// from the current entity's position, facing and +36 and the byte becomes 1; while it is 1 each call runs UnkPrimHelper, adds
        /// 8192 to the primitive's +16 and, once that passes 131072, runs UnkPolyFunc0. Other values do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C53AC_nz0(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory) m;
            c.SP = c.SP - 24u;
            pm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 20u, c.RA);
            c.V0 = pm.ReadU32(c.S0);
            c.V1 = pm.ReadU8(c.V0 + 36u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
                c.V0 = 18u;
                pm.WriteU16(c.S0 + 26u, (ushort)(c.V0));
                c.V0 = 365u;
                pm.WriteU16(c.S0 + 14u, (ushort)(c.V0));
                c.V0 = 80u;
                pm.WriteU8(c.S0 + 12u, (byte)(c.V0));
                // +36 and +48 receive the values just written to +12 and +24, which are 80 and 96.
                c.V1 = pm.ReadU8(c.S0 + 12u);
                c.V0 = 96u;
                pm.WriteU8(c.S0 + 24u, (byte)(c.V0));
                c.A0 = pm.ReadU8(c.S0 + 24u);
                c.V0 = 239u;
                pm.WriteU8(c.S0 + 25u, (byte)(c.V0));
                pm.WriteU8(c.S0 + 13u, (byte)(c.V0));
                c.V0 = 255u;
                pm.WriteU8(c.S0 + 49u, (byte)(c.V0));
                pm.WriteU8(c.S0 + 37u, (byte)(c.V0));
                c.V0 = pm.ReadU32(c.S0);
                pm.WriteU8(c.S0 + 36u, (byte)(c.V1));
                c.V1 = 16u;
                pm.WriteU8(c.S0 + 48u, (byte)(c.A0));
                pm.WriteU16(c.V0 + 28u, (ushort)(c.V1));
                c.V0 = pm.ReadU32(c.S0);
                pm.WriteU16(c.V0 + 30u, (ushort)(c.V1));
                // The word at this fixed address is an entity pointer. Its +2 and +6 seed the
                // position, its +36 plus 1 goes to +38, and its facing at +20 shifts x by -8 when
                // nonzero and by +8 when zero.
                c.V1 = 2147942400u;
                c.V1 = pm.ReadU32(c.V1 - 15432u);
                c.A0 = pm.ReadU32(c.S0);
                c.V0 = pm.ReadU16(c.V1 + 2u);
                pm.WriteU16(c.A0 + 20u, (ushort)(c.V0));
                c.A0 = pm.ReadU32(c.S0);
                c.V0 = pm.ReadU16(c.V1 + 6u);
                pm.WriteU16(c.A0 + 10u, (ushort)(c.V0));
                c.V0 = pm.ReadU16(c.V1 + 20u);
                if (c.V0 != 0u) {
                    c.V1 = pm.ReadU32(c.S0);
                    c.V0 = pm.ReadU16(c.V1 + 20u);
                    c.V0 = c.V0 - 8u;
                } else {
                    c.V1 = pm.ReadU32(c.S0);
                    c.V0 = pm.ReadU16(c.V1 + 20u);
                    c.V0 = c.V0 + 8u;
                }
                pm.WriteU16(c.V1 + 20u, (ushort)(c.V0));
                c.V1 = pm.ReadU32(c.S0);
                c.V0 = pm.ReadU8(c.V1 + 40u);
                // +12 becomes 16384 when byte +40 is nonzero, otherwise 0xFFFFC000 = -16384.
                if (c.V0 != 0u) {
                    c.V0 = 16384u;
                } else {
                    c.V0 = 16384u;
                    c.V0 = 4294950912u;
                }
                pm.WriteU32(c.V1 + 12u, c.V0);
                c.V1 = pm.ReadU32(c.S0);
                // 0xFFFE0000 is -131072 as a signed word.
                c.V0 = 4294836224u;
                pm.WriteU32(c.V1 + 16u, c.V0);
                c.V1 = pm.ReadU32(c.S0);
                c.V0 = 128u;
                pm.WriteU8(c.V1 + 42u, (byte)(c.V0));
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU32(c.V0 - 15432u);
                c.V0 = pm.ReadU16(c.V0 + 36u);
                c.V1 = 2u;
                pm.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                c.V1 = pm.ReadU32(c.S0);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                c.V0 = 1u;
                // The state is set to 1 last, so setup runs only once per primitive.
                pm.WriteU8(c.V1 + 36u, (byte)(c.V0));
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.A0 = c.S0;
                    c.RA = 2149355100u;
                    UnkPrimHelper_nz0(c, m);
                    c.V1 = pm.ReadU32(c.S0);
                    c.V0 = pm.ReadU32(c.V1 + 16u);
                    // Each frame adds 8192 and compares the result signed against 131072. Starting
                    // from -131072, and counting only this add, the test first passes on the 33rd
                    // frame: -131072 + 33 × 8192 = 139264.
                    c.V0 = c.V0 + 8192u;
                    pm.WriteU32(c.V1 + 16u, c.V0);
                    c.V0 = pm.ReadU32(c.S0);
                    c.V1 = pm.ReadU32(c.V0 + 16u);
                    c.V0 = 131072u;
                    c.V0 = (((int) c.V0 < (int) c.V1) ? 1u : 0u);
                    if (c.V0 != 0u) {
                        c.A0 = c.S0;
                        c.RA = 2149355160u;
                        UnkPolyFunc0_nz0(c, m);
                    }
                }
            }
            c.RA = pm.ReadU32(c.SP + 20u);
            c.S0 = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
