/*
 * Runs one frame of a popup entity on each call. The entity pointer arrives in A0 and stays in S2.
 * The 16-bit step at +44 and sub-step at +46 choose the work, and the word at +128 serves as a
 * frame countdown. Step 0 gets an index from a called function, fills 87 chained 52-byte nodes and
 * saves pointers to four of them at +124, +132, +136 and +140, which every later step uses to
 * reach the nodes, so step 0 must run first. Steps 0 and 1 then run one of five handlers picked by
 * sub-step from a table in memory, step 2 waits, and step 3 fades, dissolves and shrinks nodes
 * until the entity is destroyed. Branches only set the runSteps, advance and destroy flags, and
 * shared code after them acts on those flags in that order, printing step and sub-step when the
 * entity survives.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_no2(CpuContext c, IMemory m)
    {
        // The explicit cast means the caller must pass a PSMemory; any other IMemory
        // implementation throws InvalidCastException here.
        PSMemory mem = (PSMemory)m;
        // Opens a 168-byte frame and saves RA and S0 to S4 at its top, because the body overwrites
        // all of them; the epilogue reloads them from the same offsets before popping the frame.
        c.SP -= 168;
        mem.WriteU32(c.SP + 152, c.S2);
        // S2 holds the entity pointer for the whole call; every field offset used below (+44, +46,
        // +124 and so on) is relative to it, and it is the pointer handed to DestroyEntity_no2.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 164, c.RA);
        mem.WriteU32(c.SP + 160, c.S4);
        mem.WriteU32(c.SP + 156, c.S3);
        mem.WriteU32(c.SP + 148, c.S1);
        mem.WriteU32(c.SP + 144, c.S0);
        // A0 holds the step. A2 = 1 is kept as the constant that the step-3 branch later compares
        // the sub-step against.
        c.A0 = mem.ReadU16(c.S2 + 44);
        c.A2 = 1;
        // These flags stand in for jumps into the shared tail: runSteps sends the call through the
        // sub-step table, advance stores sub-step + 1, and destroy frees the entity instead of
        // printing.
        bool runSteps = false;
        bool advance = false;
        bool destroy = false;
        // Step 1 does no work of its own; it goes straight to the sub-step table.
        if (c.A0 == c.A2)
        {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            runSteps = true;
        }
        else
        {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            // The step is unsigned 16-bit, so below 2 and not 1 means 0 and goes to the else
            // branch; this branch takes steps 2 and up, and steps above 3 do nothing and only
            // print.
            if (c.V0 == 0)
            {
                c.A1 = 2;
                // Step 2 is a plain wait. The timer is decremented before it is tested, so a timer
                // of 64 lasts 64 calls: the 64th brings it to 0, clears the sub-step and sets step
                // 3. Entered with 0, the subtraction wraps round to 4294967295.
                if (c.A0 == c.A1)
                {
                    c.V0 = 3;
                    c.V0 = mem.ReadU32(c.S2 + 128);
                    c.V0 = c.V0 - 1;
                    if (c.V0 != 0)
                    {
                        mem.WriteU32(c.S2 + 128, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S2 + 128, c.V0);
                        c.V0 = 3;
                        mem.WriteU16(c.S2 + 46, (ushort)(0));
                        mem.WriteU16(c.S2 + 44, (ushort)(c.V0));
                    }
                }
                else
                {
                    c.V0 = 3;
                    if (c.A0 == c.V0)
                    {
                        // Step 3 runs sub-steps in order. Step 2 leaves sub-step 0, which fades
                        // two nodes; 1 sets up the 80 tail nodes; 2 dissolves for a countdown; 3
                        // dissolves and shrinks until destruction. Any other sub-step does
                        // nothing.
                        c.V1 = mem.ReadU16(c.S2 + 46);
                        if (c.V1 == c.A2)
                        {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            // Writes 8 into +50 of the first four nodes of the +124 chain. S1
                            // starts at 1 and is tested before it is incremented, so the body runs
                            // for S1 = 1, 2, 3 and 4.
                            c.S0 = mem.ReadU32(c.S2 + 124);
                            c.S1 = 0;
                            c.V1 = 8;
                            c.S1 = c.S1 + 1;
                            while (true)
                            {
                                // Every loop in this method polls for pending interrupts at the
                                // top of each pass before touching memory.
                                Interrupts.Poll(c, m);
                                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                                mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.V0 == 0)
                                    break;
                                c.S1 = c.S1 + 1;
                            }

                            c.S1 = c.S1 + 1;
                            // S0 restarts at the node saved in +140. The four 20-pass loops below
                            // each take the next 20 nodes along the chain, so 80 nodes are
                            // rewritten, the same 80 that step 0 filled in its two 40-node loops.
                            c.S0 = mem.ReadU32(c.S2 + 140);
                            c.S1 = 0;
                            c.S3 = 128;
                            // Every node gets the same treatment. Bytes +4 to +6 are set to 128
                            // and the word at +4 is copied to +16, +28 and +40. +19 is set from
                            // the loop index, +31 from the call result, +43 is cleared and +50
                            // becomes 53.
                            c.S4 = 53;
                            // In the first and third loops the byte at +19 is four times the index
                            // before its increment: 0, 4, 8 and so on up to 76.
                            c.A1 = c.S1 << 2;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                mem.WriteU8(c.S0 + 4, (byte)(c.S3));
                                mem.WriteU8(c.S0 + 5, (byte)(c.S3));
                                mem.WriteU8(c.S0 + 6, (byte)(c.S3));
                                c.V0 = mem.ReadU32(c.S0 + 4);
                                c.V1 = mem.ReadU32(c.S0 + 4);
                                c.A0 = mem.ReadU32(c.S0 + 4);
                                c.S1 = c.S1 + 1;
                                mem.WriteU32(c.S0 + 16, c.V0);
                                mem.WriteU32(c.S0 + 28, c.V1);
                                mem.WriteU32(c.S0 + 40, c.A0);
                                mem.WriteU8(c.S0 + 19, (byte)(c.A1));
                                // RA is set to the return address the called code sees. The value
                                // it returns in V0 is cut to its two low bits, so +31 always
                                // receives 0 to 3.
                                c.RA = 2149329048u;
                                Dispatcher.Call(c, m, 2149287700u);
                                c.V0 = c.V0 & 3;
                                mem.WriteU8(c.S0 + 31, (byte)(c.V0));
                                c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                                mem.WriteU8(c.S0 + 43, (byte)(0));
                                mem.WriteU16(c.S0 + 50, (ushort)(c.S4));
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.V0 == 0)
                                    break;
                                c.A1 = c.S1 << 2;
                            }

                            c.A1 = c.S1 << 2;
                            c.S1 = 0;
                            c.S3 = 128;
                            // In the second and fourth loops the byte at +19 is minus four times
                            // (20 minus the index), truncated to 8 bits. Index 0 gives -80, stored
                            // as 176; index 19 gives -4, stored as 252.
                            c.V0 = 20;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = c.V0 - c.S1;
                                c.S1 = c.S1 + 1;
                                c.V0 = c.V0 << 2;
                                mem.WriteU8(c.S0 + 4, (byte)(c.S3));
                                mem.WriteU8(c.S0 + 5, (byte)(c.S3));
                                mem.WriteU8(c.S0 + 6, (byte)(c.S3));
                                c.V1 = mem.ReadU32(c.S0 + 4);
                                c.A0 = mem.ReadU32(c.S0 + 4);
                                c.A1 = mem.ReadU32(c.S0 + 4);
                                c.V0 = 0 - c.V0;
                                mem.WriteU32(c.S0 + 16, c.V1);
                                mem.WriteU32(c.S0 + 28, c.A0);
                                mem.WriteU32(c.S0 + 40, c.A1);
                                mem.WriteU8(c.S0 + 19, (byte)(c.V0));
                                c.RA = 2149329152u;
                                Dispatcher.Call(c, m, 2149287700u);
                                c.V0 = c.V0 & 3;
                                mem.WriteU8(c.S0 + 31, (byte)(c.V0));
                                c.V0 = 53;
                                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                                c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                                mem.WriteU8(c.S0 + 43, (byte)(0));
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.V0 == 0)
                                    break;
                                c.V0 = 20;
                            }

                            c.V0 = 20;
                            c.S1 = 0;
                            c.S3 = 128;
                            c.S4 = 53;
                            c.A1 = c.S1 << 2;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                mem.WriteU8(c.S0 + 4, (byte)(c.S3));
                                mem.WriteU8(c.S0 + 5, (byte)(c.S3));
                                mem.WriteU8(c.S0 + 6, (byte)(c.S3));
                                c.V0 = mem.ReadU32(c.S0 + 4);
                                c.V1 = mem.ReadU32(c.S0 + 4);
                                c.A0 = mem.ReadU32(c.S0 + 4);
                                c.S1 = c.S1 + 1;
                                mem.WriteU32(c.S0 + 16, c.V0);
                                mem.WriteU32(c.S0 + 28, c.V1);
                                mem.WriteU32(c.S0 + 40, c.A0);
                                mem.WriteU8(c.S0 + 19, (byte)(c.A1));
                                c.RA = 2149329252u;
                                Dispatcher.Call(c, m, 2149287700u);
                                c.V0 = c.V0 & 3;
                                mem.WriteU8(c.S0 + 31, (byte)(c.V0));
                                c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                                mem.WriteU8(c.S0 + 43, (byte)(0));
                                mem.WriteU16(c.S0 + 50, (ushort)(c.S4));
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.V0 == 0)
                                    break;
                                c.A1 = c.S1 << 2;
                            }

                            c.A1 = c.S1 << 2;
                            c.S1 = 0;
                            c.S3 = 128;
                            c.V0 = 20;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = c.V0 - c.S1;
                                c.S1 = c.S1 + 1;
                                c.V0 = c.V0 << 2;
                                mem.WriteU8(c.S0 + 4, (byte)(c.S3));
                                mem.WriteU8(c.S0 + 5, (byte)(c.S3));
                                mem.WriteU8(c.S0 + 6, (byte)(c.S3));
                                c.V1 = mem.ReadU32(c.S0 + 4);
                                c.A0 = mem.ReadU32(c.S0 + 4);
                                c.A1 = mem.ReadU32(c.S0 + 4);
                                c.V0 = 0 - c.V0;
                                mem.WriteU32(c.S0 + 16, c.V1);
                                mem.WriteU32(c.S0 + 28, c.A0);
                                mem.WriteU32(c.S0 + 40, c.A1);
                                mem.WriteU8(c.S0 + 19, (byte)(c.V0));
                                c.RA = 2149329356u;
                                Dispatcher.Call(c, m, 2149287700u);
                                c.V0 = c.V0 & 3;
                                mem.WriteU8(c.S0 + 31, (byte)(c.V0));
                                c.V0 = 53;
                                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                                c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                                mem.WriteU8(c.S0 + 43, (byte)(0));
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.V0 == 0)
                                    break;
                                c.V0 = 20;
                            }

                            c.V0 = 20;
                            // Loads sub-step 1 into V0 for the shared advance to 2. The timer of
                            // 112 sets how many calls sub-step 2 lasts.
                            c.V0 = mem.ReadU16(c.S2 + 46);
                            c.V1 = 112;
                            mem.WriteU32(c.S2 + 128, c.V1);
                            advance = true;
                        }
                        else
                        {
                            // V1 is the sub-step here; below 2 and not 1 means sub-step 0.
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.S1 = 0;
                                if (c.V1 == 0)
                                {
                                    // Sub-step 0 starts at the third node of the +124 chain, two
                                    // next-pointer hops from the saved head. It rewrites that node
                                    // and the one after: +50 becomes 21, and the twelve bytes
                                    // +4..+6, +16..+18, +28..+30 and +40..+42 all take the low
                                    // byte of +146.
                                    c.S0 = mem.ReadU32(c.S2 + 124);
                                    c.S0 = mem.ReadU32(c.S0);
                                    c.V1 = 21;
                                    c.S0 = mem.ReadU32(c.S0);
                                    do
                                    {
                                        Interrupts.Poll(c, m);
                                        mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                                        c.V0 = mem.ReadU8(c.S2 + 146);
                                        c.S1 = c.S1 + 1;
                                        mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                                        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                                        c.S0 = mem.ReadU32(c.S0);
                                    } while (c.V0 != 0);

                                    // +146 drops by 4 after being written out. Shifting left by 16
                                    // moves bit 15 into the sign bit, so the test catches the
                                    // 16-bit value turning negative. From 128 the nodes get 128,
                                    // 124, and so on down to 0 over 33 calls; on the 33rd, -4 is
                                    // replaced by 0 and the sub-step advances.
                                    c.V0 = mem.ReadU16(c.S2 + 146);
                                    c.V0 = c.V0 - 4;
                                    mem.WriteU16(c.S2 + 146, (ushort)(c.V0));
                                    c.V0 = c.V0 << 16;
                                    if ((int)c.V0 < 0)
                                    {
                                        c.V0 = mem.ReadU16(c.S2 + 46);
                                        mem.WriteU16(c.S2 + 146, (ushort)(0));
                                        advance = true;
                                    }
                                }
                            }
                            else if (c.V1 == c.A1)
                            {
                                // Sub-step 2 hands each node, from the one saved at +140 along
                                // next pointers up to a zero pointer, to
                                // StageNamePopupDissolver_no2 in A0. A zero +140 skips the walk.
                                c.S0 = mem.ReadU32(c.S2 + 140);
                                if (c.S0 != 0)
                                {
                                    do
                                    {
                                        Interrupts.Poll(c, m);
                                        c.A0 = c.S0;
                                        c.RA = 2149329432u;
                                        StageNamePopupDissolver_no2(c, m);
                                        c.S0 = mem.ReadU32(c.S0);
                                    } while (c.S0 != 0);
                                }

                                // Decremented before the test, so the 112 set in sub-step 1 gives
                                // 112 calls of dissolving before the sub-step advances to 3.
                                c.V0 = mem.ReadU32(c.S2 + 128);
                                c.V0 = c.V0 - 1;
                                if (c.V0 != 0)
                                {
                                    mem.WriteU32(c.S2 + 128, c.V0);
                                }
                                else
                                {
                                    mem.WriteU32(c.S2 + 128, c.V0);
                                    c.V0 = mem.ReadU16(c.S2 + 46);
                                    advance = true;
                                }
                            }
                            else if (c.V1 == c.A0)
                            {
                                // Sub-step 3 repeats the same dissolve walk on every call before
                                // resizing the node saved at +132.
                                c.S0 = mem.ReadU32(c.S2 + 140);
                                if (c.S0 != 0)
                                {
                                    do
                                    {
                                        Interrupts.Poll(c, m);
                                        c.A0 = c.S0;
                                        c.RA = 2149329512u;
                                        StageNamePopupDissolver_no2(c, m);
                                        c.S0 = mem.ReadU32(c.S0);
                                    } while (c.S0 != 0);
                                }

                                // +10 and +22 rise by 2; +8 and +32 fall by 2; +34 and +46 fall by
                                // 2; +20 and +44 rise by 2. The two new values of +10 and +34 are
                                // re-read as signed 16-bit numbers for the test below.
                                c.S0 = mem.ReadU32(c.S2 + 132);
                                c.V0 = mem.ReadU16(c.S0 + 10);
                                c.V1 = mem.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 2;
                                mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                                mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                                c.V0 = mem.ReadU16(c.S0 + 34);
                                c.V1 = c.V1 - 2;
                                mem.WriteU16(c.S0 + 8, (ushort)(c.V1));
                                c.V1 = mem.ReadU16(c.S0 + 32);
                                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 10);
                                c.V0 = c.V0 - 2;
                                mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                                mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                                c.V0 = mem.ReadU16(c.S0 + 20);
                                c.V1 = c.V1 - 2;
                                mem.WriteU16(c.S0 + 32, (ushort)(c.V1));
                                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 34);
                                c.V0 = c.V0 + 2;
                                mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                                c.V0 = mem.ReadU16(c.S0 + 44);
                                // The entity is destroyed once signed +34 drops below signed +10.
                                // Starting from 153 and 201, as the table handler that steps +10
                                // by 4 leaves them, the gap of 48 closes by 4 per call. After 12
                                // calls both are 177, which is not yet below; the 13th call gives
                                // 179 and 175 and destroys.
                                c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                                c.V0 = c.V0 + 2;
                                if (c.V1 == 0)
                                {
                                    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                }
                                else
                                {
                                    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                    destroy = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Step 0 branch. A1 = 2 is not read before it is reassigned below.
                c.A1 = 2;
                if (c.A0 == 0)
                {
                    // Step 0 gives up and destroys the entity at once if the word at this global
                    // address is nonzero.
                    c.V0 = 2148073472u;
                    c.V0 = mem.ReadU32(c.V0 + 30996);
                    destroy = c.V0 != 0;
                    if (!destroy)
                    {
                        // The byte checked here is the one the table handler that sets step 2
                        // writes 1 into. After that handler has run, any entity entering step 0 is
                        // destroyed for as long as the byte stays nonzero.
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU8(c.V0 - 16882);
                        destroy = c.V0 != 0;
                    }

                    if (!destroy)
                    {
                        // InitializeEntity_no2 is called with A0 set to a fixed address plus 2128.
                        c.A0 = 2149056512u;
                        c.A0 += 2128;
                        c.RA = 2149326672u;
                        InitializeEntity_no2(c, m);
                        // Calls the function whose address is stored in the global word, with A0 =
                        // 4 and A1 = 87. 87 is the number of nodes filled below.
                        c.A0 = 4;
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14408);
                        c.A1 = 87;
                        c.RA = 2149326696u;
                        Dispatcher.Call(c, m, c.V0);
                        // The result is cut to 16 bits and sign-extended. A value of 0xFFFF
                        // becomes -1 and destroys the entity before any node is written; any other
                        // value is used as an index.
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        destroy = c.A0 == c.V0;
                        c.V0 = c.A0 << 1;
                    }

                    if (!destroy)
                    {
                        // The node address is base + index × 52, built as ((index × 2 + index) × 4
                        // + index) × 4. Index 3 gives ((6 + 3) × 4 + 3) × 4 = 156. The index is
                        // kept at +100, the address at +124, and bit 23 (8388608) is set in the
                        // word at +52.
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652;
                        c.S0 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.S2 + 52);
                        c.V1 = 8388608;
                        mem.WriteU32(c.S2 + 100, c.A0);
                        mem.WriteU32(c.S2 + 124, c.S0);
                        c.V0 = c.V0 | c.V1;
                        // A zero node address skips the walk. Otherwise every node from there to
                        // the end of the chain (a zero next pointer) gets 8 in +50. The setup
                        // below then rewrites +50 in each of the 87 nodes it fills.
                        if (c.S0 == 0)
                        {
                            mem.WriteU32(c.S2 + 52, c.V0);
                        }
                        else
                        {
                            mem.WriteU32(c.S2 + 52, c.V0);
                            c.V0 = 8;
                            do
                            {
                                Interrupts.Poll(c, m);
                                mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                                c.S0 = mem.ReadU32(c.S0);
                            } while (c.S0 != 0);
                        }

                        // S0 restarts at the head. The loop runs for S1 = 0 and 1 and fills two
                        // nodes per pass, four nodes in all. Both nodes of a pass share +10/+22 =
                        // 157, +34/+46 = 197, +26 = 17, +14 = 415 and +50 = 8, and +38 is 192
                        // minus S1, so 192 and then 191.
                        c.S0 = mem.ReadU32(c.S2 + 124);
                        c.S1 = 0;
                        c.S3 = 17;
                        c.T7 = 415;
                        c.T2 = 4;
                        c.T1 = 120;
                        c.T0 = 40;
                        c.A3 = 12;
                        c.A2 = 157;
                        c.A1 = 128;
                        c.A0 = 197;
                        c.V1 = 8;
                        c.V0 = 192;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = c.V0 - c.S1;
                            c.S1 = c.S1 + 1;
                            // T4 = 124, T6 = 64, T3 = 104 and T5 = 244 are set inside the loop but
                            // stay live after it, and the sixth and seventh nodes are filled from
                            // them. Changing them here changes those nodes too.
                            c.T4 = 124;
                            c.T6 = 64;
                            c.T3 = 104;
                            mem.WriteU16(c.S0 + 26, (ushort)(c.S3));
                            mem.WriteU16(c.S0 + 14, (ushort)(c.T7));
                            mem.WriteU8(c.S0 + 36, (byte)(c.T2));
                            mem.WriteU8(c.S0 + 12, (byte)(c.T2));
                            mem.WriteU8(c.S0 + 48, (byte)(c.T1));
                            mem.WriteU8(c.S0 + 24, (byte)(c.T1));
                            mem.WriteU8(c.S0 + 25, (byte)(0));
                            mem.WriteU8(c.S0 + 13, (byte)(0));
                            mem.WriteU8(c.S0 + 49, (byte)(c.T0));
                            mem.WriteU8(c.S0 + 37, (byte)(c.T0));
                            mem.WriteU16(c.S0 + 8, (ushort)(c.A3));
                            mem.WriteU16(c.S0 + 32, (ushort)(c.A3));
                            mem.WriteU16(c.S0 + 10, (ushort)(c.A2));
                            mem.WriteU16(c.S0 + 22, (ushort)(c.A2));
                            mem.WriteU16(c.S0 + 20, (ushort)(c.A1));
                            mem.WriteU16(c.S0 + 44, (ushort)(c.A1));
                            mem.WriteU16(c.S0 + 34, (ushort)(c.A0));
                            mem.WriteU16(c.S0 + 46, (ushort)(c.A0));
                            mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                            // The first node of each pair gets +8/+32 = 12 and +20/+44 = 128. The
                            // second gets +8/+32 = 128 and +20/+44 = 244, with its own bytes at
                            // +12/+36, +13/+25, +24/+48 and +37/+49.
                            c.S0 = mem.ReadU32(c.S0);
                            c.T5 = 244;
                            mem.WriteU16(c.S0 + 26, (ushort)(c.S3));
                            mem.WriteU16(c.S0 + 14, (ushort)(c.T7));
                            mem.WriteU8(c.S0 + 36, (byte)(c.V1));
                            mem.WriteU8(c.S0 + 12, (byte)(c.V1));
                            mem.WriteU8(c.S0 + 48, (byte)(c.T4));
                            mem.WriteU8(c.S0 + 24, (byte)(c.T4));
                            mem.WriteU8(c.S0 + 25, (byte)(c.T6));
                            mem.WriteU8(c.S0 + 13, (byte)(c.T6));
                            mem.WriteU8(c.S0 + 49, (byte)(c.T3));
                            mem.WriteU8(c.S0 + 37, (byte)(c.T3));
                            mem.WriteU16(c.S0 + 8, (ushort)(c.A1));
                            mem.WriteU16(c.S0 + 32, (ushort)(c.A1));
                            mem.WriteU16(c.S0 + 10, (ushort)(c.A2));
                            mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                            mem.WriteU16(c.S0 + 22, (ushort)(c.A2));
                            mem.WriteU16(c.S0 + 20, (ushort)(c.T5));
                            mem.WriteU16(c.S0 + 44, (ushort)(c.T5));
                            mem.WriteU16(c.S0 + 34, (ushort)(c.A0));
                            mem.WriteU16(c.S0 + 46, (ushort)(c.A0));
                            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0)
                                break;
                            c.V0 = 192;
                        }

                        c.V0 = 192;
                        c.S1 = 0;
                        c.T8 = 17;
                        c.S4 = 415;
                        c.T2 = 17;
                        c.A2 = 413;
                        c.V0 = 4;
                        // The fifth node is saved at +136; the fade handlers in the table reach it
                        // and the sixth node through this pointer. It is filled like the first
                        // node of a pair above, but with +14 = 413 and +38 = 191.
                        mem.WriteU32(c.S2 + 136, c.S0);
                        mem.WriteU8(c.S0 + 36, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 12, (byte)(c.V0));
                        c.V0 = 120;
                        c.T1 = 40;
                        c.A1 = 12;
                        c.A0 = 157;
                        mem.WriteU8(c.S0 + 48, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                        c.V0 = 128;
                        c.V1 = 197;
                        c.T0 = 191;
                        c.A3 = 8;
                        mem.WriteU16(c.S0 + 26, (ushort)(c.T2));
                        mem.WriteU16(c.S0 + 14, (ushort)(c.A2));
                        mem.WriteU8(c.S0 + 25, (byte)(0));
                        mem.WriteU8(c.S0 + 13, (byte)(0));
                        mem.WriteU8(c.S0 + 49, (byte)(c.T1));
                        mem.WriteU8(c.S0 + 37, (byte)(c.T1));
                        mem.WriteU16(c.S0 + 8, (ushort)(c.A1));
                        mem.WriteU16(c.S0 + 32, (ushort)(c.A1));
                        mem.WriteU16(c.S0 + 10, (ushort)(c.A0));
                        mem.WriteU16(c.S0 + 22, (ushort)(c.A0));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V1));
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V1));
                        mem.WriteU16(c.S0 + 38, (ushort)(c.T0));
                        mem.WriteU16(c.S0 + 50, (ushort)(c.A3));
                        c.S0 = mem.ReadU32(c.S0);
                        // The sixth node matches the second node of a pair above, again with +14 =
                        // 413 and +38 = 191. Its byte values come from the T registers left by the
                        // loop.
                        c.T7 = 12;
                        mem.WriteU16(c.S0 + 14, (ushort)(c.A2));
                        c.A2 = 8;
                        mem.WriteU16(c.S0 + 26, (ushort)(c.T2));
                        mem.WriteU8(c.S0 + 36, (byte)(c.A2));
                        mem.WriteU8(c.S0 + 12, (byte)(c.A2));
                        mem.WriteU8(c.S0 + 48, (byte)(c.T4));
                        mem.WriteU8(c.S0 + 24, (byte)(c.T4));
                        mem.WriteU8(c.S0 + 25, (byte)(c.T6));
                        mem.WriteU8(c.S0 + 13, (byte)(c.T6));
                        mem.WriteU8(c.S0 + 49, (byte)(c.T3));
                        mem.WriteU8(c.S0 + 37, (byte)(c.T3));
                        mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 10, (ushort)(c.A0));
                        mem.WriteU16(c.S0 + 22, (ushort)(c.A0));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.T5));
                        mem.WriteU16(c.S0 + 44, (ushort)(c.T5));
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V1));
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V1));
                        mem.WriteU16(c.S0 + 38, (ushort)(c.T0));
                        mem.WriteU16(c.S0 + 50, (ushort)(c.A3));
                        c.S0 = mem.ReadU32(c.S0);
                        c.S3 = 128;
                        // The seventh node is saved at +132; the resizing handlers and the last
                        // sub-step of step 3 move its fields. +12 and +24 are written and read
                        // straight back so the same bytes land in +36 and +48.
                        mem.WriteU32(c.S2 + 132, c.S0);
                        mem.WriteU8(c.S0 + 12, (byte)(0));
                        c.V1 = mem.ReadU8(c.S0 + 12);
                        c.A3 = 4;
                        mem.WriteU8(c.S0 + 24, (byte)(c.T6));
                        c.A0 = mem.ReadU8(c.S0 + 24);
                        c.V0 = 3;
                        // The seventh node also gets +7 = 3, +26 = 26, +14 = 351, +10/+22 = 155,
                        // +34/+46 = 199, +38 = 176 and +50 = 29. The table handler that counts the
                        // timer later overwrites +10/+22 and +34/+46 with 177.
                        mem.WriteU8(c.S0 + 7, (byte)(c.V0));
                        c.V0 = 26;
                        mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
                        c.V0 = 351;
                        mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
                        c.V0 = 192;
                        mem.WriteU8(c.S0 + 13, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                        c.V0 = 255;
                        mem.WriteU8(c.S0 + 37, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 49, (byte)(c.V0));
                        c.V0 = 155;
                        mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        c.V0 = 199;
                        mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        c.V0 = 16;
                        mem.WriteU16(c.S0 + 8, (ushort)(c.A1));
                        mem.WriteU16(c.S0 + 32, (ushort)(c.A1));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.T5));
                        mem.WriteU16(c.S0 + 44, (ushort)(c.T5));
                        // Bytes +4..+6 become 16, 40 and 0 and are copied as one word to +16.
                        // Bytes +28..+30 become 8, 0 and 56 and are copied to +40, so +28 keeps
                        // its own value rather than the one at +4.
                        mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                        mem.WriteU8(c.S0 + 5, (byte)(c.T1));
                        mem.WriteU8(c.S0 + 36, (byte)(c.V1));
                        mem.WriteU8(c.S0 + 48, (byte)(c.A0));
                        mem.WriteU8(c.S0 + 6, (byte)(0));
                        c.V1 = mem.ReadU32(c.S0 + 4);
                        c.V0 = 56;
                        mem.WriteU8(c.S0 + 28, (byte)(c.A2));
                        mem.WriteU8(c.S0 + 29, (byte)(0));
                        mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                        c.A0 = mem.ReadU32(c.S0 + 28);
                        c.V0 = 176;
                        mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                        c.V0 = 29;
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        mem.WriteU32(c.S0 + 16, c.V1);
                        mem.WriteU32(c.S0 + 40, c.A0);
                        c.S0 = mem.ReadU32(c.S0);
                        c.A2 = 120;
                        // The eighth node, saved at +140, starts the 80-node tail. S1 is still 0
                        // here, so V1 = 157.
                        mem.WriteU32(c.S2 + 140, c.S0);
                        c.V1 = c.S1 + 157;
                        // In this first group of 40, node i (0 to 39) gets +10/+22 = 157 + i,
                        // +34/+46 = 158 + i, +13/+25 = i and +37/+49 = i + 1. For example, i = 5
                        // gives 162, 163, 5 and 6. S1 is incremented before +37/+49 are written,
                        // which is how they get i + 1.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S1 + 158;
                            c.A1 = c.S1;
                            c.V0 = c.S1 + 1;
                            c.S1 = c.V0;
                            c.V0 = c.S1;
                            mem.WriteU8(c.S0 + 49, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 37, (byte)(c.V0));
                            c.V0 = 168;
                            mem.WriteU16(c.S0 + 10, (ushort)(c.V1));
                            mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
                            mem.WriteU8(c.S0 + 4, (byte)(c.A2));
                            mem.WriteU8(c.S0 + 5, (byte)(c.A2));
                            mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                            c.V1 = mem.ReadU32(c.S0 + 4);
                            mem.WriteU16(c.S0 + 34, (ushort)(c.A0));
                            mem.WriteU16(c.S0 + 46, (ushort)(c.A0));
                            c.A0 = mem.ReadU32(c.S0 + 4);
                            mem.WriteU8(c.S0 + 25, (byte)(c.A1));
                            mem.WriteU8(c.S0 + 13, (byte)(c.A1));
                            c.A1 = mem.ReadU32(c.S0 + 4);
                            c.V0 = 192;
                            mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                            // The fixed part of this group is +8/+32 = 12, +20/+44 = 128, +12/+36
                            // = 4, +24/+48 = 120, bytes +4/+5/+6 = 120/120/168 copied to +16, +28
                            // and +40, +38 = 192 and +50 = 12.
                            c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                            mem.WriteU16(c.S0 + 26, (ushort)(c.T8));
                            mem.WriteU16(c.S0 + 14, (ushort)(c.S4));
                            mem.WriteU16(c.S0 + 8, (ushort)(c.T7));
                            mem.WriteU16(c.S0 + 32, (ushort)(c.T7));
                            mem.WriteU16(c.S0 + 20, (ushort)(c.S3));
                            mem.WriteU16(c.S0 + 44, (ushort)(c.S3));
                            mem.WriteU8(c.S0 + 12, (byte)(c.A3));
                            mem.WriteU8(c.S0 + 36, (byte)(c.A3));
                            mem.WriteU8(c.S0 + 48, (byte)(c.A2));
                            mem.WriteU8(c.S0 + 24, (byte)(c.A2));
                            mem.WriteU16(c.S0 + 50, (ushort)(c.T7));
                            mem.WriteU32(c.S0 + 16, c.V1);
                            mem.WriteU32(c.S0 + 28, c.A0);
                            mem.WriteU32(c.S0 + 40, c.A1);
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0)
                                break;
                            c.V1 = c.S1 + 157;
                        }

                        // The second group of 40 goes on along the chain where the first stopped,
                        // with S1 back at 0. It uses the same 157 + i and 158 + i values, but
                        // +8/+32 = 128, +20/+44 = 244, +12/+36 = 8, +24/+48 = 124, and bytes
                        // +13/+25 = 64 + i and +37/+49 = 65 + i.
                        c.V1 = c.S1 + 157;
                        c.S1 = 0;
                        c.T4 = 17;
                        c.T3 = 128;
                        c.T2 = 244;
                        c.T1 = 8;
                        c.T0 = 124;
                        c.A3 = 120;
                        c.V1 = c.S1 + 157;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S1 + 158;
                            c.A1 = c.S1 + 64;
                            c.V0 = 415;
                            mem.WriteU16(c.S0 + 14, (ushort)(c.V0));
                            c.V0 = 168;
                            mem.WriteU16(c.S0 + 10, (ushort)(c.V1));
                            mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
                            mem.WriteU8(c.S0 + 4, (byte)(c.A3));
                            mem.WriteU8(c.S0 + 5, (byte)(c.A3));
                            mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                            c.V1 = mem.ReadU32(c.S0 + 4);
                            c.A2 = c.S1 + 65;
                            mem.WriteU16(c.S0 + 34, (ushort)(c.A0));
                            mem.WriteU16(c.S0 + 46, (ushort)(c.A0));
                            c.A0 = mem.ReadU32(c.S0 + 4);
                            c.S1 = c.S1 + 1;
                            mem.WriteU8(c.S0 + 25, (byte)(c.A1));
                            mem.WriteU8(c.S0 + 13, (byte)(c.A1));
                            c.A1 = mem.ReadU32(c.S0 + 4);
                            c.V0 = 192;
                            mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
                            c.V0 = 12;
                            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                            c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                            mem.WriteU16(c.S0 + 26, (ushort)(c.T4));
                            mem.WriteU16(c.S0 + 8, (ushort)(c.T3));
                            mem.WriteU16(c.S0 + 32, (ushort)(c.T3));
                            mem.WriteU16(c.S0 + 20, (ushort)(c.T2));
                            mem.WriteU16(c.S0 + 44, (ushort)(c.T2));
                            mem.WriteU8(c.S0 + 12, (byte)(c.T1));
                            mem.WriteU8(c.S0 + 36, (byte)(c.T1));
                            mem.WriteU8(c.S0 + 48, (byte)(c.T0));
                            mem.WriteU8(c.S0 + 24, (byte)(c.T0));
                            mem.WriteU8(c.S0 + 49, (byte)(c.A2));
                            mem.WriteU8(c.S0 + 37, (byte)(c.A2));
                            mem.WriteU32(c.S0 + 16, c.V1);
                            mem.WriteU32(c.S0 + 28, c.A0);
                            mem.WriteU32(c.S0 + 40, c.A1);
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0)
                                break;
                            c.V1 = c.S1 + 157;
                        }

                        c.V1 = c.S1 + 157;
                        c.V0 = 32;
                        // The timer of 32 is counted down by a handler in the table. runSteps lets
                        // this same call go on into the table with whatever sub-step +46 now
                        // holds.
                        mem.WriteU32(c.S2 + 128, c.V0);
                        runSteps = true;
                    }
                }
            }
        }

        if (runSteps)
        {
            // Sub-steps of 5 and above skip the table and do nothing. Below that, the 4-byte entry
            // at a fixed base + 12264 + sub-step × 4 is loaded; for example, sub-step 2 reads base
            // + 12272.
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = (c.At + c.V0);
                c.V0 = mem.ReadU32(c.At + 12264);
                uint target = c.V0;
                // The loaded address is compared with the five handlers written out below. The
                // handler order in this switch need not match sub-step order, which the table
                // decides.
                switch (target)
                {
                    case 2149327900u:
                        // This handler only decrements the timer while it is nonzero. With the 32
                        // from step 0, calls 1 to 32 bring it to 0 and call 33 takes the other
                        // branch, leaving the timer at 0.
                        c.V0 = mem.ReadU32(c.S2 + 128);
                        if (c.V0 != 0)
                        {
                            c.V0 = c.V0 - 1;
                            mem.WriteU32(c.S2 + 128, c.V0);
                        }
                        else
                        {
                            c.V0 = c.V0 - 1;
                            // The seventh node is reset: +8, +20, +32 and +44 to 128; +10, +22,
                            // +34 and +46 to 177; +50 to 21. The sub-step then advances.
                            c.S0 = mem.ReadU32(c.S2 + 132);
                            c.V0 = 128;
                            mem.WriteU16(c.S0 + 32, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 8, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                            c.V0 = 177;
                            mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 10, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                            c.V0 = 21;
                            mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                            c.V0 = mem.ReadU16(c.S2 + 46);
                            advance = true;
                        }
                        break;

                    case 2149327980u:
                        // A0 records whether either pair of fields moved on this call. While
                        // signed +10 is at least 156, +10/+22 drop by 4 and +34/+46 rise by 4.
                        // From 177 this happens 6 times (177 to 153), leaving +34 at 201.
                        c.S0 = mem.ReadU32(c.S2 + 132);
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10);
                        c.V1 = c.V0;
                        c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.A0 = 0;
                        }
                        else
                        {
                            c.A0 = 0;
                            c.A0 = 1;
                            c.V0 = mem.ReadU16(c.S0 + 34);
                            c.V1 = c.V1 - 4;
                            mem.WriteU16(c.S0 + 10, (ushort)(c.V1));
                            mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
                            c.V0 = c.V0 + 4;
                            mem.WriteU16(c.S0 + 34, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        }

                        // While signed +8 is at least 13, +8/+32 drop by 8 and +20/+44 rise by 8.
                        // From 128 this takes 15 calls (128 to 8), leaving +20 at 248. Both checks
                        // run on every call, so this pair keeps moving after the first one stops.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8);
                        c.V1 = c.V0;
                        c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = c.A0 & 255;
                        }
                        else
                        {
                            c.V0 = c.A0 & 255;
                            c.A0 = c.A0 | 1;
                            c.V0 = mem.ReadU16(c.S0 + 20);
                            c.V1 = c.V1 - 8;
                            mem.WriteU16(c.S0 + 8, (ushort)(c.V1));
                            mem.WriteU16(c.S0 + 32, (ushort)(c.V1));
                            c.V0 = c.V0 + 8;
                            mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                            c.V0 = c.A0 & 255;
                        }

                        // On the first call where neither pair moves (the 16th, from 177 and 128),
                        // the timer and the counters at +144 and +146 are zeroed and the sub-step
                        // advances.
                        if (c.V0 == 0)
                        {
                            c.V0 = mem.ReadU16(c.S2 + 46);
                            mem.WriteU32(c.S2 + 128, 0);
                            mem.WriteU16(c.S2 + 144, (ushort)(0));
                            mem.WriteU16(c.S2 + 146, (ushort)(0));
                            advance = true;
                        }
                        break;

                    case 2149328132u:
                        // This handler raises +144 by 3 per call, checked as a signed 16-bit
                        // value.
                        c.V0 = mem.ReadU16(c.S2 + 144);
                        c.V0 = c.V0 + 3;
                        mem.WriteU16(c.S2 + 144, (ushort)(c.V0));
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                        // At 128 or more the sub-step is increased right here, not through
                        // advance. From 0 this happens on the 43rd call, at 129.
                        if (c.V0 != 0)
                        {
                            c.S1 = 0;
                        }
                        else
                        {
                            c.S1 = 0;
                            c.V0 = mem.ReadU16(c.S2 + 46);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
                        }

                        // The fifth and sixth nodes, reached from +136, get +50 = 117 and the low
                        // byte of +144 in all twelve bytes. This runs on every call, the last one
                        // included.
                        c.S0 = mem.ReadU32(c.S2 + 136);
                        c.V1 = 117;
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S2 + 144);
                            c.S1 = c.S1 + 1;
                            mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                            // The +50 write at the bottom of the loop is for the second node and
                            // is skipped after the second pass, so exactly two nodes are touched.
                            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0)
                                break;
                            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                        }
                        break;

                    case 2149328276u:
                        // This handler lowers +144 by 2 and clamps it to 0 once the 16-bit value
                        // turns negative. The fifth and sixth nodes then get +50 = 53 and its low
                        // byte.
                        c.V0 = mem.ReadU16(c.S2 + 144);
                        c.V0 = c.V0 - 2;
                        mem.WriteU16(c.S2 + 144, (ushort)(c.V0));
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 >= 0)
                        {
                            c.S1 = 0;
                        }
                        else
                        {
                            c.S1 = 0;
                            mem.WriteU16(c.S2 + 144, (ushort)(0));
                        }

                        c.S0 = mem.ReadU32(c.S2 + 136);
                        c.V1 = 53;
                        do
                        {
                            Interrupts.Poll(c, m);
                            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                            c.V0 = mem.ReadU8(c.S2 + 144);
                            c.S1 = c.S1 + 1;
                            mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.V0 != 0);

                        // While +144 is nonzero, +146 is set to 128 minus +144; once +144 is 0,
                        // +146 instead climbs by 4. From +144 = 129, 64 calls bring it to 1 with
                        // +146 = 127, and the 65th sets +144 to 0 and +146 to 131.
                        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 144);
                        if (c.V0 == 0)
                        {
                            c.V1 = c.V0;
                            c.V0 = mem.ReadU16(c.S2 + 146);
                            c.V0 = c.V0 + 4;
                        }
                        else
                        {
                            c.V1 = c.V0;
                            c.V0 = 128;
                            c.V0 = c.V0 - c.V1;
                        }

                        mem.WriteU16(c.S2 + 146, (ushort)(c.V0));
                        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 146);
                        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                        // At 128 or more (signed), +146 is clamped to 128, the value step 3
                        // sub-step 0 later fades down from. The sub-step is increased directly,
                        // not through advance.
                        if (c.V0 != 0)
                        {
                            c.S1 = 0;
                        }
                        else
                        {
                            c.S1 = 0;
                            c.V0 = mem.ReadU16(c.S2 + 46);
                            c.V1 = 128;
                            mem.WriteU16(c.S2 + 146, (ushort)(c.V1));
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
                        }

                        // The first two nodes of the +124 chain get +50 = 53 and the low byte of
                        // +146. S0 is left on the third node, so the next loop gives the third and
                        // fourth nodes +50 = 21 and the same byte.
                        c.S0 = mem.ReadU32(c.S2 + 124);
                        c.V1 = 53;
                        do
                        {
                            Interrupts.Poll(c, m);
                            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                            c.V0 = mem.ReadU8(c.S2 + 146);
                            c.S1 = c.S1 + 1;
                            mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.V0 != 0);

                        c.S1 = 0;
                        c.V1 = 21;
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S2 + 146);
                            c.S1 = c.S1 + 1;
                            mem.WriteU8(c.S0 + 42, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 41, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 40, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 30, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 29, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 28, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 18, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 17, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 16, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 6, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 5, (byte)(c.V0));
                            mem.WriteU8(c.S0 + 4, (byte)(c.V0));
                            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0)
                                break;
                            mem.WriteU16(c.S0 + 50, (ushort)(c.V1));
                        }
                        break;

                    case 2149328652u:
                        // This handler sets the fifth node's +50 to 8 and leaves a timer of 64 for
                        // step 2. It also switches to step 2 with sub-step 0, without setting
                        // advance.
                        c.S0 = mem.ReadU32(c.S2 + 136);
                        c.V0 = 8;
                        mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        c.V0 = 64;
                        mem.WriteU32(c.S2 + 128, c.V0);
                        c.V0 = 2;
                        mem.WriteU16(c.S2 + 44, (ushort)(c.V0));
                        c.V0 = 1;
                        mem.WriteU16(c.S2 + 46, (ushort)(0));
                        // Stores 1 in the global byte that step 0 checks before starting.
                        c.At = 2147745792u;
                        mem.WriteU8(c.At - 16882, (byte)(c.V0));
                        break;

                    default:
                        // A table entry matching none of the five addresses is called through the
                        // dispatcher, and the method returns at once, skipping the shared tail
                        // below.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
        }

        if (advance)
        {
            // Every path that sets advance loads the current sub-step into V0 just before, so this
            // writes sub-step + 1. Setting advance without reloading V0 would store whatever V0
            // last held.
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
        }

        if (destroy)
        {
            // DestroyEntity_no2 receives the entity pointer, and nothing is printed on this call.
            c.A0 = c.S2;
            c.RA = 2149329640u;
            DestroyEntity_no2(c, m);
        }
        else
        {
            // Otherwise the step is printed through SoTN_main.FntPrint, with A1 as the value and
            // A0 at a fixed base + 12232.
            c.A1 = mem.ReadU16(c.S2 + 44);
            c.A0 = 2149253120u;
            c.A0 += 12232;
            c.RA = 2149329668u;
            SoTN_main.FntPrint(c, m);
            // Then the sub-step is printed the same way, with A0 at base + 12248. Both values are
            // re-read from the entity, so any change made this call shows.
            c.A1 = mem.ReadU16(c.S2 + 46);
            c.A0 = 2149253120u;
            c.A0 += 12248;
            c.RA = 2149329688u;
            SoTN_main.FntPrint(c, m);
        }

        // Reloads RA and S0 to S4 from the frame and releases the 168 bytes, handing the caller
        // its saved registers back.
        c.RA = mem.ReadU32(c.SP + 164);
        c.S4 = mem.ReadU32(c.SP + 160);
        c.S3 = mem.ReadU32(c.SP + 156);
        c.S2 = mem.ReadU32(c.SP + 152);
        c.S1 = mem.ReadU32(c.SP + 148);
        c.S0 = mem.ReadU32(c.SP + 144);
        c.SP = c.SP + 168;
    }
}
