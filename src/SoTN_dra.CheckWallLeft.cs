/*
 * These routines read and write fixed addresses through a shared CPU register context (`c`) and a
 * `PSMemory` image. Below, "base" means the constant 2147942400. Arguments arrive in A0–A3 and
 * results leave in V0. CheckWallLeft scans collision slots 7 to 13. On a hit it sets value 8 in
 * the flags word at base+12064 and shifts the halfword at base+13274. InitPlayerAfterImage and
 * DrawPlayerAfterImage share a six-node linked list: the first copies fields of the record at
 * base+13274 into one node, and the second fades the nodes and copies them into records 188 bytes
 * apart. SetPlayerAnim and func_8010DA2C reset the halfwords at +80 and +82 of the record pointed
 * to from base−15432; DRA_func and UpdateUnarmedAnim then index tables with +80, +172 and related
 * halfwords.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0162 // Unreachable code

namespace Recompiled;

public static partial class SoTN_dra
{
    /// <summary>
    /// Outcomes: return unchanged, or OR 8 into the word at S5, optionally adding an amount to the
    /// halfword at S6. S0–S7 and RA are saved in a 96-byte frame here and restored at L9, so every
    /// exit must pass through L9.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckWallLeft(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP = c.SP - 96;
        a.WriteU32(c.SP + 84, c.S7);
        // S7 = base+13278 and S6 = base+13274 are the two halfwords fed to CheckCollision as the
        // probe origin; S5 = base+12064 is the flags word that receives value 8.
        c.S7 = 2147942400;
        c.S7 = c.S7 + 13278;
        a.WriteU32(c.SP + 80, c.S6);
        c.S6 = c.S7 - 4;
        a.WriteU32(c.SP + 76, c.S5);
        c.S5 = 2147942400;
        c.S5 = c.S5 + 12064;
        c.V1 = 2148073472;
        c.V1 = a.ReadU32(c.V1 + 29856);
        c.V0 = 24;
        a.WriteU32(c.SP + 88, c.RA);
        a.WriteU32(c.SP + 72, c.S4);
        a.WriteU32(c.SP + 68, c.S3);
        a.WriteU32(c.SP + 64, c.S2);
        a.WriteU32(c.SP + 60, c.S1);
        // Mode values 24, 56 and 18 take the clamp test below; any other value goes straight to
        // L0.
        if (c.V1 == c.V0)
        {
            a.WriteU32(c.SP + 56, c.S0);
        }
        else
        {
            a.WriteU32(c.SP + 56, c.S0);
            c.V0 = 56;
            if (c.V1 == c.V0)
            {
                c.V0 = 18;
            }
            else
            {
                c.V0 = 18;
                if (c.V1 != c.V0)
                {
                    goto L0;
                }
            }
        }
        // The halfword is read sign-extended. Any value under 9 (e.g. 5 or −3) is forced to 8 and
        // the flag is set with no scan; 9 or more falls through to L0.
        c.V0 = (uint)(short)a.ReadU16(c.S6);
        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V1 = 8;
        }
        else
        {
            c.V1 = 8;
            c.V0 = a.ReadU32(c.S5);
            a.WriteU16(c.S6, (ushort)c.V1);
            goto L1;
        }
        L0:
        c.V0 = 2148073472;
        c.V0 = a.ReadU32(c.V0 + 29720);
        // A nonzero word here ends the routine with nothing changed.
        if (c.V0 != 0)
        {
            goto L9;
        }
        c.V1 = 2147942400;
        c.V1 = c.V1 + 12068;
        c.V0 = a.ReadU32(c.V1);
        // If the masked word at base+12068 equals 49155, 3075 or 52227, the flag is set without
        // scanning. Otherwise the scan starts at slot 7 (S1 = 7), with V1 still holding base+12068
        // for L3.
        c.S0 = c.V0 & 52227;
        c.V0 = 49155;
        if (c.S0 == c.V0)
        {
            c.V0 = 3075;
        }
        else
        {
            c.V0 = 3075;
            if (c.S0 == c.V0)
            {
                c.V0 = 52227;
            }
            else
            {
                c.V0 = 52227;
                if (c.S0 != c.V0)
                {
                    c.S1 = 7;
                    goto L3;
                }
                c.S1 = 7;
            }
        }
        c.V0 = a.ReadU32(c.S5);
        L1:
        c.V0 = c.V0 | 8u;
        a.WriteU32(c.S5, c.V0);
        goto L9;
        // Reached when a probe finds bit 0 of the result clear. Sets the flag and adds the slot's
        // halfword (base+11516+S4) to the value at S6, storing it through L7.
        L2:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.S5);
        c.V0 = c.V0 | 8u;
        a.WriteU32(c.S5, c.V0);
        c.V0 = a.ReadU16(c.S6);
        c.At = 2147942400;
        c.At = c.At + c.S4;
        c.V1 = a.ReadU16(c.At + 11516);
        c.V0 = c.V0 + c.V1;
        goto L7;
        L3:
        c.S2 = c.V1 - 300;
        c.S4 = 252;
        c.S3 = 28;
        L4:
        Interrupts.Poll(c, m);
        c.At = 2147942400;
        c.At = c.At + c.S4;
        c.V0 = a.ReadU32(c.At + 11504);
        // Only the seven masked values tested below run a collision probe; any other value skips
        // to L5.
        c.S0 = c.V0 & 51203;
        c.V0 = 32769;
        if (c.S0 == c.V0)
        {
            c.A2 = c.SP + 16;
        }
        else
        {
            c.A2 = c.SP + 16;
            c.V0 = 32771;
            if (c.S0 == c.V0)
            {
                c.V0 = 2049;
            }
            else
            {
                c.V0 = 2049;
                if (c.S0 == c.V0)
                {
                    c.V0 = 2051;
                }
                else
                {
                    c.V0 = 2051;
                    if (c.S0 == c.V0)
                    {
                        c.V0 = 49155;
                    }
                    else
                    {
                        c.V0 = 49155;
                        if (c.S0 == c.V0)
                        {
                            c.V0 = 18435;
                        }
                        else
                        {
                            c.V0 = 18435;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 3;
                            }
                            else
                            {
                                c.V0 = 3;
                                if (c.S0 != c.V0)
                                {
                                    goto L5;
                                }
                            }
                        }
                    }
                }
            }
        }
        c.A3 = 0;
        c.A0 = a.ReadU16(c.S6);
        c.At = 2148204544;
        c.At = c.At + c.S3;
        c.V0 = a.ReadU16(c.At - 12576);
        c.V1 = a.ReadU16(c.S2);
        c.A1 = a.ReadU16(c.S7);
        // X = S6 value + dx + slot halfword + 1, and Y = S7 value + dy. Both are cut to signed 16
        // bits by the shift-left/shift-right pair, so a sum of 65535 becomes −1.
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + c.V1;
        c.A0 = c.A0 + 1;
        c.A0 = c.A0 << 16;
        c.At = 2148204544;
        c.At = c.At + c.S3;
        c.V0 = a.ReadU16(c.At - 12574);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2148586612;
        CheckCollision(c, m);
        // CheckCollision fills the buffer at SP+16. A clear bit 0 in its first word means the slot
        // takes the L2 path.
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0)
        {
            goto L2;
        }
        L5:
        c.A0 = a.ReadU32(c.S5);
        c.V0 = c.A0 & 1u;
        if (c.V0 != 0)
        {
            c.V1 = c.S0 & 51200;
            goto L8;
        }
        c.V1 = c.S0 & 51200;
        c.V0 = 49152;
        // Slot 7's flags at base+11756 decide whether the flag is set now (bit 2048 set, or none
        // of the bits in 34818 set). When no decision is made, control falls to the 18432 test,
        // which then fails because V1 is 49152.
        if (c.V1 != c.V0)
        {
            c.V0 = 18432;
        }
        else
        {
            c.V0 = 18432;
            c.V0 = 7;
            if (c.S1 == c.V0)
            {
                c.V0 = 18432;
            }
            else
            {
                c.V0 = 18432;
                c.V1 = 2147942400;
                c.V1 = a.ReadU32(c.V1 + 11756);
                c.V0 = c.V1 & 2048;
                if (c.V0 != 0)
                {
                    c.V0 = c.A0 | 8;
                    goto L6;
                }
                c.V0 = c.A0 | 8;
                c.V0 = c.V1 & 34818;
                if (c.V0 != 0)
                {
                    c.V1 = c.S0 & 51200;
                }
                else
                {
                    c.V1 = c.S0 & 51200;
                    c.V0 = c.A0 | 8;
                    goto L6;
                }
                c.V0 = 18432;
            }
        }
        // For class 18432 in slots other than 13, slot 13's flags at base+11972 decide: bit 32768
        // set, or none of the 34818 bits set, commits the flag; otherwise the next slot is tried.
        if (c.V1 != c.V0)
        {
            c.V0 = 13;
            goto L8;
        }
        c.V0 = 13;
        if (c.S1 == c.V0)
        {
            goto L8;
        }
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 + 11972);
        c.V0 = c.V1 & 32768;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 & 34818;
        }
        else
        {
            c.V0 = c.V1 & 34818;
            if (c.V0 != 0)
            {
                goto L8;
            }
        }
        c.V0 = a.ReadU32(c.S5);
        c.V0 = c.V0 | 8u;
        // Commits the flags word and adds the current slot's halfword to the S6 value.
        L6:
        a.WriteU32(c.S5, c.V0);
        c.V0 = a.ReadU16(c.S6);
        c.V1 = a.ReadU16(c.S2);
        c.V0 = c.V0 + c.V1;
        L7:
        a.WriteU16(c.S6, (ushort)c.V0);
        goto L9;
        L8:
        c.S2 = c.S2 + 36;
        c.S4 = c.S4 + 36;
        c.S1 = c.S1 + 1;
        c.V0 = (uint)((int)c.S1 < 14 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.S3 = c.S3 + 4;
            goto L4;
        }
        c.S3 = c.S3 + 4;
        L9:
        c.RA = a.ReadU32(c.SP + 88);
        c.S7 = a.ReadU32(c.SP + 84);
        c.S6 = a.ReadU32(c.SP + 80);
        c.S5 = a.ReadU32(c.SP + 76);
        c.S4 = a.ReadU32(c.SP + 72);
        c.S3 = a.ReadU32(c.SP + 68);
        c.S2 = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP = c.SP + 96;
        return;
    }

    /// <summary>
    /// Stores the low 16 bits of A0 at base+13316 and clears the halfword after it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPlayerStep(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.At = 2147942400;
        a.WriteU16(c.At + 13316, (ushort)c.A0);
        c.At = 2147942400;
        a.WriteU16(c.At + 13318, (ushort)0);
        return;
    }

    /// <summary>
    /// If the byte at base+13584 is nonzero, nothing happens. Otherwise the routine advances a
    /// stage counter (byte at base+13586) and a tick count (byte at base+13587), then on a two-call
    /// delay copies the record at base+13274 into the next of six list nodes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitPlayerAfterImage(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = a.ReadU8(c.V0 + 13584);
        if (c.V0 != 0)
        {
            c.SP = c.SP - 40;
        }
        else
        {
            c.SP = c.SP - 40;
            c.V1 = 2147942400;
            c.V1 = a.ReadU8(c.V1 + 13444);
            c.V0 = (uint)((int)c.V1 < 93 ? 1 : 0);
            // Some values of the byte at base+13444 (93–94 and 96–98) store 10 in the stage
            // counter and return; 95 and values of 99 or more continue at L0.
            if (c.V0 != 0)
            {
                c.V0 = (uint)((int)c.V1 < 95 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 95 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 10;
                }
                else
                {
                    c.V0 = 10;
                    c.V0 = (uint)((int)c.V1 < 99 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)((int)c.V1 < 96 ? 1 : 0);
                        goto L0;
                    }
                    c.V0 = (uint)((int)c.V1 < 96 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 10;
                        goto L0;
                    }
                    c.V0 = 10;
                }
                c.At = 2147942400;
                a.WriteU8(c.At + 13586, (byte)c.V0);
                goto L3;
            }
            L0:
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 + 12012);
            // The mask clears bits 256 and 2048. Any other set bit at base+12012, or a bit set in
            // base+12016 but clear in base+12008, or a signed word at base+13284 above 32768,
            // resets both counters and skips to L2.
            c.A0 = 4294964991;
            c.V0 = c.V0 & c.A0;
            if (c.V0 == 0)
            {
                c.V1 = 2147942400;
                c.V1 = a.ReadU32(c.V1 + 12016);
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 12008);
                c.V0 = c.V1 ^ c.V0;
                c.V0 = c.V0 & c.V1;
                c.V0 = c.V0 & c.A0;
                if (c.V0 != 0)
                {
                    c.V0 = 32768u;
                }
                else
                {
                    c.V0 = 32768u;
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU32(c.V1 + 13284);
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        goto L1;
                    }
                }
            }
            c.At = 2147942400;
            a.WriteU8(c.At + 13586, (byte)0);
            c.At = 2147942400;
            a.WriteU8(c.At + 13587, (byte)0);
            goto L2;
            L1:
            c.V1 = 2147942400;
            c.V1 = a.ReadU8(c.V1 + 13586);
            // Stage 10 or above returns at once. Otherwise the tick count is loaded from a byte
            // table indexed by stage when it is zero, then decremented; on reaching zero the stage
            // advances and the count reloads from the new stage's entry.
            c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L3;
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU8(c.V0 + 13587);
            if (c.V0 == 0)
            {
                c.At = 2148204544;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU8(c.At - 12520);
                c.At = 2147942400;
                a.WriteU8(c.At + 13587, (byte)c.V0);
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU8(c.V0 + 13587);
            c.V0 = c.V0 - 1;
            c.At = 2147942400;
            a.WriteU8(c.At + 13587, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 + 1;
            }
            else
            {
                c.V0 = c.V1 + 1;
                c.At = 2147942400;
                a.WriteU8(c.At + 13586, (byte)c.V0);
                c.V0 = 2147942400;
                c.V0 = a.ReadU8(c.V0 + 13586);
                c.At = 2148204544;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At - 12520);
                c.At = 2147942400;
                a.WriteU8(c.At + 13587, (byte)c.V0);
            }
            L2:
            c.V1 = 2147942400;
            c.V1 = c.V1 + 13540;
            c.V0 = a.ReadU16(c.V1);
            // The halfword at base+13540 is a delay: a nonzero value is decremented and the
            // routine returns. Because it is reset to 2, a copy happens on every third call that
            // reaches here.
            if (c.V0 == 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.V0 = a.ReadU16(c.V1);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.V1, (ushort)c.V0);
                goto L3;
            }
            // A1 = base+13498, the index of the node to fill. Its negative offsets reach the
            // record fields at base+13274, 13278, 13292, 13294 and 13358.
            c.A1 = c.V1 - 42;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 + 13560);
            c.A2 = 128;
            // The node address is base3+28652 + 52×index, where index is the word at base+13560
            // and 52 comes from ((2v+v)×4+v)×4. Example: index 2 gives offset 104.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.V1 = c.V1 + c.V0;
            // Walks six nodes through the next pointer at node+0 and fills only the one whose
            // position equals the index. It sets bytes +4..+6 to 128 and copies the record fields
            // into it.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A1);
                if (c.A0 == c.V0)
                {
                    a.WriteU8(c.V1 + 6, (byte)c.A2);
                    a.WriteU8(c.V1 + 5, (byte)c.A2);
                    a.WriteU8(c.V1 + 4, (byte)c.A2);
                    c.V0 = a.ReadU16(c.A1 - 224);
                    a.WriteU16(c.V1 + 8, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.A1 - 220);
                    a.WriteU16(c.V1 + 10, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.A1 - 140);
                    a.WriteU16(c.V1 + 22, (ushort)0);
                    a.WriteU16(c.V1 + 20, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.A1 - 206);
                    a.WriteU16(c.V1 + 32, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.A1 - 204);
                    a.WriteU16(c.V1 + 34, (ushort)c.V0);
                }
                c.V1 = a.ReadU32(c.V1);
                c.A0 = c.A0 + 1;
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
            } while (c.V0 != 0);
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 13498);
            c.V0 = c.V0 + 1;
            c.At = 2147942400;
            a.WriteU16(c.At + 13498, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 13498);
            c.V1 = 2;
            c.At = 2147942400;
            a.WriteU16(c.At + 13540, (ushort)c.V1);
            // The index is incremented and wraps from 6 back to 0.
            c.V0 = (uint)(c.V0 < 6u ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.At = 2147942400;
                a.WriteU16(c.At + 13498, (ushort)0);
            }
        }
        L3:
        c.SP = c.SP + 40;
        return;
    }

    /// <summary>
    /// Runs over the same six nodes as InitPlayerAfterImage. For each node it fades byte +4 and
    /// raises byte +6. For nodes of one parity it writes the node into a record and fills a 40-byte
    /// block at A2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawPlayerAfterImage(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.SP = c.SP - 40;
        c.A3 = 0;
        c.A2 = 2148073472;
        c.A2 = c.A2 + 32095;
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 + 13560);
        c.T2 = 2147942400;
        c.T2 = a.ReadU8(c.T2 + 13585);
        c.A0 = 2147942400;
        c.A0 = a.ReadU8(c.A0 + 13586);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        // T1 (fade step) and T0 (floor) come from byte tables indexed by the stage counter that
        // InitPlayerAfterImage maintains.
        c.A1 = c.V0 + c.V1;
        c.At = 2148204544;
        c.At = c.At + c.A0;
        c.T1 = a.ReadU8(c.At - 12500);
        c.At = 2148204544;
        c.At = c.At + c.A0;
        c.T0 = a.ReadU8(c.At - 12484);
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.A1 + 4);
            // Byte +4 drops by T1 only while above T0. Below 112, byte +6 rises by 6 while under
            // 240. Field +22 becomes 16 when byte +4 is under 88, else 0. Field +20 is cleared
            // once byte +4 is at or below T0.
            c.V0 = (uint)(c.T0 < c.V0 ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU8(c.A1 + 4);
                c.V0 = c.V0 - c.T1;
                a.WriteU8(c.A1 + 4, (byte)c.V0);
            }
            c.V0 = a.ReadU8(c.A1 + 4);
            c.V0 = (uint)(c.V0 < 112 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU8(c.A1 + 6);
                c.V0 = (uint)(c.V0 < 240 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU8(c.A1 + 6);
                    c.V0 = c.V0 + 6;
                    a.WriteU8(c.A1 + 6, (byte)c.V0);
                }
            }
            c.V0 = a.ReadU8(c.A1 + 4);
            c.V0 = (uint)(c.V0 < 88 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 16;
            }
            else
            {
                c.V0 = 16;
                a.WriteU16(c.A1 + 22, (ushort)c.V0);
                goto L0;
            }
            a.WriteU16(c.A1 + 22, (ushort)0);
            L0:
            c.V0 = a.ReadU8(c.A1 + 4);
            c.V0 = (uint)(c.T0 < c.V0 ? 1u : 0u);
            if (c.V0 == 0)
            {
                a.WriteU16(c.A1 + 20, (ushort)0);
            }
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 13928);
            // Only nodes whose position differs in bit 0 from the word at base5−13928 are written.
            // Example: if that bit is 1, nodes 0, 2 and 4 are chosen.
            c.V0 = c.A3 ^ c.V0;
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0)
            {
                c.V1 = c.A3 >> 31;
            }
            else
            {
                // Record offset = 188×(A3/2+1), since ((v×3)<<4 − v)×4 = 188v. Nodes 0–5 map to
                // records 1, 1, 2, 2, 3, 3, at offsets 188, 376 and 564 from base+13274.
                c.V1 = c.A3 >> 31;
                c.V1 = c.A3 + c.V1;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.V1 + 1;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V1 = a.ReadU16(c.A1 + 8);
                c.A0 = c.V0 << 2;
                c.At = 2147942400;
                c.At = c.At + c.A0;
                a.WriteU16(c.At + 13274, (ushort)c.V1);
                c.V0 = a.ReadU16(c.A1 + 10);
                c.At = 2147942400;
                c.At = c.At + c.A0;
                a.WriteU16(c.At + 13278, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A1 + 20);
                c.At = 2147942400;
                c.At = c.At + c.A0;
                a.WriteU16(c.At + 13358, (ushort)c.V0);
                c.V0 = a.ReadU8(c.A1 + 22);
                c.At = 2147942400;
                c.At = c.At + c.A0;
                a.WriteU8(c.At + 13296, (byte)c.V0);
                c.V0 = a.ReadU16(c.A1 + 32);
                c.At = 2147942400;
                c.At = c.At + c.A0;
                a.WriteU16(c.At + 13292, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A1 + 34);
                c.At = 2147942400;
                c.At = c.At + c.A0;
                a.WriteU16(c.At + 13294, (ushort)c.V0);
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 13308);
                c.V0 = c.V0 - 2;
                c.At = 2147942400;
                c.At = c.At + c.A0;
                // Each chosen record's field at +13308 is set to the base record's value minus 2.
                a.WriteU16(c.At + 13308, (ushort)c.V0);
                if (c.T2 != 0)
                {
                    c.At = 2147942400;
                    c.At = c.At + c.A0;
                    a.WriteU16(c.At + 13358, (ushort)0);
                    a.WriteU16(c.A1 + 20, (ushort)0);
                }
                // Four consecutive 4-byte groups get byte +4 in bytes 0 and 2 and byte +6 in byte
                // 1. Byte 3 of the first group is set to 1, and A2 then moves 40 bytes on.
                c.V0 = a.ReadU8(c.A1 + 4);
                a.WriteU8(c.A2 + 11, (byte)c.V0);
                a.WriteU8(c.A2 + 7, (byte)c.V0);
                a.WriteU8(c.A2 + 3, (byte)c.V0);
                a.WriteU8(c.A2 - 1, (byte)c.V0);
                a.WriteU8(c.A2 + 9, (byte)c.V0);
                a.WriteU8(c.A2 + 5, (byte)c.V0);
                a.WriteU8(c.A2 + 1, (byte)c.V0);
                a.WriteU8(c.A2 - 3, (byte)c.V0);
                c.V1 = a.ReadU8(c.A1 + 6);
                c.V0 = 1;
                a.WriteU8(c.A2, (byte)c.V0);
                a.WriteU8(c.A2 + 10, (byte)c.V1);
                a.WriteU8(c.A2 + 6, (byte)c.V1);
                a.WriteU8(c.A2 + 2, (byte)c.V1);
                a.WriteU8(c.A2 - 2, (byte)c.V1);
                c.A2 = c.A2 + 40;
            }
            c.A1 = a.ReadU32(c.A1);
            c.A3 = c.A3 + 1;
            c.V0 = (uint)((int)c.A3 < 6 ? 1 : 0);
        } while (c.V0 != 0);
        c.SP = c.SP + 40;
        return;
    }

    /// <summary>
    /// Stores A0 as a word at +76 of the pointed-to record and clears halfwords +80 and +82, the
    /// index that DRA_func and UpdateUnarmedAnim read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8010DA2C(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        a.WriteU32(c.V0 + 76, c.A0);
        a.WriteU16(c.V0 + 82, (ushort)0);
        a.WriteU16(c.V0 + 80, (ushort)0);
        return;
    }

    /// <summary>
    /// Sets byte +172, which selects the table entry in DRA_func and UpdateUnarmedAnim, and clears
    /// +80 and +82 so indexing restarts at 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPlayerAnim(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        a.WriteU8(c.V0 + 172, (byte)c.A0);
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        a.WriteU16(c.V0 + 82, (ushort)0);
        a.WriteU16(c.V0 + 80, (ushort)0);
        return;
    }

    /// <summary>
    /// Returns in V0 a pointer to the 4-byte entry whose running position equals halfword +80.
    /// Example: with +80 = 2, the third counted entry is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DRA_func(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.A1 = 0;
        c.T1 = 65533;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.T0 = 2148204544;
        c.T0 = c.T0 + 1428;
        c.V0 = a.ReadU8(c.V0 + 172);
        c.A3 = 65535;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.A2 = a.ReadU32(c.V0);

        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.A2);
            // An entry whose first halfword is 65533 does not count itself. Its byte +2 picks a
            // sub-list, whose entries count until one starting with 65535; the walk then resumes
            // at the next main entry.
            if (c.V0 == c.T1)
            {
                c.V0 = a.ReadU8(c.A2 + 2);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.T0;
                c.A0 = a.ReadU32(c.V0);

                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = c.A0;
                    c.V0 = a.ReadU16(c.V1);
                    if (c.V0 == c.A3)
                    {
                        break;
                    }
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU32(c.V0 - 15432);
                    c.V0 = a.ReadU16(c.V0 + 80);
                    if (c.A1 == c.V0)
                    {
                        c.A1 = c.A1 + 1;
                        goto L1;
                    }
                    c.A1 = c.A1 + 1;
                    c.A0 = c.V1 + 4;
                }
            }
            else
            {
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 - 15432);
                c.V0 = a.ReadU16(c.V0 + 80);
                if (c.A1 == c.V0)
                {
                    c.A1 = c.A1 + 1;
                    goto L2;
                }
                c.A1 = c.A1 + 1;
            }
            c.A2 = c.A2 + 4;
        }

        L1:
        c.V0 = c.A0;
        return;

        L2:
        c.V0 = c.A2;
        return;
    }

    /// <summary>
    /// Reads the u16 entry at index base+13352 from the list selected by byte +172 of A1's table.
    /// An entry of 65535 returns −1 in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateUnarmedAnim(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        c.A2 = 2147942400;
        c.A2 = a.ReadU32(c.A2 - 15432);
        c.V0 = a.ReadU8(c.A2 + 172);
        c.V1 = 2147942400;
        c.V1 = a.ReadU16(c.V1 + 13352);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = a.ReadU32(c.V0);
        c.V1 = c.V1 << 1;
        c.A1 = c.V1 + c.V0;
        c.V1 = a.ReadU16(c.A1);
        c.V0 = 65535;
        if (c.V1 == c.V0)
        {
            c.V0 = uint.MaxValue;
            return;
        }
        c.V0 = uint.MaxValue;
        // With a nonzero A0, entry >> 9 picks a 4-byte group. Its first two bytes are
        // sign-extended into +16 and +18, and the others go to +70 and +71. Example: entry 1030
        // selects group 2 (byte offset 8) and stores 6 at +86.
        if (c.A0 == 0)
        {
            c.V0 = c.V1 >> 9;
        }
        else
        {
            c.V0 = c.V1 >> 9;
            c.V0 = c.V0 << 2;
            c.A0 = c.A0 + c.V0;
            c.V0 = a.ReadU8(c.A0);
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.A2 + 16, (ushort)c.V0);
            c.V0 = a.ReadU8(c.A0);
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.A2 + 18, (ushort)c.V0);
            c.V0 = a.ReadU8(c.A0);
            a.WriteU8(c.A2 + 70, (byte)c.V0);
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU8(c.A0 + 1);
            a.WriteU8(c.V1 + 71, (byte)c.V0);
        }
        c.V0 = a.ReadU16(c.A1);
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.V0 = c.V0 & 511u;
        a.WriteU16(c.V1 + 86, (ushort)c.V0);
        c.V0 = 2147942400;
        c.V0 = a.ReadU16(c.V0 + 13354);
        // Returns −1 when bit 15 of the halfword at base+13354 is set, otherwise 0.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 31);
        return;
    }
}
