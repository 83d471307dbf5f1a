/*
 * Runs one update of the entity addressed by A0, driven by the step halfword at offset 44. Step 0
 * initializes it and loads a countdown at offset 130 from an eight-entry halfword table, picking
 * the entry from a dispatched call's result. Step 1 counts that value down and then advances to
 * step 2. Step 2 animates until AnimateEntity_no1 returns 0 and then destroys the entity; other
 * step values do nothing.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BB4C0(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP -= 24;

            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.RA);
            c.V1 = p.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 2 ? 1U : 0U;
            } else {
                c.V0 = c.V1 < 2 ? 1U : 0U;
                // Step 0 goes on to initialization, step 2 jumps to the animation code, and any
                // step above 2 returns at once.
                if (c.V0 != 0) {
                    if (c.V1 != 0) goto L_801BB57C;
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) goto L_801BB57C;
                    goto L_801BB594;
                }
                c.A0 = 0x80180000;
                c.A0 += 2612;
                c.RA = 0x801BB51C;
                InitializeEntity_no1(c, m);
                c.V0 = 73;
                p.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = p.ReadU8(c.S0 + 25);
                // Offset 26 is read before the writes below, so offset 28 receives the entity's
                // existing value.
                c.V1 = p.ReadU16(c.S0 + 26);
                p.WriteU16(c.S0 + 86, 0x0000);
                c.V0 = c.V0 | 3;
                p.WriteU8(c.S0 + 25, unchecked((byte)(c.V0)));
                p.WriteU16(c.S0 + 28, (ushort)(c.V1));
                c.RA = 0x801BB540;
                Dispatcher.Call(c, m, 0x801C19F0);
                // The low three bits, doubled, index the halfword table: a result of 13 gives 13 &
                // 7 = 5, which is byte offset 10.
                c.V0 &= 0x7;
                c.V0 <<= 1;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V1 = p.ReadU16(c.At + 5368);
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 26);
                c.V0 = ((int)c.V0 < 256) ? 1u : 0;
                if (c.V0 == 0) {
                    p.WriteU16(c.S0 + 130, (ushort)(c.V1));
                    goto L_801BB57C;
                }
                p.WriteU16(c.S0 + 130, (ushort)(c.V1));
                c.V0 = p.ReadU16(c.S0 + 36);
                c.V0 -= 4;
                p.WriteU16(c.S0 + 36, (ushort)c.V0);
                goto L_801BB57C;
            }
            c.V0 = p.ReadU16(c.S0 + 130);
            c.V0 -= 1;
            p.WriteU16(c.S0 + 130, (ushort)c.V0);
            // Only the low 16 bits count: a timer of 1 reaches 0 and advances the step, while a
            // timer already at 0 wraps to 0xFFFF and keeps counting.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) goto L_801BB57C;
            c.V0 = p.ReadU16(c.S0 + 44);
            c.V0 += 1;
            p.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_801BB57C;
        L_801BB594:
            c.A0 = 0x80180000;
            c.A0 += 5344;
            c.A1 = c.S0;
            c.RA = 0x801BB5BC;
            AnimateEntity_no1(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801BB5CC;
                DestroyEntity_no1(c, m);
            }
        L_801BB57C:
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 24;
        }
    }
}
