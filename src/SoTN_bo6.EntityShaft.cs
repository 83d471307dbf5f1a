/*
 * Steps entity records kept in emulated memory through small state machines, one state per call,
 * on a CpuContext of registers and a memory bus. Each method takes the record address in A0,
 * builds a stack frame by moving SP and saving registers into emulated memory, and restores them
 * on exit. The halfword at offset 44 is the step counter: a state does its work and usually
 * increments it, so the next call runs the next state. Other routines are reached through
 * SoTN_main helpers, local methods or Dispatcher.Call with an address, with RA set first to the
 * address the callee returns to.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Runs the record held in S0 through steps 0 to 4 at offset 44. The handler for a step is
        /// a word read from a fixed table at base plus 28312, four bytes per step, so step 2 reads
        /// base plus 28320. Handler addresses that match a known value jump to local labels, and
        /// any other address is passed to Dispatcher.Call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityShaft(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // A 32-byte frame holds S0 at SP+24 and RA at SP+28, and L7 restores both, so every
            // local path that ends normally has to reach L7.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            // A0 is the format argument for FntPrint.
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 28296u;
            a.WriteU32(c.SP + 28u, c.RA);
            c.RA = 2149322160u;
            SoTN_main.FntPrint(c, m);
            c.V1 = a.ReadU16(c.S0 + 44u);
            // Steps of 5 and above skip the table and go straight to the epilogue without changing
            // the record.
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 28312u);
                uint b = c.V0;
                if (b <= 2149322376u)
                {
                    if (b == 2149322204u)
                    {
                        goto L0;
                    }
                    else if (b == 2149322296u)
                    {
                        goto L1;
                    }
                    else if (b == 2149322376u)
                    {
                        goto L2;
                    }
                }
                else if (b <= 2149322664u)
                {
                    if (b == 2149322528u)
                    {
                        goto L5;
                    }
                    else if (b == 2149322664u)
                    {
                        goto L6;
                    }
                }
                else
                {
                    if (b == 2149326436u)
                    {
                        goto L8;
                    }
                    else if (b == 2149326508u)
                    {
                        goto L9;
                    }
                }
                // A handler address with no local label is called through the dispatcher instead.
                Dispatcher.Call(c, m, c.V0);
                return;
                L0:;
                // Step 0 sets the record up once: the flag word at 52, the halfwords at 84, 86, 90
                // and 22, bytes 24 and 25, and 36 from a global halfword plus 2. It also clears
                // byte 108, which later steps use as a counter, and then advances to step 1.
                c.V0 = 268435456u;
                a.WriteU32(c.S0 + 52u, c.V0);
                // Only the low 16 bits of this constant reach memory, because of the ushort cast.
                c.V0 = 4294934533u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 139u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = 72u;
                a.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = 33360u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.A0 = 2147942400u;
                c.A0 = a.ReadU16(c.A0 + 25340u);
                c.V1 = a.ReadU16(c.S0 + 44u);
                c.V0 = 8u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = 48u;
                a.WriteU8(c.S0 + 108u, (byte)0);
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V1 = c.V1 + 1u;
                c.A0 = c.A0 + 2u;
                a.WriteU16(c.S0 + 36u, (ushort)c.A0);
                a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                goto L7;
                L1:;
                // Step 1 raises byte 108 by 4 each call while the shared bob in L4 runs. Starting
                // from 0, the byte reaches 52 on the 13th call, the first value that fails the
                // below-49 test.
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = c.V0 + 4u;
                a.WriteU8(c.S0 + 108u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = (uint)(c.V0 < 49u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 23u;
                    goto L4;
                }
                // On leaving step 1, the step advances and a routine at a fixed address is called
                // with A0 = 23 and A1 set to a fixed address. A global halfword is set to 3, and
                // the timer at 124 is loaded with 256 through L3.
                c.A0 = 23u;
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.A1 = 2148007936u;
                c.A1 = c.A1 - 14664u;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.RA = 2149322356u;
                Dispatcher.Call(c, m, 2149237196u);
                c.V0 = 3u;
                c.At = 2148007936u;
                a.WriteU16(c.At - 14616u, (ushort)c.V0);
                c.V0 = 256u;
                goto L3;
                L2:;
                // Step 2 decrements the signed timer at 124 while it is non-zero. At zero it waits
                // until bit 64 of one global word is set or a second global word is non-zero. It
                // then sets the halfwords at 26 and 28 to 256, ORs 3 into byte 25 and advances to
                // step 3.
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 124u);
                if (c.V0 != 0u) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = 2149384192u;
                    c.V0 = a.ReadU32(c.V0 + 4548u);
                    c.V0 = c.V0 & 64u;
                    if (c.V0 == 0u) {
                        c.V0 = 2148073472u;
                        c.V0 = a.ReadU32(c.V0 + 30996u);
                        if (c.V0 == 0u) {
                            goto L4;
                        }
                    }
                    c.V1 = a.ReadU16(c.S0 + 44u);
                    c.V0 = 256u;
                    a.WriteU16(c.S0 + 28u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.S0 + 25u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 | 3u;
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L4;
                }
                // This path is reached only with a non-zero timer in V1. Storing V1 - 1 through L3
                // takes 256 down to 0 over 256 calls.
                c.V0 = c.V1 - 1u;
                L3:;
                a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                L4:;
                // In the shared bob, rsin of the signed angle at 126 is multiplied by 4 and added
                // to the word at 4. The angle grows by 32 each call, so the offset follows a sine
                // wave across calls.
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 126u);
                c.RA = 2149322496u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 2;
                c.A0 = a.ReadU32(c.S0 + 4u);
                c.V1 = a.ReadU16(c.S0 + 126u);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 + 32u;
                a.WriteU32(c.S0 + 4u, c.V0);
                a.WriteU16(c.S0 + 126u, (ushort)c.V1);
                goto L7;
                L5:;
                // Step 3 lowers the halfword at 26 by 32 per call, with a floor of 16, and raises
                // the one at 28 by 64 per call, with a ceiling of 2048; both are compared as
                // signed 16-bit values. Starting from 256, offset 28 reaches 2048 after 28 calls.
                c.V0 = a.ReadU16(c.S0 + 26u);
                c.V0 = c.V0 - 32u;
                a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 16u;
                } else {
                    c.V0 = 16u;
                    a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(c.S0 + 28u);
                c.V0 = c.V0 + 64u;
                a.WriteU16(c.S0 + 28u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2048u;
                } else {
                    c.V0 = 2048u;
                    a.WriteU16(c.S0 + 28u, (ushort)c.V0);
                }
                // Byte 108 climbs by 6 each call. From 52 it reaches 244 on the 32nd call, the
                // first value not below 241, and the step moves to 4.
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = c.V0 + 6u;
                a.WriteU8(c.S0 + 108u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = (uint)(c.V0 < 241u ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L7;
                }
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L7;
                L6:;
                // Adding 253 to a byte subtracts 3 modulo 256. Once the result is below 4, the
                // record goes to DestroyEntity_bo6: from 244 this happens on the 81st call, at
                // value 1.
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = c.V0 + 253u;
                a.WriteU8(c.S0 + 108u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149322708u;
                    DestroyEntity_bo6(c, m);
                }
            }
            L7:;
            c.RA = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
            return;
            L8:;
            // L8 and L9 write into the record addressed by S1 rather than S0, and finish by
            // calling func_801C2058 instead of going through L7. L8 takes rand's low 10 bits minus
            // 512, which after sign extension is an angle from -512 to 511.
            c.RA = 2149326444u;
            SoTN_main.rand(c, m);
            c.S0 = c.V0 & 1023u;
            c.S0 = c.S0 - 512u;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149326468u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Shifting left 11 and then arithmetically right 4 multiplies by 128 and keeps the
            // sign. The cosine goes to offset 8 and the negated sine to offset 12.
            c.V0 = c.V0 << 11;
            c.V0 = (uint)((int)c.V0 >> 4);
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149326488u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 11;
            c.V0 = 0u - c.V0;
            c.V0 = (uint)((int)c.V0 >> 4);
            a.WriteU32(c.S1 + 12u, c.V0);
            func_801C2058(c, m);
            return;
            L9:;
            c.RA = 2149326516u;
            SoTN_main.rand(c, m);
            // ORing with this mask sets every bit above the low 10, so as a signed value the angle
            // lies from -1024 to -1.
            c.V1 = 4294966272u;
            c.S0 = c.V0 | c.V1;
            c.A0 = c.S0;
            c.RA = 2149326532u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 11;
            c.V0 = (uint)((int)c.V0 >> 4);
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149326552u;
            SoTN_main.rsin(c, m);
            // The negated sine is shifted right by only 3 here, so offset 12 gets twice the scale
            // used at offset 8. The halfword at 140 is then set to 1536.
            c.V0 = c.V0 << 11;
            c.V0 = 0u - c.V0;
            c.V0 = (uint)((int)c.V0 >> 3);
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 1536u;
            a.WriteU16(c.S1 + 140u, (ushort)c.V0);
            func_801C2058(c, m);
        }

        /// <summary>
        /// Steps the record held in S1 through states 0 to 3 at offset 44 and ties it to a 52-byte
        /// entry in a global table, whose index is stored at offset 100. Every path except a failed
        /// setup ends at L4, which rewrites that entry's corner coordinates from the record's
        /// position, so the entry follows the record on each call. Steps 4 and above only run that
        /// refresh.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C0FE8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 32-byte frame saves S0, S1, S2 and RA, and all of them are restored at L5.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            c.V0 = 1u;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.S0 = a.ReadU8(c.S1 + 48u);
            // Step 1 falls through to the code after the else block. Step 0 goes to L0, step 2 to
            // L2 and step 3 to L3; any other value goes to L4.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.A0 = 4u;
                        goto L0;
                    }
                    c.A0 = 4u;
                    goto L4;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L2;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto L4;
                }
                goto L3;
                L0:;
                // Step 0 calls a function pointer read from a global word, with A0 = 4 and A1 = 1.
                // The 16-bit result is sign-extended and used as the table index. On -1 the index
                // is still stored at 100, the record is destroyed, and L5 returns without touching
                // the table.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149322844u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.V1 != c.V0) {
                    a.WriteU32(c.S1 + 100u, c.V1);
                } else {
                    a.WriteU32(c.S1 + 100u, c.V1);
                    c.A0 = c.S1;
                    c.RA = 2149322872u;
                    DestroyEntity_bo6(c, m);
                    goto L5;
                }
                // The entry address is the table base plus the index times 52, computed as ((3i)*4
                // + i)*4. For example, index 3 gives base + 156.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A2 = c.V0 + c.V1;
                c.V0 = 594u;
                a.WriteU16(c.A2 + 14u, (ushort)c.V0);
                c.V0 = 18u;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 7836u;
                // Two bytes, called u and v here, are read from a fixed byte table at S0*2 and
                // S0*2+1. The byte pairs at 12/13, 24/25, 36/37 and 48/49 become (u-2,v-2),
                // (u+2,v-2), (u-2,v+2) and (u+2,v+2).
                c.A0 = c.S0 << 1;
                c.A1 = c.A0 + c.V1;
                a.WriteU16(c.A2 + 26u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.A1);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 - 2u;
                a.WriteU8(c.A2 + 36u, (byte)c.V0);
                a.WriteU8(c.A2 + 12u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A1);
                c.A0 = c.A0 + c.V1;
                c.V0 = c.V0 + 2u;
                a.WriteU8(c.A2 + 48u, (byte)c.V0);
                a.WriteU8(c.A2 + 24u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                c.V0 = c.V0 - 2u;
                a.WriteU8(c.A2 + 25u, (byte)c.V0);
                a.WriteU8(c.A2 + 13u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                c.V0 = c.V0 + 2u;
                a.WriteU8(c.A2 + 49u, (byte)c.V0);
                a.WriteU8(c.A2 + 37u, (byte)c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 25340u);
                c.V1 = 2u;
                a.WriteU16(c.A2 + 50u, (ushort)c.V1);
                c.V0 = c.V0 + 4u;
                a.WriteU16(c.A2 + 38u, (ushort)c.V0);
                // The same u and v, each less 16, are added to the halfwords at 2 and 6. ratan2
                // then gets A0 = -(v-16) and A1 = u-16, which is the offset of (u,v) from (16,16)
                // with v negated.
                c.A2 = a.ReadU8(c.A0);
                c.A1 = a.ReadU8(c.A1);
                c.V0 = a.ReadU16(c.S1 + 2u);
                c.V1 = a.ReadU16(c.S1 + 6u);
                c.A2 = c.A2 - 16u;
                c.A0 = 0u - c.A2;
                c.A1 = c.A1 - 16u;
                c.V0 = c.V0 + c.A1;
                c.V1 = c.V1 + c.A2;
                a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                a.WriteU16(c.S1 + 6u, (ushort)c.V1);
                c.RA = 2149323096u;
                SoTN_main.ratan2(c, m);
                c.S2 = c.V0;
                c.RA = 2149323104u;
                SoTN_main.rand(c, m);
                // The stored angle at 126 is that result minus 64 plus rand's low 7 bits, so it
                // lands within -64 to +63 of the computed angle. Offset 124 is set to 8 as a delay
                // before step 1 starts.
                c.V1 = c.S2 - 64u;
                c.V0 = c.V0 & 127u;
                c.S2 = c.V1 + c.V0;
                c.V0 = 276824064u;
                a.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V1 = 8u;
                a.WriteU16(c.S1 + 126u, (ushort)c.S2);
                a.WriteU16(c.S1 + 124u, (ushort)c.V1);
                goto L1;
            }
            // Step 1 counts 124 down, testing only its low 16 bits. At zero it reloads 16, sets
            // the word at 8 to rcos(angle)*32 plus 0 to 15, and sets the word at 12 to the
            // negation of rsin(angle)*32 plus 0 to 15.
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.V0 = 16u;
                goto L4;
            }
            c.V0 = 16u;
            c.S2 = (uint)(short)a.ReadU16(c.S1 + 126u);
            a.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.A0 = c.S2;
            c.RA = 2149323188u;
            SoTN_main.rcos(c, m);
            c.S0 = c.V0;
            c.RA = 2149323196u;
            SoTN_main.rand(c, m);
            c.A0 = c.S2;
            c.S0 = c.S0 << 5;
            c.V0 = c.V0 & 15u;
            c.S0 = c.S0 + c.V0;
            a.WriteU32(c.S1 + 8u, c.S0);
            c.RA = 2149323220u;
            SoTN_main.rsin(c, m);
            c.S0 = c.V0;
            c.RA = 2149323228u;
            SoTN_main.rand(c, m);
            c.S0 = c.S0 << 5;
            c.V0 = c.V0 & 15u;
            c.S0 = c.S0 + c.V0;
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.S0 = 0u - c.S0;
            a.WriteU32(c.S1 + 12u, c.S0);
            L1:;
            // This shared exit advances the step by one and then runs the L4 refresh.
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L4;
            L2:;
            // Step 2 adds the words at 8 and 12 to the words at 0 and 4 on each call, for the 16
            // calls it takes 124 to count down.
            c.V0 = a.ReadU32(c.S1);
            c.V1 = a.ReadU32(c.S1 + 8u);
            c.A0 = a.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU32(c.S1 + 4u);
            a.WriteU32(c.S1, c.V0);
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                a.WriteU32(c.S1 + 4u, c.V1);
                goto L4;
            }
            // When the count ends, a routine at a fixed address is called with the record, 74 and
            // 0. The word at 12 becomes rand's low 15 bits plus -65536, a value from -65536 to
            // -32769. The word at 8 is quartered by an arithmetic shift, 124 becomes 1, and the
            // step moves to 3.
            a.WriteU32(c.S1 + 4u, c.V1);
            c.A0 = c.S1;
            c.A1 = 74u;
            c.A2 = 0u;
            c.RA = 2149323332u;
            Dispatcher.Call(c, m, 2149301696u);
            c.RA = 2149323340u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 32767u;
            c.V1 = 4294901760u;
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.S1 + 44u);
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S1 + 8u);
            c.V1 = c.V1 + 1u;
            c.V0 = (uint)((int)c.V0 >> 2);
            a.WriteU32(c.S1 + 8u, c.V0);
            a.WriteU16(c.S1 + 44u, (ushort)c.V1);
            goto L4;
            L3:;
            // Step 3 requests a new record only when the low two bits of 124 are zero; since 124
            // counts up from 1, that is every fourth call. BO6_RicGetFreeEntity is called with 80
            // and 143, and a zero result skips the request.
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0u) {
                // A1 is loaded with the same constant on every branch, including after the calls,
                // so the mask built later does not depend on which branch ran.
                c.A1 = 4026466304u;
            } else {
                c.A1 = 4026466304u;
                c.A0 = 80u;
                c.A1 = 143u;
                c.RA = 2149323424u;
                BO6_RicGetFreeEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A1 = 4026466304u;
                } else {
                    // The new record goes through DestroyEntity_bo6 before its fields are written.
                    // Offset 38 is set to 67 and offset 48 to 256, and the word at 140 and both
                    // position words are copied from this record.
                    c.A1 = 4026466304u;
                    c.A0 = c.S0;
                    c.RA = 2149323444u;
                    DestroyEntity_bo6(c, m);
                    c.V0 = 67u;
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 256u;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = a.ReadU32(c.S1 + 140u);
                    a.WriteU32(c.S0 + 140u, c.V0);
                    c.V0 = a.ReadU32(c.S1);
                    a.WriteU32(c.S0, c.V0);
                    c.V0 = a.ReadU32(c.S1 + 4u);
                    a.WriteU32(c.S0 + 4u, c.V0);
                    c.A1 = 4026466304u;
                }
            }
            c.V0 = a.ReadU16(c.S1 + 124u);
            c.V1 = a.ReadU32(c.S1 + 4u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 124u, (ushort)c.V0);
            // Each call adds 3072 to the word at 12 before that word is added to the word at 4, so
            // the change applied to offset 4 grows every call. The word at 8 is added to the word
            // at 0 unchanged.
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.A0 = a.ReadU32(c.S1 + 8u);
            c.V0 = c.V0 + 3072u;
            c.V1 = c.V1 + c.V0;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = a.ReadU32(c.S1);
            // The mask keeps the low 16 bits of the word at 52 and only those high bits that are
            // set in the A1 constant.
            c.A1 = c.A1 | 65535u;
            a.WriteU32(c.S1 + 4u, c.V1);
            c.V1 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 & c.A1;
            a.WriteU32(c.S1, c.V0);
            a.WriteU32(c.S1 + 52u, c.V1);
            L4:;
            // The entry is recomputed from the index at 100. Around the signed halfwords x at 2
            // and y at 6 it writes (x-2,y-2) to 8/10, (x+2,y-2) to 20/22, (x-2,y+2) to 32/34 and
            // (x+2,y+2) to 44/46.
            c.V1 = a.ReadU32(c.S1 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
            c.A0 = c.V1 - 2u;
            c.V1 = c.V1 + 2u;
            c.A1 = c.V0 - 2u;
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.A2 + 32u, (ushort)c.A0);
            a.WriteU16(c.A2 + 8u, (ushort)c.A0);
            a.WriteU16(c.A2 + 44u, (ushort)c.V1);
            a.WriteU16(c.A2 + 20u, (ushort)c.V1);
            a.WriteU16(c.A2 + 22u, (ushort)c.A1);
            a.WriteU16(c.A2 + 10u, (ushort)c.A1);
            a.WriteU16(c.A2 + 46u, (ushort)c.V0);
            a.WriteU16(c.A2 + 34u, (ushort)c.V0);
            L5:;
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs a two-step routine on the record at A0, which it keeps in A1. Step 0 writes a fixed
        /// set of fields and sets the word at 12 to -16384. Step 1 adds that word to the word at 4
        /// on each call and destroys the record once the signed halfword at 82 is negative. Any
        /// other step value returns at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C13A8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            // A2 keeps the bits of the halfword at 48 that appear in the mask 32512. A non-zero
            // result selects 128 instead of 192 for the halfwords at 26 and 28.
            c.V0 = a.ReadU16(c.A1 + 48u);
            c.V1 = a.ReadU16(c.A1 + 44u);
            if (c.V1 == 0u) {
                c.A2 = c.V0 & 32512u;
            } else {
                c.A2 = c.V0 & 32512u;
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.V0 = 671088640u;
            a.WriteU32(c.A1 + 52u, c.V0);
            c.V0 = 121u;
            a.WriteU16(c.A1 + 90u, (ushort)c.V0);
            c.V0 = 14u;
            a.WriteU16(c.A1 + 84u, (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 25340u);
            c.V0 = 33374u;
            a.WriteU16(c.A1 + 22u, (ushort)c.V0);
            c.V0 = 112u;
            a.WriteU8(c.A1 + 24u, (byte)c.V0);
            c.V0 = 3u;
            a.WriteU8(c.A1 + 25u, (byte)c.V0);
            c.V0 = 192u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7900u;
            a.WriteU16(c.A1 + 28u, (ushort)c.V0);
            a.WriteU16(c.A1 + 26u, (ushort)c.V0);
            a.WriteU32(c.A1 + 76u, c.A0);
            // The halfword at 36 becomes a global halfword plus 6.
            c.V1 = c.V1 + 6u;
            if (c.A2 == 0u) {
                a.WriteU16(c.A1 + 36u, (ushort)c.V1);
            } else {
                a.WriteU16(c.A1 + 36u, (ushort)c.V1);
                c.V0 = 128u;
                a.WriteU16(c.A1 + 28u, (ushort)c.V0);
                a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                a.WriteU32(c.A1 + 76u, c.A0);
            }
            c.V0 = a.ReadU16(c.A1 + 44u);
            c.V1 = 4294950912u;
            a.WriteU32(c.A1 + 12u, c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.A1 + 44u, (ushort)c.V0);
            goto L1;
            L0:;
            // The word at 4 is stored on both branches, so the move still applies on the call that
            // destroys the record.
            c.V0 = a.ReadU32(c.A1 + 4u);
            c.V1 = a.ReadU32(c.A1 + 12u);
            c.A0 = (uint)(short)a.ReadU16(c.A1 + 82u);
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 >= 0) {
                a.WriteU32(c.A1 + 4u, c.V0);
            } else {
                a.WriteU32(c.A1 + 4u, c.V0);
                c.A0 = c.A1;
                c.RA = 2149323904u;
                DestroyEntity_bo6(c, m);
            }
            L1:;
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Repeats the tail of func_us_801C13A8's step-0 setup, from the byte written at offset 24
        /// onward, using registers as they arrive. V0 is that byte, V1 the base for offset 36, A1
        /// the record and A2 the selector between 128 and 192. It builds no frame of its own: it
        /// reloads RA from SP+16 and releases 24 bytes, which matches the frame func_us_801C13A8
        /// sets up. The word at 52 and the halfwords at 22, 84 and 90 are left unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C1408_bo6(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            a.WriteU8(c.A1 + 24u, (byte)c.V0);
            c.V0 = 3u;
            a.WriteU8(c.A1 + 25u, (byte)c.V0);
            c.V0 = 192u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7900u;
            a.WriteU16(c.A1 + 28u, (ushort)c.V0);
            a.WriteU16(c.A1 + 26u, (ushort)c.V0);
            a.WriteU32(c.A1 + 76u, c.A0);
            c.V1 = c.V1 + 6u;
            if (c.A2 == 0u) {
                a.WriteU16(c.A1 + 36u, (ushort)c.V1);
            } else {
                a.WriteU16(c.A1 + 36u, (ushort)c.V1);
                c.V0 = 128u;
                a.WriteU16(c.A1 + 28u, (ushort)c.V0);
                a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                a.WriteU32(c.A1 + 76u, c.A0);
            }
            c.V0 = a.ReadU16(c.A1 + 44u);
            c.V1 = 4294950912u;
            a.WriteU32(c.A1 + 12u, c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.A1 + 44u, (ushort)c.V0);
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
