/*
 * Per-frame update routines for two entity kinds, run against a MIPS-style register context and
 * PSMemory. Each takes an entity pointer in A0, keeps it in a saved register, and reads and writes
 * the entity's fields by byte offset. The halfword at +44 acts as a step counter that drives the
 * branching. Both routines save S0, S1 and RA in a 32-byte stack frame and restore them on exit,
 * so callees may change those registers. Both use the initialiser template at 0x80180000+1228 and
 * call the global function pointer stored at 0x80040000-14372.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityBlock(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast assumes m is a PSMemory; any other IMemory implementation throws
            // InvalidCastException.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Frame layout: S0 at +16, S1 at +20, RA at +24, read back in the epilogue.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            // Step 0 initialises, step 1 waits, step 2 runs the collision step, and any other
            // value goes straight to the hit checks.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L_800415BC;
            }
            // ReadU16 is never negative and step 1 was taken above, so this test passes only for
            // step 0.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.A0 = c.S0;
                    goto L_80041510;
                }
                c.A0 = c.S0;
                goto L_800416A0;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                goto L_800415F4;
            }
            c.V0 = 16384u;
            c.A0 = c.S0;
            goto L_800416A0;
        L_80041510:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1228u;
            c.RA = 2149188068u;
            BO5_InitializeEntity(c, m);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 2147745792u;
            // If the global byte flag is already set, the step jumps to 16 and +2/+6 move by 32
            // with no child spawned; later frames then take the default branch and run only the
            // hit checks.
            c.V0 = a.ReadU8(c.V0 - 16820u);
            if (c.V0 == 0u) {
                c.V0 = 16u;
                goto L_800415B8;
            }
            c.V0 = 16u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V1 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + 32u;
            c.V1 = c.V1 + 32u;
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            goto L_8004169C;
        L_800415B8:
            c.A0 = 26u;
            c.A1 = c.S0;
            c.A2 = c.S0 + 188u;
            c.RA = 2149188144u;
            BO5_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 190u);
            c.V1 = a.ReadU16(c.S0 + 194u);
            c.V0 = c.V0 + 16u;
            c.V1 = c.V1 + 16u;
            a.WriteU16(c.S0 + 190u, (ushort)c.V0);
            a.WriteU16(c.S0 + 194u, (ushort)c.V1);
        L_800415BC:
            c.V0 = a.ReadU16(c.S0 + 226u);
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                goto L_800416A0;
            }
            c.A0 = c.S0;
            c.V0 = 1u;
            c.At = 2147745792u;
            a.WriteU8(c.At - 16820u, (byte)c.V0);
            goto L_80041690;
        L_800415F4:
            c.V0 = 16384u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1580u;
            a.WriteU32(c.S0 + 8u, c.V0);
            c.RA = 2149188220u;
            BO5_UnkCollisionFunc2(c, m);
            c.V1 = 2147745792u;
            // The function pointer is called with 1604 only when the low three bits of this global
            // word are zero; for example, 8 calls it and 9 does not.
            c.V1 = a.ReadU32(c.V1 - 13928u);
            c.V1 = c.V1 & 7u;
            if (c.V1 == 0u) {
                goto L_8004165C;
            }
            c.S1 = c.V0;
            goto L_80041668;
        L_8004165C:
            c.S1 = c.V0;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1604u;
            c.RA = 2149188264u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L_80041668:
            c.V0 = c.S1 & 96u;
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                goto L_800416A0;
            }
            c.A0 = c.S0;
        L_80041690:
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        L_8004169C:
            c.A0 = c.S0;
        L_800416A0:
            c.A1 = 8u;
            c.A2 = 6u;
            c.A3 = 4u;
            c.V0 = 1u;
            a.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.V0 = 4294967228u;
            a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = 6u;
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.RA = 2149188352u;
            BO5_GetPlayerCollisionWith(c, m);
            // Bit 2 of the result increments global halfwords at 0x80090000+29838 and
            // 0x80070000+13278, each wrapping at 16 bits.
            c.V0 = c.V0 & 4u;
            if (c.V0 != 0u) {
                goto L_80041788;
            }
            c.A1 = 16u;
            goto L_8004178C;
        L_80041788:
            c.A1 = 16u;
            c.V0 = 2148073472u;
            c.V0 = c.V0 + 29838u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 13278u);
            c.A0 = a.ReadU16(c.V0);
            c.V1 = c.V1 + 1u;
            c.A0 = c.A0 + 1u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 13278u, (ushort)c.V1);
            a.WriteU16(c.V0, (ushort)c.A0);
        L_8004178C:
            c.A0 = c.S0;
            c.A2 = 48u;
            c.A3 = 7u;
            c.V0 = 4294967280u;
            a.WriteU16(c.A0 + 16u, (ushort)c.V0);
            c.V0 = 4294967236u;
            a.WriteU16(c.A0 + 18u, (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.A0 + 70u, (byte)c.V0);
            c.V0 = 48u;
            a.WriteU8(c.A0 + 71u, (byte)c.V0);
            c.RA = 2149188452u;
            BO5_GetPlayerCollisionWith(c, m);
            // Restore saved registers and pop the frame.
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// The statue initialises while step +44 is 0. When bit 0x100 of +52 is set, it spawns a
        /// child, calls the global pointer with 1621 and destroys itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityStatue(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            // This routine never writes +44 itself, so initialisation repeats on every frame that
            // +44 reads 0.
            c.V0 = a.ReadU16(c.S1 + 44u);
            if (c.V0 != 0u) {
                goto L_80041910;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1228u;
            c.RA = 2149188528u;
            BO5_InitializeEntity(c, m);
            // Sets +86 and +60 to 2 and +62 to 4. The box offsets are -8 and -32, with size bytes
            // 8 and 16.
            c.V0 = 2u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            a.WriteU16(c.S1 + 60u, (ushort)c.V0);
            c.V0 = 4u;
            a.WriteU16(c.S1 + 62u, (ushort)c.V0);
            c.V0 = 4294967288u;
            a.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = 4294967264u;
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 2147942400u;
            // This global halfword is sign-extended, so any value below 128, negatives included,
            // clears +60. For example, 127 clears it and 128 leaves it at 2.
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L_80041910;
            }
            a.WriteU16(c.S1 + 60u, (ushort)0);
        L_80041910:
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                goto L_800419B8;
            }
            // AllocEntity receives two addresses 6016 bytes apart. A zero result skips only the
            // child; the callback and destruction still run.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149188644u;
            BO5_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                goto L_800419A0;
            } else {
                goto L_80041938;
            }
        L_800419A0:
            c.A0 = 2u;
            goto L_80041A04;
        L_80041938:
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149188668u;
            BO5_CreateEntityFromEntity(c, m);
            // The type-2 child gets +48 set to 1, and its +2 and +6 halfwords are moved back by 8.
            c.V0 = 1u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V1 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 8u;
            c.V1 = c.V1 - 8u;
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            a.WriteU16(c.S0 + 6u, (ushort)c.V1);
        L_80041A04:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1621u;
            c.RA = 2149188720u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149188728u;
            DestroyEntity_bo5(c, m);
        L_800419B8:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

    }
}
