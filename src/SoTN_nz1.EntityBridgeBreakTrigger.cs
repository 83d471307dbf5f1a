/*
 * Runs per-frame handlers for bridge-related entities and spawns explosion children, working on an
 * emulated register context `c` and memory `m`. Each method pushes a stack frame, saves the saved
 * registers it uses, keeps the entity pointer from A0 in a saved register, and restores everything
 * at its common exit. EntityBridgeBreakTrigger is a step machine keyed by the halfword at
 * entity+44. Its instances share a 32-bit bit mask at a fixed address, and the machine calls
 * BreakBridge, DropBridgePiece, child spawners and positional sound. EntityBridgeBackgroundPiece
 * prepares a pair of records on step 0; on later calls it rebuilds a four-halfword area from a
 * global halfword and hands a copied buffer to SoTN_main.SetDrawEnv. CreateExplosionPuff_nz1
 * spawns up to six children that share two values derived from call results.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_nz1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityBridgeBreakTrigger(CpuContext c, IMemory m)
    {
        // Every memory access below goes through PSMemory; passing any other IMemory makes this
        // cast throw InvalidCastException.
        var u = (PSMemory)m;

        // Reserves a 48-byte frame and saves RA and S0–S5 at offsets 16–40. The exit at L12
        // reloads them from the same slots.
        c.SP -= 48;
        u.WriteU32(c.SP + 24, c.S2);
        // S2 holds the entity pointer for the rest of the method, because A0 is reused for call
        // arguments.
        c.S2 = c.A0;
        u.WriteU32(c.SP + 40, c.RA);
        u.WriteU32(c.SP + 36, c.S5);
        u.WriteU32(c.SP + 32, c.S4);
        u.WriteU32(c.SP + 28, c.S3);
        u.WriteU32(c.SP + 20, c.S1);
        u.WriteU32(c.SP + 16, c.S0);
        // The step at entity+44 selects the work. Values 0–5 go through the jump table. Values of
        // 6 or more skip straight to the exit, so step 6 (after step 5) and step 16 (set by step
        // 0) leave the entity idle.
        c.V1 = u.ReadU16(c.S2 + 44);
        c.V0 = (c.V1 < 6 ? 1U : 0U);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Reads the table word at base+22776+4*step; for example, step 2 reads base+22784. The
            // six constants route to L0, L2, L5, L6, L8 and L11. Any other value is handed to
            // Dispatcher.Call as a target, and the method returns right after.
            c.At = 2149187584;
            c.At += c.V0;
            c.V0 = u.ReadU32(c.At + 22776);
            switch (c.V0)
            {
                case 2149215396: goto L0;
                case 2149215688: goto L2;
                case 2149215952: goto L5;
                case 2149216036: goto L6;
                case 2149216208: goto L8;
                case 2149216336: goto L11;
                default:
                    {
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
            }

            // Step 0. After InitializeEntity_nz1, +36 is set to 95 and +86 to 1.
            L0:
            c.A0 = 2149056512;
            c.A0 += 2964;
            c.RA = 2149215412;
            InitializeEntity_nz1(c, m);
            c.V1 = u.ReadU16(c.S2 + 48);
            c.V0 = 95;
            u.WriteU16(c.S2 + 36, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 1;
            u.WriteU16(c.S2 + 86, (ushort)(c.V0 & 0xFFFF));
            // The low nibble of +48 is this instance's index. It picks its bit in the shared mask
            // at base+3804 and its rows in two position tables.
            c.S0 = c.V1 & 15;
            c.A0 = c.S0 << 2;
            c.At = 2149056512;
            c.At += c.A0;
            // First table, 4 bytes per row at base+3856. Its two halfwords, minus the globals at
            // 12430 and 12434, become +2 and +6.
            c.V0 = u.ReadU16(c.At + 3856);
            c.V1 = 2147942400;
            c.V1 = u.ReadU16(c.V1 + 12430);
            c.V0 -= c.V1;
            u.WriteU16(c.S2 + 2, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 1;
            // Example: index 3 gives mask 8. S3 is nonzero only if this instance's bit is already
            // set in the shared word.
            c.V0 <<= ((int)(c.S0) & 31);
            c.At = 2149056512;
            c.At += c.A0;
            c.V1 = u.ReadU16(c.At + 3858);
            c.A0 = 2149056512;
            c.A0 = u.ReadU32(c.A0 + 3804);
            c.A1 = 2147942400;
            c.A1 = u.ReadU16(c.A1 + 12434);
            c.S3 = c.V0 & c.A0;
            c.V1 -= c.A1;
            // Bit clear: after +6 is stored, control leaves the if and falls into the step-1 code
            // at L2 in this same call, with the step still 0.
            if (c.S3 == 0)
            {
                u.WriteU16(c.S2 + 6, (ushort)(c.V1 & 0xFFFF));
            }
            else
            {
                u.WriteU16(c.S2 + 6, (ushort)(c.V1 & 0xFFFF));
                // Bit already set: calls BreakBridge with A0=3, then DropBridgePiece, then
                // repositions the entity from a second table and parks it at step 16.
                c.A0 = 3;
                c.RA = 2149215532;
                BreakBridge(c, m);
                c.RA = 2149215540;
                DropBridgePiece(c, m);
                // Only indices 0 and 3 reach the write of 110 to +36, which replaces the 95 set
                // above; other indices jump to L1 with V1 already holding 2*index.
                if (c.S0 == 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    if (c.S0 != c.V0)
                    {
                        c.V1 = c.S0 << 1;
                        goto L1;
                    }

                    c.V1 = c.S0 << 1;
                }

                c.V0 = 110;
                u.WriteU16(c.S2 + 36, (ushort)(c.V0 & 0xFFFF));
                c.V1 = c.S0 << 1;
                L1:
                c.V1 += c.S0;
                c.V1 <<= 1;
                c.At = 2149056512;
                c.At += c.V1;
                c.V0 = u.ReadU16(c.At + 3876);
                c.A0 = 2147942400;
                c.A0 = u.ReadU16(c.A0 + 12430);
                c.V0 -= c.A0;
                u.WriteU16(c.S2 + 2, (ushort)(c.V0 & 0xFFFF));
                c.At = 2149056512;
                c.At += c.V1;
                c.V0 = u.ReadU16(c.At + 3878);
                c.A0 = 2147942400;
                c.A0 = u.ReadU16(c.A0 + 12434);
                c.V0 -= c.A0;
                u.WriteU16(c.S2 + 6, (ushort)(c.V0 & 0xFFFF));
                c.At = 2149056512;
                c.At += c.V1;
                c.A0 = u.ReadU16(c.At + 3880);
                // Sets byte +108 to 64 and ORs 12 into flags byte +25. The third table halfword
                // goes into +30.
                c.V0 = u.ReadU8(c.S2 + 25);
                c.V1 = 64;
                u.WriteU8(c.S2 + 108, (byte)(c.V1 & 0xFF));
                c.V0 |= 12;
                u.WriteU8(c.S2 + 25, (byte)(c.V0 & 0xFF));
                c.V0 = 16;
                u.WriteU16(c.S2 + 44, (ushort)(c.V0 & 0xFFFF));
                u.WriteU16(c.S2 + 30, (ushort)(c.A0 & 0xFFFF));
                goto L12;
            }

            // Step 1, also entered from step 0 when the bit was clear. A1 and A0 are the signed
            // differences between +2/+6 and the global halfwords at 13274/13278, but only A1 is
            // made absolute.
            L2:
            c.A1 = (uint)(short)(u.ReadU16(c.S2 + 2));
            c.V1 = 2147942400;
            c.V1 = (uint)(short)(u.ReadU16(c.V1 + 13274));
            c.A0 = (uint)(short)(u.ReadU16(c.S2 + 6));
            c.V0 = 2147942400;
            c.V0 = (uint)(short)(u.ReadU16(c.V0 + 13278));
            c.A1 -= c.V1;
            if ((int)c.A1 >= 0)
            {
                c.A0 -= c.V0;
            }
            else
            {
                c.A0 -= c.V0;
                c.A1 = 0U - c.A1;
            }

            // S3 is set only if |A1| < 48 and A0 < 64 compared unsigned, so a negative A0 counts
            // as far away. It then takes bit 0 of the global word at 12064. Example: differences
            // −30 and 10 pass both tests.
            c.V0 = ((int)c.A1 < 48 ? 1U : 0U);
            if (c.V0 == 0)
            {
                c.S3 = 0;
            }
            else
            {
                c.S3 = 0;
                c.V0 = (c.A0 < 64 ? 1U : 0U);
                if (c.V0 != 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = u.ReadU32(c.V0 + 12064);
                    c.S3 = c.V0 & 1;
                }
            }

            c.V0 = u.ReadU16(c.S2 + 48);
            c.A0 = 2149056512;
            c.A0 = u.ReadU32(c.A0 + 3804);
            c.S0 = c.V0 & 15;
            // A set bit for this index in the shared mask also forces S3 to 1.
            c.V0 = (uint)unchecked((int)c.A0 >> (int)(((int)(c.S0)) & 31));
            c.V0 &= 1;
            if (c.V0 != 0)
            {
                c.S3 = 1;
            }

            // With S3 still 0 nothing changes; the entity stays in step 1 and is tested again on
            // the next call.
            if (c.S3 == 0)
            {
                c.V1 = 1;
                goto L12;
            }

            c.V1 = 1;
            // Sets this instance's own bit and stores the mask back before the pair handling
            // below.
            c.V0 = c.V1 << ((int)(c.S0) & 31);
            c.A0 |= c.V0;
            c.At = 2149056512;
            u.WriteU32(c.At + 3804, c.A0);
            // Indices 1 and 2 form a pair. For index 1, mask bit 2 is tested; +48 becomes 257
            // (high byte 1, low byte 1) if it is set, else 1, and bit 2 is then set too. Index 2
            // mirrors this with bit 1 and 514 or 2. Other indices jump to L4 with +48 unchanged.
            // Steps 3 and 4 read the high byte.
            if (c.S0 != c.V1)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                c.V0 = (uint)unchecked((int)c.A0 >> 2);
                c.V0 &= 1;
                if (c.V0 == 0)
                {
                    c.S0 = 2;
                }
                else
                {
                    c.S0 = 2;
                    c.V0 = 257;
                    goto L3;
                }

                c.V0 = 1;
                goto L3;
            }

            if (c.S0 != c.V0)
            {
                c.V0 = (uint)unchecked((int)c.A0 >> 1);
                goto L4;
            }

            c.V0 = (uint)unchecked((int)c.A0 >> 1);
            c.V0 &= 1;
            if (c.V0 == 0)
            {
                c.S0 = 1;
            }
            else
            {
                c.S0 = 1;
                c.V0 = 514;
                goto L3;
            }

            c.V0 = 2;
            L3:
            u.WriteU16(c.S2 + 48, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 1;
            c.V1 = 2149056512;
            c.V1 = u.ReadU32(c.V1 + 3804);
            c.V0 = c.V0 << ((int)(c.S0) & 31);
            c.V0 |= c.V1;
            c.At = 2149056512;
            u.WriteU32(c.At + 3804, c.V0);
            // Seeds step 2's counters at +80 and +82 with 1. L9 then plays sound 1604 and L10
            // advances the step.
            L4:
            c.A0 = 1604;
            c.V0 = 1;
            u.WriteU16(c.S2 + 80, (ushort)(c.V0 & 0xFFFF));
            u.WriteU16(c.S2 + 82, (ushort)(c.V0 & 0xFFFF));
            goto L9;
            // Step 2. +82 counts calls down; the shift by 16 tests only the stored halfword.
            // Because it starts at 1, the first call fires at once. Each firing resets it to 4,
            // calls BreakBridge with A0=+80, then increments +80. This gives BreakBridge 1 now, 2
            // four calls later and 3 four after that; +80 then reaches 4 and L10 advances the
            // step.
            L5:
            c.V0 = u.ReadU16(c.S2 + 82);
            c.V0 -= 1;
            u.WriteU16(c.S2 + 82, (ushort)(c.V0 & 0xFFFF));
            c.V0 <<= 16;
            if (c.V0 != 0)
            {
                c.V0 = 4;
                goto L12;
            }

            c.V0 = 4;
            c.A0 = u.ReadU16(c.S2 + 80);
            u.WriteU16(c.S2 + 82, (ushort)(c.V0 & 0xFFFF));
            c.RA = 2149215992;
            BreakBridge(c, m);
            c.V0 = u.ReadU16(c.S2 + 80);
            c.V0 += 1;
            u.WriteU16(c.S2 + 80, (ushort)(c.V0 & 0xFFFF));
            c.V0 = u.ReadU16(c.S2 + 80);
            c.V0 = (c.V0 < 4 ? 1U : 0U);
            if (c.V0 != 0)
            {
                goto L12;
            }

            goto L10;
            // Step 3. S3 = (high byte of +48) − 1 is the child index to skip. High byte 0 wraps S3
            // to the largest uint, so neither child is skipped; 1 skips i=0 and 2 skips i=1.
            L6:
            c.S1 = 0;
            c.RA = 2149216044;
            DropBridgePiece(c, m);
            c.S4 = 2148007936;
            c.S4 -= 10152;
            c.V0 = u.ReadU16(c.S2 + 48);
            c.S5 = 19;
            c.V0 >>= 8;
            c.S3 = c.V0 - 1;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.S3 == c.S1)
                {
                    c.A0 = c.S4;
                }
                else
                {
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016;
                    c.RA = 2149216084;
                    // A nonzero result becomes the child pointer given to
                    // CreateEntityFromEntity_nz1 with A0=2 and this entity as parent. A zero
                    // result spawns nothing for that pass.
                    Dispatcher.Call(c, m, 2149254028);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 2;
                    }
                    else
                    {
                        c.A0 = 2;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 2149216108;
                        CreateEntityFromEntity_nz1(c, m);
                        c.V1 = u.ReadU16(c.S0 + 2);
                        // Child +48 becomes 19, and child +2 is offset by i*128 − 64, which is −64
                        // for i=0 and +64 for i=1.
                        c.V0 = c.S1 << 7;
                        u.WriteU16(c.S0 + 48, (ushort)(c.S5 & 0xFFFF));
                        c.V1 -= 64;
                        c.V1 += c.V0;
                        u.WriteU16(c.S0 + 2, (ushort)(c.V1 & 0xFFFF));
                    }
                }

                c.S1 += 1;
                c.V0 = ((int)c.S1 < 2 ? 1U : 0U);
                if (c.V0 == 0)
                {
                    break;
                }

                c.V0 = 131072;
            }

            // After the loop, the word at +12 is set to 131072 and byte +25 is overwritten with 4.
            // +36 becomes 110 for index 0 or 3. L7 then bumps the step and falls into the step-4
            // code in the same call.
            c.V0 = 131072;
            c.V1 = u.ReadU16(c.S2 + 48);
            u.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 4;
            c.S0 = c.V1 & 15;
            if (c.S0 == 0)
            {
                u.WriteU8(c.S2 + 25, (byte)(c.V0 & 0xFF));
            }
            else
            {
                u.WriteU8(c.S2 + 25, (byte)(c.V0 & 0xFF));
                c.V0 = 3;
                if (c.S0 != c.V0)
                {
                    goto L7;
                }
            }

            c.V0 = 110;
            u.WriteU16(c.S2 + 36, (ushort)(c.V0 & 0xFFFF));
            L7:
            c.V0 = u.ReadU16(c.S2 + 44);
            c.V0 += 1;
            u.WriteU16(c.S2 + 44, (ushort)(c.V0 & 0xFFFF));
            // Step 4 runs every call. +30 moves −8 for high byte 1, +8 for high byte 2, and −4
            // otherwise. UnkCollisionFunc3_nz1 gets base+3808; only when bit 0 of its result is
            // set is sound 1632 played and the step advanced to 5.
            L8:
            c.V0 = u.ReadU16(c.S2 + 48);
            c.S3 = c.V0 >> 8;
            c.V0 = 1;
            if (c.S3 == c.V0)
            {
                c.V0 = u.ReadU16(c.S2 + 30);
                c.V0 -= 8;
            }
            else
            {
                c.V0 = 2;
                if (c.S3 == c.V0)
                {
                    c.V0 = u.ReadU16(c.S2 + 30);
                    c.V0 += 8;
                }
                else
                {
                    c.V0 = u.ReadU16(c.S2 + 30);
                    c.V0 -= 4;
                }
            }

            c.A0 = 2149056512;
            c.A0 += 3808;
            u.WriteU16(c.S2 + 30, (ushort)(c.V0 & 0xFFFF));
            c.RA = 2149216296;
            UnkCollisionFunc3_nz1(c, m);
            c.V0 &= 1;
            if (c.V0 == 0)
            {
                c.A0 = 1632;
                goto L12;
            }

            c.A0 = 1632;
            // Shared tail, reached from step 1 with A0=1604 and from step 4 with A0=1632. Step 2
            // enters at L10 instead, skipping the sound.
            L9:
            c.RA = 2149216316;
            PlaySfxPositional_nz1(c, m);
            L10:
            c.V0 = u.ReadU16(c.S2 + 44);
            c.V0 += 1;
            u.WriteU16(c.S2 + 44, (ushort)(c.V0 & 0xFFFF));
            goto L12;
            // Step 5 makes 16 spawn attempts. S1 counts attempts, not successes, so fewer children
            // appear whenever the call returns 0.
            L11:
            c.S1 = 0;
            c.S3 = 2148007936;
            c.S3 -= 10152;
            c.A0 = c.S3;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016;
                c.RA = 2149216360;
                Dispatcher.Call(c, m, 2149254028);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.S1 += 1;
                }
                else
                {
                    c.S1 += 1;
                    // Each child uses A0=23, with +48=16 and +36=114. +2 is offset by (r & 127) −
                    // 64, giving −64..63, and +6 by 12 + (r & 15), giving 12..27; each r comes
                    // from its own call.
                    c.A0 = 23;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149216388;
                    CreateEntityFromEntity_nz1(c, m);
                    c.V0 = 16;
                    u.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 114;
                    u.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 2149216408;
                    Dispatcher.Call(c, m, 2149238496);
                    c.V1 = u.ReadU16(c.S0 + 2);
                    c.V0 &= 127;
                    c.V1 -= 64;
                    c.V1 += c.V0;
                    u.WriteU16(c.S0 + 2, (ushort)(c.V1 & 0xFFFF));
                    c.RA = 2149216432;
                    Dispatcher.Call(c, m, 2149238496);
                    c.V1 = u.ReadU16(c.S0 + 6);
                    c.V0 &= 15;
                    c.V1 += 12;
                    c.V1 += c.V0;
                    u.WriteU16(c.S0 + 6, (ushort)(c.V1 & 0xFFFF));
                }

                c.V0 = ((int)c.S1 < 16 ? 1U : 0U);
                if (c.V0 == 0)
                {
                    break;
                }

                c.A0 = c.S3;
            }

            // Sets +108 to 64, ORs 8 into +25 and moves the step to 6, which is idle.
            c.A0 = c.S3;
            c.V1 = u.ReadU16(c.S2 + 44);
            c.V0 = 64;
            u.WriteU8(c.S2 + 108, (byte)(c.V0 & 0xFF));
            c.V0 = u.ReadU8(c.S2 + 25);
            c.V1 += 1;
            c.V0 |= 8;
            u.WriteU8(c.S2 + 25, (byte)(c.V0 & 0xFF));
            u.WriteU16(c.S2 + 44, (ushort)(c.V1 & 0xFFFF));
        }

        // Common exit, reloading the registers saved in the prologue and popping the frame.
        L12:
        c.RA = u.ReadU32(c.SP + 40);
        c.S5 = u.ReadU32(c.SP + 36);
        c.S4 = u.ReadU32(c.SP + 32);
        c.S3 = u.ReadU32(c.SP + 28);
        c.S2 = u.ReadU32(c.SP + 24);
        c.S1 = u.ReadU32(c.SP + 20);
        c.S0 = u.ReadU32(c.SP + 16);
        c.SP += 48;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityBridgeBackgroundPiece(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException for any IMemory that is not PSMemory.
        var u = (PSMemory)m;

        // 136-byte frame with RA and S0–S2 at 120–132. SP+16..107 receives a copied buffer and
        // SP+112..119 holds four halfwords.
        c.SP -= 136;
        u.WriteU32(c.SP + 124, c.S1);
        c.S1 = c.A0;
        u.WriteU32(c.SP + 132, c.RA);
        u.WriteU32(c.SP + 128, c.S2);
        u.WriteU32(c.SP + 120, c.S0);
        // Step 0 runs setup, and step 1 jumps to L1 with V1=1232. Any other step goes straight to
        // the exit.
        c.V1 = u.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V1 = 1232;
                goto L1;
            }

            c.V1 = 1232;
            goto L3;
        }

        c.A0 = 2149056512;
        c.A0 += 2904;
        c.RA = 2149216608;
        InitializeEntity_nz1(c, m);
        c.A0 = 4;
        // Calls the function pointer stored at 2147745792−14408 with A0=4 and A1=2. The result is
        // sign-extended from 16 bits, and −1 sends the entity to DestroyEntity_nz1.
        c.V0 = 2147745792;
        c.V0 = u.ReadU32(c.V0 - 14408);
        c.A1 = 2;
        c.RA = 2149216632;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A0 = (uint)unchecked((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            // S0 = base + 52*index, computed as ((2a+a)*4+a)*4; for example, index 2 gives
            // base+104. The index is kept at +100, the record pointer at +124, and bit 23 is ORed
            // into +52.
            c.V0 = c.A0 << 1;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V1 = 2148007936;
            c.V1 += 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = u.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            u.WriteU32(c.S1 + 100, c.A0);
            u.WriteU32(c.S1 + 124, c.S0);
            c.V0 |= c.V1;
            u.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 2147745792;
            // Calls the pointer at 2147745792−14340 on the record. A zero result destroys the
            // entity; otherwise the result is SetDrawEnv's first argument.
            c.V0 = u.ReadU32(c.V0 - 14340);
            c.A0 = c.S0;
            c.RA = 2149216724;
            Dispatcher.Call(c, m, c.V0);
            c.S2 = c.V0;
            if (c.S2 == 0)
            {
                c.V0 = 7;
            }
            else
            {
                c.V0 = 7;
                u.WriteU8(c.S0 + 7, (byte)(c.V0 & 0xFF));
                c.V0 = 2147942400;
                // Copies 92 bytes into SP+16: five 16-byte blocks from source+4 up to source+84,
                // then 12 more. The source pointer is read from the global at 2147942400−15492.
                c.V0 = u.ReadU32(c.V0 - 15492);
                c.A3 = c.SP + 16;
                c.A2 = c.V0 + 4;
                c.T0 = c.V0 + 84;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = u.ReadU32(c.A2);
                    c.V1 = u.ReadU32(c.A2 + 4);
                    c.A0 = u.ReadU32(c.A2 + 8);
                    c.A1 = u.ReadU32(c.A2 + 12);
                    u.WriteU32(c.A3, c.V0);
                    u.WriteU32(c.A3 + 4, c.V1);
                    u.WriteU32(c.A3 + 8, c.A0);
                    u.WriteU32(c.A3 + 12, c.A1);
                    c.A2 += 16;
                    if (c.A2 == c.T0)
                    {
                        break;
                    }

                    c.A3 += 16;
                }

                // The loop breaks before advancing A3, so it is bumped here to reach the 12-byte
                // tail.
                c.A3 += 16;
                c.V0 = u.ReadU32(c.A2);
                c.V1 = u.ReadU32(c.A2 + 4);
                c.A0 = u.ReadU32(c.A2 + 8);
                u.WriteU32(c.A3, c.V0);
                u.WriteU32(c.A3 + 4, c.V1);
                u.WriteU32(c.A3 + 8, c.A0);
                // Four halfwords 0, 20, 256 and 207 are built at SP+112 and then copied over the
                // first 8 bytes of the buffer. Several later buffer bytes are zeroed.
                c.V0 = 256;
                u.WriteU16(c.SP + 116, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 20;
                u.WriteU16(c.SP + 114, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 207;
                u.WriteU8(c.SP + 40, 0);
                u.WriteU8(c.SP + 41, 0);
                u.WriteU8(c.SP + 42, 0);
                u.WriteU8(c.SP + 43, 0);
                u.WriteU8(c.SP + 38, 0);
                u.WriteU16(c.SP + 24, 0);
                u.WriteU16(c.SP + 112, 0);
                u.WriteU16(c.SP + 118, (ushort)(c.V0 & 0xFFFF));
                // Each Left/Right pair loads one unaligned 32-bit word, so together they replace
                // V0 and V1 completely whatever those held before; the Write pairs store them the
                // same way.
                c.V0 = u.ReadWordLeft(c.V0, c.SP + 115);
                c.V0 = u.ReadWordRight(c.V0, c.SP + 112);
                c.V1 = u.ReadWordLeft(c.V1, c.SP + 119);
                c.V1 = u.ReadWordRight(c.V1, c.SP + 116);
                u.WriteWordLeft(c.SP + 19, c.V0);
                u.WriteWordRight(c.SP + 16, c.V0);
                u.WriteWordLeft(c.SP + 23, c.V1);
                u.WriteWordRight(c.SP + 20, c.V1);
                c.A0 = c.S2;
                c.A1 = c.SP + 16;
                c.RA = 2149216924;
                SoTN_main.SetDrawEnv(c, m);
                // Marks the first record (+38=109, +50=4104), then follows the pointer in its
                // first word and runs the same pointer call on the linked record. Nonzero goes to
                // L0; zero falls to DestroyEntity_nz1.
                c.V0 = 109;
                u.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 4104;
                u.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
                c.S0 = u.ReadU32(c.S0);
                c.V0 = 2147745792;
                c.V0 = u.ReadU32(c.V0 - 14340);
                c.A0 = c.S0;
                c.RA = 2149216964;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0)
                {
                    c.V0 = 7;
                    goto L0;
                }

                c.V0 = 7;
            }
        }

        // Reached when the index is −1 or either pointer call returns 0.
        c.A0 = c.S1;
        c.RA = 2149216980;
        DestroyEntity_nz1(c, m);
        goto L3;
        // Initializes the linked record with byte +7=7, +50=2056 and +38=111, then runs the step-1
        // code below in the same call.
        L0:
        u.WriteU8(c.S0 + 7, (byte)(c.V0 & 0xFF));
        c.V0 = 2056;
        u.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 111;
        u.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFF));
        c.V1 = 1232;
        L1:
        c.V0 = 2147942400;
        c.V0 = (uint)(short)(u.ReadU16(c.V0 + 12434));
        c.S0 = u.ReadU32(c.S1 + 124);
        c.T1 = c.V1 - c.V0;
        c.V0 = ((int)c.T1 < 228 ? 1U : 0U);
        // If T1 is 228 or more (for example, a global of 1000 gives 232), both records only get
        // bit 3 ORed into +50 and SetDrawEnv is not called.
        if (c.V0 != 0)
        {
            c.A3 = c.SP + 16;
        }
        else
        {
            c.A3 = c.SP + 16;
            c.V0 = u.ReadU16(c.S0 + 50);
            c.V0 |= 8;
            u.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
            c.S0 = u.ReadU32(c.S0);
            c.V0 = u.ReadU16(c.S0 + 50);
            c.V0 |= 8;
            goto L2;
        }

        c.V0 = 2147942400;
        c.V0 = u.ReadU32(c.V0 - 15492);
        // The word at record+16 is the first argument for this call's SetDrawEnv.
        c.S2 = u.ReadU32(c.S0 + 16);
        c.A2 = c.V0 + 4;
        c.T0 = c.V0 + 84;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = u.ReadU32(c.A2);
            c.V1 = u.ReadU32(c.A2 + 4);
            c.A0 = u.ReadU32(c.A2 + 8);
            c.A1 = u.ReadU32(c.A2 + 12);
            u.WriteU32(c.A3, c.V0);
            u.WriteU32(c.A3 + 4, c.V1);
            u.WriteU32(c.A3 + 8, c.A0);
            u.WriteU32(c.A3 + 12, c.A1);
            c.A2 += 16;
            if (c.A2 == c.T0)
            {
                break;
            }

            c.A3 += 16;
        }

        c.A3 += 16;
        c.V0 = u.ReadU32(c.A2);
        c.V1 = u.ReadU32(c.A2 + 4);
        c.A0 = u.ReadU32(c.A2 + 8);
        u.WriteU32(c.A3, c.V0);
        u.WriteU32(c.A3 + 4, c.V1);
        u.WriteU32(c.A3 + 8, c.A0);
        c.A0 = 2149187584;
        c.A0 += 22800;
        // The fourth halfword becomes T1−21, and A1 returns to T1 through 16-bit sign extension.
        // For T1=132 the halfword is 111 and A1 is 132. FntPrint receives A0 = base+22800 and this
        // A1.
        c.V1 = c.T1 - 21;
        c.A1 = c.V1 << 16;
        c.A1 = (uint)unchecked((int)c.A1 >> 16);
        c.A1 += 21;
        c.V0 = 256;
        u.WriteU16(c.SP + 116, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 20;
        u.WriteU8(c.SP + 40, 0);
        u.WriteU16(c.SP + 24, 0);
        u.WriteU16(c.SP + 112, 0);
        u.WriteU16(c.SP + 114, (ushort)(c.V0 & 0xFFFF));
        u.WriteU16(c.SP + 118, (ushort)(c.V1 & 0xFFFF));
        c.RA = 2149217224;
        SoTN_main.FntPrint(c, m);
        c.V0 = u.ReadWordLeft(c.V0, c.SP + 115);
        c.V0 = u.ReadWordRight(c.V0, c.SP + 112);
        c.V1 = u.ReadWordLeft(c.V1, c.SP + 119);
        c.V1 = u.ReadWordRight(c.V1, c.SP + 116);
        u.WriteWordLeft(c.SP + 19, c.V0);
        u.WriteWordRight(c.SP + 16, c.V0);
        u.WriteWordLeft(c.SP + 23, c.V1);
        u.WriteWordRight(c.SP + 20, c.V1);
        c.A0 = c.S2;
        c.A1 = c.SP + 16;
        c.RA = 2149217268;
        SoTN_main.SetDrawEnv(c, m);
        // Whole-halfword stores of 4096 and 2048 replace any bit 3 set while T1 was 228 or more.
        c.V0 = 4096;
        u.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        c.S0 = u.ReadU32(c.S0);
        c.V0 = 2048;
        L2:
        u.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
        L3:
        c.RA = u.ReadU32(c.SP + 132);
        c.S2 = u.ReadU32(c.SP + 128);
        c.S1 = u.ReadU32(c.SP + 124);
        c.S0 = u.ReadU32(c.SP + 120);
        c.SP += 136;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateExplosionPuff_nz1(CpuContext c, IMemory m)
    {
        var u = (PSMemory)m;

        // 48-byte frame holding RA and S0–S5.
        c.SP -= 48;
        u.WriteU32(c.SP + 40, c.RA);
        u.WriteU32(c.SP + 36, c.S5);
        u.WriteU32(c.SP + 32, c.S4);
        u.WriteU32(c.SP + 28, c.S3);
        u.WriteU32(c.SP + 24, c.S2);
        u.WriteU32(c.SP + 20, c.S1);
        u.WriteU32(c.SP + 16, c.S0);
        c.RA = 2149217352;
        // S4 = r1 & 3 gives 0..3, and S3 = (r2 & 15)*256 − 2048 gives −2048..1792. For example, a
        // nibble of 5 gives −768. All six children share both values.
        Dispatcher.Call(c, m, 2149238496);
        c.S4 = c.V0 & 3;
        c.RA = 2149217360;
        Dispatcher.Call(c, m, 2149238496);
        c.V0 &= 15;
        c.V0 <<= 8;
        c.S3 = c.V0 - 2048;
        c.S1 = 0;
        c.S2 = 2148007936;
        c.S2 -= 10152;
        c.S5 = 2;
        c.A0 = c.S2;
        // Six attempts; S1 counts attempts, so a zero result simply leaves one child fewer.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S2 + 6016;
            c.RA = 2149217400;
            Dispatcher.Call(c, m, 2149254028);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 23;
            }
            else
            {
                c.A0 = 23;
                // The parent argument is the pointer read from the global at 2147942400−15432, not
                // an entity passed in A0.
                c.A1 = 2147942400;
                c.A1 = u.ReadU32(c.A1 - 15432);
                c.A2 = c.S0;
                c.RA = 2149217428;
                CreateEntityFromEntity_nz1(c, m);
                // Child +48 becomes 2, and byte +137 = 6 − i runs from 6 down to 1. +132 takes
                // S3's low halfword, so −768 is stored as 64768, and byte +136 takes S4.
                c.V0 = 6;
                c.V0 -= c.S1;
                u.WriteU16(c.S0 + 48, (ushort)(c.S5 & 0xFFFF));
                u.WriteU8(c.S0 + 137, (byte)(c.V0 & 0xFF));
                u.WriteU16(c.S0 + 132, (ushort)(c.S3 & 0xFFFF));
                u.WriteU8(c.S0 + 136, (byte)(c.S4 & 0xFF));
            }

            c.S1 += 1;
            c.V0 = ((int)c.S1 < 6 ? 1U : 0U);
            if (c.V0 == 0)
            {
                break;
            }

            c.A0 = c.S2;
        }

        c.A0 = c.S2;
        c.RA = u.ReadU32(c.SP + 40);
        c.S5 = u.ReadU32(c.SP + 36);
        c.S4 = u.ReadU32(c.SP + 32);
        c.S3 = u.ReadU32(c.SP + 28);
        c.S2 = u.ReadU32(c.SP + 24);
        c.S1 = u.ReadU32(c.SP + 20);
        c.S0 = u.ReadU32(c.SP + 16);
        c.SP += 48;
        return;
    }
}
