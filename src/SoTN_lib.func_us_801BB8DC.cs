/*
 * Steps the entity whose address is stored at 0x8006C3B8 through four states keyed by its halfword
 * at offset 0x2E, rereading that pointer several times. State 0 saves halfword 0x16 into 0xB2,
 * adjusts flags and moves to state 1, or straight to state 2 when A0 is zero. State 1 waits for
 * bit 0 of UnkCollisionFunc3_lib's result, and state 2 raises byte 0x6C by 4 per call. State 3
 * alternates halfword 0x16 for 0x20 calls, restores it and calls SetStep_lib with 1; steps above 3
 * do nothing.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_lib {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BB8DC(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x18u;
            c.A1 = 0x80070000u;
            // A1 is the entity; A2 keeps the caller's A0, which is needed later as the state-0
            // branch condition and as the state-1 collision argument.
            c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
            mem.WriteU32(c.SP + 0x10u, c.RA);
            c.V1 = mem.ReadU16(c.A1 + 0x2Eu);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.A2 = c.A0;
            } else {
                c.A2 = c.A0;
                // The step is read zero-extended, so this signed compare only separates 0 from 2
                // and 3; any other value exits.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto Exit;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto Step2;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto Exit;
                    }
                    goto Step3;
                }
                // State 0 clears 0x56 and 0x3C, ORs 8 into byte 0x19 and lowers 0x24 by 0x10. It
                // saves 0x16 into 0xB2 for state 3 to restore and writes 2 to byte 0x6C, the value
                // state 2 counts up from.
                c.V0 = mem.ReadU16(c.A1 + 0x24u);
                c.A0 = mem.ReadU16(c.A1 + 0x16u);
                c.V1 = mem.ReadU8(c.A1 + 0x19u);
                mem.WriteU16(c.A1 + 0x56u, (ushort)0);
                mem.WriteU16(c.A1 + 0x3Cu, (ushort)0);
                c.V1 = c.V1 | 8u;
                mem.WriteU8(c.A1 + 0x19u, (byte)c.V1);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                c.V0 = c.V0 - 0x10u;
                mem.WriteU16(c.A1 + 0x24u, (ushort)c.V0);
                c.V0 = 2u;
                mem.WriteU16(c.A1 + 0xB2u, (ushort)c.A0);
                mem.WriteU8(c.V1 + 0x6Cu, (byte)c.V0);
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                c.V0 = mem.ReadU16(c.A0 + 0x2Eu);
                c.V1 = mem.ReadU32(c.A0 + 0x34u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 0x2000u;
                mem.WriteU16(c.A0 + 0x2Eu, (ushort)c.V0);
                // Word 0x34 gets bit 0x2000 set, and the 0xFFFFF3FF mask clears bits 0x400 and
                // 0x800.
                c.V0 = 0xFFFFF3FFu;
                c.V1 = c.V1 & c.V0;
                // With a nonzero argument the step stays at 1; with zero it is overwritten to 2,
                // skipping the collision wait.
                if (c.A2 != 0u) {
                    mem.WriteU32(c.A0 + 0x34u, c.V1);
                    goto Exit;
                }
                mem.WriteU32(c.A0 + 0x34u, c.V1);
                c.V0 = 2u;
                mem.WriteU16(c.A0 + 0x2Eu, (ushort)c.V0);
                goto Exit;
            }
            c.A0 = c.A2;
            c.RA = 0x801BB9B0u;
            UnkCollisionFunc3_lib(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.A0 = 1u;
                goto Exit;
            }
            c.A0 = 1u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.V1 = mem.ReadU16(c.V0 + 0x2Eu);
            mem.WriteU16(c.V0 + 0x56u, (ushort)c.A0);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.V0 + 0x2Eu, (ushort)c.V1);
            goto Exit;
        Step2:
            c.V0 = mem.ReadU8(c.A1 + 0x6Cu);
            c.V0 = c.V0 + 4u;
            mem.WriteU8(c.A1 + 0x6Cu, (byte)c.V0);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = mem.ReadU8(c.V1 + 0x6Cu);
            c.V0 = (uint)(c.V0 < 0xA1u ? 1 : 0);
            if (c.V0 != 0u) {
                goto Exit;
            }
            mem.WriteU8(c.V1 + 0x19u, (byte)0);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            mem.WriteU8(c.V0 + 0x18u, (byte)0);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            c.V0 = mem.ReadU16(c.A0 + 0x2Eu);
            c.V1 = 0x20u;
            mem.WriteU16(c.A0 + 0xB0u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A0 + 0x2Eu, (ushort)c.V0);
            goto Exit;
        Step3:
            c.V0 = mem.ReadU16(c.A1 + 0xB0u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = 0x819Fu;
            } else {
                c.V0 = 0x819Fu;
                c.V0 = mem.ReadU16(c.A1 + 0xB2u);
                mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
                goto CountDown;
            }
            mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
        CountDown:
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
            c.V0 = mem.ReadU16(c.A1 + 0xB0u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.A1 + 0xB0u, (ushort)c.V0);
            // Shifting left by 16 tests only the low 16 bits, so the countdown ends after 0x20
            // calls. At that point 0x3C becomes 3, 0x16 gets its saved value back and SetStep_lib
            // receives 1.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.A0 = 1u;
            } else {
                c.A0 = 1u;
                c.V1 = mem.ReadU16(c.A1 + 0xB2u);
                c.V0 = 3u;
                mem.WriteU16(c.A1 + 0x3Cu, (ushort)c.V0);
                mem.WriteU16(c.A1 + 0x16u, (ushort)c.V1);
                c.RA = 0x801BBAA4u;
                SetStep_lib(c, m);
            }
        Exit:
            c.RA = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x18u;
        }
    }
}
