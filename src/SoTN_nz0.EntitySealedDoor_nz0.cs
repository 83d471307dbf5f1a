/*
 * Runs one update of a door entity whose pointer arrives in c.A0 and stays in c.S1 for the whole
 * call. A step halfword at entity+44 picks one handler through a table of addresses in memory;
 * each handler may keep, advance or reset that step. A shared tail then refreshes a chain of
 * 52-byte records and writes four halfwords into a grid in memory. The chain starts at 0x80086FEC
 * + index*52, where the index is stored at entity+100, and is followed through the word at offset
 * 0 of each record. Bit 0x100 of entity+48 mirrors much of the geometry, and the words at
 * 0x80072EF4 and 0x80072EFC are written by several handlers and read back by the handler at
 * L_80091E48.
 */
using System.Runtime;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        
        /// <summary>
        /// Takes the entity pointer in c.A0. Every exit except the Dispatcher fallback runs the
        /// epilogue at L_80092F00, which restores S0–S7, FP, RA and SP from the frame built at
        /// entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySealedDoor_nz0(CpuContext c, IMemory m)
        {
            // m must be a PSMemory; any other IMemory makes this cast throw InvalidCastException
            // before any register or memory is changed.
            PSMemory mem = (PSMemory)m;
            // The 64-byte frame holds the saved S0–S7, FP and RA at offsets 24..60. Offset 16 is
            // scratch for the T3 flag during the record walk in the tail.
            c.SP -= 64;
            mem.WriteU32(c.SP + 28, c.S1);
            // S1 is saved first and then holds the entity pointer, so A0 is free for call
            // arguments. Every entity field below is addressed as S1 plus an offset.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 60, c.RA);
            mem.WriteU32(c.SP + 56, c.FP);
            mem.WriteU32(c.SP + 52, c.S7);
            mem.WriteU32(c.SP + 48, c.S6);
            mem.WriteU32(c.SP + 44, c.S5);
            mem.WriteU32(c.SP + 40, c.S4);
            mem.WriteU32(c.SP + 36, c.S3);
            mem.WriteU32(c.SP + 32, c.S2);
            mem.WriteU32(c.SP + 24, c.S0);
            // Values 0..5 go through the handler table. Six or more skip every handler and reach
            // the shared tail with V1 still holding the step.
            c.V1 = mem.ReadU16(c.S1 + 44);
            // The comparison is unsigned, so only 0..5 count as in range.
            c.V0 = c.V1 < 6 ? 1u : 0u;
            if(c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                // Each table word is read from 0x801B08E8 + step*4; for example, step 3 reads
                // 0x801B08F4.
                c.V0 = mem.ReadU32(c.At + 2280);
                uint callTarget = c.V0;
                // Each of the six known target addresses maps to a local label. Any other value
                // found in the table goes to Dispatcher.Call, and this function then returns at
                // once without running the shared tail.
                switch(callTarget)
                {
                    case 0x801C7DC4: goto L_800916C8;
                    case 0x801C8110: goto L_80091D98;
                    case 0x801C8374: goto L_80091DFC;
                    case 0x801C8424: goto L_80091E48;
                    case 0x801C8478: goto L_80091E78;
                    case 0x801C84E0: goto L_80091EA0;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                // This handler builds the door: it sets up the entity and its record chain, then
                // either waits in the collision body or jumps ahead to step 4.
                L_800916C8:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xC1C;
                c.RA = 0x801C7DD4;
                // InitializeEntity_nz0 gets A0 = 0x80180C1C. The field writes that follow come
                // after it returns, so their values are the ones left in place.
                InitializeEntity_nz0(c, m);
                c.V0 = 1;
                mem.WriteU16(c.S1 + 84, (ushort)0);
                // +86 starts at 1. The tail reads it to choose the last record's +50 value and
                // which half of a 16-byte block is written into the grid.
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x33FC);
                c.V0 = 0x233;
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6);
                mem.WriteU16(c.S1 + 20, (ushort)0);
                c.V1 = c.V1 - 0x20;
                // The halfword at 0x800733FC minus 0x20 is stored here. The same base value is
                // later written to +38 of each record.
                mem.WriteU16(c.S1 + 36, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S1 + 48);
                // +6 is raised by 0x1F. The loop bounds below therefore come out as T0 = the
                // original +6 and A3 = the original +6 plus 0x3E.
                c.V0 = c.V0 + 0x1F;
                c.V1 = c.V1 & 0x100;
                if(c.V1 == 0)
                {
                    mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                    // 0xFFFFFFFC is stored as halfword 0xFFFC, which is −4 when signed. Without
                    // the flag, +134 is 4.
                    c.V0 = 0xFFFFFFFC;
                    goto L_8009181C;
                }
                c.V0 = 4;
                L_8009181C:
                mem.WriteU16(c.S1 + 134, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 2);
                c.V1 = mem.ReadU16(c.S1 + 134);
                c.A0 = 4;
                c.V0 = c.V0 + c.V1;
                // +134 is added to +2 with 16-bit wrap; for example, 0x80 becomes 0x7C with the
                // flag or 0x84 without it. The tail subtracts +134 again to get back the original
                // value.
                mem.WriteU16(c.S1 + 2, (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 4;
                c.RA = 0x801C7E4C;
                // This calls the function pointer stored at 0x8003C7B8 with A0 = A1 = 4. The low
                // 16 bits of the result are sign-extended and become the record index at +100.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // A result of 0xFFFF sign-extends to 0xFFFFFFFF. That case still stores the index,
                // destroys the entity and leaves through the epilogue, skipping the tail.
                c.V1 = 0xFFFFFFFF;
                if(c.V0 != c.V1)
                {
                    mem.WriteU32(c.S1 + 100, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S1 + 100, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801C7E68;
                    DestroyEntity_nz0(c, m);
                    goto L_80092F00;
                }
                c.V1 = mem.ReadU32(c.S1 + 100);
                c.T1 = 0x80180000;
                c.T1 = c.T1 + 0x26B8;
                // The shifts and adds build index*52 (3x, 12x, 13x, 52x); for example, index 5
                // gives 260, so S0 = 0x800870F0.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.V1 = 0x800000;
                // Sets bit 0x800000 in the word at +52; the result is stored a few steps later.
                c.V0 = c.V0 | c.V1;
                c.V1 = mem.ReadU16(c.S1 + 6);
                c.S2 = 0;
                mem.WriteU32(c.S1 + 52, c.V0);
                // The loop runs only while the current record's link word is non-zero. The last
                // record in the chain, whose link is zero, is filled after the loop, and a chain
                // of one record skips the loop entirely.
                c.V0 = mem.ReadU32(c.S0);
                if(c.V0 == 0)
                {
                    c.T0 = c.V1 - 0x1F;
                }
                else
                {
                    c.T0 = c.V1 - 0x1F;
                    c.A3 = c.V1 + 0x1F;
                    c.T2 = 0x7F;
                    // A2 starts at T1+7, so A2−6..A2 address bytes T1+1..T1+7. Both pointers
                    // advance by 8 per record, so each record takes the next 8-byte group of the
                    // table at 0x801826B8; the third record reads 0x801826C8..0x801826CF.
                    c.A2 = c.T1 + 0x7;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU8(c.T1 + 0);
                        // The eight table bytes go to record offsets 12, 24, 36, 48, 13, 25, 37
                        // and 49, in that order, filling the 12/13, 24/25, 36/37 and 48/49 byte
                        // pairs.
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A2 - 0x6);
                        mem.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A2 - 0x5);
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A2 - 0x4);
                        mem.WriteU8(c.S0 + 48, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A2 - 0x3);
                        mem.WriteU8(c.S0 + 13, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A2 - 0x2);
                        mem.WriteU8(c.S0 + 25, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A2 - 0x1);
                        mem.WriteU8(c.S0 + 37, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.A2 + 0);
                        c.V0 = 0x15;
                        mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                        c.V0 = 0x232;
                        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                        mem.WriteU8(c.S0 + 49, (byte)c.V1);
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                        // The +10/+22 halfwords take the original +6 and the +34/+46 halfwords
                        // take the original +6 plus 0x3E.
                        mem.WriteU16(c.S0 + 22, (ushort)c.T0);
                        mem.WriteU16(c.S0 + 10, (ushort)c.T0);
                        mem.WriteU16(c.S0 + 46, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 34, (ushort)c.A3);
                        c.V0 = c.V0 - 0x20;
                        if(c.S2 != 0)
                        {
                            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 22, (ushort)c.T0);
                            mem.WriteU16(c.S0 + 10, (ushort)c.T0);
                            mem.WriteU16(c.S0 + 46, (ushort)c.A3);
                            mem.WriteU16(c.S0 + 34, (ushort)c.A3);
                        }
                        mem.WriteU8(c.S0 + 5, (byte)c.T2);
                        mem.WriteU8(c.S0 + 6, (byte)c.T2);
                        mem.WriteU8(c.S0 + 4, (byte)c.T2);
                        // Bytes 4..6 are set to 0x7F first, and then the whole word at +4 is
                        // copied to +16, +28 and +40. Those words therefore also carry whatever
                        // byte +7 held.
                        c.V1 = mem.ReadU32(c.S0 + 4);
                        c.A0 = mem.ReadU32(c.S0 + 4);
                        c.A1 = mem.ReadU32(c.S0 + 4);
                        c.V0 = 6;
                        // Every record's +50 starts at 6; bit 8 is added below for one record.
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        c.V0 = 2;
                        mem.WriteU32(c.S0 + 16, c.V1);
                        mem.WriteU32(c.S0 + 28, c.A0);
                        // With flag 0x100 clear, the third record (S2 = 2) gets bit 8 in +50. With
                        // the flag set, the second record (S2 = 1) gets it instead, through the
                        // check at L_80091B8C. The tail skips records that have bit 8.
                        if(c.S2 != c.V0)
                        {
                            mem.WriteU32(c.S0 + 40, c.A1);
                        }
                        else
                        {
                            mem.WriteU32(c.S0 + 40, c.A1);
                            c.V0 = mem.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 0x100;
                            if(c.V0 != 0)
                            {
                                c.V0 = 1;
                                goto L_80091B8C;
                            }
                            c.V0 = 1;
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        c.V0 = 1;
                        L_80091B8C:
                        if(c.S2 != c.V0)
                        {
                            c.A2 = c.A2 + 0x8;
                        }
                        else
                        {
                            c.A2 = c.A2 + 0x8;
                            c.V0 = mem.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 0x100;
                            if(c.V0 != 0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 | 8;
                                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        c.S2 = c.S2 + 0x1;
                        // Moves to the next record and tests that record's own link. Breaking here
                        // leaves S0 on the last record for the fixed writes that follow.
                        c.S0 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU32(c.S0);
                        if(c.V0 == 0)
                        {
                            break;
                        }
                        c.T1 = c.T1 + 0x8;
                    } while(true);
                    c.T1 = c.T1 + 0x8;
                }
                // The last record gets constant bytes and halfwords placed around the entity.
                // +8/+32 = +2 − 8, +20/+44 = +2 + 8, +10/+22 = +6 − 0x24 and +34/+46 = +6 + 0x24;
                // for example, +2 = 0x84 gives 0x7C and 0x8C.
                c.V0 = 0x15;
                mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S1 + 22);
                c.V0 = 0x40;
                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 0x50;
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = 0x48;
                mem.WriteU8(c.S0 + 25, (byte)0);
                mem.WriteU8(c.S0 + 13, (byte)0);
                mem.WriteU8(c.S0 + 49, (byte)c.V0);
                mem.WriteU8(c.S0 + 37, (byte)c.V0);
                // +14 copies entity +22, which was just set to 0x233.
                mem.WriteU16(c.S0 + 14, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S1 + 2);
                c.V0 = c.V0 - 0x8;
                mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 2);
                c.V0 = c.V0 + 0x8;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.A0 = c.S1;
                c.V0 = c.V0 - 0x24;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S1 + 6);
                c.V0 = 0xAA;
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 0x33;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V1 = c.V1 + 0x24;
                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                mem.WriteU16(c.S0 + 34, (ushort)c.V1);
                c.RA = 0x801C80B0;
                // If the door is not near the player, control jumps into the collision body at
                // L_80091B74 in this same call. This path does not write +44 itself.
                SealedDoorIsNearPlayer_nz0(c, m);
                if(c.V0 == 0)
                {
                    c.A0 = c.S1;
                    goto L_80091B74;
                }
                c.A0 = c.S1;
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100;
                // When the door is near the player, +132 starts at 0x800 with flag 0x100 set and
                // at 0x1000 without it. These are the same end values the handler at L_80091DFC
                // clamps to.
                if(c.V0 != 0)
                {
                    c.V0 = 0x800;
                }
                else
                {
                    c.V0 = 0x800;
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    c.V1 = 0x1000;
                    c.V0 = c.V0 & 0x100;
                    if(c.V0 == 0)
                    {
                        mem.WriteU16(c.S1 + 132, (ushort)c.V1);
                        goto L_80091AC0;
                    }
                    mem.WriteU16(c.S1 + 132, (ushort)c.V1);
                    c.V0 = 0x800;
                }
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                L_80091AC0:
                c.V0 = 0x18;
                c.At = 0x80070000;
                // Sets 0x80072EFC to 0x18, clears 0x800733E4, 0x80072EF4 and +86, and then writes
                // step 4 at L_80091EC8.
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = 4;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x33E4, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0);
                mem.WriteU16(c.S1 + 86, (ushort)0);
                goto L_80091EC8;
                // This handler shares the body at L_80091B74 with the init path that is not near
                // the player; it only loads A0 first.
                L_80091D98:
                c.A0 = c.S1;
                L_80091B74:
                c.A1 = 0x8;
                c.A2 = 0x20;
                c.A3 = 0x5;
                c.RA = 0x801C8124;
                // GetPlayerCollisionWith_nz0 is called with A1 = 8, A2 = 0x20 and A3 = 5; its
                // result is not read here.
                GetPlayerCollisionWith_nz0(c, m);
                c.V1 = mem.ReadU32(c.S1 + 100);
                c.V0 = 0xC00;
                // +132 is set back to 0xC00 on every pass through this body.
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S0);
                if(c.V0 == 0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    c.V1 = 0x6;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // The first record gets +50 = 6. Each later record that has a successor
                        // gets bit 8 OR'd in, so the tail's walk refreshes only the first record,
                        // and the last record is set to 0x33 after the loop.
                        if(c.S2 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                        }
                        c.S0 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU32(c.S0);
                        if(c.V0 == 0)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 0x1;
                    } while(true);
                    c.S2 = c.S2 + 0x1;
                }
                c.V0 = 0x33;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = 0x80070000;
                c.S0 = mem.ReadU16(c.S0 + 0x33EC);
                c.RA = 0x801C81B4;
                GetSideToPlayer_nz0(c, m);
                // The halfword at 0x800733EC is compared with the result of GetSideToPlayer_nz0.
                // When they are equal, the step is left unchanged and control goes to the tail.
                if(c.S0 == c.V0)
                {
                    c.V0 = 0x19;
                    goto L_80091D3C;
                }
                c.V0 = 0x19;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x3404);
                // The code goes on only when the halfword at 0x80073404 is 1, or when it is 0x19
                // and the word at 0x8003C9A0 is non-zero. With 0x19 and a zero word, V0 becomes 1,
                // and 0x19 ≠ 1 sends control to the tail.
                if(c.V1 != c.V0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3660);
                    if(c.V0 != 0)
                    {
                        c.V0 = 1;
                        goto L_80091BC8;
                    }
                    c.V0 = 1;
                }
                if(c.V1 != c.V0)
                {
                    goto L_80091D3C;
                }
                L_80091BC8:
                c.A0 = c.S1;
                c.RA = 0x801C81F4;
                // The door must also be near the player; otherwise the step stays.
                SealedDoorIsNearPlayer_nz0(c, m);
                if(c.V0 == 0)
                {
                    goto L_80091D3C;
                }
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU8(c.V0 + 0x7974);
                // Bit 2 of the byte at 0x80097974 picks the branch. When it is clear, the code may
                // spawn an entity; when it is set, the code starts the sequence that sets step 2.
                c.V0 = c.V0 & 0x2;
                if(c.V0 == 0)
                {
                    c.V0 = mem.ReadU8(c.S1 + 137);
                    // Byte +137 is a latch: while it is non-zero, this branch allocates nothing.
                    if(c.V0 != 0)
                    {
                        goto L_80091D3C;
                    }
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801C8234;
                    // AllocEntity_nz0 searches the range 0x8007D858 to 0x8007EFD8, since A1 = A0 +
                    // 0x1780. A zero result leaves the latch clear, so the next call retries.
                    AllocEntity_nz0(c, m);
                    c.S0 = c.V0;
                    if(c.S0 == 0)
                    {
                        c.A0 = 0xE;
                        goto L_80091D3C;
                    }
                    c.A0 = 0xE;
                    c.A1 = c.S0;
                    c.V0 = 1;
                    mem.WriteU8(c.S1 + 137, (byte)c.V0);
                    c.RA = 0x801C8250;
                    // The new entity is created as kind 0xE, using the arguments set up above. Its
                    // +2, +6 and +124 are then overwritten with 0x80, 0xB0 and 0x80182710.
                    CreateEntityFromCurrentEntity_nz0(c, m);
                    c.V0 = 0x80;
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = 0xB0;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = 0x80180000;
                    c.V0 = c.V0 + 0x2710;
                    mem.WriteU32(c.S0 + 124, c.V0);
                    goto L_80091D3C;
                }
                c.V0 = mem.ReadU32(c.S1 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                // This walk tests the record pointer instead of its link word and stops once the
                // loaded link is zero. Unlike the other walks, it therefore includes the last
                // record.
                if(c.S0 == 0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    c.A0 = 0x1;
                    c.V1 = 0x2;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // Clearing bit 8 with mask 0xFFF7 on record 0, on record 1 when flag 0x100
                        // is clear and on record 2 when it is set undoes the bit that init and the
                        // collision body added.
                        if(c.S2 == c.A0)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 0x100;
                            if(c.V0 == 0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 & 0xFFF7;
                                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        if(c.S2 == c.V1)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 48);
                            c.V0 = c.V0 & 0x100;
                            if(c.V0 != 0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 50);
                                c.V0 = c.V0 & 0xFFF7;
                                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                            }
                        }
                        if(c.S2 == 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 0xFFF7;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        c.S0 = mem.ReadU32(c.S0);
                        if(c.S0 == 0)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 0x1;
                    } while(true);
                    c.S2 = c.S2 + 0x1;
                }
                c.V0 = 0x2;
                mem.WriteU16(c.S1 + 86, (ushort)0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.RA = 0x801C8348;
                GetSideToPlayer_nz0(c, m);
                // +136 = (GetSideToPlayer_nz0 result & 1) ^ 1, so 0 gives 1 and 1 gives 0.
                // Handlers L_80091E48 and L_80091E78 use it to choose 0x8000 or 0x2000.
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                mem.WriteU8(c.S1 + 136, (byte)c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x642;
                c.RA = 0x801C8368;
                // This calls the function pointer stored at 0x8003C7DC with A0 = 0x642. The same
                // call is made again when the door later closes in handler L_80091E78.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 44);
                // The step advances by one and is written at L_80091EC8.
                c.V0 = c.V0 + 0x1;
                goto L_80091EC8;
                // Each call moves +132 by 0x20, toward 0x1000 when flag 0x100 is clear or toward
                // 0x800 when it is set, with clamping. The step advances only on the call where
                // the value lands exactly on the limit; from 0xC00 that takes 0x400/0x20 = 32
                // calls.
                L_80091DFC:
                c.V0 = 0x18;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100;
                if(c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 + 0x20;
                    mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // The comparison uses the sign-extended value, so any result of 0x1000 or
                    // above is clamped back to 0x1000.
                    c.V0 = (int)c.V0 < 0x1000 ? 1u : 0u;
                    if(c.V0 != 0)
                    {
                        c.V0 = 0x1000;
                    }
                    else
                    {
                        c.V0 = 0x1000;
                        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
                    c.V0 = 0x1000;
                    if(c.V1 != c.V0)
                    {
                        goto L_80091D3C;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 0x1;
                    goto L_80091EC8;
                }
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 0x20;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Values at 0x801 or above keep the decremented value, and anything at or below
                // 0x800 is clamped to 0x800.
                c.V0 = (int)c.V0 < 0x801 ? 1u : 0u;
                if(c.V0 == 0)
                {
                    c.V0 = 0x800;
                }
                else
                {
                    c.V0 = 0x800;
                    mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
                c.V0 = 0x800;
                if(c.V1 != c.V0)
                {
                    goto L_80091D3C;
                }
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 0x1;
                goto L_80091EC8;
                // If the signed word at 0x80072EFC is 4 or more, the function returns through the
                // epilogue right away. That skips the tail for this call.
                L_80091E48:
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x2EFC);
                c.V0 = (int)c.V0 < 0x4 ? 1u : 0u;
                if(c.V0 == 0)
                {
                    goto L_80092F00;
                }
                // A non-zero +136 selects 0x8000 for 0x80072EF4, and zero selects 0x2000.
                // 0x80072EFC is then set to 3 before the step advances.
                c.V0 = mem.ReadU8(c.S1 + 136);
                if(c.V0 != 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x2000;
                }
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 0x3;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 0x1;
                goto L_80091EC8;
                // 0x80072EF4 is set as in the previous handler and 0x80072EFC is held at 4. The
                // step waits here until SealedDoorIsNearPlayer_nz0 returns zero.
                L_80091E78:
                c.V0 = mem.ReadU8(c.S1 + 136);
                if(c.V0 != 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.V0 = 0x2000;
                }
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, c.V0);
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 0x2EFC;
                c.V0 = 0x4;
                mem.WriteU32(c.S0, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801C84AC;
                SealedDoorIsNearPlayer_nz0(c, m);
                if(c.V0 != 0)
                {
                    goto L_80091D3C;
                }
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x642;
                c.RA = 0x801C84C8;
                // On leaving, this handler repeats the 0x642 call, writes step+1 directly and
                // zeroes 0x80072EFC through S0, which still holds that address.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                mem.WriteU32(c.S0, 0);
                goto L_80091D3C;
                // This handler moves +132 back toward 0xC00 by 0x20 per call: down when flag 0x100
                // is clear, up when it is set. The clamp value is written only once the limit is
                // reached or passed, so from 0x1000 it takes 32 calls.
                L_80091EA0:
                c.V0 = 0x4;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 0x100;
                if(c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 - 0x20;
                    mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Values still above 0xC00 skip the clamp write and only go through the
                    // equality check at L_80091FB8.
                    c.V0 = (int)c.V0 < 0xC01 ? 1u : 0u;
                    if(c.V0 == 0)
                    {
                        c.V0 = 0xC00;
                        goto L_80091FB8;
                    }
                    c.V0 = 0xC00;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S1 + 132);
                    c.V0 = c.V0 + 0x20;
                    mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 0xC00 ? 1u : 0u;
                    if(c.V0 != 0)
                    {
                        c.V0 = 0xC00;
                        goto L_80091FB8;
                    }
                    c.V0 = 0xC00;
                }
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                L_80091FB8:
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
                c.V0 = 0xC00;
                if(c.V1 != c.V0)
                {
                    goto L_80091D3C;
                }
                // At exactly 0xC00, every record including the last gets bit 8 in +50. The first
                // record is spared only when bit 0x1000 (not 0x100) of entity +48 is set.
                c.V0 = mem.ReadU32(c.S1 + 100);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                if(c.S0 == 0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 0x1000;
                        if(c.V0 == 0)
                        {
                            goto L_80092044;
                        }
                        if(c.S2 == 0)
                        {
                            goto L_80092048;
                        }
                        L_80092044:
                        c.V0 = mem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 0x8;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        L_80092048:
                        c.S0 = mem.ReadU32(c.S0);
                        if(c.S0 == 0)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 0x1;
                    } while(true);
                    c.S2 = c.S2 + 0x1;
                }
                // +86 becomes 1 again and the step is reset to 1, which returns control to the
                // collision body on the next call.
                c.V0 = 0x1;
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                // This label is the shared step store for all handlers that compute a new step in
                // V0.
                L_80091EC8:
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                // The step is reloaded so the tail sees any value this call wrote.
                L_80091D3C:
                c.V1 = mem.ReadU16(c.S1 + 44);
            }
            c.V0 = 0x1;
            // For any step other than 1, including steps of 6 or more, the tail calls the pointers
            // stored at 0x8003C820 with (1, 0x20) and at 0x8003C824 with (1, 1).
            if(c.V1 == c.V0)
            {
                c.A0 = 0x1;
            }
            else
            {
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37E0);
                c.A1 = 0x20;
                c.RA = 0x801C8608;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37DC);
                c.A1 = 0x1;
                c.RA = 0x801C8620;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU16(c.S1 + 134);
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x100;
            if(c.V0 == 0)
            {
                // S4 = (+2 − +134), minus 1 with flag 0x100 set and plus 1 without it. Example: +2
                // = 0x84 and +134 = 4 give 0x81. Example with the flag set: +2 = 0x7C and +134 =
                // 0xFFFC wrap to 0xFFFF0080, whose low halfword becomes 0x7F after the −1.
                c.A0 = c.A0 - c.V1;
            }
            else
            {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 0x1;
                goto L_80092160;
            }
            c.S4 = c.A0 + 0x1;
            L_80092160:
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.S1 + 132);
            if(c.V0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.V0 = c.V1 << 16;
                // S3 is +132 sign-extended. The flag S3 ≤ 0xE00 is kept in frame slot 16 and
                // reloaded after the rcos and rsin calls instead of being kept in T3.
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T3 = (int)c.S3 < 0xE01 ? 1u : 0u;
                mem.WriteU32(c.SP + 16, c.T3);
                c.V0 = c.V1 & 0x3FF;
                // FP = (+132 & 0x3FF) >> 4, which ranges from 0 to 63, and S5 = FP + 0x3F.
                // Examples: 0xC00 gives FP 0, and 0xE40 gives FP 36 and S5 99.
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 0x3F;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 0x8;
                    // Records with bit 8 in +50 are skipped entirely by this walk.
                    if(c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 0x100;
                        if(c.V0 == 0)
                        {
                            // Only the first record (S2 = 0) calls rcos and rsin. Later records
                            // reuse the S7 computed then, so their values depend on the first
                            // record being visited earlier in the same walk.
                            if(c.S2 != 0)
                            {
                                c.V0 = 0x1000;
                            }
                            else
                            {
                                c.V0 = 0x1000;
                                c.A0 = c.S3;
                                c.RA = 0x801C86D8;
                                SoTN_main.rcos(c, m);
                                // S7 = S4 + (rcos result >> 8) * 2; a result of 0x800 adds 16.
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                mem.WriteU16(c.S0 + 32, (ushort)c.S7);
                                mem.WriteU16(c.S0 + 8, (ushort)c.S7);
                                c.RA = 0x801C86F8;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = mem.ReadU16(c.S0 + 8);
                                // The rsin term is ((result >> 4) * 3) >> 7; a result of 0x1000
                                // gives 0x300 >> 7 = 6, which is subtracted from +8 for +20/+44.
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                                // When S3 is 0xF81 or more, +20/+44 are replaced with +8 plus 1.
                                c.V0 = (int)c.S3 < 0xF81 ? 1u : 0u;
                                if(c.V0 == 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 8);
                                    c.V0 = c.V0 + 0x1;
                                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                                }
                                c.T3 = mem.ReadU32(c.SP + 16);
                                // When S3 ≤ 0xE00, byte pairs 12/36 and 24/48 get 3 and 0xD;
                                // otherwise they get 4 and 0xC.
                                if(c.T3 != 0)
                                {
                                    c.V0 = 0x4;
                                }
                                else
                                {
                                    c.V0 = 0x4;
                                    mem.WriteU8(c.S0 + 36, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 12, (byte)c.V0);
                                    c.V0 = 0xC;
                                    goto L_800926A0;
                                }
                                c.V0 = 0x3;
                                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 0xD;
                                L_800926A0:
                                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                                c.V0 = 0x1000;
                                // At S3 = 0x1000, bytes 16–18 and 40–42 get 0x3F; otherwise they
                                // get 0x7F − FP, for example 0x7F − 36 = 0x5B at 0xE40.
                                if(c.S3 != c.V0)
                                {
                                    c.V0 = 0x7F;
                                    goto L_80092750;
                                }
                                c.V0 = 0x7F;
                                c.V0 = 0x3F;
                                goto L_80092758;
                            }
                            // Later records with flag 0x100 clear get S4 at +8/+32 and the first
                            // record's S7 at +20/+44. Bytes 4–6 and 28–30 then get 0x3F at S3 =
                            // 0x1000 and FP otherwise.
                            mem.WriteU16(c.S0 + 32, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 8, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 44, (ushort)c.S7);
                            if(c.S3 != c.V0)
                            {
                                mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                                c.V0 = 0x3F;
                                goto L_800926DC;
                            }
                            mem.WriteU8(c.S0 + 5, (byte)c.S6);
                            mem.WriteU8(c.S0 + 6, (byte)c.S6);
                            mem.WriteU8(c.S0 + 4, (byte)c.S6);
                            mem.WriteU8(c.S0 + 29, (byte)c.S6);
                            mem.WriteU8(c.S0 + 30, (byte)c.S6);
                            mem.WriteU8(c.S0 + 28, (byte)c.S6);
                            goto L_80092764;
                        }
                        if(c.S2 != 0)
                        {
                            // Later records with flag 0x100 set go to L_80092730 with V0 = S7 − 1.
                            c.V0 = c.S7 - 0x1;
                            goto L_80092730;
                        }
                        c.V0 = c.S7 - 0x1;
                        c.A0 = c.S3;
                        c.RA = 0x801C87CC;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        // This mirrors the flag-clear case: S7 goes to +20/+44, and +8/+32 become
                        // +20 plus the rsin term.
                        mem.WriteU16(c.S0 + 44, (ushort)c.S7);
                        mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                        c.RA = 0x801C87EC;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        // When S3 is below 0x880, +8/+32 are replaced with +20 minus 1.
                        c.V0 = (int)c.S3 < 0x880 ? 1u : 0u;
                        if(c.V0 == 0)
                        {
                            c.V0 = (int)c.S3 < 0xA00 ? 1u : 0u;
                        }
                        else
                        {
                            c.V0 = (int)c.S3 < 0xA00 ? 1u : 0u;
                            c.V0 = mem.ReadU16(c.S0 + 20);
                            c.V0 = c.V0 - 0x1;
                            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                            c.V0 = (int)c.S3 < 0xA00 ? 1u : 0u;
                        }
                        // S3 below 0xA00 gives 4 and 0xC, and S3 above 0xA00 gives 3 and 0xD. At
                        // exactly 0xA00 neither write happens, so those bytes keep their earlier
                        // values.
                        if(c.V0 == 0)
                        {
                            c.V0 = 0x4;
                        }
                        else
                        {
                            c.V0 = 0x4;
                            mem.WriteU8(c.S0 + 36, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 0xC;
                            mem.WriteU8(c.S0 + 48, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24, (byte)c.V0);
                        }
                        c.V0 = (int)c.S3 < 0xA01 ? 1u : 0u;
                        if(c.V0 != 0)
                        {
                            c.V0 = 0x800;
                        }
                        else
                        {
                            c.V0 = 0x800;
                            c.V0 = 0x3;
                            mem.WriteU8(c.S0 + 36, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 0xD;
                            mem.WriteU8(c.S0 + 48, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = 0x800;
                        }
                        // Bytes 4–6 and 28–30 get 0x7F at S3 = 0x800 and S5 (FP + 0x3F) otherwise.
                        if(c.S3 != c.V0)
                        {
                            c.V0 = 0x7F;
                            goto L_800926E8;
                        }
                        c.V0 = 0x7F;
                        L_800926DC:
                        mem.WriteU8(c.S0 + 5, (byte)c.V0);
                        mem.WriteU8(c.S0 + 6, (byte)c.V0);
                        mem.WriteU8(c.S0 + 4, (byte)c.V0);
                        mem.WriteU8(c.S0 + 29, (byte)c.V0);
                        mem.WriteU8(c.S0 + 30, (byte)c.V0);
                        mem.WriteU8(c.S0 + 28, (byte)c.V0);
                        goto L_80092764;
                        L_800926E8:
                        mem.WriteU8(c.S0 + 5, (byte)c.S5);
                        mem.WriteU8(c.S0 + 6, (byte)c.S5);
                        mem.WriteU8(c.S0 + 4, (byte)c.S5);
                        mem.WriteU8(c.S0 + 29, (byte)c.S5);
                        mem.WriteU8(c.S0 + 30, (byte)c.S5);
                        mem.WriteU8(c.S0 + 28, (byte)c.S5);
                        goto L_80092764;
                        L_80092730:
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = 0x800;
                        mem.WriteU16(c.S0 + 44, (ushort)c.S4);
                        if(c.S3 != c.V0)
                        {
                            mem.WriteU16(c.S0 + 20, (ushort)c.S4);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 20, (ushort)c.S4);
                            c.V0 = 0x3F;
                            goto L_80092758;
                        }
                        c.V0 = 0x3F;
                        L_80092750:
                        c.V0 = c.V0 - c.FP;
                        L_80092758:
                        mem.WriteU8(c.S0 + 17, (byte)c.V0);
                        mem.WriteU8(c.S0 + 18, (byte)c.V0);
                        mem.WriteU8(c.S0 + 16, (byte)c.V0);
                        mem.WriteU8(c.S0 + 41, (byte)c.V0);
                        mem.WriteU8(c.S0 + 42, (byte)c.V0);
                        mem.WriteU8(c.S0 + 40, (byte)c.V0);
                    }
                    L_80092764:
                    c.S0 = mem.ReadU32(c.S0);
                    c.V0 = mem.ReadU32(c.S0);
                    if(c.V0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 0x1;
                } while(true);
                c.S2 = c.S2 + 0x1;
            }
            // The last record's +50 is 0x33 while +86 is non-zero and 0xA when it is zero. Its +14
            // copies entity +22 before +22 is recomputed below.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
            if(c.V0 != 0)
            {
                c.V0 = 0x33;
            }
            else
            {
                c.V0 = 0x33;
                c.V0 = 0xA;
            }
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 22);
            mem.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V1 = c.V0 + 0x20;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // +130 grows by 0x20 each call, and a sum of 0x381 or more is stored negated. For
            // example, 0x380 stays, then 0x3A0 is stored as −0x3A0 (0xFC60) and climbs back up by
            // 0x20 per call.
            c.V0 = (int)c.V0 < 0x381 ? 1u : 0u;
            if(c.V0 != 0)
            {
                mem.WriteU16(c.S1 + 130, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S1 + 130, (ushort)c.V1);
                c.V0 = 0 - c.V1;
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 130);
            if((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            // +22 = |+130| >> 8 plus 0x233. For example, 0x2A0 gives 2, so +22 becomes 0x235;
            // while +130 stays within ±0x3A0, +22 stays in 0x233..0x236.
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 + 0x233;
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
            c.A0 = mem.ReadU8(c.S1 + 48);
            // With +86 non-zero, the four values come from A2+0..6; otherwise they come from
            // A2+8..14. A2 is 0x801826D0 + (low byte of +48)*16, so a low byte of 2 selects
            // 0x801826F0.
            if(c.V0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.A3 = 0x80070000;
                c.A3 = c.A3 + 0x308E;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 0x26D0;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                // A1 takes the values −0x18, −8, 8 and 0x18: four offsets 16 apart, added to +6.
                c.A1 = 0xFFFFFFE8;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 6);
                    c.V1 = mem.ReadU16(c.A3 + 4);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = mem.ReadU32(c.A3 + 0x16);
                    // row = the low 16 bits of (+6 + A1 + halfword at 0x80073092),
                    // arithmetic-shifted right by 4; for example, a sum of 0x95 gives row 9.
                    c.V0 = (uint)((int)c.V0 >> 20);
                    // The full signed product is split into LO and HI; only LO is read below.
                    long multLoResult = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)multLoResult;
                    c.HI = (uint)(multLoResult >> 32);
                    c.A0 = mem.ReadU16(c.A2 + 0x0);
                    c.A2 = c.A2 + 0x2;
                    c.S2 = c.S2 + 0x1;
                    c.S4 = mem.ReadU16(c.S1 + 2);
                    c.V1 = mem.ReadU16(c.A3 + 0x0);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    // column = the low 16 bits of (+2 + halfword at 0x8007308E) >> 4. S4 is reused
                    // here because the record walk no longer needs it.
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    // The element index is row * stride + column, with the stride taken from the
                    // word at 0x800730A4, and is doubled for halfword size before being added to
                    // the base word at 0x80073084. Example: row 9, stride 64 and column 19 give
                    // element 595, at byte offset 1190.
                    mem.WriteU16(c.V0 + 0x0, (ushort)c.A0);
                    // Exactly four halfwords are written, for S2 = 0..3.
                    c.V0 = (int)c.S2 < 0x4 ? 1u : 0u;
                    if(c.V0 == 0)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 0x10;
                } while(true);
                c.A1 = c.A1 + 0x10;
                goto L_80092F00;
            }
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x26D0;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.V1 = mem.ReadU16(c.A3 + 0x4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.A3 + 0x16);
                c.V0 = (uint)((int)c.V0 >> 20);
                long multLoResult = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)multLoResult;
                c.HI = (uint)(multLoResult >> 32);
                // This loop differs from the one above only in reading the second half of the
                // 16-byte block (A2+8..14), used while +86 is zero.
                c.A0 = mem.ReadU16(c.A2 + 0x8);
                c.A2 = c.A2 + 0x2;
                c.S2 = c.S2 + 0x1;
                c.S4 = mem.ReadU16(c.S1 + 2);
                c.V1 = mem.ReadU16(c.A3 + 0x0);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0 + 0x0, (ushort)c.A0);
                c.V0 = (int)c.S2 < 0x4 ? 1u : 0u;
                if(c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 + 0x10;
            } while(true);
            c.A1 = c.A1 + 0x10;
            // This epilogue is reached after the grid writes, after DestroyEntity_nz0 and from
            // handler L_80091E48 when 0x80072EFC is 4 or more. It restores every register saved at
            // entry and releases the 64-byte frame.
            L_80092F00:
            c.RA = mem.ReadU32(c.SP + 60);
            c.FP = mem.ReadU32(c.SP + 56);
            c.S7 = mem.ReadU32(c.SP + 52);
            c.S6 = mem.ReadU32(c.SP + 48);
            c.S5 = mem.ReadU32(c.SP + 44);
            c.S4 = mem.ReadU32(c.SP + 40);
            c.S3 = mem.ReadU32(c.SP + 36);
            c.S2 = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
        }
        
    }
    
}
