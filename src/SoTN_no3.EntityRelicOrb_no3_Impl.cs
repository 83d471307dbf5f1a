/*
 * Runs one frame of a step-driven entity whose address arrives in A0. The halfword at +44 is the
 * step, and it selects a handler word from a table at 0x801B7628. The switch then runs the
 * matching case: set-up, a bobbing motion, text drawn into a scratch buffer, record interpolation,
 * or a countdown to DestroyEntity_no3. Most cases edit a chain of 52-byte records based at
 * 0x80086FEC. The chain is linked through the word at offset 0, and the entity keeps its index at
 * +100. Cases end through local helpers that advance the step, run the shared AnimateBlink effect
 * and restore the registers saved in the 80-byte stack frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
namespace Recompiled
{
    public static partial class SoTN_no3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_no3_Impl(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory implementation makes it
            // throw InvalidCastException.
            var mem = (PSMemory)m;
            // Reserves an 80-byte frame. The register saves fill SP+48 to SP+72, while SP+16 to
            // SP+24, SP+32 to SP+38 and SP+40 serve as scratch for stack arguments, a rectangle
            // and a drawing counter. Every exit path must add the 80 back.
            c.SP -= 80u;
            mem.WriteU32(c.SP + 52, (uint)(c.S1));
            // S1 carries the entity address for the cases up to 0x801C81F4 and for AnimateBlink.
            // The cases from 0x801C8570 onward address the entity through S0 instead.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 72, (uint)(c.RA));
            mem.WriteU32(c.SP + 68, (uint)(c.S5));
            mem.WriteU32(c.SP + 64, (uint)(c.S4));
            mem.WriteU32(c.SP + 60, (uint)(c.S3));
            mem.WriteU32(c.SP + 56, (uint)(c.S2));
            mem.WriteU32(c.SP + 48, (uint)(c.S0));
            // The low 15 bits of the halfword at +48 become S4. The early cases use S4 as an index
            // into the flag bytes at 0x80097964 and into 16-byte records reached through the
            // pointer at 0x8003C850.
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.S4 = c.V0 & 0x7FFF;
            // A step of 1 to 4 is forced to 5 when the byte at +72 is nonzero; step 0 and steps
            // from 5 up are left alone. Example: step 3 with +72 = 1 becomes 5, and V1 is reloaded
            // so the table lookup below uses 5.
            if (c.V1 != 0 && c.V1 < 5u)
            {
                c.V0 = mem.ReadU8(c.S1 + 72);
                if (c.V0 != 0)
                {
                    c.V0 = 5;
                    mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
                    c.V1 = mem.ReadU16(c.S1 + 44);
                }
            }
            // Steps 10 and above skip the handler table and only run AnimateBlink; steps 0 to 9
            // index the table.
            c.V0 = (c.V1 < 10u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                AnimateBlink();
                return;
            }
            // The handler word is read from 0x801B7628 + step*4; for example, step 2 reads
            // 0x801B7630. The switch then compares that word with the known handler addresses.
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x7628);
            switch (c.V0)
            {
                // Set-up. The entity is destroyed at once when bit 0 of its flag byte is set.
                // Otherwise it is initialised, claims a table slot and a record chain, lays out
                // the chain and sets the bobbing parameters.
                case 0x801C79B4:
                {
                    c.V0 = c.S4 & 0xFFFFu;
                    c.At = 0x80090000;
                    c.At = c.At + c.V0;
                    // The flag byte is at 0x80097964 + S4. When bit 0 is set, DestroyAndReturn
                    // runs, which skips AnimateBlink.
                    c.V0 = mem.ReadU8(c.At + 0x7964);
                    c.V0 = c.V0 & 0x1u;
                    if (c.V0 != 0)
                    {
                        DestroyAndReturn();
                        return;
                    }
                    // InitializeEntity_no3 receives 0x80180AB8 in A0.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0xAB8;
                    c.S0 = 0;
                    c.RA = 0x801C79E4;
                    InitializeEntity_no3(c, m);
                    c.S5 = 0x801D0000;
                    c.S5 = c.S5 + 0x7DD8;
                    c.V0 = c.S0 << 16;
                    // Scans the halfword table at S5 (0x801D7DD8) for its first zero entry. S0
                    // ends at that index, or at 31 when entries 0 to 30 are all nonzero. The shift
                    // left by 16 and arithmetic shift right by 15 sign-extend S0 and double it
                    // into a byte offset.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = mem.ReadU16(c.V0);
                        c.V0 = c.S0 + 1u;
                        // This is the test that ends the scan. When entry S0 is zero, the loop
                        // leaves before S0 is incremented, so S0 stays the free index.
                        if (mem.ReadU16(c.S5 + ((c.S0 << 16) >> 15)) == 0)
                        {
                            break;
                        }
                        c.S0 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // Stops after index 30, so at most 31 entries are examined.
                        c.V0 = ((int)c.V0 < 31) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.V0 = c.S0 << 16;
                    }
                    c.V0 = c.S0 << 16;
                    c.S3 = (uint)((int)c.V0 >> 16);
                    // A free slot exists only when S3 < 31. Otherwise the allocation call is
                    // skipped and slotFound stays false.
                    c.V0 = ((int)c.S3 < 31) ? 1u : 0u;
                    c.A0 = 4;
                    bool slotFound = false;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x80040000;
                        // Calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 7.
                        // The 16-bit result is sign-extended into S2 and used as a record index;
                        // -1 means none was returned.
                        c.V0 = mem.ReadU32(c.V0 - 0x3848);
                        c.A1 = 7;
                        c.RA = 0x801C7A48;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S2 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFF;
                        c.V1 = 0x800000;
                        slotFound = c.S2 != c.V0;
                    }
                    // If either the slot scan or the call fails, the step is reset to 0 and the
                    // function returns without AnimateBlink.
                    if (!slotFound)
                    {
                        mem.WriteU16(c.S1 + 44, (ushort)0);
                        RestoreAndReturn();
                        return;
                    }
                    // Stores the record index at +100 and the table slot at +140. Bit 0x800000
                    // (loaded into V1 above) is then ORed into the word at +52.
                    c.V0 = mem.ReadU32(c.S1 + 52);
                    mem.WriteU32(c.S1 + 100, (uint)(c.S2));
                    mem.WriteU16(c.S1 + 140, (ushort)(c.S0));
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 52, (uint)(c.V0));
                    c.V0 = c.S3 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 16;
                    // Writing 16 into table entry S3 makes that slot nonzero, so later scans pass
                    // over it. The bobbing case rewrites 16 every frame.
                    mem.WriteU16(c.V0, (ushort)(c.V1));
                    c.V1 = 0x80040000;
                    // Reads a table base from 0x8003C850 and steps to the 16-byte record for S4.
                    // Its halfwords at +8 and +10 go in A0 and A1, with the slot in A2, to the
                    // function pointer at 0x8003C82C.
                    c.V1 = mem.ReadU32(c.V1 - 0x37B0);
                    c.V0 = c.S4 << 4;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = mem.ReadU16(c.V0 + 8);
                    c.A1 = mem.ReadU16(c.V0 + 10);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37D4);
                    c.A2 = c.S3;
                    c.RA = 0x801C7AB4;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // The record address is 0x80086FEC + 52*S2, built with shifts and adds: (2S2 +
                    // S2)*4 = 12S2, plus S2 gives 13S2, times 4 gives 52S2. Example: S2 = 3 gives
                    // 156, so the address is 0x80087088.
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A2 = c.V0 + c.V1;
                    c.A3 = 0;
                    if (c.A2 != 0)
                    {
                        c.T3 = 8;
                        c.T2 = 26;
                        // Derives values from slot S0. T1 = S0 + 464. T0 and A1 put (S0 & 7)*16
                        // above low bits 1 and 15. A0 and V1 OR (S0 & 24)*2 with 129 and 143.
                        // Example: slot 10 gives T1 474, T0 33, A1 47, A0 145 and V1 159.
                        c.T1 = c.S0 + 464u;
                        c.V1 = c.S0;
                        c.V0 = c.V1 & 7u;
                        c.V0 = c.V0 << 4;
                        c.T0 = c.V0 | 1u;
                        c.A1 = c.V0 | 15u;
                        c.V1 = c.V1 & 24u;
                        c.V1 = c.V1 << 1;
                        c.A0 = c.V1 | 129u;
                        c.V1 = c.V1 | 143u;
                        // Follows the next-pointer at offset 0 until it reads zero. The first
                        // record gets the slot-derived fields and +50 = 6, and every later record
                        // gets +50 = 8. All records get +38 = 0x7E. AnimateBlink treats +50 = 8 as
                        // an idle record it may start.
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = 6;
                            if (c.A3 != 0)
                            {
                                mem.WriteU16(c.A2 + 50, (ushort)(c.T3));
                            }
                            else
                            {
                                mem.WriteU16(c.A2 + 26, (ushort)(c.T2));
                                mem.WriteU16(c.A2 + 14, (ushort)(c.T1));
                                mem.WriteU8(c.A2 + 36, (byte)(c.T0));
                                mem.WriteU8(c.A2 + 12, (byte)(c.T0));
                                mem.WriteU8(c.A2 + 48, (byte)(c.A1));
                                mem.WriteU8(c.A2 + 24, (byte)(c.A1));
                                mem.WriteU8(c.A2 + 25, (byte)(c.A0));
                                mem.WriteU8(c.A2 + 13, (byte)(c.A0));
                                mem.WriteU8(c.A2 + 49, (byte)(c.V1));
                                mem.WriteU8(c.A2 + 37, (byte)(c.V1));
                                mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
                            }
                            c.V0 = 0x7E;
                            mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
                            c.A2 = mem.ReadU32(c.A2 + 0);
                            if (c.A2 == 0)
                            {
                                break;
                            }
                            c.A3 += 1u;
                        }
                        c.A3 += 1u;
                    }
                    // Seeds the bobbing state: +4 = 0x8000, the word at +12 = 0x4000, a 64-frame
                    // countdown at +144 and a signed step of -512 (0xFFFFFE00) at +148. Case
                    // 0x801C7B84 consumes these.
                    c.V0 = 0xFFFF8000;
                    mem.WriteU16(c.S1 + 4, (ushort)(c.V0));
                    c.V0 = 0x4000;
                    mem.WriteU32(c.S1 + 12, (uint)(c.V0));
                    c.V0 = 64;
                    mem.WriteU16(c.S1 + 144, (ushort)(c.V0));
                    c.V0 = 0xFFFFFE00;
                    mem.WriteU32(c.S1 + 148, (uint)(c.V0));
                    AnimateBlink();
                    return;
                }
                // Adds the signed step at +148 to the word at +12 each frame. When the +144
                // countdown reaches 0, it reloads 64 and negates the step, so +12 swings by 32768
                // each way. Example: from 0x4000 with step -512, after 64 frames +12 is -0x4000
                // and the step becomes +512.
                case 0x801C7B84:
                {
                    c.V0 = mem.ReadU32(c.S1 + 12);
                    c.V1 = mem.ReadU16(c.S1 + 144);
                    c.A0 = mem.ReadU32(c.S1 + 148);
                    c.V1 = c.V1 - 1u;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S1 + 144, (ushort)(c.V1));
                    c.V1 = c.V1 & 0xFFFFu;
                    mem.WriteU32(c.S1 + 12, (uint)(c.V0));
                    if (c.V1 == 0)
                    {
                        c.V0 = mem.ReadU32(c.S1 + 148);
                        c.V1 = 64;
                        mem.WriteU16(c.S1 + 144, (ushort)(c.V1));
                        c.V0 = 0u - c.V0;
                        mem.WriteU32(c.S1 + 148, (uint)(c.V0));
                    }
                    c.RA = 0x801C7BC4;
                    // MoveEntity_no3 runs after +12 has been updated for this frame.
                    MoveEntity_no3(c, m);
                    // Rewrites 16 into the 0x801D7DD8 table entry whose index was saved at +140,
                    // keeping that slot marked.
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140);
                    c.V1 = 16;
                    c.V0 = c.V0 << 1;
                    c.At = 0x801D0000;
                    c.At = c.At + c.V0;
                    mem.WriteU16(c.At + 0x7DD8, (ushort)(c.V1));
                    AnimateBlink();
                    return;
                }
                // Calls the function pointer at 0x8003C848 with S4 in A0 and 0x2000 in A1. It then
                // sets bit 0x10000 in +52, clears a rectangle, lays out the first three records of
                // the chain and advances the step.
                case 0x801C7BE4:
                {
                    c.S0 = c.S4 & 0xFFFFu;
                    c.A0 = c.S0;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37B8);
                    c.A1 = 0x2000;
                    c.RA = 0x801C7C00;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = (c.S0 < 22u) ? 1u : 0u;
                    c.A0 = c.SP + 32;
                    if (c.V0 == 0)
                    {
                        c.V0 = (c.S0 < 20u) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.At = 0x80090000;
                            c.At = c.At + c.S0;
                            c.V0 = mem.ReadU8(c.At + 0x7964);
                            c.V0 = c.V0 ^ 2u;
                            c.At = 0x80090000;
                            c.At = c.At + c.S0;
                            mem.WriteU8(c.At + 0x7964, (byte)(c.V0));
                        }
                    }
                    c.A1 = 0;
                    c.A2 = 0;
                    c.A3 = 0;
                    c.V0 = mem.ReadU32(c.S1 + 52);
                    c.V1 = 0x10000;
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 52, (uint)(c.V0));
                    // Builds the rectangle at SP+32 as halfwords 0, 0x100, 0x40 and 0x10.
                    // ClearImage receives its address in A0, with A1 to A3 zero.
                    c.V0 = 0x100;
                    mem.WriteU16(c.SP + 34, (ushort)(c.V0));
                    c.V0 = 0x40;
                    mem.WriteU16(c.SP + 36, (ushort)(c.V0));
                    c.V0 = 0x10;
                    mem.WriteU16(c.SP + 32, (ushort)0);
                    mem.WriteU16(c.SP + 38, (ushort)(c.V0));
                    c.RA = 0x801C7C74;
                    SoTN_main.ClearImage(c, m);
                    c.A3 = 0;
                    c.T0 = 16;
                    c.A0 = 0x80;
                    // The record address comes from the index at +100, computed as 0x80086FEC +
                    // 52*index.
                    c.V1 = mem.ReadU32(c.S1 + 100);
                    c.A1 = 0xA7;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A2 = c.V0 + c.V1;
                    // Runs exactly three passes without testing for a null pointer. The first
                    // record gets +7 = 6, fixed sizes and offsets and +50 = 8. The second and
                    // third get +7 = 3, with 0x80 and 0xA7 in the halfword pairs 8/10, 20/22,
                    // 32/34 and 44/46, and zeros in the bytes at 4 to 6, 16 to 18, 28 to 30 and 40
                    // to 42. Both then get +38 = 0x1FD and +50 = 17.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = 3;
                        if (c.A3 == 0)
                        {
                            c.V0 = 6;
                            mem.WriteU8(c.A2 + 7, (byte)(c.V0));
                            c.V0 = 160;
                            mem.WriteU16(c.A2 + 10, (ushort)(c.V0));
                            c.V0 = 240;
                            mem.WriteU8(c.A2 + 24, (byte)(c.V0));
                            c.V0 = 0x1A1;
                            mem.WriteU16(c.A2 + 14, (ushort)(c.V0));
                            c.V0 = 0x1FE;
                            mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
                            // V0 = 8 is not written inside this branch. The shared store after the
                            // branch puts it into +50 of the first record.
                            c.V0 = 8;
                            mem.WriteU16(c.A2 + 26, (ushort)(c.T0));
                            mem.WriteU16(c.A2 + 8, (ushort)(c.T0));
                            mem.WriteU8(c.A2 + 12, (byte)0);
                            mem.WriteU8(c.A2 + 13, (byte)0);
                            mem.WriteU8(c.A2 + 25, (byte)(c.T0));
                        }
                        else
                        {
                            mem.WriteU8(c.A2 + 7, (byte)(c.V0));
                            c.V0 = 1;
                            mem.WriteU16(c.A2 + 44, (ushort)(c.A0));
                            mem.WriteU16(c.A2 + 32, (ushort)(c.A0));
                            mem.WriteU16(c.A2 + 20, (ushort)(c.A0));
                            mem.WriteU16(c.A2 + 8, (ushort)(c.A0));
                            mem.WriteU16(c.A2 + 46, (ushort)(c.A1));
                            mem.WriteU16(c.A2 + 34, (ushort)(c.A1));
                            mem.WriteU16(c.A2 + 22, (ushort)(c.A1));
                            mem.WriteU16(c.A2 + 10, (ushort)(c.A1));
                            mem.WriteU8(c.A2 + 40, (byte)0);
                            mem.WriteU8(c.A2 + 28, (byte)0);
                            mem.WriteU8(c.A2 + 16, (byte)0);
                            mem.WriteU8(c.A2 + 4, (byte)0);
                            mem.WriteU8(c.A2 + 41, (byte)0);
                            mem.WriteU8(c.A2 + 29, (byte)0);
                            mem.WriteU8(c.A2 + 17, (byte)0);
                            mem.WriteU8(c.A2 + 5, (byte)0);
                            mem.WriteU8(c.A2 + 42, (byte)0);
                            mem.WriteU8(c.A2 + 30, (byte)0);
                            mem.WriteU8(c.A2 + 18, (byte)0);
                            mem.WriteU8(c.A2 + 6, (byte)0);
                            // V0 holds 1, so only the second record (A3 = 1) gets 0x80 in bytes
                            // 6/18/30/42. The third record takes the else branch and gets it in
                            // bytes 5/17/29/41.
                            if (c.A3 == c.V0)
                            {
                                mem.WriteU8(c.A2 + 42, (byte)(c.A0));
                                mem.WriteU8(c.A2 + 30, (byte)(c.A0));
                                mem.WriteU8(c.A2 + 18, (byte)(c.A0));
                                mem.WriteU8(c.A2 + 6, (byte)(c.A0));
                            }
                            else
                            {
                                mem.WriteU8(c.A2 + 41, (byte)(c.A0));
                                mem.WriteU8(c.A2 + 29, (byte)(c.A0));
                                mem.WriteU8(c.A2 + 17, (byte)(c.A0));
                                mem.WriteU8(c.A2 + 5, (byte)(c.A0));
                            }
                            c.V0 = 0x1FD;
                            mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
                            c.V0 = 17;
                        }
                        mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
                        c.A2 = mem.ReadU32(c.A2 + 0);
                        c.A3 += 1u;
                        c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
                    } while (c.V0 != 0);
                    // Advances the step by one and runs AnimateBlink.
                    c.V0 = mem.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1u;
                    StoreStepAndBlink();
                    return;
                }
                // Zeros a 3072-byte buffer at 0x8007EFE4 and draws two byte strings into it with
                // BlitChar_no3. It then passes the buffer to LoadTPage, resets +124 and advances
                // the step.
                case 0x801C7DA4:
                {
                    c.S0 = 0;
                    c.S3 = 0x80080000;
                    c.S3 = c.S3 - 0x101C;
                    c.V0 = c.S3;
                    c.A0 = 0x80180000;
                    // A0 starts at the byte pointer stored at 0x801825B4.
                    c.A0 = mem.ReadU32(c.A0 + 0x25B4);
                    // A3 counts down from 3071 and the loop leaves once it goes negative. With one
                    // byte written per pass, exactly 3072 bytes are zeroed.
                    c.A3 = 3071;
                    mem.WriteU16(c.SP + 40, (ushort)0);
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        mem.WriteU8(c.V0, (byte)0);
                        c.A3 -= 1u;
                        if ((int)c.A3 < 0)
                        {
                            break;
                        }
                        c.V0 = c.V0 + 1u;
                    }
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.SP + 40, (ushort)0);
                    // S2 = S4*16, the offset of this entity's 16-byte record in the table whose
                    // base is read from 0x8003C850.
                    c.S2 = c.S4 << 4;
                    // Each nonzero byte goes to BlitChar_no3 with the string pointer in A0, the
                    // address of the SP+40 counter in A1, the buffer in A2 and 0xC0 in A3; A0 then
                    // takes the returned V0. The first zero byte switches A0 to the pointer at
                    // offset 0 of the entity's 16-byte record and sets S0. The second zero byte
                    // ends the loop.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.A0 + 0);
                        c.A1 = c.SP + 40;
                        if (c.V0 == 0)
                        {
                            if (c.S0 != 0)
                            {
                                c.S0 = 1;
                                break;
                            }
                            c.S0 = 1;
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 0x37B0);
                            c.V0 = c.S2 + c.V0;
                            c.A0 = mem.ReadU32(c.V0 + 0);
                            continue;
                        }
                        c.A2 = c.S3;
                        c.A3 = 0xC0;
                        c.RA = 0x801C7E1C;
                        BlitChar_no3(c, m);
                        c.A0 = c.V0;
                    }
                    // LoadTPage gets the buffer in A0, zeros in A1 to A3, and 0x100, 0x180 and 16
                    // as words at SP+16, SP+20 and SP+24.
                    c.A0 = c.S3;
                    c.A1 = 0;
                    c.A2 = 0;
                    c.A3 = 0;
                    c.V0 = 0x100;
                    mem.WriteU32(c.SP + 16, (uint)(c.V0));
                    c.V0 = 0x180;
                    mem.WriteU32(c.SP + 20, (uint)(c.V0));
                    c.V0 = 16;
                    mem.WriteU32(c.SP + 24, (uint)(c.V0));
                    c.RA = 0x801C7E50;
                    SoTN_main.LoadTPage(c, m);
                    // Resets the frame counter at +124 and copies the SP+40 halfword left after
                    // drawing into +126, which case 0x801C8094 reads. Then it advances the step.
                    c.V0 = mem.ReadU16(c.S1 + 44);
                    mem.WriteU16(c.S1 + 124, (ushort)0);
                    c.V1 = mem.ReadU16(c.SP + 40);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 126, (ushort)(c.V1));
                    mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
                    AnimateBlink();
                    return;
                }
                // Shifts two records for eight frames, timed by AdvanceStepTimer. The first record
                // handled widens +32/+44 by 3 on each side, lowers +22/+10 by 4 and raises +46/+34
                // by 2. The second lowers +8 and raises +20 by 3, lowers +22/+10 by 2 and raises
                // +46/+34 by 4. Example: after the eight frames, +32 of the first record has
                // dropped by 24.
                case 0x801C7E6C:
                {
                    c.V1 = mem.ReadU32(c.S1 + 100);
                    c.A3 = 0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80080000;
                    c.At = c.At + c.V0;
                    // Loads the next-pointer held in the first record, so this loop starts at the
                    // second record of the chain.
                    c.A2 = mem.ReadU32(c.At + 0x6FEC);
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        if (c.A3 == 0)
                        {
                            c.A0 = mem.ReadU16(c.A2 + 22);
                            c.A1 = mem.ReadU16(c.A2 + 46);
                            c.V0 = mem.ReadU16(c.A2 + 32);
                            c.V1 = mem.ReadU16(c.A2 + 44);
                            c.A0 = c.A0 - 4u;
                            c.A1 = c.A1 + 2u;
                            c.V0 = c.V0 - 3u;
                            c.V1 = c.V1 + 3u;
                            mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 44, (ushort)(c.V1));
                        }
                        else
                        {
                            c.A0 = mem.ReadU16(c.A2 + 22);
                            c.A1 = mem.ReadU16(c.A2 + 46);
                            c.V0 = mem.ReadU16(c.A2 + 8);
                            c.V1 = mem.ReadU16(c.A2 + 20);
                            c.A0 = c.A0 - 2u;
                            c.A1 = c.A1 + 4u;
                            c.V0 = c.V0 - 3u;
                            c.V1 = c.V1 + 3u;
                            mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 20, (ushort)(c.V1));
                        }
                        mem.WriteU16(c.A2 + 22, (ushort)(c.A0));
                        mem.WriteU16(c.A2 + 10, (ushort)(c.A0));
                        mem.WriteU16(c.A2 + 46, (ushort)(c.A1));
                        mem.WriteU16(c.A2 + 34, (ushort)(c.A1));
                        c.A2 = mem.ReadU32(c.A2 + 0);
                        c.A3 += 1u;
                        c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
                    } while (c.V0 != 0);
                    AdvanceStepTimer();
                    return;
                }
                // Interpolates the second to fourth records of the chain using n, the frame
                // counter at +124. AdvanceStepTimer keeps n between 0 and 7.
                case 0x801C7F1C:
                {
                    c.A3 = 0;
                    c.A2 = 0x92490000;
                    c.A1 = mem.ReadU16(c.S1 + 124);
                    c.A2 = c.A2 | 0x2493;
                    // V1 = (n+1)*12 and A0 = n*120, the latter computed as (16n - n)*8.
                    c.V0 = c.A1 + 1u;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.A0 = c.A1 << 4;
                    c.A0 = c.A0 - c.A1;
                    c.A0 = c.A0 << 3;
                    {
                        // A signed multiply by 0x92492493, then (HI + A0) >> 2 minus the sign bit
                        // of A0, divides A0 by 7 rounding toward zero. Example: n = 3 gives 360 /
                        // 7 = 51.
                        long prod = (long)((int)c.A0) * (long)((int)c.A2);
                        c.LO = (uint)(prod);
                        c.HI = (uint)(prod >> 32);
                    }
                    c.V0 = 0x80;
                    // T1 = 128 - V1 and T0 = 128 + V1. At n = 0 these are 116 and 140; at n = 7
                    // they are 32 and 224.
                    c.T1 = c.V0 - c.V1;
                    c.T0 = c.V1 + 0x80;
                    c.V1 = mem.ReadU32(c.S1 + 100);
                    // n*2 is a byte offset into the halfword tables at 0x801825B8, 0x801825C8,
                    // 0x801825D8 and 0x801825E8, which are 16 bytes apart, so eight entries each.
                    c.A1 = c.A1 << 1;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80080000;
                    c.At = c.At + c.V0;
                    c.A2 = mem.ReadU32(c.At + 0x6FEC);
                    c.V0 = c.HI;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.A0 = (uint)((int)c.A0 >> 31);
                    c.A0 = c.V0 - c.A0;
                    // The record with A3 = 0 sets +32 = A0 + 104, +44 = 152 - A0, +8 = T0 and +20
                    // = T1. It puts the 0x801825C8 entry plus 0xA7 in +22/+10, lowers byte +42 by
                    // 16 into +42/+30 and takes V1 from 0x801825B8. Records 1 and 2 mirror this
                    // with 0x801825D8, 0x801825E8 and byte +17, and every record puts V1 in
                    // +46/+34. At n = 7, A0 + 104 = 224 and 152 - A0 = 32, matching T0 and T1.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = c.A0 + 104;
                        if (c.A3 == 0)
                        {
                            mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                            c.V0 = 0x98;
                            c.V0 = c.V0 - c.A0;
                            mem.WriteU16(c.A2 + 20, (ushort)(c.T1));
                            mem.WriteU16(c.A2 + 8, (ushort)(c.T0));
                            mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                            c.At = 0x80180000;
                            c.At = c.At + c.A1;
                            c.V0 = mem.ReadU16(c.At + 0x25C8);
                            c.V0 = c.V0 + 0xA7u;
                            mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 10, (ushort)(c.V0));
                            c.V0 = mem.ReadU8(c.A2 + 42);
                            c.At = 0x80180000;
                            c.At = c.At + c.A1;
                            c.V1 = mem.ReadU16(c.At + 0x25B8);
                            c.V0 = c.V0 - 0x10u;
                            c.V1 = c.V1 + 0xA7u;
                            mem.WriteU8(c.A2 + 42, (byte)(c.V0));
                            mem.WriteU8(c.A2 + 30, (byte)(c.V0));
                        }
                        else
                        {
                            mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
                            c.V0 = 0x98;
                            c.V0 = c.V0 - c.A0;
                            mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 44, (ushort)(c.T1));
                            mem.WriteU16(c.A2 + 32, (ushort)(c.T0));
                            c.At = 0x80180000;
                            c.At = c.At + c.A1;
                            c.V0 = mem.ReadU16(c.At + 0x25D8);
                            c.V0 = c.V0 + 0xA7u;
                            mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
                            mem.WriteU16(c.A2 + 10, (ushort)(c.V0));
                            c.V0 = mem.ReadU8(c.A2 + 17);
                            c.At = 0x80180000;
                            c.At = c.At + c.A1;
                            c.V1 = mem.ReadU16(c.At + 0x25E8);
                            c.V0 = c.V0 - 0x10u;
                            c.V1 = c.V1 + 0xA7u;
                            mem.WriteU8(c.A2 + 17, (byte)(c.V0));
                            mem.WriteU8(c.A2 + 5, (byte)(c.V0));
                        }
                        mem.WriteU16(c.A2 + 46, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 34, (ushort)(c.V1));
                        c.A2 = mem.ReadU32(c.A2 + 0);
                        c.A3 += 1u;
                        c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
                    } while (c.V0 != 0);
                    AdvanceStepTimer();
                    return;
                }
                // Clears +50 of the first record and sets its +8 to 128 minus the value at +126.
                // It then counts +124 up and runs AnimateBlink while the count is below 97 (0x61).
                // The call that brings the count to 97 destroys the entity; starting from 0, that
                // is the 97th call.
                case 0x801C8094:
                {
                    c.V1 = mem.ReadU32(c.S1 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A2 = c.V0 + c.V1;
                    c.V1 = mem.ReadU16(c.S1 + 126);
                    c.V0 = 0x80;
                    mem.WriteU16(c.A2 + 50, (ushort)0);
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.A2 + 8, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S1 + 124);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S1 + 124);
                    c.V0 = (c.V0 < 0x61u) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        AnimateBlink();
                        return;
                    }
                    DestroyAndReturn();
                    return;
                }
                // Only runs AnimateBlink, leaving the step unchanged.
                case 0x801C81F4:
                {
                    AnimateBlink();
                    return;
                }
                // Set-up for the S0-addressed entity. It sets bit 0x10000 and toggles bit
                // 0x8000000 in +52, and gives +48 a default of 96 when it is 0; case 0x801C8A0C
                // uses +48 as its lifetime limit. It then claims a record chain and reads a
                // two-byte header through the pointer at +124.
                case 0x801C8570:
                {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0xAB8;
                    c.RA = 0x801C8580;
                    InitializeEntity_no3(c, m);
                    c.V1 = 0x10000;
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    // +48 is read before +52 is written back, and the zero test below uses this
                    // earlier read.
                    c.A0 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 | c.V1;
                    c.V1 = 0x8000000;
                    c.V0 = c.V0 ^ c.V1;
                    mem.WriteU32(c.S0 + 52, (uint)(c.V0));
                    if (c.A0 == 0)
                    {
                        c.V0 = 96;
                        mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
                    }
                    c.A0 = 4;
                    c.V0 = 0x80040000;
                    // Calls the same function pointer at 0x8003C7B8, this time with A1 = 3. A
                    // result of -1 resets the step to 0 and returns.
                    c.V0 = mem.ReadU32(c.V0 - 0x3848);
                    c.A1 = 3;
                    c.RA = 0x801C85C0;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        mem.WriteU16(c.S0 + 44, (ushort)0);
                        RestoreShortFrame();
                        return;
                    }
                    // The record address is again 0x80086FEC + 52*index. The index goes to +100,
                    // and bit 0x800000 is ORed into +52.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    c.V1 = 0x800000;
                    mem.WriteU32(c.S0 + 100, (uint)(c.A0));
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S0 + 52, (uint)(c.V0));
                    // Every record in the chain, the first included, gets +50 = 8.
                    if (c.A1 != 0)
                    {
                        c.V0 = 8;
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                            c.A1 = mem.ReadU32(c.A1 + 0);
                        } while (c.A1 != 0);
                    }
                    // The first two bytes at the pointer in +124 go to +128 and +130. The pointer
                    // then moves past them to the text that case 0x801C8830 draws.
                    c.A0 = mem.ReadU32(c.S0 + 124);
                    c.V0 = mem.ReadU8(c.A0 + 0);
                    mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
                    c.V0 = mem.ReadU32(c.S0 + 124);
                    c.V1 = mem.ReadU8(c.A0 + 1);
                    c.V0 = c.V0 + 2u;
                    mem.WriteU32(c.S0 + 124, (uint)(c.V0));
                    mem.WriteU16(c.S0 + 130, (ushort)(c.V1));
                    RestoreShortFrame();
                    return;
                }
                // Clears the rectangle at x 0, y 0x180, width 0x40, height +130. It then lays out
                // every record in the chain around the halfwords at +2 and +6, using half of +128
                // and half of +130.
                case 0x801C8654:
                {
                    c.A0 = c.SP + 32;
                    c.A1 = 0;
                    c.A2 = 0;
                    c.V0 = 0x180;
                    mem.WriteU16(c.SP + 34, (ushort)(c.V0));
                    c.V0 = 0x40;
                    mem.WriteU16(c.SP + 32, (ushort)0);
                    mem.WriteU16(c.SP + 36, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.A3 = 0;
                    mem.WriteU16(c.SP + 38, (ushort)(c.V0));
                    c.RA = 0x801C8684;
                    SoTN_main.ClearImage(c, m);
                    c.V1 = mem.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A1 = c.V0 + c.V1;
                    c.A2 = 0;
                    if (c.A1 != 0)
                    {
                        c.A0 = 0x80;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = 3;
                            if (c.A2 == 0)
                            {
                                c.V0 = 6;
                                mem.WriteU8(c.A1 + 7, (byte)(c.V0));
                                c.V0 = 0x10;
                                mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
                                // For the first record, +8 = (+2) - (+128 >> 1) and +10 = (+6) -
                                // (+130 >> 1), with the low bytes of +128 and +130 in +24 and +25.
                                // Example: +2 = 128 and +128 = 40 give +8 = 108.
                                c.V0 = mem.ReadU16(c.S0 + 128);
                                c.V1 = mem.ReadU16(c.S0 + 2);
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 - c.V0;
                                mem.WriteU16(c.A1 + 8, (ushort)(c.V1));
                                c.V0 = mem.ReadU16(c.S0 + 130);
                                c.V1 = mem.ReadU16(c.S0 + 6);
                                mem.WriteU8(c.A1 + 12, (byte)0);
                                mem.WriteU8(c.A1 + 13, (byte)(c.A0));
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 - c.V0;
                                mem.WriteU16(c.A1 + 10, (ushort)(c.V1));
                                c.V0 = mem.ReadU8(c.S0 + 128);
                                mem.WriteU8(c.A1 + 24, (byte)(c.V0));
                                c.V1 = mem.ReadU8(c.S0 + 130);
                                c.V0 = 0x1A1;
                                mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
                                c.V0 = 0x1FD;
                                mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
                                c.V0 = 8;
                                mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                                mem.WriteU8(c.A1 + 25, (byte)(c.V1));
                            }
                            else
                            {
                                // Each later record gets +32/+8 = (+2) - half of +128 - 4 and
                                // +44/+20 = (+2) + half of +128 + 4. The record with A2 = 1 sits
                                // at (+6) - half of +130 - 4 with 0x80 in bytes 6/18/30/42; any
                                // later record sits at (+6) + half of +130 + 4 with 0x80 in bytes
                                // 5/17/29/41. Example: +2 = 128 and +128 = 40 give 104 and 152.
                                mem.WriteU8(c.A1 + 7, (byte)(c.V0));
                                c.V1 = mem.ReadU16(c.S0 + 128);
                                c.V0 = mem.ReadU16(c.S0 + 2);
                                c.V1 = c.V1 >> 1;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 - 4u;
                                mem.WriteU16(c.A1 + 32, (ushort)(c.V0));
                                mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
                                c.V1 = mem.ReadU16(c.S0 + 128);
                                c.V0 = mem.ReadU16(c.S0 + 2);
                                mem.WriteU8(c.A1 + 40, (byte)0);
                                mem.WriteU8(c.A1 + 28, (byte)0);
                                mem.WriteU8(c.A1 + 16, (byte)0);
                                mem.WriteU8(c.A1 + 4, (byte)0);
                                mem.WriteU8(c.A1 + 41, (byte)0);
                                mem.WriteU8(c.A1 + 29, (byte)0);
                                mem.WriteU8(c.A1 + 17, (byte)0);
                                mem.WriteU8(c.A1 + 5, (byte)0);
                                mem.WriteU8(c.A1 + 42, (byte)0);
                                mem.WriteU8(c.A1 + 30, (byte)0);
                                mem.WriteU8(c.A1 + 18, (byte)0);
                                mem.WriteU8(c.A1 + 6, (byte)0);
                                c.V1 = c.V1 >> 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 + 4u;
                                mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
                                mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
                                c.V0 = 1;
                                if (c.A2 == c.V0)
                                {
                                    c.V1 = mem.ReadU16(c.S0 + 130);
                                    c.V0 = mem.ReadU16(c.S0 + 6);
                                    mem.WriteU8(c.A1 + 42, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 30, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 18, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 6, (byte)(c.A0));
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = c.V0 - 4u;
                                }
                                else
                                {
                                    c.V1 = mem.ReadU16(c.S0 + 130);
                                    c.V0 = mem.ReadU16(c.S0 + 6);
                                    mem.WriteU8(c.A1 + 41, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 29, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 17, (byte)(c.A0));
                                    mem.WriteU8(c.A1 + 5, (byte)(c.A0));
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 + 4u;
                                }
                                mem.WriteU16(c.A1 + 46, (ushort)(c.V0));
                                mem.WriteU16(c.A1 + 34, (ushort)(c.V0));
                                mem.WriteU16(c.A1 + 22, (ushort)(c.V0));
                                mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
                                c.V0 = 0x1FC;
                                mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
                                c.V0 = 17;
                                mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                            }
                            c.A1 = mem.ReadU32(c.A1 + 0);
                            if (c.A1 == 0)
                            {
                                break;
                            }
                            c.A2 += 1u;
                        }
                        c.A2 += 1u;
                    }
                    // Advances the step through StoreStepAndRestore.
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1u;
                    StoreStepAndRestore();
                    return;
                }
                // Zeros (+128 >> 1) * +130 bytes at 0x8007EFE4, draws the text that follows the
                // header into them, then passes the buffer to LoadTPage. Example: +128 = 40 and
                // +130 = 16 clear 320 bytes.
                case 0x801C8830:
                {
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.V1 = mem.ReadU16(c.S0 + 130);
                    c.V0 = c.V0 >> 1;
                    {
                        long prod = (long)((int)c.V0) * (long)((int)c.V1);
                        c.LO = (uint)(prod);
                        c.HI = (uint)(prod >> 32);
                    }
                    c.S2 = 0x80080000;
                    c.S2 = c.S2 - 0x101C;
                    c.S1 = c.S2;
                    c.A0 = mem.ReadU32(c.S0 + 124);
                    c.A2 = 0;
                    c.V0 = c.LO;
                    mem.WriteU16(c.SP + 40, (ushort)0);
                    // Skips the clear when the product is zero or negative. The loop recomputes
                    // the product on every pass and stops once the byte count reaches it.
                    if ((int)c.V0 > 0)
                    {
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            mem.WriteU8(c.S1, (byte)0);
                            c.V0 = mem.ReadU16(c.S0 + 128);
                            c.V1 = mem.ReadU16(c.S0 + 130);
                            c.V0 = c.V0 >> 1;
                            {
                                long prod = (long)((int)c.V0) * (long)((int)c.V1);
                                c.LO = (uint)(prod);
                                c.HI = (uint)(prod >> 32);
                            }
                            c.A2 += 1u;
                            c.V0 = c.LO;
                            c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.S1 = c.S1 + 1u;
                        }
                        c.S1 = c.S1 + 1u;
                        c.S1 = c.S2;
                    }
                    // A zero byte ends the text. Byte 1 starts a new line: it resets the SP+40
                    // counter and sets S1 to the buffer start plus +128*8 bytes, which is 320 for
                    // +128 = 40. Any other byte goes to BlitChar_no3 with the line start in A2 and
                    // half of +128 in A3; A0 then takes the returned V0.
                    c.S3 = 1;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.A0 + 0);
                        c.A1 = 0;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.A1 = c.SP + 40;
                        if (c.V0 == c.S3)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 128);
                            c.A0 = c.A0 + 1u;
                            mem.WriteU16(c.SP + 40, (ushort)0);
                            c.V0 = c.V0 << 3;
                            c.S1 = c.S2 + c.V0;
                            continue;
                        }
                        c.A3 = mem.ReadU16(c.S0 + 128);
                        c.A2 = c.S1;
                        c.A3 = c.A3 >> 1;
                        c.RA = 0x801C88D0;
                        BlitChar_no3(c, m);
                        c.A0 = c.V0;
                    }
                    // LoadTPage gets the buffer in A0, zero in A1 (left by the loop exit), zeros
                    // in A2 and A3, and 0x180, +128 and +130 as words at SP+16 to SP+24.
                    // AdvanceLabelStep then clears +134 and advances the step.
                    c.A0 = c.S2;
                    c.V0 = 0x180;
                    mem.WriteU32(c.SP + 16, (uint)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.A2 = 0;
                    mem.WriteU32(c.SP + 20, (uint)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.A3 = 0;
                    mem.WriteU32(c.SP + 24, (uint)(c.V0));
                    c.RA = 0x801C8900;
                    SoTN_main.LoadTPage(c, m);
                    AdvanceLabelStep();
                    return;
                }
                // Grows the records after the first over eight frames, counted in +134. Frame k
                // gives d = (+130 + 8) * k / 8, rounded toward zero. The first record handled sets
                // +46/+34 to +10 + d and lowers byte +18 by 16; each later one sets +22/+10 to +34
                // - d and lowers byte +41 by 16. Example: +130 = 16 gives d = 3k, so d is 24 at k
                // = 8, when the step advances.
                case 0x801C8908:
                {
                    c.V0 = mem.ReadU16(c.S0 + 134);
                    c.V1 = mem.ReadU32(c.S0 + 100);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 134, (ushort)(c.V0));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80080000;
                    c.At = c.At + c.V0;
                    c.A1 = mem.ReadU32(c.At + 0x6FEC);
                    c.A2 = 0;
                    if (c.A1 != 0)
                    {
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.S0 + 130);
                            c.V1 = mem.ReadU16(c.S0 + 134);
                            c.V0 = c.V0 + 8u;
                            {
                                long prod = (long)((int)c.V0) * (long)((int)c.V1);
                                c.LO = (uint)(prod);
                                c.HI = (uint)(prod >> 32);
                            }
                            c.V0 = c.LO;
                            // Adding 7 before the arithmetic shift by 3 makes the divide by 8
                            // round toward zero when the product is negative.
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            if (c.A2 == 0)
                            {
                                c.V1 = mem.ReadU16(c.A1 + 10);
                                c.A0 = mem.ReadU8(c.A1 + 18);
                                c.V1 = c.V1 + c.V0;
                                c.A0 = c.A0 - 16u;
                                mem.WriteU16(c.A1 + 46, (ushort)(c.V1));
                                mem.WriteU16(c.A1 + 34, (ushort)(c.V1));
                                mem.WriteU8(c.A1 + 18, (byte)(c.A0));
                                mem.WriteU8(c.A1 + 6, (byte)(c.A0));
                            }
                            else
                            {
                                c.V1 = mem.ReadU16(c.A1 + 34);
                                c.A0 = mem.ReadU8(c.A1 + 41);
                                c.V1 = c.V1 - c.V0;
                                c.A0 = c.A0 - 16u;
                                mem.WriteU16(c.A1 + 22, (ushort)(c.V1));
                                mem.WriteU16(c.A1 + 10, (ushort)(c.V1));
                                mem.WriteU8(c.A1 + 41, (byte)(c.A0));
                                mem.WriteU8(c.A1 + 29, (byte)(c.A0));
                            }
                            c.A1 = mem.ReadU32(c.A1 + 0);
                            if (c.A1 == 0)
                            {
                                break;
                            }
                            c.A2 += 1u;
                        }
                        c.A2 += 1u;
                    }
                    c.V1 = mem.ReadU16(c.S0 + 134);
                    c.V0 = 8;
                    if (c.V1 != c.V0)
                    {
                        RestoreShortFrame();
                        return;
                    }
                    AdvanceLabelStep();
                    return;
                }
                // Clears +50 of the first record (0x8008701E is 0x80086FEC + 50) and counts +134
                // up. The entity is destroyed once the count exceeds +48; with the default 96, the
                // call that makes it 97 destroys it.
                case 0x801C8A0C:
                {
                    c.V1 = mem.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80080000;
                    c.At = c.At + c.V0;
                    mem.WriteU16(c.At + 0x701E, (ushort)0);
                    c.V0 = mem.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 134, (ushort)(c.V0));
                    c.V1 = mem.ReadU16(c.S0 + 134);
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801C8A64;
                        DestroyEntity_no3(c, m);
                    }
                    RestoreShortFrame();
                    return;
                }
                default:
                    // Any other table word is treated as a routine address and dispatched, and the
                    // function returns without the helpers below.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
            }

            // Counts +124 up. On reaching 8, it resets the counter to 0 and advances the step.
            // AnimateBlink runs on both paths, so a case that ends through here lasts eight calls.
            void AdvanceStepTimer()
            {
                c.V0 = mem.ReadU16(c.S1 + 124);
                c.V1 = 8;
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
                c.V0 &= 0xFFFFu;
                if (c.V0 != c.V1)
                {
                    AnimateBlink();
                    return;
                }
                c.V0 = mem.ReadU16(c.S1 + 44);
                mem.WriteU16(c.S1 + 124, (ushort)0);
                c.V0 = c.V0 + 1u;
                StoreStepAndBlink();
            }

            // Writes V0 to +44 as the new step, then runs AnimateBlink.
            void StoreStepAndBlink()
            {
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
                AnimateBlink();
            }

            // Calls DestroyEntity_no3 on the entity in S1 and restores the frame, skipping
            // AnimateBlink.
            void DestroyAndReturn()
            {
                c.A0 = c.S1;
                c.RA = 0x801C80FC;
                DestroyEntity_no3(c, m);
                RestoreAndReturn();
            }

            // Applies the shared per-frame effect. For steps 0 and 1, it calls BlinkItem_no3 and,
            // every fifth call, starts a spark on the first idle record (+50 = 8) among four
            // starting at the fourth record. For every step, it then ages each active record from
            // the fourth one onward and restores the frame.
            void AnimateBlink()
            {
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = (c.V0 < 2u) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A1 = 0x80040000;
                    // BlinkItem_no3 gets the entity in A0 and the halfword at 0x8003C998 in A1.
                    c.A1 = mem.ReadU16(c.A1 - 0x3668);
                    c.A0 = c.S1;
                    c.RA = 0x801C8218;
                    BlinkItem_no3(c, m);
                    // Follows three next-pointers from the first record, so A2 ends at the fourth
                    // record.
                    c.V0 = mem.ReadU32(c.S1 + 100);
                    c.A3 = 2;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000;
                    c.V0 = c.V0 + 0x6FEC;
                    c.A2 = c.V1 + c.V0;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A2 = mem.ReadU32(c.A2 + 0);
                        c.A3 -= 1u;
                    } while ((int)c.A3 >= 0);
                    c.V0 = mem.ReadU16(c.S1 + 128);
                    c.A3 = 0;
                    // +128 works as a countdown. While it is nonzero it drops by 1; at 0 a spark
                    // is started and the countdown is reloaded with 4, so a spark starts on every
                    // fifth call.
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 128);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
                    }
                    else
                    {
                        c.V1 = 8;
                        // Checks up to four records in a row without testing for a null pointer.
                        // The first one found with +50 = 8 is configured, and the search stops.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.A2 + 50);
                            c.A3 += 1u;
                            if (c.V0 == c.V1)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = 26;
                                mem.WriteU16(c.A2 + 26, (ushort)(c.V0));
                                c.V0 = 0x1B1;
                                mem.WriteU16(c.A2 + 14, (ushort)(c.V0));
                                c.V0 = 16;
                                mem.WriteU8(c.A2 + 48, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 24, (byte)(c.V0));
                                c.V0 = 0x50;
                                mem.WriteU8(c.A2 + 25, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 13, (byte)(c.V0));
                                c.V0 = 0x60;
                                mem.WriteU8(c.A2 + 36, (byte)0);
                                mem.WriteU8(c.A2 + 12, (byte)0);
                                mem.WriteU8(c.A2 + 49, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 37, (byte)(c.V0));
                                // Index i = (+130 & 7)*2 picks an offset from the halfword table
                                // at 0x801825F8, which is added to +2, and one from 0x80182608,
                                // which is added to +6. The record spans 6 either side of each
                                // sum. Example: +2 = 100 and a table entry of 3 give 97 and 109.
                                c.V1 = mem.ReadU16(c.S1 + 130);
                                c.S0 = mem.ReadU16(c.S1 + 2);
                                c.V1 = c.V1 & 7u;
                                c.V1 = c.V1 << 1;
                                c.At = 0x80180000;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 0x25F8);
                                c.V0 = c.S0 + c.V0;
                                c.A0 = c.V0 - 6u;
                                c.V0 = c.V0 + 6u;
                                mem.WriteU16(c.A2 + 32, (ushort)(c.A0));
                                mem.WriteU16(c.A2 + 8, (ushort)(c.A0));
                                mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                                mem.WriteU16(c.A2 + 20, (ushort)(c.V0));
                                c.S0 = mem.ReadU16(c.S1 + 6);
                                c.At = 0x80180000;
                                c.At = c.At + c.V1;
                                c.V1 = mem.ReadU16(c.At + 0x2608);
                                c.V0 = 0x80;
                                // The bytes at 4 to 6, 16 to 18, 28 to 30 and 40 to 42 all start
                                // at 0x80. The aging pass lowers them by 6 per call.
                                mem.WriteU8(c.A2 + 40, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 28, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 16, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 4, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 41, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 29, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 17, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 5, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 42, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 30, (byte)(c.V0));
                                c.V1 = c.S0 + c.V1;
                                c.A0 = c.V1 - 6u;
                                c.V1 = c.V1 + 6u;
                                mem.WriteU16(c.A2 + 22, (ushort)(c.A0));
                                mem.WriteU16(c.A2 + 10, (ushort)(c.A0));
                                mem.WriteU16(c.A2 + 46, (ushort)(c.V1));
                                mem.WriteU16(c.A2 + 34, (ushort)(c.V1));
                                mem.WriteU8(c.A2 + 18, (byte)(c.V0));
                                mem.WriteU8(c.A2 + 6, (byte)(c.V0));
                                // Setting +38 = 0x7F, age byte +19 = 0 and +50 = 55 makes the
                                // record an active spark, which the aging loop below processes.
                                c.V0 = 0x7F;
                                mem.WriteU16(c.A2 + 38, (ushort)(c.V0));
                                c.V0 = 55;
                                mem.WriteU8(c.A2 + 19, (byte)0);
                                mem.WriteU16(c.A2 + 50, (ushort)(c.V0));
                                break;
                            }
                            c.A2 = mem.ReadU32(c.A2 + 0);
                            c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
                        } while (c.V0 != 0);
                        // Reloads the countdown with 4 and increments +130, so the next spark uses
                        // the next table entries; i repeats after eight sparks.
                        c.V0 = mem.ReadU16(c.S1 + 130);
                        c.V1 = 4;
                        mem.WriteU16(c.S1 + 128, (ushort)(c.V1));
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S1 + 130, (ushort)(c.V0));
                    }
                }
                // Skips to the fourth record again, this time for every step.
                c.V0 = mem.ReadU32(c.S1 + 100);
                c.A3 = 2;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.A2 = c.V1 + c.V0;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A2 = mem.ReadU32(c.A2 + 0);
                    c.A3 -= 1u;
                } while ((int)c.A3 >= 0);
                c.A3 = 8;
                // Ages each record from the fourth to the end of the chain whose +50 is not 8,
                // including a spark started earlier in this same call.
                if (c.A2 != 0)
                {
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.A2 + 50);
                        if (c.V0 != c.A3)
                        {
                            c.V0 = mem.ReadU8(c.A2 + 19);
                            c.V0 = c.V0 & 3u;
                            // When the age byte +19 has either of its low two bits set, +22 and
                            // +46 each drop by 1, and +10 and +34 take their old values. On ages
                            // 0, 4, 8 and so on, +46/+34 drop by 2, +32 rises by 1 with +8 taking
                            // its old value, and +44 drops by 1 with +20 taking its old value.
                            if (c.V0 != 0)
                            {
                                c.V1 = mem.ReadU16(c.A2 + 22);
                                c.A0 = mem.ReadU16(c.A2 + 46);
                                c.V0 = c.V1 - 1u;
                                mem.WriteU16(c.A2 + 22, (ushort)(c.V0));
                                c.V0 = c.A0 - 1u;
                                mem.WriteU16(c.A2 + 10, (ushort)(c.V1));
                                mem.WriteU16(c.A2 + 46, (ushort)(c.V0));
                                mem.WriteU16(c.A2 + 34, (ushort)(c.A0));
                            }
                            else
                            {
                                c.V0 = mem.ReadU16(c.A2 + 46);
                                c.V1 = mem.ReadU16(c.A2 + 32);
                                c.A0 = mem.ReadU16(c.A2 + 44);
                                c.V0 = c.V0 - 2u;
                                mem.WriteU16(c.A2 + 46, (ushort)(c.V0));
                                mem.WriteU16(c.A2 + 34, (ushort)(c.V0));
                                c.V0 = c.V1 + 1u;
                                mem.WriteU16(c.A2 + 32, (ushort)(c.V0));
                                c.V0 = c.A0 - 1u;
                                mem.WriteU16(c.A2 + 8, (ushort)(c.V1));
                                mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
                                mem.WriteU16(c.A2 + 20, (ushort)(c.A0));
                            }
                            // Lowers the bytes read from +40, +41 and +42 by 6, copies each into
                            // its group of four, and increments the age at +19. When the age
                            // reaches 17, the record returns to idle with +50 = 8. Example: bytes
                            // that start at 0x80 end at 128 - 17*6 = 26.
                            c.V1 = mem.ReadU8(c.A2 + 40);
                            c.A0 = mem.ReadU8(c.A2 + 41);
                            c.V0 = mem.ReadU8(c.A2 + 19);
                            c.V1 = c.V1 - 6u;
                            c.V0 = c.V0 + 1u;
                            mem.WriteU8(c.A2 + 19, (byte)(c.V0));
                            c.V0 = mem.ReadU8(c.A2 + 42);
                            c.A1 = mem.ReadU8(c.A2 + 19);
                            c.A0 = c.A0 - 6u;
                            mem.WriteU8(c.A2 + 40, (byte)(c.V1));
                            mem.WriteU8(c.A2 + 28, (byte)(c.V1));
                            mem.WriteU8(c.A2 + 16, (byte)(c.V1));
                            mem.WriteU8(c.A2 + 4, (byte)(c.V1));
                            mem.WriteU8(c.A2 + 41, (byte)(c.A0));
                            mem.WriteU8(c.A2 + 29, (byte)(c.A0));
                            mem.WriteU8(c.A2 + 17, (byte)(c.A0));
                            mem.WriteU8(c.A2 + 5, (byte)(c.A0));
                            c.V0 = c.V0 - 6u;
                            c.A1 = (c.A1 < 0x11u) ? 1u : 0u;
                            mem.WriteU8(c.A2 + 42, (byte)(c.V0));
                            mem.WriteU8(c.A2 + 30, (byte)(c.V0));
                            mem.WriteU8(c.A2 + 18, (byte)(c.V0));
                            mem.WriteU8(c.A2 + 6, (byte)(c.V0));
                            if (c.A1 == 0)
                            {
                                mem.WriteU16(c.A2 + 50, (ushort)(c.A3));
                            }
                        }
                        c.A2 = mem.ReadU32(c.A2 + 0);
                    } while (c.A2 != 0);
                }
                RestoreAndReturn();
            }

            // Reloads RA and S0 to S5 from the slots written on entry and releases the 80-byte
            // frame. Every S1-based exit ends here.
            void RestoreAndReturn()
            {
                c.RA = mem.ReadU32(c.SP + 72);
                c.S5 = mem.ReadU32(c.SP + 68);
                c.S4 = mem.ReadU32(c.SP + 64);
                c.S3 = mem.ReadU32(c.SP + 60);
                c.S2 = mem.ReadU32(c.SP + 56);
                c.S1 = mem.ReadU32(c.SP + 52);
                c.S0 = mem.ReadU32(c.SP + 48);
                c.SP += 80u;
            }

            // Clears the counter at +134 and sets V0 to the step plus one, then stores it through
            // StoreStepAndRestore.
            void AdvanceLabelStep()
            {
                c.V0 = mem.ReadU16(c.S0 + 44);
                mem.WriteU16(c.S0 + 134, (ushort)0);
                c.V0 = c.V0 + 1u;
                StoreStepAndRestore();
            }

            // Writes V0 to +44 of the S0-addressed entity as the new step, then restores the
            // frame.
            void StoreStepAndRestore()
            {
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                RestoreShortFrame();
            }

            // Reloads RA, S3, S2, S1 and S0 from SP+72, SP+68, SP+64, SP+60 and SP+56, then
            // releases the 80-byte frame. The cases from 0x801C8570 onward exit through it.
            void RestoreShortFrame()
            {
                c.RA = mem.ReadU32(c.SP + 72);
                c.S3 = mem.ReadU32(c.SP + 68);
                c.S2 = mem.ReadU32(c.SP + 64);
                c.S1 = mem.ReadU32(c.SP + 60);
                c.S0 = mem.ReadU32(c.SP + 56);
                c.SP += 80u;
            }
        }
    }
}
