/*
 * Three per-call routines, each acting on the record whose address arrives in A0 and working on a
 * shared CpuContext register set and PSMemory. Each keeps a small state machine in the halfword at
 * offset 44 and reads a parameter from the halfword at offset 48. State 0 calls
 * InitializeEntity_dai with a routine-specific argument, and later states do the per-call work.
 * Every method saves the registers it overwrites in a frame below SP, sets RA before each call and
 * restores them on a shared exit path. EntityBlock increments the halfword at 2147942400 + 13278,
 * and EntityTowerExit measures offset 6 against that same halfword, so the two interact through
 * it.
 */
namespace Recompiled
{
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    
    public static partial class SoTN_dai
    {
        /// <summary>
        /// State 0 runs setup and falls straight into the state-1 update in the same call; any
        /// other state exits at once. Setup has a short variant, chosen by bit 256 of the
        /// parameter, that parks the record in state 256. The full variant links a 52-byte table
        /// slot, fills it and stores random values at offsets 8 and 12. The update moves the record
        /// and keeps the linked data in step. When a probe reports bit 0, it spawns a child and
        /// hands the record to the routine at 2149356448.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DAI_EntityBreakableDebris(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is some other IMemory implementation.
            PSMemory a = (PSMemory)m;
            // The 72-byte frame keeps S0, S1 and RA at offsets 56, 60 and 64, restored at L2.
            // SP+16 serves as the output buffer for the probe call in the update.
            c.SP -= 72u;
            a.WriteU32(c.SP + 60u, c.S1);
            // S1 holds the record address for the whole method, because A0 is reused as an
            // argument for every call.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 64u, c.RA);
            a.WriteU32(c.SP + 56u, c.S0);
            // State 0 falls through to setup, state 1 jumps to L0, and any other value, including
            // the 256 written below, leaves through L2 without work.
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L2;
                goto L0;
            }
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 &= 256u;
            if (c.V0 != 0u)
            {
                // The short variant passes InitializeEntity_dai an argument 24 higher than the
                // full variant's.
                c.A0 = 2149056512u;
                c.A0 += 2408u;
                c.RA = 2149320964u;
                InitializeEntity_dai(c, m);
                // Only the low 16 bits of this constant reach offset 84.
                c.V0 = 4294934542u;
                a.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = 91u;
                a.WriteU16(c.S1 + 90u, (ushort)c.V0);
                c.V0 = 585u;
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 21u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 106u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                // State 256 fails both the 0 and 1 tests, so every later call on this record exits
                // immediately.
                c.V0 = 256u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto L2;
            }
            c.A0 = 2149056512u;
            c.A0 += 2384u;
            c.RA = 2149321032u;
            InitializeEntity_dai(c, m);
            // The function pointer read from 2147745792 - 14408 gets A0 = 4 and A1 = 2. Its result
            // is sign-extended from 16 bits into A1 and used as a table index.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 2149321056u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            // A result of -1 skips all setup and goes to L1, which only passes the record to the
            // routine at 2149356448.
            c.V0 = 4294967295u;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto L1;
            }
            // The shift-add chain computes 52 * A1: (2A1 + A1) * 4 = 12A1, plus A1 is 13A1, and
            // times 4 is 52A1. Index 3 gives 156, so S0 points at that entry of a
            // 52-byte-per-entry table.
            c.V0 = c.A1 << 1;
            c.V0 += c.A1;
            c.V0 <<= 2;
            c.V0 += c.A1;
            c.V0 <<= 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // The index goes to offset 100 and the slot address to offset 124, where L0 reloads it
            // on every later call. Bit 8388608 is ORed into the word at offset 52.
            a.WriteU32(c.S1 + 100u, c.A1);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 |= c.V1;
            a.WriteU32(c.S1 + 52u, c.V0);
            c.RA = 2149321136u;
            UnkPolyFunc2_dai(c, m);
            c.V0 = 22u;
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 589u;
            a.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 152u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 167u;
            a.WriteU8(c.S0 + 48u, (byte)c.V0);
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            // With p the parameter, v = p*16 - 124 goes to slot bytes 13 and 25, and v + 15 goes
            // to bytes 37 and 49. For p = 9 these are 20 and 35. Only the low 8 bits are kept, so
            // p = 0 gives 132 and 147.
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 <<= 4;
            c.V0 -= 124u;
            c.V1 = c.V0 + 15u;
            a.WriteU8(c.S0 + 49u, (byte)c.V1);
            a.WriteU8(c.S0 + 37u, (byte)c.V1);
            // The slot's first word is a pointer, re-read before each use. Offsets 2 and 6 of the
            // record are copied to its offsets 20 and 10, and its halfwords 28 and 30 get 16 and
            // its byte 42 gets 128.
            c.V1 = a.ReadU32(c.S0 + 0u);
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            a.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0 + 0u);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.V1 = 16u;
            a.WriteU16(c.V0 + 28u, (ushort)c.V1);
            c.V0 = a.ReadU32(c.S0 + 0u);
            a.WriteU16(c.V0 + 30u, (ushort)c.V1);
            c.V1 = a.ReadU32(c.S0 + 0u);
            c.V0 = 128u;
            a.WriteU8(c.V1 + 42u, (byte)c.V0);
            // Slot halfword 50 is set to 2, and slot halfword 38 takes a copy of the record's
            // offset 36.
            c.V1 = a.ReadU16(c.S1 + 36u);
            c.V0 = 2u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            a.WriteU16(c.S0 + 38u, (ushort)c.V1);
            c.RA = 2149321300u;
            // (Random & 7) << 12 plus 32768 spans 32768 to 61440 in steps of 4096; a draw of 5
            // gives 53248. It is stored at offset 8 unchanged when offset 20 is nonzero, and
            // negated when offset 20 is zero.
            Random_dai(c, m);
            c.V0 &= 7u;
            c.V0 <<= 12;
            // S0 now holds 32768 for the second draw. The slot address is already saved at offset
            // 124.
            c.S0 = 32768u;
            c.V1 = a.ReadU16(c.S1 + 20u);
            c.V0 += c.S0;
            if (c.V1 != 0u)
            {
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            else
            {
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            c.RA = 2149321344u;
            // (Random & 7) << 12 minus 32768 spans -32768 to -4096 as a wrapped uint; a draw of 2
            // stores -24576 at offset 12.
            Random_dai(c, m);
            c.V0 &= 7u;
            c.V0 <<= 12;
            c.V0 -= c.S0;
            a.WriteU32(c.S1 + 12u, c.V0);
        // L0 is both the end of setup and the entry for state 1.
        L0:
            c.RA = 2149321368u;
            // After MoveEntity_dai, 8192 is added to offset 12 on every call, so a start of -24576
            // reaches 0 after three calls.
            MoveEntity_dai(c, m);
            c.V0 = a.ReadU32(c.S1 + 12u);
            // S0 is reloaded from offset 124 because in state 1 the setup path did not run in this
            // call.
            c.S0 = a.ReadU32(c.S1 + 124u);
            c.V0 += 8192u;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V1 = a.ReadU32(c.S0 + 0u);
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0 + 0u);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.V1 + 10u, (ushort)c.V0);
            // Offset 20 decides whether the linked record's halfword at 26 gains or loses 16 each
            // call; it is the same flag that chose the sign of offset 8 in setup.
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V1 = a.ReadU32(c.S0 + 0u);
                c.V0 = a.ReadU16(c.V1 + 26u);
                c.V0 += 16u;
            }
            else
            {
                c.V1 = a.ReadU32(c.S0 + 0u);
                c.V0 = a.ReadU16(c.V1 + 26u);
                c.V0 -= 16u;
            }
            a.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.A0 = c.S0;
            c.RA = 2149321484u;
            UnkPrimHelper_dai(c, m);
            // For the probe, A0 and A1 are offsets 2 and 6 + 8, each sign-extended from 16 bits,
            // A2 points at SP+16, and A3 is 0. The function pointer comes from 2147745792 - 14404.
            // Only bit 0 of the word at SP+16 is then tested.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A1 = a.ReadU16(c.S1 + 6u);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 += 8u;
            c.A1 <<= 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149321524u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 &= 1u;
            if (c.V0 == 0u) goto L2;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            // The pointer at 2147745792 - 14372 is called with A0 = 1667; EntityBlock calls the
            // same slot with 1604.
            c.A0 = 1667u;
            c.RA = 2149321564u;
            Dispatcher.Call(c, m, c.V0);
            // AllocEntity_dai gets a range whose end in A1 is 6016 above its start in A0. A zero
            // result skips the child but still reaches L1.
            c.A0 = 2148007936u;
            c.A0 -= 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149321580u;
            AllocEntity_dai(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.RA = 2149321600u;
                // The child is built from this record with A0 = 2. Its offset 48 is then cleared,
                // so it starts with parameter 0.
                CreateEntityFromCurrentEntity_dai(c, m);
                a.WriteU16(c.S0 + 48u, (ushort)0u);
            }
        // L1 is reached from the -1 index case and after a triggered probe; in both, A0 carries
        // the record to the routine at 2149356448.
        L1:
            c.A0 = c.S1;
            c.RA = 2149321612u;
            Dispatcher.Call(c, m, 2149356448u);
        // The shared exit restores RA, S1 and S0 and pops the frame.
        L2:
            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP += 72u;
        }
        
        /// <summary>
        /// State 0 initializes the record. States 1 to 4 act only when offset 6 is within 47 of the
        /// halfword at 2147942400 + 13278 and bit 262144 of the word at 2147942400 + 12076 is
        /// clear. The parameter at offset 48 then picks one of twelve cases. Each case compares W,
        /// the word at 2148073472 + 29680, and an adjusted copy of it against a threshold. Only
        /// when both are on the required side does it write globals and advance the state by one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityTowerExit(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // A1 = W - (h12188 - h13274), where both halfwords are read at 2147942400 plus that
            // offset and the second is sign-extended. For example, W = 700 with 80 and 40 gives A1
            // = 660.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 12188u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274u);
            c.A1 = 2148073472u;
            c.A1 = a.ReadU32(c.A1 + 29680u);
            c.SP -= 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 -= c.V1;
            c.A1 -= c.V0;
            c.V0 = a.ReadU16(c.A0 + 44u);
            c.A2 = a.ReadU16(c.A0 + 48u);
            // InitializeEntity_dai overwrites A0, and this path then exits.
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 += 2444u;
                c.RA = 2149321708u;
                InitializeEntity_dai(c, m);
            }
            else if ((int)c.V0 < 0)
            {
                c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
            }
            else
            {
                // The state is a zero-extended halfword, so only values 1 to 4 pass this test.
                c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    // The gap is offset 6 minus the halfword at 2147942400 + 13278, truncated to
                    // 16 bits and made absolute. For 100 and 130 it is 30, so the case lookup goes
                    // ahead; 100 and 160 gives 60 and ends the call.
                    c.V0 = a.ReadU16(c.A0 + 6u);
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU16(c.V1 + 13278u);
                    c.V0 -= c.V1;
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V1 = 262144u;
                    }
                    else
                    {
                        c.V1 = 262144u;
                        c.V0 = 2147942400u;
                        // If that bit is set, the word at 2147942400 + 13280 is cleared and the
                        // call ends with the state unchanged.
                        c.V0 = a.ReadU32(c.V0 + 12076u);
                        c.V0 &= c.V1;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.A2 << 16;
                        }
                        else
                        {
                            c.V0 = c.A2 << 16;
                            c.At = 2147942400u;
                            a.WriteU32(c.At + 13280u, 0u);
                            goto L15;
                        }
                        // The parameter is sign-extended and then compared unsigned, so negative
                        // values and values of 15 or more skip the table.
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)(c.V1 < 15u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V1 << 2;
                        }
                        else
                        {
                            // Index times 4 selects a 4-byte table entry, which is matched against
                            // twelve values to reach L0 to L11. Any other value is passed to
                            // Dispatcher.Call, and the method returns right after.
                            c.V0 = c.V1 << 2;
                            c.At = 2149318656u;
                            c.At += c.V0;
                            c.V0 = a.ReadU32(c.At - 420u);
                            switch (c.V0)
                            {
                                case 2149321872u: goto L0;
                                case 2149321920u: goto L1;
                                case 2149322004u: goto L2;
                                case 2149322088u: goto L3;
                                case 2149322136u: goto L4;
                                case 2149322184u: goto L5;
                                case 2149322232u: goto L6;
                                case 2149322280u: goto L7;
                                case 2149322328u: goto L8;
                                case 2149322412u: goto L9;
                                case 2149322460u: goto L10;
                                case 2149322544u: goto L11;
                                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                            }
                        }
                    }
                }
            }
            goto L15;
        // L0 and L9 act only when both W and A1 are 641 or more (signed). They store 640 at
        // 2147942400 + 12488, and L12 then lowers the word at 12472 by one. With W = 700 and A1 =
        // 660 the case fires; with A1 = 600 it does not.
        L0:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 29680u);
            c.V0 = (uint)((int)c.V0 < 641 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((int)c.A1 < 641 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 641 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = 640u;
                goto L15;
            }
            c.V1 = 640u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12472u);
            goto L12;
        // L1, L8 and L10 act only when both values are below 384. They store 384 at 12480,
        // increment the word at 12464 and lower W by 256, so 300 becomes 44. L14 then stores the
        // next state.
        L1:
            c.A2 = 2148073472u;
            c.A2 = a.ReadU32(c.A2 + 29680u);
            c.V0 = (uint)((int)c.A2 < 384 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.A1 < 384 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 384 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = 384u;
                goto L15;
            }
            c.V1 = 384u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12464u);
            c.At = 2147942400u;
            a.WriteU32(c.At + 12480u, c.V1);
            c.V0 += 1u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12464u, c.V0);
            c.V0 = a.ReadU16(c.A0 + 44u);
            c.V1 = c.A2 - 256u;
            c.At = 2148073472u;
            a.WriteU32(c.At + 29680u, c.V1);
            c.V0 += 1u;
            goto L14;
        // L2 matches L1 with a threshold of 256: both values under 256 store 256 at 12480,
        // increment 12464 and subtract 256 from W.
        L2:
            c.A2 = 2148073472u;
            c.A2 = a.ReadU32(c.A2 + 29680u);
            c.V0 = (uint)((int)c.A2 < 256 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.A1 < 256 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 256 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = 256u;
                goto L15;
            }
            c.V1 = 256u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12464u);
            c.At = 2147942400u;
            a.WriteU32(c.At + 12480u, c.V1);
            c.V0 += 1u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12464u, c.V0);
            c.V0 = a.ReadU16(c.A0 + 44u);
            c.V1 = c.A2 - 256u;
            c.At = 2148073472u;
            a.WriteU32(c.At + 29680u, c.V1);
            c.V0 += 1u;
            goto L14;
        // L3 and L6: when both values are below 128, they store 128 at 12480 and advance the state
        // without touching any counter.
        L3:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 29680u);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.A1 < 128 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 128 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 128u;
                goto L15;
            }
            c.V0 = 128u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12480u, c.V0);
            goto L13;
        // L4 and L5: when both values are 1153 or more, they store 1152 at 12488 and advance the
        // state.
        L4:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 29680u);
            c.V0 = (uint)((int)c.V0 < 1153 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((int)c.A1 < 1153 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 1153 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 1152u;
                goto L15;
            }
            c.V0 = 1152u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12488u, c.V0);
            goto L13;
        L5:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 29680u);
            c.V0 = (uint)((int)c.V0 < 1153 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((int)c.A1 < 1153 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 1153 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 1152u;
                goto L15;
            }
            c.V0 = 1152u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12488u, c.V0);
            goto L13;
        L6:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 29680u);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.A1 < 128 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 128 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 128u;
                goto L15;
            }
            c.V0 = 128u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12480u, c.V0);
            goto L13;
        // L7 uses L0's threshold and value, but it goes to L13, so the word at 12472 is not
        // decremented.
        L7:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 29680u);
            c.V0 = (uint)((int)c.V0 < 641 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((int)c.A1 < 641 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 641 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 640u;
                goto L15;
            }
            c.V0 = 640u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12488u, c.V0);
            goto L13;
        L8:
            c.A2 = 2148073472u;
            c.A2 = a.ReadU32(c.A2 + 29680u);
            c.V0 = (uint)((int)c.A2 < 384 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.A1 < 384 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 384 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = 384u;
                goto L15;
            }
            c.V1 = 384u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12464u);
            c.At = 2147942400u;
            a.WriteU32(c.At + 12480u, c.V1);
            c.V0 += 1u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12464u, c.V0);
            c.V0 = a.ReadU16(c.A0 + 44u);
            c.V1 = c.A2 - 256u;
            c.At = 2148073472u;
            a.WriteU32(c.At + 29680u, c.V1);
            c.V0 += 1u;
            goto L14;
        L9:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 29680u);
            c.V0 = (uint)((int)c.V0 < 641 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((int)c.A1 < 641 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 641 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = 640u;
                goto L15;
            }
            c.V1 = 640u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12472u);
            goto L12;
        L10:
            c.A2 = 2148073472u;
            c.A2 = a.ReadU32(c.A2 + 29680u);
            c.V0 = (uint)((int)c.A2 < 384 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((int)c.A1 < 384 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 384 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = 384u;
                goto L15;
            }
            c.V1 = 384u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12464u);
            c.At = 2147942400u;
            a.WriteU32(c.At + 12480u, c.V1);
            c.V0 += 1u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12464u, c.V0);
            c.V0 = a.ReadU16(c.A0 + 44u);
            c.V1 = c.A2 - 256u;
            c.At = 2148073472u;
            a.WriteU32(c.At + 29680u, c.V1);
            c.V0 += 1u;
            goto L14;
        // L11: when both values are 769 or more, it stores 768 at 12488 and falls into L12.
        L11:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 29680u);
            c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((int)c.A1 < 769 ? 1 : 0);
                goto L15;
            }
            c.V0 = (uint)((int)c.A1 < 769 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = 768u;
                goto L15;
            }
            c.V1 = 768u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12472u);
        // On entry, V1 holds the value for 12488 and V0 holds the current word at 12472, which is
        // stored back one lower.
        L12:
            c.At = 2147942400u;
            a.WriteU32(c.At + 12488u, c.V1);
            c.V0 -= 1u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12472u, c.V0);
        // Each call advances the state by at most one. State 4 becomes 5, which fails the < 5 test
        // and stops further work.
        L13:
            c.V0 = a.ReadU16(c.A0 + 44u);
            c.V0 += 1u;
        L14:
            a.WriteU16(c.A0 + 44u, (ushort)c.V0);
        L15:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
        
        /// <summary>
        /// EntityBlock runs a small state machine and then, in every state, tests two collision
        /// boxes against the player. State 0 initializes and, depending on the flag byte at
        /// 2147745792 - 16820, either creates a companion at S0 + 188 or moves itself and parks in
        /// state 16. State 1 waits for offset 38 of that companion to be zero, then sets the flag
        /// and advances. State 2 advances once UnkCollisionFunc2_dai returns neither bit 32 nor bit
        /// 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBlock(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 32-byte frame holds S0, S1 and RA at 16, 20 and 24. S0 keeps the record address
            // across all calls.
            c.SP -= 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            // State 1 goes to the test after the else block, state 0 to L0 and state 2 to L1.
            // Every other value, including 16, goes straight to L4.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A0 = c.S0;
                        goto L0;
                    }
                    c.A0 = c.S0;
                    goto L4;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 16384u;
                    goto L1;
                }
                c.V0 = 16384u;
                c.A0 = c.S0;
                goto L4;
            L0:
                c.A0 = 2149056512u;
                c.A0 += 2480u;
                c.RA = 2149322732u;
                InitializeEntity_dai(c, m);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                // This byte is written as 1 at the end of state 1. While it is zero, a companion
                // is created. Otherwise the record adds 32 to offsets 2 and 6 and sets state 16,
                // which only runs the collision checks.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU8(c.V0 - 16820u);
                if (c.V0 == 0u)
                {
                    c.V0 = 16u;
                }
                else
                {
                    c.V0 = 16u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    c.V0 += 32u;
                    c.V1 += 32u;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 6u, (ushort)c.V1);
                    goto L3;
                }
                // CreateEntityFromEntity_dai gets code 26, this record as source and S0 + 188 as
                // target. The target's halfwords at its offsets 2 and 6 (190 and 194 from S0) are
                // then raised by 16.
                c.A0 = 26u;
                c.A1 = c.S0;
                c.A2 = c.S0 + 188u;
                c.RA = 2149322808u;
                CreateEntityFromEntity_dai(c, m);
                c.V0 = a.ReadU16(c.S0 + 190u);
                c.V1 = a.ReadU16(c.S0 + 194u);
                c.V0 += 16u;
                c.V1 += 16u;
                a.WriteU16(c.S0 + 190u, (ushort)c.V0);
                a.WriteU16(c.S0 + 194u, (ushort)c.V1);
            }
            // This test is reached both in state 1 and right after the companion is created. While
            // offset 38 of the companion (S0 + 226) is nonzero, the state stays where it is.
            c.V0 = a.ReadU16(c.S0 + 226u);
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                goto L4;
            }
            c.A0 = c.S0;
            c.V0 = 1u;
            c.At = 2147745792u;
            a.WriteU8(c.At - 16820u, (byte)c.V0);
            goto L2;
        L1:
            c.A0 = 2149056512u;
            c.A0 += 3236u;
            a.WriteU32(c.S0 + 8u, c.V0);
            c.RA = 2149322884u;
            UnkCollisionFunc2_dai(c, m);
            // The pointer at 2147745792 - 14372 is called with 1604 only when the low three bits
            // of the word at 2147745792 - 13928 are zero. A value counting up by one triggers it
            // on one call in eight.
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 13928u);
            c.V1 &= 7u;
            if (c.V1 != 0u)
            {
                c.S1 = c.V0;
            }
            else
            {
                c.S1 = c.V0;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u);
                c.A0 = 1604u;
                c.RA = 2149322928u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            // If bit 32 or 64 is set, the record stays in state 2. Otherwise L2 moves it to 3,
            // from which only L4 runs.
            c.V0 = c.S1 & 96u;
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                goto L4;
            }
            c.A0 = c.S0;
        L2:
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 += 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        L3:
            c.A0 = c.S0;
        // First box: offset 60 gets 1, offsets 16 and 18 get 8 and -68, and bytes 70 and 71 get 8
        // and 6. The same 8 and 6, plus 4, go in A1 to A3.
        L4:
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
            c.RA = 2149323016u;
            GetPlayerCollisionWith_dai(c, m);
            // Bit 4 of the first result increments the halfword at 2147942400 + 13278, which
            // EntityTowerExit compares against, and the halfword at 2148073472 + 29838.
            c.V0 &= 4u;
            if (c.V0 == 0u)
            {
                c.A1 = 16u;
            }
            else
            {
                c.A1 = 16u;
                c.V0 = 2148073472u;
                c.V0 += 29838u;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 13278u);
                c.A0 = a.ReadU16(c.V0 + 0u);
                c.V1 += 1u;
                c.A0 += 1u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 13278u, (ushort)c.V1);
                a.WriteU16(c.V0 + 0u, (ushort)c.A0);
            }
            // A0 is set from S0 again for the second box. Offsets 16 and 18 get -16 and -60, bytes
            // 70 and 71 get 16 and 48, and A1 to A3 carry 16, 48 and 7. The second result is not
            // used.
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
            c.RA = 2149323116u;
            GetPlayerCollisionWith_dai(c, m);
            // This restores RA, S1 and S0 and pops the 32-byte frame.
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }
    }
}
