/*
 * Runs one update step for an entity record in emulated memory, with CpuContext registers and a
 * stack following a MIPS-style calling convention. When the halfword at entity+44 is zero, the
 * step first initializes the entity. It then derives words at +8 and +12 from an angle through
 * rcos and rsin, and obtains a 52-byte record through an indirect call. A -1 result hands the
 * entity to the routine at 2149253148 and ends the step. The shared tail animates and moves the
 * entity, then writes a 48-unit square around its position into the record.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCtulhuFireball_rnz0(CpuContext c, IMemory m)
        {
            // Opens a 32-byte frame and saves S1, RA and S0 there; every exit path restores these
            // three and pops the frame, so the two returns must stay in step with this layout.
            var ms = (PSMemory)m;
            c.SP = c.SP -32u;
            ms.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ms.WriteU32(c.SP + 24u, c.RA);
            ms.WriteU32(c.SP + 16u, c.S0);
            c.V0 = ms.ReadU16(c.S1 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2568u;
                c.RA = 2149291108u;
                InitializeEntity_rnz0(c, m);
                c.S0 = ms.ReadU16(c.S1 + 30u);
                c.V1 = ms.ReadU16(c.S1 + 20u);
                c.V0 = 4u;
                // Both branches store 4 at entity+25. With entity+20 zero the angle is offset by
                // 2048, otherwise it is negated; for example 0x100 becomes 0x900, or 0xFFFFFF00.
                if (c.V1 == 0u) {
                    ms.WriteU8(c.S1 + 25u, (byte)c.V0);
                    c.S0 = c.S0 + 2048u;
                }
                else {
                    ms.WriteU8(c.S1 + 25u, (byte)c.V0);
                    c.S0 = 0u - c.S0;
                }
                // The shift pair sign-extends the low 16 bits, so a negated 0x100 gives -256 as
                // the argument to rcos and rsin.
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149291156u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // Computes (v*2+v)*16, which is 48 times the value rcos returned; for example,
                // 4096 gives 196608.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                ms.WriteU32(c.S1 + 8u, c.V1);
                c.RA = 2149291180u;
                SoTN_main.rsin(c, m);
                c.A0 = 4u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                ms.WriteU32(c.S1 + 12u, c.V1);
                // Indirect call through a pointer word in memory, with A0=4 and A1=1. Its result
                // is sign-extended to 16 bits, and -1 means no slot was obtained.
                c.V0 = 2147745792u;
                c.V0 = ms.ReadU32(c.V0 -14408u);
                c.A1 = 1u;
                c.RA = 2149291220u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A1 == c.V0) {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149291588u;
                    Dispatcher.Call(c, m, 2149253148u);
                    c.RA = ms.ReadU32(c.SP + 24u);
                    c.S1 = ms.ReadU32(c.SP + 20u);
                    c.S0 = ms.ReadU32(c.SP + 16u);
                    c.SP = c.SP + 32u;
                    return;
                }
                // Computes ((i*3)*4+i)*4 = 52*i, the byte offset of slot i in the table; for
                // example, i=2 gives 104.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                // Keeps the slot index at entity+100 and the slot address at entity+124, and sets
                // bit 0x800000 in the flags at entity+52. The tail reads entity+124 on every later
                // step.
                c.V0 = ms.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                ms.WriteU32(c.S1 + 100u, c.A1);
                ms.WriteU32(c.S1 + 124u, c.A0);
                c.V0 = c.V0 | c.V1;
                ms.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 18u;
                ms.WriteU16(c.A0 + 26u, (ushort)c.V0);
                c.V1 = 2149056512u;
                c.V1 = ms.ReadU16(c.V1 + 2574u);
                c.V0 = 224u;
                ms.WriteU8(c.A0 + 36u, (byte)c.V0);
                ms.WriteU8(c.A0 + 12u, (byte)c.V0);
                c.V0 = 255u;
                ms.WriteU8(c.A0 + 48u, (byte)c.V0);
                ms.WriteU8(c.A0 + 24u, (byte)c.V0);
                c.V0 = 48u;
                ms.WriteU8(c.A0 + 25u, (byte)c.V0);
                ms.WriteU8(c.A0 + 13u, (byte)c.V0);
                c.V0 = 79u;
                ms.WriteU8(c.A0 + 49u, (byte)c.V0);
                ms.WriteU8(c.A0 + 37u, (byte)c.V0);
                // Field +14 gets the halfword read from the fixed global address plus one, and
                // field +38 gets entity+36 minus one.
                c.V1 = c.V1 + 1u;
                ms.WriteU16(c.A0 + 14u, (ushort)c.V1);
                c.V0 = ms.ReadU16(c.S1 + 36u);
                c.V1 = 115u;
                ms.WriteU16(c.A0 + 50u, (ushort)c.V1);
                c.V0 = c.V0 - 1u;
                ms.WriteU16(c.A0 + 38u, (ushort)c.V0);
            }
            // Runs on every call, whether or not initialization just happened; movement precedes
            // the corner writes so the square follows the updated position.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6616u;
            c.A1 = c.S1;
            c.RA = 2149291400u;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149291408u;
            MoveEntity_rnz0(c, m);
            // Halfwords +2 and +6 are the entity's two coordinates. Each is offset by -24 and +24
            // into paired record fields; for example, 100 gives 76 and 124.
            c.V0 = ms.ReadU16(c.S1 + 2u);
            c.A0 = ms.ReadU32(c.S1 + 124u);
            c.V0 = c.V0 -24u;
            ms.WriteU16(c.A0 + 32u, (ushort)c.V0);
            ms.WriteU16(c.A0 + 8u, (ushort)c.V0);
            c.V0 = ms.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + 24u;
            ms.WriteU16(c.A0 + 44u, (ushort)c.V0);
            ms.WriteU16(c.A0 + 20u, (ushort)c.V0);
            c.V0 = ms.ReadU16(c.S1 + 6u);
            c.V1 = 2147745792u;
            c.V1 = ms.ReadU32(c.V1 -13928u);
            c.V0 = c.V0 -24u;
            ms.WriteU16(c.A0 + 22u, (ushort)c.V0);
            ms.WriteU16(c.A0 + 10u, (ushort)c.V0);
            c.V0 = ms.ReadU16(c.S1 + 6u);
            c.V1 = c.V1 & 1u;
            c.V0 = c.V0 + 24u;
            ms.WriteU16(c.A0 + 46u, (ushort)c.V0);
            // Bit 0 of a global word selects 8 or 115 for record field +50; field +34 gets the
            // same value on either branch.
            if (c.V1 == 0u) {
                ms.WriteU16(c.A0 + 34u, (ushort)c.V0);
                c.V0 = 8u;
            }
            else {
                ms.WriteU16(c.A0 + 34u, (ushort)c.V0);
                c.V0 = 115u;
            }
            ms.WriteU16(c.A0 + 50u, (ushort)c.V0);
            // With flag bit 0x100 set, the step tries to spawn a companion entity, then always
            // calls the routine at 2149253148 with this entity.
            c.V0 = ms.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 -10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149291548u;
                Dispatcher.Call(c, m, 2149255308u);
                c.S0 = c.V0;
                // A zero result means no entity was provided, and spawning is skipped. Otherwise
                // CreateEntityFromEntity is called with A0=2, the source in A1 and the new entity
                // in A2, and 2 is written to the new entity at +48.
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                }
                else {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149291572u;
                    CreateEntityFromEntity_rnz0(c, m);
                    c.V0 = 2u;
                    ms.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 2149291588u;
                Dispatcher.Call(c, m, 2149253148u);
            }
            // Common exit restores the saved registers from the frame and pops its 32 bytes.
            c.RA = ms.ReadU32(c.SP + 24u);
            c.S1 = ms.ReadU32(c.SP + 20u);
            c.S0 = ms.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
