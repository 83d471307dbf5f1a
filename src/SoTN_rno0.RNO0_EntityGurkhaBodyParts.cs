/*
 * Entity update routines that work directly on memory and register state, reading and writing
 * entity fields by byte offset. The two entity routines take the entity address in A0, keep it in
 * S2, save S0–S2 and RA in a stack frame, and branch on the step halfword at +44. Step 0
 * initialises the entity from a descriptor address, and step 24 runs a two-stage scatter with a
 * random speed and angle. The body-part routine then dispatches on the parameter at +48 through a
 * jump table held in memory; one of its targets spawns a chain of child entities 188 bytes apart,
 * linked through +92, +96 and +160. The last two routines act on the entity held in a fixed global
 * pointer: one copies an angle to the slot 15 entities ahead, and one picks a code from a
 * horizontal distance.
 */
#pragma warning disable CA1806, CA1822, IDE0044, IDE0048

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

using static Recompiled.SoTN_main;

namespace Recompiled;
public static partial class SoTN_rno0 {

    /// <summary>
    /// Body-part update: A0 holds the entity, copied to S2 for the whole call. Steps 0, 1 and 24
    /// each have their own setup. Every path except sub-step 1 of step 24 then reaches the dispatch
    /// at L4, and the call returns through L9 unless a table target tail-calls elsewhere.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityGurkhaBodyParts(CpuContext c, IMemory m) {
        var memory = (PSMemory) m;
        // Reserves 72 bytes; S0–S2 and RA sit at the top and SP+16 upward is left free, which L5
        // passes to func_801CA320 as a buffer.
        c.SP = c.SP - 72u;
        memory.WriteU32(c.SP + 64u, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 68u, c.RA);
        memory.WriteU32(c.SP + 60u, c.S1);
        memory.WriteU32(c.SP + 56u, c.S0);
        c.V1 = memory.ReadU16(c.S2 + 44u);
        c.A0 = 1u;
        if (c.V1 == c.A0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L4;
                }
            } else {
                // Steps of 2 or more other than 24 do no setup and go straight to the dispatch at
                // L4.
                c.V0 = 24u;
                if (c.V1 != c.V0) {
                    goto L4;
                }
                goto L3;
            }
            // Step 0: the high byte of +48 picks the descriptor: 0 uses base+2928, 1 uses
            // base+2952 and 2 uses base+2976. Any other high byte skips RNO0_InitializeEntity; for
            // example +48 = 0x0103 has high byte 1 and selects base+2952.
            c.V0 = memory.ReadU16(c.S2 + 48u);
            c.V1 = c.V0 >> 8;
            if (c.V1 == c.A0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L2;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L2;
                    }
                    goto L0;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2928u;
                goto L1;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2952u;
            goto L1;
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2976u;
        L1:
            c.RA = 2149365240u;
            RNO0_InitializeEntity(c, m);
        L2:
            c.A0 = memory.ReadU8(c.S2 + 48u);
            c.V1 = memory.ReadU8(c.S2 + 25u);
            c.V0 = 6u;
            memory.WriteU8(c.S2 + 70u, (byte)c.V0);
            memory.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.V1 = c.V1 | 4u;
            memory.WriteU16(c.S2 + 48u, (ushort)c.A0);
            memory.WriteU16(c.S2 + 86u, (ushort)c.A0);
            memory.WriteU8(c.S2 + 25u, (byte)c.V1);
            goto L4;
        }
        // L6 may rewrite +156 after this copy, so +30 holds the value from before that write.
        c.V0 = memory.ReadU16(c.S2 + 156u);
        memory.WriteU16(c.S2 + 30u, (ushort)c.V0);
        goto L4;
    L3:
        c.V0 = memory.ReadU16(c.S2 + 46u);
        if (c.V0 != 0u) {
            if (c.V0 != c.A0) {
                goto L4;
            }
        } else {
            c.RA = 2149365332u;
            Random_rno0(c, m);
            // S1 is a speed of 16 to 47, taken from the low five bits of a random value.
            c.S1 = c.V0 & 31u;
            c.S1 = c.S1 + 16u;
            c.RA = 2149365344u;
            Random_rno0(c, m);
            // The angle is random*6 + 2304, cut to a signed 16-bit value; a random value of 0
            // gives 2304, and 10 gives 2364.
            c.S0 = c.V0 << 1;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + 2304u;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149365376u;
            rcos(c, m);
            // The 64-bit product is split into LO and HI, and only LO is used.
            long li0 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)li0;
            c.HI = (uint)((long)li0 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            // Adding the sign bit before the arithmetic shift halves the product toward zero, so
            // -7 becomes -3, not -4. The halved cosine product goes to +8, while the sine product
            // at +12 is stored whole.
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU32(c.S2 + 8u, c.V0);
            c.RA = 2149365408u;
            rsin(c, m);
            long li1 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)li1;
            c.HI = (uint)((long)li1 >> 32);
            c.V0 = c.LO;
            memory.WriteU32(c.S2 + 12u, c.V0);
            c.RA = 2149365424u;
            Random_rno0(c, m);
            // +128 becomes a countdown of 32 to 63 calls for the second stage.
            c.V0 = c.V0 & 31u;
            c.A0 = memory.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 32u;
            memory.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.S2 + 52u);
            // Bit 31 of the word at +52 is set and +60 cleared before the sub-step advances to 1.
            c.V1 = 2147483648u;
            memory.WriteU16(c.S2 + 60u, (ushort)(0));
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S2 + 52u, c.V0);
            memory.WriteU16(c.S2 + 46u, (ushort)c.A0);
            goto L4;
        }
        c.RA = 2149365480u;
        // Sub-step 1: after func_801BAAF0, +12 grows by 8192 each call and +30 turns by the
        // halfword at +166, with 16-bit wraparound.
        func_801BAAF0(c, m);
        c.V0 = memory.ReadU32(c.S2 + 12u);
        c.V1 = memory.ReadU16(c.S2 + 30u);
        c.A0 = memory.ReadU16(c.S2 + 166u);
        c.V0 = c.V0 + 8192u;
        memory.WriteU32(c.S2 + 12u, c.V0);
        c.V0 = memory.ReadU16(c.S2 + 128u);
        c.V1 = c.V1 + c.A0;
        memory.WriteU16(c.S2 + 30u, (ushort)c.V1);
        c.V0 = c.V0 - 1u;
        memory.WriteU16(c.S2 + 128u, (ushort)c.V0);
        // The left shift tests only the low 16 bits of the decremented counter, so a stored 1 ends
        // the sequence on this call.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            goto L9;
        }
        // On expiry the step, the parameter and flag byte +25 are cleared, and the word at +40 is
        // replaced with a fixed address.
        c.V0 = 2149318656u;
        c.V0 = c.V0 - 13872u;
        memory.WriteU16(c.S2 + 44u, (ushort)(0));
        memory.WriteU32(c.S2 + 40u, c.V0);
        memory.WriteU16(c.S2 + 48u, (ushort)(0));
        memory.WriteU8(c.S2 + 25u, (byte)(0));
        goto L9;
    L4:
        c.V0 = memory.ReadU16(c.S2 + 48u);
        c.V1 = c.V0 - 5u;
        c.V0 = (uint)((uint)(c.V1) < 11u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 24240u);
            switch(c.V0) {
                case 2149365608u: goto L5;
                case 2149365636u: goto L6;
                case 2149365868u: goto L8;
                case 2149365884u: goto L9;
                case 2149367008u: goto L10;
                case 2149367064u: goto L11;
                case 2149367128u: goto L12;
                case 2149367376u: goto L13;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
        L5:
            c.V0 = 9u;
            memory.WriteU32(c.SP + 40u, c.V0);
            c.A0 = c.S2;
            c.A1 = c.SP + 16u;
            c.RA = 2149365628u;
            func_801CA320(c, m);
            goto L9;
        L6:
            c.V1 = memory.ReadU32(c.S2 + 160u);
            c.V1 = memory.ReadU16(c.V1 + 136u);
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                c.V0 = 512u;
                memory.WriteU16(c.S2 + 156u, (ushort)c.V0);
                goto L7;
            }
            if (c.V1 != c.V0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V0 = 4294966784u;
                memory.WriteU16(c.S2 + 156u, (ushort)c.V0);
                goto L7;
            }
            if (c.V1 == c.V0) {
                memory.WriteU16(c.S2 + 156u, (ushort)(0));
            }
        L7:
            c.V0 = memory.ReadU8(c.S2 + 141u);
            if (c.V0 != 0u) {
                // +30 is sign-extended so rsin and rcos see negative angles as negative.
                c.S0 = (uint)(short)memory.ReadU16(c.S2 + 30u);
                c.A0 = c.S0;
                c.RA = 2149365732u;
                rsin(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 << 3;
                c.V0 = 0u - c.V0;
                c.V0 = (uint)((int)c.V0 >> 12);
                memory.WriteU16(c.S2 + 16u, (ushort)c.V0);
                c.RA = 2149365756u;
                rcos(c, m);
                c.V0 = c.V0 >> 9;
                memory.WriteU16(c.S2 + 18u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14328u);
                c.V0 = memory.ReadU16(c.V0 + 7686u);
                memory.WriteU16(c.S2 + 64u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14328u);
                c.V0 = memory.ReadU16(c.V0 + 7688u);
                memory.WriteU16(c.S2 + 66u, (ushort)c.V0);
                goto L9;
            }
            memory.WriteU16(c.S2 + 16u, (ushort)(0));
            memory.WriteU16(c.S2 + 18u, (ushort)(0));
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14328u);
            c.V0 = memory.ReadU16(c.V0 + 7606u);
            memory.WriteU16(c.S2 + 64u, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14328u);
            c.V0 = memory.ReadU16(c.V0 + 7608u);
            memory.WriteU16(c.S2 + 66u, (ushort)c.V0);
            goto L9;
    L8:
            c.V1 = memory.ReadU32(c.S2 + 160u);
            c.V0 = memory.ReadU16(c.S2 + 156u);
            memory.WriteU16(c.V1 + 156u, (ushort)c.V0);
        }
    L9:
        c.RA = memory.ReadU32(c.SP + 68u);
        c.S2 = memory.ReadU32(c.SP + 64u);
        c.S1 = memory.ReadU32(c.SP + 60u);
        c.S0 = memory.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
        return;
    L10:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2952u;
        c.RA = 2149367024u;
        RNO0_InitializeEntity(c, m);
        c.A0 = memory.ReadU16(c.S1 + 48u);
        c.V1 = memory.ReadU16(c.S1 + 36u);
        c.V0 = 3u;
        memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.V0 = 6u;
        memory.WriteU8(c.S1 + 70u, (byte)c.V0);
        memory.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V1 = c.V1 + 8u;
        memory.WriteU16(c.S1 + 20u, (ushort)c.A0);
        memory.WriteU16(c.S1 + 36u, (ushort)c.V1);
    L11:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9888u;
        c.RA = 2149367080u;
        RNO0_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            func_801CC990(c, m);
            return;
        }
        c.RA = 2149367100u;
        RNO0_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1u;
        c.V1 = memory.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 ^ 1u;
        memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V1 = c.V1 + 1u;
        memory.WriteU16(c.S1 + 44u, (ushort)c.V1);
        func_801CC990(c, m);
        return;
    L12:
        c.S4 = 2149056512u;
        c.S4 = c.S4 + 9904u;
        c.V0 = (uint)(short)memory.ReadU16(c.S4);
        c.V1 = memory.ReadU16(c.S4);
        if (c.V0 == 0u) {
            c.S3 = c.S1;
        } else {
            c.S3 = c.S1;
            c.S2 = c.S4 + 8u;
        L14:
            Interrupts.Poll(c, m);
            // The shifts multiply the signed index by 188: ((3n << 4) - n) << 2 = 188n, so index 2
            // places the child 376 bytes after S1.
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S1 + c.V0;
            c.A0 = 51u;
            c.A1 = c.S0;
            c.RA = 2149367200u;
            // 51 goes in A0 and the child's address in A1.
            RNO0_CreateEntityFromCurrentEntity(c, m);
            c.V0 = memory.ReadU16(c.S2 - 4u);
            memory.WriteU16(c.S0 + 158u, (ushort)c.V0);
            c.V1 = (uint)(short)memory.ReadU16(c.S2 - 6u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.S1 + c.V0;
            memory.WriteU32(c.S0 + 160u, c.V0);
            // Record value + 256 gives the child's parameter a high byte of 1 for values under
            // 256, the byte that step 0 above maps to base+2952.
            c.V0 = memory.ReadU16(c.S2 - 2u);
            c.V0 = c.V0 + 256u;
            memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 36u);
            c.V1 = memory.ReadU16(c.S2);
            c.S4 = c.S4 + 10u;
            // Each child's +96 points to the entity spawned before it (the parent for the first)
            // and +92 to the parent; S3 tracks the newest.
            memory.WriteU32(c.S0 + 96u, c.S3);
            c.S3 = c.S0;
            memory.WriteU32(c.S3 + 92u, c.S1);
            c.V0 = c.V0 + c.V1;
            memory.WriteU16(c.S3 + 36u, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S4);
            c.V1 = memory.ReadU16(c.S4);
            if (c.V0 != 0u) {
                c.S2 = c.S2 + 10u;
                goto L14;
            }
            c.S2 = c.S2 + 10u;
        }
        // The parent's +96 ends up at the last child, or at itself for an empty table since S3
        // starts as S1, and its +92 is cleared. Then one more entity is created 2820 bytes (15
        // slots) after the parent, with 54 in A0.
        c.A0 = 54u;
        c.A1 = c.S1 + 2820u;
        memory.WriteU32(c.S1 + 96u, c.S3);
        memory.WriteU32(c.S1 + 92u, (0u));
        c.RA = 2149367332u;
        RNO0_CreateEntityFromCurrentEntity(c, m);
        c.V1 = memory.ReadU16(c.S1 + 44u);
        // That slot is filled through parent-relative offsets: its +160 points to slot 5
        // (parent+940), its +48 is 20, its +158 is 0 and its +36 is the parent's +36 plus 3. The
        // parent's step then advances.
        c.V0 = c.S1 + 940u;
        memory.WriteU32(c.S1 + 2980u, c.V0);
        c.V0 = 20u;
        memory.WriteU16(c.S1 + 2868u, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 36u);
        memory.WriteU16(c.S1 + 2978u, (ushort)(0));
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 + 3u;
        memory.WriteU16(c.S1 + 2856u, (ushort)c.V0);
        memory.WriteU16(c.S1 + 44u, (ushort)c.V1);
    L13:
        c.V0 = 3u;
        memory.WriteU8(c.S1 + 142u, (byte)c.V0);
        c.RA = 2149367388u;
        func_801CA4FC(c, m);
        c.A0 = 11u;
        c.RA = 2149367396u;
        func_801CA4BC(c, m);
        func_801CC990(c, m);
    }

    /// <summary>
    /// Weapon update using the same step layout: step 0 initialises from base+2940 with +70/+71 =
    /// 10. Steps 0 and 1 then derive +16/+18 from the angle at +156, step 24 scatters the weapon,
    /// and every other step returns at once. Its 32-byte frame has no scratch area.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityHammerWeapon(CpuContext c, IMemory m) {
        var memory = (PSMemory) m;
        c.SP = c.SP - 32u;
        memory.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 28u, c.RA);
        memory.WriteU32(c.SP + 20u, c.S1);
        memory.WriteU32(c.SP + 16u, c.S0);
        c.V1 = memory.ReadU16(c.S2 + 44u);
        c.A0 = 1u;
        if (c.V1 == c.A0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L1;
                }
            } else {
                c.V0 = 24u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2940u;
            c.RA = 2149366012u;
            RNO0_InitializeEntity(c, m);
            c.V0 = memory.ReadU8(c.S2 + 25u);
            c.V1 = 10u;
            memory.WriteU8(c.S2 + 70u, (byte)c.V1);
            memory.WriteU8(c.S2 + 71u, (byte)c.V1);
            c.V0 = c.V0 | 4u;
            memory.WriteU8(c.S2 + 25u, (byte)c.V0);
        }
        // +16 = (sin*13) >> 10 and +18 = -(cos*52) >> 12, both from shifts and adds (3v << 2 + v =
        // 13v). Since 52/4096 equals 13/1024, both terms share one scale.
        c.V0 = memory.ReadU16(c.S2 + 156u);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        memory.WriteU16(c.S2 + 30u, (ushort)c.V0);
        c.RA = 2149366064u;
        rsin(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 >> 10;
        memory.WriteU16(c.S2 + 16u, (ushort)c.V1);
        c.RA = 2149366096u;
        rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = 0u - c.V1;
        c.V1 = (uint)((int)c.V1 >> 12);
        memory.WriteU16(c.S2 + 18u, (ushort)c.V1);
        goto L1;
    L0:
        c.V0 = memory.ReadU16(c.S2 + 46u);
        if (c.V0 != 0u) {
            if (c.V0 != c.A0) {
                goto L1;
            }
        } else {
            c.RA = 2149366172u;
            Random_rno0(c, m);
            c.S1 = c.V0 & 31u;
            c.S1 = c.S1 + 16u;
            c.RA = 2149366184u;
            Random_rno0(c, m);
            c.S0 = c.V0 << 1;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + 2304u;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149366216u;
            rcos(c, m);
            long li0 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)li0;
            c.HI = (uint)((long)li0 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU32(c.S2 + 8u, c.V0);
            c.RA = 2149366248u;
            rsin(c, m);
            long li1 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)li1;
            c.HI = (uint)((long)li1 >> 32);
            c.A0 = memory.ReadU16(c.S2 + 46u);
            c.V0 = memory.ReadU32(c.S2 + 52u);
            c.V1 = 2147483648u;
            memory.WriteU16(c.S2 + 60u, (ushort)(0));
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S2 + 52u, c.V0);
            memory.WriteU16(c.S2 + 46u, (ushort)c.A0);
            c.V0 = c.LO;
            memory.WriteU32(c.S2 + 12u, c.V0);
            goto L1;
        }
        // Sub-step 1 stays in place: each call runs func_801BAAF0, adds 8192 to +12 and passes
        // &+30, 2048 and 32 in A0–A2 to RNO0_ApproachTarget.
        c.RA = 2149366304u;
        func_801BAAF0(c, m);
        c.A0 = c.S2 + 30u;
        c.A1 = 2048u;
        c.V0 = memory.ReadU32(c.S2 + 12u);
        c.A2 = 32u;
        c.V0 = c.V0 + 8192u;
        memory.WriteU32(c.S2 + 12u, c.V0);
        c.RA = 2149366332u;
        RNO0_ApproachTarget(c, m);
    L1:
        c.RA = memory.ReadU32(c.SP + 28u);
        c.S2 = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Takes the entity from a fixed global pointer and follows the pointer at its +2980, which is
    /// +160 of the slot 2820 bytes ahead. It writes that target's +156 plus 768 into +156 of the
    /// same slot (+2976); 512 becomes 1280. No frame is needed because nothing is called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CBA58_rno0(CpuContext c, IMemory m) {
        var memory = (PSMemory) m;
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32(c.V1 - 15432u);
        c.V0 = memory.ReadU32(c.V1 + 2980u);
        c.V0 = memory.ReadU16(c.V0 + 156u);
        c.V0 = c.V0 + 768u;
        memory.WriteU16(c.V1 + 2976u, (ushort)c.V0);
        return;
    }

    /// <summary>
    /// Picks a code for func_801CA4BC from the horizontal distance between the point at A0 and a
    /// global position, for the entity at the fixed global pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CBA80(CpuContext c, IMemory m) {
        var memory = (PSMemory) m;
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32(c.V1 - 15432u);
        c.SP = c.SP - 32u;
        memory.WriteU32(c.SP + 24u, c.RA);
        memory.WriteU32(c.SP + 20u, c.S1);
        memory.WriteU32(c.SP + 16u, c.S0);
        // Byte +142 counts down and stops at 0; it gates the under-160 check below.
        c.V0 = memory.ReadU8(c.V1 + 142u);
        if (c.V0 != 0u) {
            c.V0 = memory.ReadU8(c.V1 + 142u);
            c.V0 = c.V0 - 1u;
            memory.WriteU8(c.V1 + 142u, (byte)c.V0);
        }
        // S1 = the signed halfword at A0+2 minus a signed global halfword, negated when +20 is
        // nonzero; 200 - 120 gives 80, or -80 with +20 set.
        c.V0 = (uint)(short)memory.ReadU16(c.A0 + 2u);
        c.A1 = 2147942400u;
        c.A1 = memory.ReadU32(c.A1 - 15432u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)memory.ReadU16(c.V1 + 13274u);
        c.A0 = memory.ReadU16(c.A1 + 20u);
        if (c.A0 == 0u) {
            c.S1 = c.V0 - c.V1;
        } else {
            c.S1 = c.V0 - c.V1;
            c.S1 = 0u - c.S1;
        }
        // Below -16 the routine requests code 10 and returns.
        c.V0 = (uint)((int)c.S1 < -16 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            c.A0 = 10u;
            c.RA = 2149366516u;
            func_801CA4BC(c, m);
            goto L0;
        }
        // Byte +132 equal to 1 gives func_801CA3F4 entity+1880 instead of entity+2444, plus +20 in
        // A1. A nonzero result requests code 7 and returns.
        c.V1 = memory.ReadU8(c.A1 + 132u);
        if (c.V1 != c.V0) {
            c.A0 = c.A1 + 2444u;
        } else {
            c.A0 = c.A1 + 2444u;
            c.A0 = c.A1 + 1880u;
        }
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 - 15432u);
        c.A1 = memory.ReadU16(c.V0 + 20u);
        c.RA = 2149366568u;
        func_801CA3F4(c, m);
        if (c.V0 == 0u) {
            c.V0 = (uint)((int)c.S1 < 48 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.S1 < 48 ? 1 : 0);
            c.A0 = 7u;
            c.RA = 2149366584u;
            func_801CA4BC(c, m);
            goto L0;
        }
        // The under-48 test sets 7, but the under-80 test then sets 5 for every value below 80.
        // Values from 80 to 128 keep 5 and 129 or more gives 8; S1 = 30 ends as 5 and S1 = 140 as
        // 8.
        if (c.V0 == 0u) {
            c.S0 = 5u;
        } else {
            c.S0 = 5u;
            c.S0 = 7u;
        }
        c.V0 = (uint)((int)c.S1 < 80 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = (uint)((int)c.S1 < 129 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.S1 < 129 ? 1 : 0);
            c.S0 = 5u;
        }
        if (c.V0 == 0u) {
            c.S0 = 8u;
        }
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32(c.V1 - 15432u);
        // Only when +142 has reached 0: a distance under 160 switches to code 6, restarts the
        // countdown at 3 and sets byte +140 to 1. A distance under 64 then clears +140 either way.
        c.V0 = memory.ReadU8(c.V1 + 142u);
        if (c.V0 != 0u) {
            c.V0 = (uint)((int)c.S1 < 160 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.S1 < 160 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                c.S0 = 6u;
                memory.WriteU8(c.V1 + 142u, (byte)c.V0);
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 - 15432u);
                c.V0 = 1u;
                memory.WriteU8(c.V1 + 140u, (byte)c.V0);
            }
            c.V0 = (uint)((int)c.S1 < 64 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 - 15432u);
                memory.WriteU8(c.V0 + 140u, (byte)(0));
            }
        }
        // func_801CA4BC is called only when the chosen code differs from the step at +44.
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 - 15432u);
        c.V0 = memory.ReadU16(c.V0 + 44u);
        if (c.S0 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149366756u;
            func_801CA4BC(c, m);
        }
        // +44 is read again after that call; if it is 7 while the chosen code is 5, halfword +176
        // is set to 1.
        c.A0 = 2147942400u;
        c.A0 = memory.ReadU32(c.A0 - 15432u);
        c.V1 = memory.ReadU16(c.A0 + 44u);
        c.V0 = 7u;
        if (c.V1 == c.V0) {
            c.V0 = 5u;
            if (c.S0 == c.V0) {
                c.V0 = 1u;
                memory.WriteU16(c.A0 + 176u, (ushort)c.V0);
            }
        }
    L0:
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
