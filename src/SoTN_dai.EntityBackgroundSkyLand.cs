/*
 * Entity update routines and grid helpers that work on emulated memory through a CpuContext,
 * taking their arguments and returning results in its fields. Each routine that calls others moves
 * c.SP down, saves the c.S* and c.RA values it will overwrite, and restores them before returning.
 * The four Entity methods treat the 16-bit field at offset 44 of the record in c.A0 as a state
 * value, and state zero runs setup through InitializeEntity_dai. SpikesBreak_dai turns a grid
 * index into a 3x3 neighbour mask and spawns records whose offset-48 field packs that mask with a
 * spawn index, which EntitySpikesParts_dai unpacks. SpikesApplyDamage_dai reuses the same
 * index-to-value math.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dai
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBackgroundSkyLand(CpuContext c, IMemory m)
        {
            PSMemory PS = (PSMemory)m;

            // A 24-byte frame: c.S0 goes to SP+16 and c.RA to SP+20, and both are read back at the
            // end. c.S0 is reused to hold the record, and c.RA is overwritten before every call
            // below, so both entry values must be kept.
            c.SP = c.SP - 24;

            PS.WriteU32((c.SP + 16), c.S0);

            // c.S0 keeps the record address because c.A0 is reused for call arguments below.
            c.S0 = c.A0;

            PS.WriteU32((c.SP + 20), c.RA);

            // State at offset 44: zero runs the one-time setup below; any other value falls
            // through to the epilogue with no work.
            c.V0 = PS.ReadU16((uint)((int)(c.S0) + 44));

            if (c.V0 == 0)
            {
                // The OR acts as an add here because the low 16 bits of the base are zero, so
                // InitializeEntity_dai receives base+2408.
                c.A0 = unchecked((uint)(2149056512u));

                c.A0 = c.A0 | 2408;

                c.RA = 2149332268u;
                InitializeEntity_dai(c, m);

                c.A0 = unchecked((uint)(4));

                // Calls the function pointer stored at 2147745792-14408 with 4 and 5 as arguments.
                c.V0 = unchecked((uint)(2147745792u));

                c.V0 = PS.ReadU32((uint)((int)(c.V0) - (int)(14408)));

                c.A1 = unchecked((uint)(5));

                c.RA = 2149332292u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                // The left shift followed by an arithmetic right shift by 16 sign-extends the low
                // halfword, so 0xFFFF becomes -1 and is caught by the comparison below.
                c.V0 = c.V0 << 16;
                c.A1 = unchecked((uint)((int)(c.V0) >> 16));

                c.V0 = unchecked((uint)(-1));
                // A result of -1 skips the list setup and hands the record to the fixed call
                // target in the else branch.
                if (c.A1 != c.V0)
                {
                    // Multiplies the index by 52 without a multiply: 3n, then 12n, 13n and finally
                    // 52n. For n = 2 that is 6, 24, 26 and 104, so the selected node lies 104
                    // bytes past base+28652.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;

                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;

                    c.V0 = c.V0 << 2;

                    c.V1 = unchecked((uint)(2148007936u));

                    c.V1 = c.V1 + 28652;

                    c.A0 = c.V0 + c.V1;

                    c.A2 = unchecked((uint)(0));

                    // The index is stored in the record at offset 100, and bit 8388608 (0x800000)
                    // is set in the word at offset 52 whether or not the list is walked.
                    c.V0 = PS.ReadU32((uint)((int)(c.S0) + 52));

                    c.V1 = unchecked((uint)(8388608));

                    PS.WriteU32((uint)((int)(c.S0) + 100), c.A1);

                    c.V0 = c.V0 | c.V1;

                    if (c.A0 == 0)
                    {
                        PS.WriteU32((uint)((int)(c.S0) + 52), c.V0);
                    }
                    else
                    {
                        PS.WriteU32((uint)((int)(c.S0) + 52), c.V0);

                        // These registers hold the values stored into every node, and none of them
                        // changes inside the loop.
                        c.T4 = unchecked((uint)(15));

                        c.T3 = unchecked((uint)(197));

                        c.T2 = unchecked((uint)(65));

                        c.T1 = unchecked((uint)(127));

                        c.T0 = unchecked((uint)(169));

                        c.A3 = unchecked((uint)(198));

                        c.A1 = unchecked((uint)(192));

                        c.V1 = unchecked((uint)(228));

                        c.V0 = c.A2;

                        // Walks a singly linked list whose first word is the next-node address,
                        // stopping when that word is zero. c.V0 carries the previous edge and c.A2
                        // the new one, so node k gets 62k and 62(k+1): the first node gets 0 and
                        // 62, the second 62 and 124.
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);

                            c.A2 = c.A2 + 62;

                            // The stores fall into four 12-byte groups at offsets 8, 20, 32 and
                            // 44. Groups 8 and 32 take the previous edge, groups 20 and 44 take
                            // the new one, and the second halfword of each group is 192 or 228.
                            PS.WriteU16((c.A0 + 32), (UInt16)c.V0);

                            PS.WriteU16((c.A0 + 8), (UInt16)c.V0);

                            c.V0 = c.A2;

                            PS.WriteU16((c.A0 + 44), (UInt16)c.V0);

                            PS.WriteU16((c.A0 + 20), (UInt16)c.V0);

                            c.V0 = unchecked((uint)(16));

                            PS.WriteU16((c.A0 + 26), (UInt16)c.T4);

                            PS.WriteU16((c.A0 + 14), (UInt16)c.T3);

                            PS.WriteU8((c.A0 + 36), (byte)c.T2);

                            PS.WriteU8((c.A0 + 12), (byte)c.T2);

                            PS.WriteU8((c.A0 + 48), (byte)c.T1);

                            PS.WriteU8((c.A0 + 24), (byte)c.T1);

                            PS.WriteU8((c.A0 + 25), (byte)c.T0);

                            PS.WriteU8((c.A0 + 13), (byte)c.T0);

                            PS.WriteU8((c.A0 + 49), (byte)c.A3);

                            PS.WriteU8((c.A0 + 37), (byte)c.A3);

                            PS.WriteU16((c.A0 + 22), (UInt16)c.A1);

                            PS.WriteU16((c.A0 + 10), (UInt16)c.A1);

                            PS.WriteU16((c.A0 + 46), (UInt16)c.V1);

                            PS.WriteU16((c.A0 + 34), (UInt16)c.V1);

                            PS.WriteU16((c.A0 + 38), (UInt16)c.V0);

                            PS.WriteU16((c.A0 + 50), 0);

                            // Advances to the next node through its leading word; all the stores
                            // above must finish before this read replaces c.A0.
                            c.A0 = PS.ReadU32(c.A0);

                            if (c.A0 == 0)
                            {
                                break;
                            }

                            c.V0 = c.A2;
                        }
                        c.V0 = c.A2;
                    }
                }
                else
                {
                    // Reached only when the pointer call returned -1. The record goes to the fixed
                    // target 2149356448, which the other Entity methods in this file also call
                    // with a record in c.A0.
                    c.V0 = c.A1 << 1;

                    c.A0 = c.S0;

                    c.RA = 2149332320u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
                }
            }

            // Epilogue reached by every path: restores c.RA and c.S0 from the frame and releases
            // the 24 bytes.
            c.RA = PS.ReadU32((uint)((int)(c.SP) + 20));

            c.S0 = PS.ReadU32((uint)((int)(c.SP) + 16));

            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEndConfessionalChime(CpuContext c, IMemory m)
        {
            PSMemory PS = (PSMemory)m;

            // The word at base+3744 gates all work. Zero sends the record straight to the fixed
            // target; nonzero runs the state machine on offset 44. State 2 clears this word, so
            // calls after it take the zero path.
            c.V0 = unchecked((uint)(2149056512u));

            c.V0 = PS.ReadU32((uint)((int)(c.V0) + 3744));

            // A 32-byte frame holds c.S0, c.S1, c.S2 and c.RA. Each branch saves c.S1 to SP+20 on
            // its own, and the shared epilogue restores it from there.
            c.SP = c.SP - 32;

            PS.WriteU32((c.SP + 16), c.S0);

            c.S0 = c.A0;

            PS.WriteU32((c.SP + 28), c.RA);

            PS.WriteU32((c.SP + 24), c.S2);

            if (c.V0 != 0)
            {
                PS.WriteU32((c.SP + 20), c.S1);

                c.V1 = PS.ReadU16((uint)((int)(c.S0) + 44));

                // The value 1 in c.S2 serves both the state comparison and the later store to the
                // word at 2148073472+31016.
                c.S2 = unchecked((uint)(1));

                // State 1 calls the pointer at 2147745792-14344 and moves to state 2 only when it
                // returns 0; otherwise the state stays 1 and the next call polls again.
                if (c.V1 == c.S2)
                {
                    c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);

                    c.V0 = unchecked((uint)(2147745792u));

                    c.V0 = PS.ReadU32((uint)((int)(c.V0) - (int)(14344)));

                    c.RA = 2149332788u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                    if (c.V0 == 0)
                    {
                        c.V0 = PS.ReadU16((uint)((int)(c.S0) + 44));

                        c.V0 = c.V0 + 1;

                        PS.WriteU16((uint)((int)(c.S0) + 44), (UInt16)c.V0);
                    }
                }
                else
                {
                    c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);

                    if (c.V0 != 0)
                    {
                        // State 0 runs InitializeEntity_dai, calls the pointer at 2147745792-14372
                        // with 7, sets the state to 2 and the word at 2148073472+31016 to 1, then
                        // checks through the -14344 pointer.
                        if (c.V1 == 0)
                        {
                            c.A0 = unchecked((uint)(2149056512u));

                            c.A0 = c.A0 + 2408;

                            c.RA = 2149332676u;
                            InitializeEntity_dai(c, m);

                            c.S1 = unchecked((uint)(2147745792u));

                            // c.S1 keeps the address of the pointer slot, not the pointer, so the
                            // second call below rereads the slot and uses whatever it holds at
                            // that moment.
                            c.S1 = c.S1 - 14372;

                            c.V0 = PS.ReadU32(c.S1);

                            c.A0 = 7;

                            c.RA = 2149332700u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                            c.V0 = unchecked((uint)(2));

                            PS.WriteU16((c.S0 + 44), (UInt16)c.V0);

                            c.V0 = unchecked((uint)(2147745792u));

                            c.V0 = PS.ReadU32((uint)((int)(c.V0) - (int)(14344)));

                            c.At = unchecked((uint)(2148073472u));

                            PS.WriteU32((c.At + 31016), c.S2);

                            c.RA = 2149332732u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                            // A nonzero result here makes setup call the -14372 pointer again with
                            // 128 and raise the state from 2 to 3 in the same call, while zero
                            // leaves it at 2. This is the opposite sense from the state 1 test.
                            if (c.V0 != 0)
                            {
                                c.V0 = PS.ReadU32(c.S1);

                                c.A0 = unchecked((uint)(128));

                                c.RA = 2149332756u;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                                c.V0 = PS.ReadU16((uint)((int)(c.S0) + 44));
                                c.V0 = c.V0 + 1;

                                PS.WriteU16((uint)((int)(c.S0) + 44), (UInt16)c.V0);
                            }
                        }
                    }
                    else
                    {
                        // State 2 passes the word at 2148073472+30992 to the -14372 pointer,
                        // clears the word at +31016 and the gate word at base+3744, then moves to
                        // state 3. States 3 and above do nothing here.
                        c.V0 = unchecked((uint)(2));
                        if (c.V1 == c.V0)
                        {
                            c.A0 = unchecked((uint)(2148073472u));

                            c.A0 = PS.ReadU32((uint)((int)(c.A0) + 30992));

                            c.V0 = unchecked((uint)(2147745792u));

                            c.V0 = PS.ReadU32((uint)((int)(c.V0) - (int)(14372)));

                            c.RA = 2149332836u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                            c.V0 = PS.ReadU16((uint)((int)(c.S0) + 44));

                            c.At = unchecked((uint)(2148073472u));

                            PS.WriteU32((c.At + 31016), 0);

                            c.At = unchecked((uint)(2149056512u));

                            PS.WriteU32((c.At + 3744), 0);

                            c.V0 = c.V0 + 1;

                            PS.WriteU16((uint)((int)(c.S0) + 44), (UInt16)c.V0);
                        }
                    }
                }
            }
            else
            {
                // Gate word is zero: nothing on this path changes c.A0, so the fixed target
                // receives the record that was passed in.
                PS.WriteU32((c.SP + 20), c.S1);

                c.RA = 2149332592u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
            }

            // Shared epilogue: restores c.RA, c.S2, c.S1 and c.S0 and frees the 32 bytes.
            c.RA = PS.ReadU32((uint)((int)(c.SP) + 28));

            c.S2 = PS.ReadU32((uint)((int)(c.SP) + 24));

            c.S1 = PS.ReadU32((uint)((int)(c.SP) + 20));

            c.S0 = PS.ReadU32((uint)((int)(c.SP) + 16));

            c.SP = c.SP + 32;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySpikesDust_dai(CpuContext c, IMemory m)
        {
            PSMemory PS = (PSMemory)m;

            // Same 24-byte frame layout as EntityBackgroundSkyLand: c.S0 at SP+16 and c.RA at
            // SP+20.
            c.SP = c.SP - 24;

            PS.WriteU32((c.SP + 16), c.S0);

            c.S0 = c.A0;

            PS.WriteU32((c.SP + 20), c.RA);

            c.V0 = PS.ReadU16((uint)((int)(c.S0) + 44));

            // State 0 sets up the record. Any other state moves and animates it on each call; this
            // method never writes offset 44 itself.
            if (c.V0 == 0)
            {
                c.A0 = unchecked((uint)(2149056512u));

                c.A0 = c.A0 + 2384;

                c.RA = 2149332940u;
                InitializeEntity_dai(c, m);

                c.A0 = c.S0;

                // c.A1 is loaded before the field stores so it is ready as the second argument to
                // GetAngleBetweenEntitiesShifted_dai, with the record as the first.
                c.A1 = unchecked((uint)(2147942400u));

                c.A1 = c.A1 + 13272;

                // Setup stores the 16-bit values 160 at offset 36, 8 at 84, 1 at 86 and 33121 at
                // 22.
                c.V0 = unchecked((uint)(160));

                PS.WriteU16((c.A0 + 36), (UInt16)c.V0);

                c.V0 = unchecked((uint)(8));

                PS.WriteU16((c.A0 + 84), (UInt16)c.V0);

                c.V0 = unchecked((uint)(1));

                PS.WriteU16((c.A0 + 86), (UInt16)c.V0);

                c.V0 = unchecked((uint)(33121));

                PS.WriteU16((c.A0 + 22), (UInt16)c.V0);

                c.RA = 2149332988u;
                GetAngleBetweenEntitiesShifted_dai(c, m);

                // The angle result is sign-extended from 16 bits and passed with 40 to the fixed
                // target 2149358776.
                c.V0 = c.V0 << 16;

                c.A0 = unchecked((uint)((int)(c.V0) >> 16));

                c.A1 = unchecked((uint)(40));

                c.RA = 2149333004u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149358776u);
            }
            else
            {
                // After MoveEntity_dai, AnimateEntity_dai gets base+3748 and the record. A zero
                // return hands the record to the fixed target 2149356448.
                c.RA = 2149333020u;
                MoveEntity_dai(c, m);

                c.A0 = 2149056512u;

                c.A0 = c.A0 + 3748;

                c.A1 = c.S0;

                c.RA = 2149333036u;
                AnimateEntity_dai(c, m);

                if (c.V0 == 0)
                {
                    c.A0 = c.S0;

                    c.RA = 2149333052u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
                }
            }

            c.RA = PS.ReadU32((uint)((int)(c.SP) + 20));

            c.S0 = PS.ReadU32((uint)((int)(c.SP) + 16));

            c.SP = c.SP + 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySpikesParts_dai(CpuContext c, IMemory m)
        {
            PSMemory PS = (PSMemory)m;

            // A 64-byte frame: c.S0 and c.RA are saved at SP+56 and SP+60, and SP+16 is a scratch
            // word that the pointer call in state 1 fills with flags.
            c.SP = c.SP - 64;

            PS.WriteU32((c.SP + 56), c.S0);

            c.S0 = c.A0;

            PS.WriteU32((c.SP + 60), c.RA);

            c.V1 = PS.ReadU16((uint)((int)(c.S0) + 44));

            if (c.V1 == 0)
            {
                c.V0 = unchecked((uint)(1));

                c.A0 = unchecked((uint)(2149056512u));

                c.A0 = c.A0 + 2480;

                c.RA = 2149333136u;
                InitializeEntity_dai(c, m);

                // Setup reads byte 25 and the word at 52 before clearing fields, then sets bit 4
                // in byte 25 and bits 3221225472 (0xC0000000) in the word at 52.
                c.V1 = PS.ReadU8((uint)((int)(c.S0) + 25));

                c.V0 = unchecked((uint)(15));

                PS.WriteU16((uint)((int)(c.S0) + 86), (UInt16)c.V0);

                c.V0 = unchecked((uint)(160));

                PS.WriteU16((uint)((int)(c.S0) + 36), (UInt16)c.V0);

                c.V0 = PS.ReadU32((uint)((int)(c.S0) + 52));

                // The high byte of the halfword at offset 48 is the spawn index that
                // SpikesBreak_dai packs there (mask plus 256 per attempt). The byte read from
                // offset 48 later supplies the mask bits.
                c.A0 = PS.ReadU16((uint)((int)(c.S0) + 48));

                // Offsets 8, 12, 30 and 128 are zeroed first because every adjustment below adds
                // to them.
                PS.WriteU32((uint)((int)(c.S0) + 8), 0);

                PS.WriteU32((uint)((int)(c.S0) + 12), 0);

                PS.WriteU16((uint)((int)(c.S0) + 30), (UInt16)0);

                PS.WriteU16((uint)((int)(c.S0) + 128), (UInt16)0);

                c.V1 = c.V1 | 4;

                PS.WriteU8((uint)((int)(c.S0) + 25), (byte)c.V1);

                c.V1 = unchecked((uint)(3221225472u));

                c.V0 = c.V0 | c.V1;

                c.A0 = c.A0 >> 8;

                PS.WriteU32((uint)((int)(c.S0) + 52), c.V0);

                // Index bit 1 starts offset 8 at 32768, with +16 at 30 and +8 at 128. Index bit 2
                // writes -32768 (4294934528) with -16 and -8. Index 0 leaves all four fields at
                // zero.
                c.V0 = c.A0 & 1;

                if (c.V0 == 0)
                {
                    c.V0 = unchecked((uint)(32768));
                }
                else
                {
                    c.V0 = unchecked((uint)(32768));

                    PS.WriteU32((uint)((int)(c.S0) + 8), c.V0);

                    c.V0 = PS.ReadU16((uint)((int)(c.S0) + 30));

                    c.V1 = PS.ReadU16((uint)((int)(c.S0) + 128));

                    c.V0 = c.V0 + 16;

                    c.V1 = c.V1 + 8;
                    PS.WriteU16((uint)((int)(c.S0) + 30), (UInt16)c.V0);
                    PS.WriteU16((uint)((int)(c.S0) + 128), (UInt16)c.V1);
                }

                c.V0 = c.A0 & 2;

                if (c.V0 == 0)
                {
                    c.V0 = unchecked((uint)(4294934528u));
                }
                else
                {
                    c.V0 = unchecked((uint)(4294934528u));

                    PS.WriteU32((uint)((int)(c.S0) + 8), c.V0);

                    c.V0 = PS.ReadU16((uint)((int)(c.S0) + 30));

                    c.V1 = PS.ReadU16((uint)((int)(c.S0) + 128));

                    c.V0 = c.V0 - 16;
                    c.V1 = c.V1 - 8;

                    PS.WriteU16((uint)((int)(c.S0) + 30), (UInt16)c.V0);
                    PS.WriteU16((uint)((int)(c.S0) + 128), (UInt16)c.V1);
                }

                // Each set mask bit shifts the start further. Bit 2 adds -49152 to offset 8, -1024
                // to 30 and +64 to 128; bit 1 adds the opposites. For index 1 and mask 2: offset 8
                // = 32768 - 49152 = -16384, offset 30 = 16 - 1024 = -1008, offset 128 = 8 + 64 =
                // 72.
                c.A1 = PS.ReadU8((uint)((int)(c.S0) + 48));

                c.V0 = c.A1 & 2;

                if (c.V0 == 0)
                {
                    c.V1 = unchecked((uint)(4294901760u));
                }
                else
                {
                    c.V1 = unchecked((uint)(4294901760u));

                    c.V0 = PS.ReadU32((uint)((int)(c.S0) + 8));

                    c.V1 = c.V1 | 16384;

                    c.V0 = c.V0 + c.V1;

                    PS.WriteU32((uint)((int)(c.S0) + 8), c.V0);

                    c.V0 = PS.ReadU16((uint)((int)(c.S0) + 30));

                    c.V1 = PS.ReadU16((uint)((int)(c.S0) + 128));

                    c.V0 = c.V0 - 1024;

                    c.V1 = c.V1 + 64;
                    PS.WriteU16((uint)((int)(c.S0) + 30), (UInt16)c.V0);
                    PS.WriteU16((uint)((int)(c.S0) + 128), (UInt16)c.V1);
                }

                c.V0 = c.A1 & 1;

                if (c.V0 == 0)
                {
                    c.V1 = unchecked((uint)(49152));
                }
                else
                {
                    c.V1 = unchecked((uint)(49152));

                    c.V0 = PS.ReadU32((uint)((int)(c.S0) + 8));

                    c.V0 = c.V0 + c.V1;

                    PS.WriteU32((uint)((int)(c.S0) + 8), c.V0);

                    c.V0 = PS.ReadU16((uint)((int)(c.S0) + 30));

                    c.V1 = PS.ReadU16((uint)((int)(c.S0) + 128));

                    c.V0 = c.V0 + 1024;

                    c.V1 = c.V1 - 64;
                    PS.WriteU16((uint)((int)(c.S0) + 30), (UInt16)c.V0);
                    PS.WriteU16((uint)((int)(c.S0) + 128), (UInt16)c.V1);
                }

                // Bit 4 adds 49152 to offset 12 and -2048 to offset 30; bit 8 adds -163840 to
                // offset 12.
                c.V0 = c.A1 & 4;

                if (c.V0 == 0)
                {
                    c.V0 = unchecked((uint)(49152));
                }
                else
                {
                    c.V0 = unchecked((uint)(49152));

                    c.V1 = PS.ReadU32((uint)((int)(c.S0) + 12));

                    c.A0 = PS.ReadU16((uint)((int)(c.S0) + 30));

                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 2048;

                    PS.WriteU32((uint)((int)(c.S0) + 12), c.V1);
                    PS.WriteU16((uint)((int)(c.S0) + 30), (UInt16)c.A0);
                }

                c.V0 = c.A1 & 8;

                if (c.V0 == 0)
                {
                    c.V1 = unchecked((uint)(4294770688u));
                }
                else
                {
                    c.V1 = unchecked((uint)(4294770688u));

                    c.V0 = PS.ReadU32((uint)((int)(c.S0) + 12));

                    c.V1 = c.V1 | 32768;

                    c.V0 = c.V0 + c.V1;

                    PS.WriteU32((uint)((int)(c.S0) + 12), c.V0);
                }

                c.RA = 2149333468u;
                // Random jitter: (r & 3) << 13 minus 12288 gives -12288, -4096, 4096 or 12288 and
                // is added to offset 8. A second draw does the same for offset 12. A third adds (r
                // & 3) << 4 minus 24, that is -24, -8, 8 or 24, to offset 128.
                Random_dai(c, m);

                c.V0 = c.V0 & 3;

                c.V1 = PS.ReadU32((uint)((int)(c.S0) + 8));

                c.V0 = c.V0 << 13;

                c.V1 = c.V1 - 12288;

                c.V1 = c.V1 + c.V0;

                PS.WriteU32((uint)((int)(c.S0) + 8), c.V1);

                c.RA = 2149333496u;
                Random_dai(c, m);

                c.V0 = c.V0 & 3;

                c.V1 = PS.ReadU32((uint)((int)(c.S0) + 12));

                c.V0 = c.V0 << 13;

                c.V1 = c.V1 - 12288;

                c.V1 = c.V1 + c.V0;

                PS.WriteU32((uint)((int)(c.S0) + 12), c.V1);

                c.RA = 2149333524u;
                Random_dai(c, m);

                c.V0 = c.V0 & 3;

                c.V1 = PS.ReadU16((uint)((int)(c.S0) + 128));

                c.V0 = c.V0 << 4;

                c.V1 = c.V1 - 24;
                c.V1 = c.V1 + c.V0;
                PS.WriteU16((uint)((int)(c.S0) + 128), (UInt16)c.V1);
            }
            else
            {
                // This method does not write offset 44, and any state other than 0 or 1 does
                // nothing here.
                c.V0 = unchecked((uint)(1));
                if (c.V1 == c.V0)
                {
                    c.RA = 2149333560u;
                    MoveEntity_dai(c, m);

                    // After MoveEntity_dai, offset 12 grows by 10240 and offset 30 by offset 128.
                    // Then the pointer at 2147745792-14404 is called with the sign-extended
                    // halfwords at offsets 2 and 6, the scratch address SP+16, and 0.
                    c.A2 = c.SP + 16;

                    c.A0 = (uint)(((short)(PS.ReadU16((uint)((int)(c.S0) + 2)))));

                    c.V0 = PS.ReadU32((uint)((int)(c.S0) + 12));

                    c.V1 = PS.ReadU16((uint)((int)(c.S0) + 30));

                    c.A1 = PS.ReadU16((uint)((int)(c.S0) + 128));
                    c.V0 = c.V0 + 10240;
                    c.V1 = c.V1 + c.A1;
                    PS.WriteU32((uint)((int)(c.S0) + 12), c.V0);
                    PS.WriteU16((uint)((int)(c.S0) + 30), (UInt16)c.V1);

                    c.V0 = unchecked((uint)(2147745792u));

                    c.V0 = PS.ReadU32((uint)((int)(c.V0) - (int)(14404)));

                    c.A1 = (uint)(((short)(PS.ReadU16((uint)((int)(c.S0) + 6)))));

                    c.A3 = 0;

                    c.RA = 2149333616u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                    // The scratch word returns flags. When it is zero nothing more happens on this
                    // call, including the removal check.
                    c.V0 = PS.ReadU32((uint)((int)(c.SP) + 16));

                    if (c.V0 == 0)
                    {
                        c.V0 = c.V0 & 1;
                    }
                    else
                    {
                        c.V0 = c.V0 & 1;

                        if (c.V0 != 0)
                        {
                            // Flag bit 1 sets offset 12 to minus half its value, truncated toward
                            // zero by adding the sign bit before the arithmetic shift: 30001 gives
                            // -30001, then -30000, then -15000. Offset 128 is multiplied by 4.
                            c.V0 = PS.ReadU32((uint)((int)(c.S0) + 12));

                            c.V0 = 0u - c.V0;
                            c.V1 = c.V0 >> 31;

                            c.V0 = c.V0 + c.V1;

                            c.V1 = unchecked((uint)((short)(PS.ReadU16((uint)((int)(c.S0) + 128)))));

                            c.V0 = unchecked((uint)((int)(c.V0) >> 1));

                            PS.WriteU32((uint)((int)(c.S0) + 12), c.V0);

                            c.V1 = c.V1 << 2;

                            PS.WriteU16((uint)((int)(c.S0) + 128), (UInt16)c.V1);
                        }

                        c.V0 = PS.ReadU32((c.SP + 16));

                        c.V0 = c.V0 & 2;

                        if (c.V0 != 0)
                        {
                            // Flag bit 2 negates offset 8.
                            c.V0 = PS.ReadU32((uint)((int)(c.S0) + 8));

                            c.V0 = 0u - c.V0;

                            PS.WriteU32((uint)((int)(c.S0) + 8), c.V0);
                        }

                        // With any flag set, the record goes to the fixed target 2149356448 if the
                        // absolute value of offset 12 is now below 12288.
                        c.V0 = PS.ReadU32((uint)((int)(c.S0) + 12));

                        if ((int)(c.V0) < 0)
                        {
                            c.V0 = 0u - c.V0;
                        }

                        c.V0 = (uint)((int)(c.V0) < 12288 ? 1 : 0);

                        if (c.V0 != 0)
                        {
                            c.A0 = c.S0;

                            c.RA = 2149333756u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
                        }
                    }
                }
            }

            c.RA = PS.ReadU32((uint)((int)(c.SP) + 60));

            c.S0 = PS.ReadU32((uint)((int)(c.SP) + 56));

            c.SP = c.SP + 64;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpikesBreak_dai(CpuContext c, IMemory m)
        {
            PSMemory PS = (PSMemory)m;

            // A 48-byte frame saves c.S0 through c.S5 and c.RA at SP+16 to SP+40. c.A3 starts at 0
            // and collects the neighbour mask.
            c.SP = c.SP - 48;

            // Multiplying by the combined constant and shifting HI right by 6 divides the index by
            // 80, giving q. The code rebuilds q*80 as ((q<<2)+q)<<4 and subtracts it to get the
            // remainder r. For index 170: q = 2 and r = 10, so c.S3 = 10*16|8 = 168 and c.S4 =
            // 2*16|8 = 40.
            c.V0 = unchecked((uint)(3435921408u));

            c.V0 = c.V0 | 52429;

            c.A3 = 0;

            ulong b = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)(b);
            c.HI = (uint)(b >> 32);

            PS.WriteU32((c.SP + 20), c.S1);

            c.S1 = 0;

            // The value 3 in c.T2 is the table byte that counts as a match in the scan below.
            c.T2 = unchecked((uint)(3));

            c.V0 = unchecked((uint)(2147942400u));

            c.V0 = PS.ReadU32((uint)((int)(c.V0) + 12424));

            c.T0 = unchecked((uint)(2149056512u));

            c.T0 = c.T0 + 3764;

            PS.WriteU32((c.SP + 40), c.RA);

            PS.WriteU32((c.SP + 36), c.S5);

            PS.WriteU32((c.SP + 32), c.S4);

            PS.WriteU32((c.SP + 28), c.S3);

            PS.WriteU32((c.SP + 24), c.S2);

            PS.WriteU32((c.SP + 16), c.S0);

            // c.T1 is the word at offset 12 of the structure whose address is stored at
            // 2147942400+12424. Each grid cell value is added to it to index a byte table.
            c.T1 = PS.ReadU32((uint)((int)(c.V0) + 12));

            c.V1 = c.HI;

            c.V1 = c.V1 >> 6;

            c.V0 = c.V1 << 2;

            c.V0 = c.V0 + c.V1;

            c.V0 = c.V0 << 4;

            c.V0 = c.A0 - c.V0;

            c.V0 = c.V0 << 4;

            c.S3 = c.V0 | 8;

            c.V1 = c.V1 << 4;

            c.S4 = c.V1 | 8;

            // Starts one row up and one column left: index - 81 with a row width of 80, doubled
            // for 16-bit cells and added to the grid base read from 2147942400+12420.
            c.A0 = c.A0 - 81;

            c.V0 = unchecked((uint)(2147942400u));

            c.V0 = PS.ReadU32((uint)((int)(c.V0) + 12420));

            c.A0 = c.A0 << 1;
            c.A0 = c.A0 + c.V0;
            // Scans the 3x3 block around the index. The inner loop steps 2 bytes across three
            // cells, and the outer loop adds 160 bytes (80 cells) per row. For each cell whose
            // table byte equals 3, the matching byte from the 9-byte list at base+3764 is ORed
            // into c.A3; c.A1 walks that list in step with the cells.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);

                c.A2 = 0;

                c.A1 = c.T0;

                c.V1 = c.A0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);

                    c.V0 = PS.ReadU16((uint)((int)(c.V1)));

                    c.V0 = c.T1 + c.V0;

                    c.V0 = PS.ReadU8((uint)((int)(c.V0)));

                    if (c.V0 != c.T2)
                    {
                        c.V1 = c.V1 + 2;
                    }
                    else
                    {
                        c.V1 = c.V1 + 2;

                        c.V0 = PS.ReadU8((uint)((int)(c.A1)));

                        c.V0 = c.A3 | c.V0;

                        c.A3 = c.V0;
                    }

                    c.A2 = c.A2 + 1;

                    c.V0 = (uint)((int)(c.A2) < 3 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.A1 = c.A1 + 1;
                }

                c.A1 = c.A1 + 1;

                c.A0 = c.A0 + 160;

                c.S1 = c.S1 + 1;

                c.V0 = (uint)((int)(c.S1) < 3 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }

                c.T0 = c.T0 + 3;
            }
            c.T0 = c.T0 + 3;

            c.S1 = 0;

            // c.S5 and c.S5+6016 are the two arguments given to AllocEntity_dai on every spawn;
            // the second is kept in c.S1 for the last two spawns.
            c.S5 = unchecked((uint)(2148007936u));

            c.S5 = c.S5 - 10152;

            // c.S3 and c.S4 become the derived values minus the halfwords at 2147942400+12430 and
            // +12434, as in SpikesApplyDamage_dai. c.S2 starts as the low 8 bits of the mask.
            c.S2 = c.A3 & 255;

            c.V1 = unchecked((uint)(2147942400u));

            c.V1 = PS.ReadU16((uint)((int)(c.V1) + 12430));

            c.V0 = unchecked((uint)(2147942400u));

            c.V0 = PS.ReadU16((uint)((int)(c.V0) + 12434));

            c.V1 = c.S3 - c.V1;
            c.S3 = c.V1;

            c.V0 = c.S4 - c.V0;
            c.S4 = c.V0;
            // Three spawn attempts with first argument 47. c.S1 counts attempts, not successes, so
            // a zero from AllocEntity_dai still uses up one attempt. Each created record gets c.S3
            // at offset 2, c.S4 at 6, and the mask plus 256 times the attempt number at 48: mask 5
            // gives 5, 261 and 517.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);

                c.A0 = c.S5;

                c.A1 = c.S5 + 6016;

                c.RA = 2149334064u;
                AllocEntity_dai(c, m);

                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.S1 = c.S1 + 1;
                }
                else
                {
                    c.S1 = c.S1 + 1;

                    c.A0 = unchecked((uint)(47));

                    c.A1 = c.S0;

                    c.RA = 2149334088u;
                    CreateEntityFromCurrentEntity_dai(c, m);

                    PS.WriteU16((c.S0 + 2), (UInt16)c.S3);

                    PS.WriteU16((c.S0 + 6), (UInt16)c.S4);

                    PS.WriteU16((c.S0 + 48), (UInt16)c.S2);
                }

                c.V0 = (uint)((int)(c.S1) < 3 ? 1 : 0);

                if (c.V0 == 0)
                {
                    break;
                }

                c.S2 = c.S2 + 256;
            }

            c.S2 = c.S2 + 256;

            c.A0 = c.S5;

            c.S1 = c.A0 + 6016;
            c.A1 = c.S1;

            c.RA = 2149334128u;
            // A fourth allocation, created with 6, gets the same offsets 2 and 6 and the value 16
            // at offset 48. A fifth, created with 48, gets only offsets 2 and 6. Either is skipped
            // when AllocEntity_dai returns zero.
            AllocEntity_dai(c, m);

            c.S0 = c.V0;

            if (c.S0 == 0)
            {
                c.A0 = unchecked((uint)(6));
            }
            else
            {
                c.A0 = unchecked((uint)(6));

                c.A1 = c.S0;

                c.RA = 2149334148u;
                CreateEntityFromCurrentEntity_dai(c, m);

                c.V0 = 16;

                PS.WriteU16((c.S0 + 2), (UInt16)c.S3);

                PS.WriteU16((c.S0 + 6), (UInt16)c.S4);

                PS.WriteU16((c.S0 + 48), (UInt16)c.V0);
            }

            c.A0 = c.S5;

            c.A1 = c.S1;

            c.RA = 2149334176u;
            AllocEntity_dai(c, m);

            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = unchecked((uint)(48));
            }
            else
            {
                c.A0 = unchecked((uint)(48));

                c.A1 = c.S0;

                c.RA = 2149334196u;
                CreateEntityFromCurrentEntity_dai(c, m);

                PS.WriteU16((c.S0 + 2), (UInt16)c.S3);

                PS.WriteU16((c.S0 + 6), (UInt16)c.S4);
            }

            // Restores all seven saved values and frees the 48 bytes.
            c.RA = PS.ReadU32((uint)((int)(c.SP) + 40));

            c.S5 = PS.ReadU32((uint)((int)(c.SP) + 36));

            c.S4 = PS.ReadU32((uint)((int)(c.SP) + 32));

            c.S3 = PS.ReadU32((uint)((int)(c.SP) + 28));

            c.S2 = PS.ReadU32((uint)((int)(c.SP) + 24));

            c.S1 = PS.ReadU32((uint)((int)(c.SP) + 20));

            c.S0 = PS.ReadU32((uint)((int)(c.SP) + 16));

            c.SP = c.SP + 48;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpikesApplyDamage_dai(CpuContext c, IMemory m)
        {
            PSMemory PS = (PSMemory)m;

            // Applies the same divide-by-80 split as SpikesBreak_dai to c.A0, with no stack frame
            // because it makes no calls. The remainder gives r*16+8 minus the halfword at
            // 2147942400+12430, and the quotient gives q*16+8 minus the one at +12434. Index 170
            // gives 168 minus the first and 40 minus the second.
            c.V0 = unchecked((uint)(3435921408u));

            c.V0 = c.V0 | 52429;

            ulong b = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)(b);
            c.HI = (uint)(b >> 32);

            // c.A1 is the address read from 2147942400-15432. The two results are stored at its
            // offsets 190 and 194 as 16-bit values, which drops any higher bits.
            c.A1 = unchecked((uint)(2147942400u));

            c.A1 = PS.ReadU32((uint)((int)(c.A1) - 15432));

            c.V1 = c.HI;

            c.V1 = c.V1 >> 6;

            c.V0 = c.V1 << 2;

            c.V0 = c.V0 + c.V1;

            c.V0 = c.V0 << 4;

            c.A0 = c.A0 - c.V0;

            c.A0 = c.A0 << 4;

            c.A0 = c.A0 + 8;

            c.V0 = unchecked((uint)(2147942400u));

            c.V0 = PS.ReadU16((uint)((int)(c.V0) + 12430));

            c.V1 = c.V1 << 4;

            c.A0 = c.A0 - c.V0;

            c.V0 = unchecked((uint)(2147942400u));

            c.V0 = PS.ReadU16((uint)((int)(c.V0) + 12434));

            c.V1 = c.V1 + 8;

            PS.WriteU16((c.A1 + 190), (UInt16)c.A0);

            c.V1 = c.V1 - c.V0;

            PS.WriteU16((c.A1 + 194), (UInt16)c.V1);
        }
    }
}
