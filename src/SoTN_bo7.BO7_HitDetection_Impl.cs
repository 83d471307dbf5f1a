/*
 * Runs one pass of box collision and hit handling over two entity arrays in emulated memory. The
 * first loop walks 48 slots of 188 bytes from 0x800733D8 and fills two scratch tables: a 48-word
 * flags table at 0x1F800000 and 16-byte box records from 0x1F8000C0. It must run before the second
 * loop, which reads those tables. The second loop walks 128 slots from 0x800762D8 and tests each
 * eligible slot against first-array slots 1 to 47, then slot 0. It then applies damage, cooldowns,
 * spawned entities and death handling. A last pass steps the active nodes of a linked list of
 * squares.
 */
using System.IO.Compression;
using System.Net.Http;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using StbImageSharp;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;

public static partial class SoTN_bo7
{
    /// <summary>
    /// All inputs and outputs travel through the emulated registers in c and the memory behind m.
    /// Each loop body calls Poll before its work. Every call into another routine first loads RA
    /// with a fixed value, which the callee sees as its return address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_HitDetection_Impl(CpuContext c, IMemory m)
    {
        // m must be a PSMemory; any other IMemory makes this cast throw InvalidCastException
        // before any register is saved.
        PSMemory p = (PSMemory)m;
        // Opens a 96-byte frame. Offsets 56 to 92 hold S0 to S7, FP and RA, which are restored
        // from the same offsets before SP is released at the end. The lower slots carry values
        // across the labelled jumps: +16 holds the hit y, +24 a 16-bit temporary and later the
        // attack type, +32 the defender half-width minus one, +40 the current slot base of
        // whichever loop is running, and +48 the hit marker byte.
        c.SP-=96;
        // A2 walks the flags table at 0x1F800000, one word per first-array slot. S4 walks the box
        // table that starts right after it at 0x1F8000C0. The 48 words of 4 bytes fill exactly the
        // 192 bytes between the two starts.
        c.A2 = (uint)528482304;
        p.WriteU32(c.SP+(uint)72, c.S4);
        c.S4 = (uint)528482304;
        c.S4 = c.S4 | (uint)192;
        // A3 is the first-array slot base, starting at 0x800733D8 and kept at stack +40 between
        // iterations. A1 runs 71 bytes ahead of it, so A1-11 is field +60, A1-69 is +2, A1-65 is
        // +6, A1-55 is +16, A1-53 is +18, A1-51 is +20, A1-1 is +70 and A1 itself is +71.
        c.A3 = (uint)2147942400;
        c.A3+=(uint)13272;
        // V0 was just set to 1, so the else branch with the loop always runs; both branches store
        // the start pointer at +40.
        c.V0 = 1;
        p.WriteU32(c.SP+(uint)92, c.RA);
        p.WriteU32(c.SP+(uint)88, c.FP);
        p.WriteU32(c.SP+(uint)84, c.S7);
        p.WriteU32(c.SP+(uint)80, c.S6);
        p.WriteU32(c.SP+(uint)76, c.S5);
        p.WriteU32(c.SP+(uint)68, c.S3);
        p.WriteU32(c.SP+(uint)64, c.S2);
        p.WriteU32(c.SP+(uint)60, c.S1);
        p.WriteU32(c.SP+(uint)56, c.S0);
        if(c.V0 == (uint)0)
        {
            p.WriteU32(c.SP+(uint)40, c.A3);
        }
        else
        {
            p.WriteU32(c.SP+(uint)40, c.A3);
            c.A1 = c.A3+(uint)71;
            while (true)
            {
                Poll(c,m);
                // Field +60 of the slot is copied into the flags table whatever its value. A zero
                // value, or one with bit 128 set, writes no box record. Bit 128 marks an attacker
                // that the second loop accepts without any box test, so it needs no record.
                c.V0 = p.ReadU16(c.A1-(uint)11);
                if(c.V0 == (uint)0)
                {
                    p.WriteU32(c.A2, c.V0);
                }
                else
                {
                    p.WriteU32(c.A2, c.V0);
                    c.V0 &= (uint)128;
                    if(c.V0 == (uint)0)
                    {
                        // The x is field +2 shifted by field +16: subtracted when the 16-bit field
                        // +20 is nonzero, added otherwise. For example, +2 = 100 and +16 = 12 give
                        // 88 with +20 set and 112 with it clear. The first store of V1 at S4 is
                        // overwritten at once by this final x.
                        c.V1 = (uint)((short)p.ReadU16(c.A1-(uint)69));
                        p.WriteU32(c.S4, c.V1);
                        c.V0 = p.ReadU16(c.A1-(uint)51);
                        if(c.V0 != (uint)0)
                        {
                            c.V0 = (uint)((short)p.ReadU16(c.A1-(uint)55));
                            c.V0 = c.V1-c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)((short)p.ReadU16(c.A1-(uint)55));
                            c.V0+=c.V1;
                        }
                        p.WriteU32(c.S4, c.V0);
                        // y is the sum of fields +6 and +18. Adding 32 and comparing unsigned
                        // keeps only x from -32 to 288 and, further down, y from -32 to 256. An x
                        // below -32 wraps to a huge unsigned value and fails.
                        c.A0 = (uint)((short)p.ReadU16(c.A1-(uint)65));
                        c.V1 = (uint)((short)p.ReadU16(c.A1-(uint)53));
                        c.V0 = p.ReadU32(c.S4);
                        c.V0+=(uint)32;
                        c.V0 = (uint)(c.V0 < (uint)321?1:0);
                        if(c.V0 == (uint)0)
                        {
                            c.S3 = c.A0+c.V1;
                        }
                        else
                        {
                            c.S3 = c.A0+c.V1;
                            c.V0 = c.S3+(uint)32;
                            c.V0 = (uint)(c.V0 < (uint)289?1:0);
                            if(c.V0 != (uint)0)
                            {
                                // Both size bytes, +70 and +71, must also be nonzero before the
                                // record is written.
                                c.V1 = p.ReadU8(c.A1-(uint)1);
                                if(c.V1 != (uint)0)
                                {
                                    c.V0 = p.ReadU8(c.A1);
                                    if(c.V0 != (uint)0) goto hitbox_visible;
                                }
                            }
                        }
                        // A slot failing any screen or size test has its flags word overwritten
                        // with zero, so no mask test in the second loop can select it later.
                        p.WriteU32(c.A2, 0);
                        goto hitbox_hidden;
                        // After the x already stored, the record gets three more words: the
                        // half-width from byte +70, then y, then the half-height from byte +71. S4
                        // ends on the next record. The overlap test in the second loop treats
                        // these bytes as half-extents.
                        hitbox_visible:
                        c.S4+=(uint)4;
                        p.WriteU32(c.S4, c.V1);
                        c.S4+=(uint)4;
                        p.WriteU32(c.S4, c.S3);
                        c.V0 = p.ReadU8(c.A1);
                        c.S4+=(uint)4;
                        p.WriteU32(c.S4, c.V0);
                        c.S4+=(uint)4;
                        goto hitbox_next;
                    }
                }
                // Skipped slots still use up a 16-byte record, so record n always belongs to slot
                // n. An unwritten record keeps whatever an earlier pass left there.
                hitbox_hidden:
                c.S4+=(uint)16;
                hitbox_next:
                c.A2+=(uint)4;
                // Both tables advance with the slot: 4 bytes in the flags table here and 16 in the
                // box table on either path above. The loop ends once the next base reaches
                // 0x80075718, after 48 slots of 188 bytes.
                c.A1+=(uint)188;
                c.A3 = p.ReadU32(c.SP+(uint)40);
                c.V0 = (uint)2147942400;
                c.V0+=(uint)22296;
                c.A3+=(uint)188;
                c.V0 = (uint)(c.A3 < c.V0?1:0);
                if(c.V0 == (uint)0) break;
                p.WriteU32(c.SP+(uint)40, c.A3);
            }
            p.WriteU32(c.SP+(uint)40, c.A3);
        }
        // The second array has 128 slots of 188 bytes, from 0x800762D8 to 0x8007C0D8; its current
        // base is again kept at stack +40. S7 runs 62 bytes ahead, so S7-2 is field +60, S7-10 is
        // the flags word +52, S7+8 and S7+9 are the size bytes +70 and +71, S7+6 is field +68 and
        // S7+30 is the pointer at +92.
        c.A3 = (uint)2147942400;
        c.A3+=(uint)25304;
        c.V0 = 1;
        if(c.V0 == (uint)0)
        {
            p.WriteU32(c.SP+(uint)40, c.A3);
        }
        else
        {
            p.WriteU32(c.SP+(uint)40, c.A3);
            c.S7 = c.A3+(uint)62;
            while (true)
            {
                Poll(c,m);
                // S5 holds the defender's field +60 for the hit tests. The slot is skipped if that
                // field is zero, if either size byte is zero, or if bit 256 is set in flags word
                // +52. Bit 256 is one of the bits the death handling sets along a chain, so killed
                // chains are passed over.
                c.S5 = p.ReadU16(c.S7-(uint)2);
                if(c.S5 != (uint)0)
                {
                    c.V0 = p.ReadU8(c.S7+(uint)8);
                    if(c.V0 != (uint)0)
                    {
                        c.V0 = p.ReadU8(c.S7+(uint)9);
                        if(c.V0 != (uint)0)
                        {
                            c.V0 = p.ReadU32(c.S7-(uint)10);
                            c.V0 &= (uint)256;
                            if(c.V0 != (uint)0)
                            {
                                c.S0 = (uint)0;
                            }
                            else
                            {
                                c.S0 = (uint)0;
                                // Each of the eleven cooldown bytes at +109 to +119 is decremented
                                // once per pass unless it is already zero. A value set by a hit
                                // therefore expires after that many passes of this routine.
                                do
                                {
                                    Poll(c,m);
                                    c.A3 = p.ReadU32(c.SP+(uint)40);
                                    c.V0 = c.S0&(uint)65535;
                                    c.V1 = c.A3+c.V0;
                                    c.V0 = p.ReadU8(c.V1+(uint)109);
                                    if(c.V0 == (uint)0)
                                    {
                                        c.S0+=(uint)1;
                                    }
                                    else
                                    {
                                        c.S0+=(uint)1;
                                        c.V0 = p.ReadU8(c.V1+(uint)109);
                                        c.V0-=(uint)1;
                                        p.WriteU8(c.V1+(uint)109, (byte)c.V0);
                                    }
                                    c.V0 = c.S0&(uint)65535;
                                    c.V0 = (uint)(c.V0 < (uint)11?1:0);
                                } while(c.V0 != (uint)0);
                                // The defender's hit x goes into S6 by the same rule as in the
                                // first loop: field +2 minus field +16 when field +20 is nonzero,
                                // plus it otherwise. The guard_hit and add_offset_x blocks placed
                                // between these lines are reached only by jumps.
                                c.V0 = p.ReadU16(c.S7-(uint)42);
                                c.S6 = p.ReadU16(c.S7-(uint)60);
                                if(c.V0 == (uint)0) goto add_offset_x;
                                c.V0 = p.ReadU16(c.S7-(uint)46);
                                c.V0 = c.S6-c.V0;
                                goto have_x;
                                // Reached from the attacker scan when an attacker passed the mask
                                // and cooldown tests and its flags word has bit 128; no box test
                                // is done. The marker at +48 takes the low byte of A3, which is
                                // 255, and the defender's field +68 takes the low 7 bits of the
                                // attacker's field +106. The scan then stops.
                                guard_hit:
                                Poll(c,m);
                                c.V0 = p.ReadU16(c.FP+(uint)106);
                                p.WriteU8(c.SP+(uint)48, (byte)c.A3);
                                c.V0 &= (uint)127;
                                p.WriteU16(c.S7+(uint)6, (ushort)c.V0);
                                goto after_attackers;
                                add_offset_x:
                                c.V0 = p.ReadU16(c.S7-(uint)46);
                                c.V0 = c.S6+c.V0;
                                have_x:
                                c.S6 = c.V0;
                                // The 16-bit test after adding 31 keeps x from -31 to 287 and y
                                // from -31 to 255, one unit narrower on each side than the first
                                // loop. The defender's y is stored at +16 even when x fails and
                                // the slot is skipped.
                                c.V0 = c.S6+(uint)31;
                                c.V0 &= (uint)65535;
                                c.A0 = p.ReadU16(c.S7-(uint)56);
                                c.V1 = p.ReadU16(c.S7-(uint)44);
                                c.V0 = (uint)(c.V0 < (uint)319?1:0);
                                c.A0+=c.V1;
                                if(c.V0 == (uint)0)
                                {
                                    p.WriteU16(c.SP+(uint)16, (ushort)c.A0);
                                    goto next_entity;
                                }
                                p.WriteU16(c.SP+(uint)16, (ushort)c.A0);
                                c.V0 = c.A0+(uint)31;
                                c.V0 &= (uint)65535;
                                c.V0 = (uint)(c.V0 < (uint)287?1:0);
                                if(c.V0 == (uint)0)
                                {
                                    c.S2 = c.S5&(uint)62;
                                    goto next_entity;
                                }
                                // S2 keeps bits 1 to 5 of the defender's field +60; an attacker
                                // counts only if its flags word shares one of these bits. The
                                // marker at +48 is cleared, and the defender's half-sizes minus
                                // one go to S3 (height) and stack +32 (width) for the overlap
                                // test.
                                c.S2 = c.S5&(uint)62;
                                p.WriteU8(c.SP+(uint)48, (byte)0);
                                c.V0 = p.ReadU8(c.S7+(uint)9);
                                c.V1 = p.ReadU8(c.S7+(uint)8);
                                c.S3 = c.V0-(uint)1;
                                c.V1-=(uint)1;
                                if(c.S2 == (uint)0)
                                {
                                    p.WriteU32(c.SP+(uint)32, c.V1);
                                }
                                else
                                {
                                    // The scan starts at first-array slot 1, so A2 and S4 skip the
                                    // first flags word and the first box record. FP is the
                                    // attacker's base and S1 runs 72 bytes ahead of it, so S1-14
                                    // is its +58, S1-20 its flags +52, S1+34 its +106, S1+112 its
                                    // +184, and S1 itself its byte +72. When S2 is zero the scan
                                    // is skipped.
                                    p.WriteU32(c.SP+(uint)32, c.V1);
                                    c.A2 = (uint)528482304;
                                    c.A2 = c.A2 | (uint)4;
                                    c.S4 = (uint)528482304;
                                    c.FP = (uint)2147942400;
                                    c.FP+=(uint)13460;
                                    c.V0 = 1;
                                    if(c.V0 == (uint)0)
                                    {
                                        c.S4 = c.S4 | (uint)208;
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | (uint)208;
                                        c.S1 = c.FP+(uint)72;
                                        while (true)
                                        {
                                            Poll(c,m);
                                            // The attacker's field +58 picks which of the
                                            // defender's cooldown bytes at +109 to check. A
                                            // nonzero byte skips the attacker, so the same
                                            // attacker cannot hit this defender again until that
                                            // byte counts down to zero.
                                            c.V1 = p.ReadU32(c.A2);
                                            c.V0 = c.S2&(uint)65535;
                                            c.V0 = c.V0 & c.V1;
                                            if(c.V0 != (uint)0)
                                            {
                                                c.V0 = p.ReadU16(c.S1-(uint)14);
                                                c.A3 = p.ReadU32(c.SP+(uint)40);
                                                c.V0+=c.A3;
                                                c.V0 = p.ReadU8(c.V0+(uint)109);
                                                if(c.V0 != (uint)0)
                                                {
                                                    c.V0 = c.V1&(uint)128;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1&(uint)128;
                                                    // Attackers are tried from slot 1 upward. The first
                                                    // one that passes the mask and cooldown tests, and
                                                    // then either carries bit 128 or passes the box
                                                    // test, ends the scan. When several attackers
                                                    // overlap, the lowest slot wins.
                                                    if(c.V0 != (uint)0)
                                                    {
                                                        c.A3 = (uint)255;
                                                        goto guard_hit;
                                                    }
                                                    // X overlap test: let d be the attacker half-width
                                                    // plus the defender half-width minus one. The value
                                                    // ax - dx + d, truncated to 16 bits by the round
                                                    // trip through stack +24, is at most 2d exactly when
                                                    // |ax - dx| is at most d. Example: half-widths 8 and
                                                    // 6 give d = 13; with dx 110, ax 100 gives 3, a hit,
                                                    // while ax 140 gives 43, which is above 26, a miss.
                                                    c.A3 = (uint)255;
                                                    c.V0 = p.ReadU16(c.S4);
                                                    c.S4+=(uint)4;
                                                    c.V1 = p.ReadU32(c.S4);
                                                    c.A3 = p.ReadU32(c.SP+(uint)32);
                                                    c.V1+=c.A3;
                                                    c.V0-=c.S6;
                                                    c.V0+=c.V1;
                                                    p.WriteU16(c.SP+(uint)24, (ushort)c.V0);
                                                    c.V0 = p.ReadU16(c.SP+(uint)24);
                                                    c.V1 = c.V1<<1;
                                                    c.V0 = (uint)(c.V1 < c.V0?1:0);
                                                    if(c.V0 != (uint)0)
                                                    {
                                                        c.S4+=(uint)4;
                                                    }
                                                    else
                                                    {
                                                        // The same test on y, using the attacker's y and
                                                        // half-height, the defender's y from stack +16 and
                                                        // the defender's half-height minus one in S3. On
                                                        // every miss path the S4 steps add up to 16, so S4
                                                        // lands on the next record.
                                                        c.S4+=(uint)4;
                                                        c.V0 = p.ReadU16(c.S4);
                                                        c.S4+=(uint)4;
                                                        c.V1 = p.ReadU32(c.S4);
                                                        c.A3 = p.ReadU16(c.SP+(uint)16);
                                                        c.V1+=c.S3;
                                                        c.V0-=c.A3;
                                                        c.V0+=c.V1;
                                                        p.WriteU16(c.SP+(uint)24, (ushort)c.V0);
                                                        c.V0 = p.ReadU16(c.SP+(uint)24);
                                                        c.V1 = c.V1<<1;
                                                        c.V0 = (uint)(c.V1 < c.V0?1:0);
                                                        if(c.V0 != (uint)0)
                                                        {
                                                            c.S4+=(uint)4;
                                                        }
                                                        else
                                                        {
                                                            // Both boxes overlap, and S4 now points 16 bytes
                                                            // past this attacker's record. S0 takes the low 7
                                                            // bits of the attacker's field +106; this is the
                                                            // attack type later stored in the defender's +68.
                                                            c.S4+=(uint)4;
                                                            c.A0 = p.ReadU16(c.S1+(uint)34);
                                                            c.V0 = p.ReadU32(c.S1-(uint)20);
                                                            c.V1 = p.ReadU32(c.S7-(uint)10);
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = (uint)1048576;
                                                            c.V0 = c.V0 & c.V1;
                                                            // When the attacker's and the defender's flags words
                                                            // both carry 0x100000, nothing is written to the
                                                            // attacker; the defender still receives the type and
                                                            // the marker.
                                                            if(c.V0 != (uint)0)
                                                            {
                                                                c.S0 = c.A0&(uint)127;
                                                            }
                                                            else
                                                            {
                                                                c.S0 = c.A0&(uint)127;
                                                                // The attacker's field +184 records the defender
                                                                // base. Its byte +72 becomes 3 when the defender's
                                                                // field +60 has bit 8, and 1 otherwise.
                                                                c.A3 = p.ReadU32(c.SP+(uint)40);
                                                                c.V0 = c.S5&(uint)8;
                                                                if(c.V0 == (uint)0)
                                                                {
                                                                    p.WriteU32(c.S1+(uint)112, c.A3);
                                                                }
                                                                else
                                                                {
                                                                    p.WriteU32(c.S1+(uint)112, c.A3);
                                                                    c.A3 = (uint)3;
                                                                    p.WriteU8(c.S1, (byte)c.A3);
                                                                    goto hit_state_set;
                                                                }
                                                                c.V0 = 1;
                                                                p.WriteU8(c.S1, (byte)c.V0);
                                                                hit_state_set:
                                                                c.V0 = c.S0&(uint)65535;
                                                                c.A3 = (uint)3;
                                                                // Types 3 and 4 can override that byte with 2: type
                                                                // 3 needs defender flag 0x8000, and type 4 needs
                                                                // flag 0x4000. Each override also calls the routine
                                                                // whose address is stored at 0x8003C7DC, with 1553
                                                                // in A0. Other types go straight to recording the
                                                                // hit.
                                                                if(c.V0 != c.A3)
                                                                {
                                                                    c.V1 = c.S0&(uint)65535;
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = c.S0&(uint)65535;
                                                                    c.V0 = p.ReadU32(c.S7-(uint)10);
                                                                    c.V0 &= (uint)32768;
                                                                    if(c.V0 == (uint)0)
                                                                    {
                                                                        c.V0 = (uint)4;
                                                                        goto check_flag_4;
                                                                    }
                                                                    c.V0 = (uint)4;
                                                                    c.V0 = (uint)2147745792;
                                                                    c.V0 = p.ReadU32(c.V0-(uint)14372);
                                                                    c.A0 = (uint)1553;
                                                                    c.RA = (uint)2149150264;
                                                                    Dispatcher.Call(c,m,c.V0);
                                                                    c.V0 = (uint)2;
                                                                    p.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = c.S0&(uint)65535;
                                                                }
                                                                c.V0 = (uint)4;
                                                                check_flag_4:
                                                                if(c.V1 != c.V0)
                                                                {
                                                                    c.A3 = (uint)255;
                                                                    goto record_hit;
                                                                }
                                                                c.A3 = (uint)255;
                                                                c.V0 = p.ReadU32(c.S7-(uint)10);
                                                                c.V0 &= (uint)16384;
                                                                if(c.V0 == (uint)0) goto record_hit;
                                                                c.V0 = (uint)2147745792;
                                                                c.V0 = p.ReadU32(c.V0-(uint)14372);
                                                                c.A0 = (uint)1553;
                                                                c.RA = (uint)2149150328;
                                                                Dispatcher.Call(c,m,c.V0);
                                                                c.V0 = (uint)2;
                                                                p.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = (uint)255;
                                                            record_hit:
                                                            p.WriteU16(c.S7+(uint)6, (ushort)c.S0);
                                                            p.WriteU8(c.SP+(uint)48, (byte)c.A3);
                                                            goto after_attackers;
                                                        }
                                                        c.A2+=(uint)4;
                                                        goto next_attacker;
                                                    }
                                                    c.A2+=(uint)4;
                                                    c.S4+=(uint)8;
                                                    goto next_attacker;
                                                }
                                            }
                                            // An attacker that fails the mask or cooldown test
                                            // skips one whole flags word and one 16-byte record,
                                            // which keeps A2 and S4 in step with FP.
                                            c.A2+=(uint)4;
                                            c.S4+=(uint)16;
                                            next_attacker:
                                            c.FP+=(uint)188;
                                            c.V0 = (uint)2147942400;
                                            c.V0+=(uint)22296;
                                            c.V0 = (uint)(c.FP < c.V0?1:0);
                                            if(c.V0 == (uint)0) break;
                                            c.S1+=(uint)188;
                                        }
                                        c.S1+=(uint)188;
                                    }
                                }
                                // A defender with bit 0 of its field +60 set, and not hit in the
                                // scan, is then tested against first-array slot 0. If the scan
                                // found a hit, control goes straight to apply_hit with FP still on
                                // that attacker.
                                after_attackers:
                                c.V0 = c.S5&(uint)1;
                                if(c.V0 != (uint)0)
                                {
                                    c.V0 = p.ReadU8(c.SP+(uint)48);
                                    if(c.V0 != (uint)0)
                                    {
                                        c.A2 = (uint)528482304;
                                        goto apply_hit;
                                    }
                                    c.A2 = (uint)528482304;
                                    // From here FP is slot 0 itself, at 0x800733D8, so the hit
                                    // handling below reads slot 0's fields as the attacker's.
                                    c.FP = (uint)2147942400;
                                    c.FP+=(uint)13272;
                                    c.V0 = (uint)2147942400;
                                    // Slot 0's field +58, read at 0x80073412, picks the defender's
                                    // cooldown byte exactly as for the other attackers. A nonzero
                                    // byte ends the test without a hit.
                                    c.V0 = p.ReadU16(c.V0+(uint)13330);
                                    c.A3 = p.ReadU32(c.SP+(uint)40);
                                    c.S4 = (uint)528482304;
                                    c.V0+=c.A3;
                                    c.V0 = p.ReadU8(c.V0+(uint)109);
                                    if(c.V0 != (uint)0)
                                    {
                                        c.S4 = c.S4 | (uint)192;
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | (uint)192;
                                        // Only bit 0 of slot 0's flags word is checked here, not
                                        // the defender's bits 1 to 5, and the bit-128 shortcut
                                        // does not apply. The box test that follows is the same
                                        // half-extent test, with S4 fixed on slot 0's record and
                                        // ending at 0x1F8000D0.
                                        c.V0 = p.ReadU32(c.A2);
                                        c.V0 &= (uint)1;
                                        if(c.V0 != (uint)0)
                                        {
                                            c.V0 = p.ReadU16(c.S4);
                                            c.S4 = (uint)528482304;
                                            c.V1 = (uint)528482304;
                                            c.V1 = p.ReadU32(c.V1+(uint)196);
                                            c.A3 = p.ReadU32(c.SP+(uint)32);
                                            c.V1+=c.A3;
                                            c.V0-=c.S6;
                                            c.V0+=c.V1;
                                            p.WriteU16(c.SP+(uint)24, (ushort)c.V0);
                                            c.V0 = p.ReadU16(c.SP+(uint)24);
                                            c.V1 = c.V1<<1;
                                            c.V0 = (uint)(c.V1 < c.V0?1:0);
                                            if(c.V0 != (uint)0)
                                            {
                                                c.S4 = c.S4 | (uint)200;
                                            }
                                            else
                                            {
                                                c.S4 = c.S4 | (uint)200;
                                                c.V0 = p.ReadU16(c.S4);
                                                c.S4 = (uint)528482304;
                                                c.V1 = (uint)528482304;
                                                c.V1 = p.ReadU32(c.V1+(uint)204);
                                                c.A3 = p.ReadU16(c.SP+(uint)16);
                                                c.V1+=c.S3;
                                                c.V0-=c.A3;
                                                c.V0+=c.V1;
                                                p.WriteU16(c.SP+(uint)24, (ushort)c.V0);
                                                c.V0 = p.ReadU16(c.SP+(uint)24);
                                                c.V1 = c.V1<<1;
                                                c.V0 = (uint)(c.V1 < c.V0?1:0);
                                                if(c.V0 != (uint)0)
                                                {
                                                    c.S4 = c.S4 | (uint)208;
                                                }
                                                else
                                                {
                                                    c.S4 = c.S4 | (uint)208;
                                                    // If the defender's signed field +64 is nonzero and
                                                    // above slot 0's signed field +62, slot 0 records
                                                    // the defender. Slot 0's +184 takes the defender
                                                    // base, and its byte +72 becomes 3 or 1 depending on
                                                    // defender bit 8. The defender's +66 and +64 are
                                                    // copied into slot 0's +68 and +62.
                                                    c.V1 = (uint)((short)p.ReadU16(c.S7+(uint)2));
                                                    if(c.V1 != (uint)0)
                                                    {
                                                        c.V0 = (uint)2147942400;
                                                        c.V0 = (uint)((short)p.ReadU16(c.V0+(uint)13334));
                                                        c.V0 = (uint)((int)c.V0 < (int)c.V1?1:0);
                                                        if(c.V0 == (uint)0)
                                                        {
                                                            c.V0 = c.S5&(uint)8;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5&(uint)8;
                                                            c.A3 = p.ReadU32(c.SP+(uint)40);
                                                            c.At = (uint)2147942400;
                                                            p.WriteU32(c.At+(uint)13456, c.A3);
                                                            if(c.V0 == (uint)0)
                                                            {
                                                                c.A3 = (uint)3;
                                                            }
                                                            else
                                                            {
                                                                c.A3 = (uint)3;
                                                                c.At = (uint)2147942400;
                                                                p.WriteU8(c.At+(uint)13344, (byte)c.A3);
                                                                goto defender_state_set;
                                                            }
                                                            c.V0 = 1;
                                                            c.At = (uint)2147942400;
                                                            p.WriteU8(c.At+(uint)13344, (byte)c.V0);
                                                            defender_state_set:
                                                            c.V0 = p.ReadU16(c.S7+(uint)4);
                                                            p.WriteU16(c.FP+(uint)68, (ushort)c.V0);
                                                            c.V0 = p.ReadU16(c.S7+(uint)2);
                                                            p.WriteU16(c.FP+(uint)62, (ushort)c.V0);
                                                        }
                                                    }
                                                    // After any overlap with slot 0, whatever the +64
                                                    // comparison gave, the marker becomes 255. The
                                                    // defender's +68 takes the low 7 bits of slot 0's
                                                    // +106, and its byte +72 becomes 128.
                                                    c.A3 = (uint)255;
                                                    p.WriteU8(c.SP+(uint)48, (byte)c.A3);
                                                    c.V1 = p.ReadU16(c.FP+(uint)106);
                                                    c.V0 = (uint)128;
                                                    p.WriteU8(c.S7+(uint)10, (byte)c.V0);
                                                    c.V1 &= (uint)127;
                                                    p.WriteU16(c.S7+(uint)6, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // A zero marker means no attacker or slot 0 hit this defender, and
                                // the slot is finished.
                                c.V0 = p.ReadU8(c.SP+(uint)48);
                                if(c.V0 == (uint)0) goto next_entity;
                                apply_hit:
                                c.A0 = p.ReadU32(c.S7+(uint)30);
                                if(c.A0 == (uint)0)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = p.ReadU16(c.S7+(uint)6);
                                    p.WriteU16(c.S3+(uint)68, (ushort)c.V0);
                                    c.V0 = p.ReadU8(c.S7+(uint)10);
                                    p.WriteU8(c.S3+(uint)72, (byte)c.V0);
                                    goto have_target;
                                }
                                c.S3 = p.ReadU32(c.SP+(uint)40);
                                have_target:
                                c.V0 = p.ReadU32(c.S3+(uint)52);
                                // Bit 256 in S3's flags word skips all the handling below. Both
                                // routes into apply_hit leave the marker nonzero, so the inner
                                // test passes.
                                c.V0 &= (uint)256;
                                if(c.V0 == (uint)0)
                                {
                                    c.V0 = p.ReadU8(c.SP+(uint)48);
                                    if(c.V0 != (uint)0)
                                    {
                                        // The low 7 bits of the attacker's +106 are kept at stack
                                        // +24 as the attack type for the drop logic. Type 2, or
                                        // type 6 when the defender's +60 has bit 32, creates an
                                        // entity with 7 as first argument from the defender. This
                                        // happens only if BO7_AllocEntity finds a free slot
                                        // between 0x8007A958 and 0x8007C0D8, which are slots 96 to
                                        // 127 of the array being scanned.
                                        c.V0 = p.ReadU16(c.FP+(uint)106);
                                        c.V0 &= (uint)127;
                                        p.WriteU16(c.SP+(uint)24, (ushort)c.V0);
                                        c.V1 = p.ReadU16(c.SP+(uint)24);
                                        c.V0 = (uint)2;
                                        if(c.V1 == c.V0)
                                        {
                                            c.V0 = (uint)6;
                                        }
                                        else
                                        {
                                            c.V0 = (uint)6;
                                            if(c.V1 != c.V0)
                                            {
                                                c.V0 = c.S5&(uint)32;
                                                goto after_spawn;
                                            }
                                            c.V0 = c.S5&(uint)32;
                                            if(c.V0 == (uint)0) goto after_spawn;
                                        }
                                        c.A0 = (uint)2148007936;
                                        c.A0-=(uint)22184;
                                        c.A1 = c.A0+(uint)6016;
                                        c.RA = (uint)2149150916;
                                        BO7_AllocEntity(c,m);
                                        c.S1 = c.V0;
                                        if(c.S1 == (uint)0)
                                        {
                                            c.A0 = (uint)7;
                                        }
                                        else
                                        {
                                            c.A0 = (uint)7;
                                            c.A1 = p.ReadU32(c.SP+(uint)40);
                                            c.A2 = c.S1;
                                            c.RA = (uint)2149150940;
                                            BO7_CreateEntityFromEntity(c,m);
                                        }
                                        after_spawn:
                                        c.V0 = p.ReadU16(c.S3+(uint)58);
                                        c.V0 = c.V0<<1;
                                        c.At = (uint)2149056512;
                                        c.At+=c.V0;
                                        c.S5 = p.ReadU16(c.At+(uint)2324);
                                        if(c.S5 == (uint)0)
                                        {
                                            c.V0 = (uint)65535;
                                        }
                                        else
                                        {
                                            c.V0 = (uint)65535;
                                            c.V0 = c.S5+c.V0;
                                            c.A1 = c.V0&(uint)7;
                                            c.A0 = (uint)1;
                                            c.V0 &= (uint)65535;
                                            c.V0 = c.V0>>3;
                                            c.At = (uint)2147745792;
                                            c.At+=c.V0;
                                            c.V1 = p.ReadU8(c.At-(uint)16516);
                                            c.A0 = c.A0<<(int)c.A1;
                                            c.V1 = c.V1 | c.A0;
                                            c.At = (uint)2147745792;
                                            c.At+=c.V0;
                                            p.WriteU8(c.At-(uint)16516, (byte)c.V1);
                                        }
                                        // This block runs when bit 1 of the byte at 0x80097973 is
                                        // set and S3 lacks flag 0x1000000. If the word at
                                        // 0x80097410 is nonzero, the routine stored at 0x8003C7B4
                                        // is first called with the word at 0x80097414, and
                                        // 0x80097410 is then cleared. Setting the flag afterwards
                                        // limits this to once per entity.
                                        c.V0 = (uint)2148073472;
                                        c.V0 = p.ReadU8(c.V0+(uint)31091);
                                        c.V0 &= (uint)2;
                                        if(c.V0 == (uint)0)
                                        {
                                            c.S1 = (uint)16777216;
                                        }
                                        else
                                        {
                                            c.S1 = (uint)16777216;
                                            c.V0 = p.ReadU32(c.S3+(uint)52);
                                            c.V0 &= c.S1;
                                            if(c.V0 == (uint)0)
                                            {
                                                c.S0 = (uint)2148073472;
                                                c.S0+=(uint)29712;
                                                c.V0 = p.ReadU32(c.S0);
                                                if(c.V0 != (uint)0)
                                                {
                                                    c.A0 = (uint)2148073472;
                                                    c.A0 = p.ReadU32(c.A0+(uint)29716);
                                                    c.V0 = (uint)2147745792;
                                                    c.V0 = p.ReadU32(c.V0-(uint)14412);
                                                    c.RA = (uint)2149151124;
                                                    Dispatcher.Call(c,m,c.V0);
                                                    p.WriteU32(c.S0, 0);
                                                }
                                                // The text argument is the first word of S3's
                                                // 40-byte entry in the table pointed to by
                                                // 0x8003C808, found at id*40, computed as (id*4 +
                                                // id)*8. Id 3 gives offset 120. The health cap and
                                                // the death handling use the same entry stride.
                                                c.V1 = p.ReadU16(c.S3+(uint)58);
                                                c.V0 = c.V1<<2;
                                                c.V0+=c.V1;
                                                c.V1 = (uint)2147745792;
                                                c.V1 = p.ReadU32(c.V1-(uint)14328);
                                                c.V0 = c.V0<<3;
                                                c.V0+=c.V1;
                                                c.A0 = p.ReadU32(c.V0);
                                                c.A1 = (uint)0;
                                                c.RA = (uint)2149151172;
                                                BO7_BottomCornerText(c,m);
                                                c.V0 = p.ReadU32(c.S3+(uint)52);
                                                c.V0 = c.V0 | c.S1;
                                                p.WriteU32(c.S3+(uint)52, c.V0);
                                            }
                                        }
                                        // Bit 8 of the defender's +60, together with bit 4 of the
                                        // attacker's +60, sends the entity straight to the death
                                        // handling without damage. The marker is cleared first, so
                                        // the value later written to byte +73 along the chain
                                        // comes from the hit-value logic below.
                                        c.V0 = p.ReadU16(c.S7-(uint)2);
                                        c.V0 &= (uint)8;
                                        if(c.V0 == (uint)0)
                                        {
                                            p.WriteU8(c.SP+(uint)48, (byte)0);
                                        }
                                        else
                                        {
                                            p.WriteU8(c.SP+(uint)48, (byte)0);
                                            c.V0 = p.ReadU16(c.FP+(uint)60);
                                            c.V0 &= (uint)4;
                                            if(c.V0 != (uint)0) goto entity_killed;
                                        }
                                        // A health of zero in S3's signed +62 also goes straight
                                        // to the death handling.
                                        c.V0 = (uint)((short)p.ReadU16(c.S3+(uint)62));
                                        if(c.V0 != (uint)0)
                                        {
                                            c.V0 = (uint)((short)p.ReadU16(c.FP+(uint)64));
                                            // A zero signed +64 on the attacker skips the list
                                            // node, the midpoint and the damage call, and leaves
                                            // the hit value in S5 at zero.
                                            if(c.V0 == (uint)0)
                                            {
                                                c.S5 = (uint)0;
                                            }
                                            else
                                            {
                                                c.S5 = (uint)0;
                                                c.V0 = p.ReadU16(c.FP+(uint)60);
                                                c.V0 &= (uint)128;
                                                // Unless the attacker's +60 has bit 128, the hit
                                                // point moves to the midpoint between the attacker
                                                // and the defender. After an overlap S4 sits 16
                                                // bytes past the matched record, so S4-16 is the
                                                // attacker's x and S4-8 its y. Adding the sign bit
                                                // before halving rounds toward zero: x values 100
                                                // and 141 give 120, and a sum of -5 gives -2.
                                                if(c.V0 == (uint)0)
                                                {
                                                    c.S4-=(uint)16;
                                                    c.V0 = p.ReadU16(c.S4);
                                                    c.S4+=(uint)8;
                                                    c.A3 = p.ReadU16(c.SP+(uint)16);
                                                    c.V0 = c.S6+c.V0;
                                                    c.V0 = c.V0<<16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0>>31;
                                                    c.V1+=c.V0;
                                                    c.V0 = p.ReadU16(c.S4);
                                                    c.S6 = c.V1>>1;
                                                    c.V0 = c.A3+c.V0;
                                                    c.V0 = c.V0<<16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0>>31;
                                                    c.V1+=c.V0;
                                                    c.V1 = c.V1>>1;
                                                    p.WriteU16(c.SP+(uint)16, (ushort)c.V1);
                                                }
                                                // The list head is 0x80086FEC plus 52 times the word
                                                // at 0x800973F8, computed as ((3v*4) + v)*4. The
                                                // same formula is used again after both loops.
                                                c.V0 = (uint)2148073472;
                                                c.V0 = p.ReadU32(c.V0+(uint)29688);
                                                c.V1 = c.V0<<1;
                                                c.V1+=c.V0;
                                                c.V1 = c.V1<<2;
                                                c.V1+=c.V0;
                                                c.V1 = c.V1<<2;
                                                c.V0 = (uint)2148007936;
                                                c.V0+=(uint)28652;
                                                c.S0 = c.V1+c.V0;
                                                // A zero head skips the search. Otherwise the walk
                                                // follows the link word at +0 of each node until it
                                                // finds a node whose +50 is 8 or reaches a zero
                                                // link.
                                                if(c.S0 != (uint)0)
                                                {
                                                    do
                                                    {
                                                        Poll(c,m);
                                                        c.V1 = p.ReadU16(c.S0+(uint)50);
                                                        c.V0 = (uint)8;
                                                        if(c.V1 != c.V0)
                                                        {
                                                            c.V0 = (uint)409;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = (uint)409;
                                                            p.WriteU16(c.S0+(uint)14, (ushort)c.V0);
                                                            c.RA = (uint)2149151428;
                                                            // The chosen node becomes a 32-unit square at the
                                                            // hit point, jittered by two random values r and r'
                                                            // from 0 to 7. Its corner coordinates are x+r-16 and
                                                            // x+r+16, and y+r'-13 and y+r'+19, written as pairs
                                                            // at +8/+10, +20/+22, +32/+34 and +44/+46. +14 is
                                                            // set to 409, and its step byte +19 starts at 0.
                                                            Random_bo7(c,m);
                                                            c.V0 &= (uint)7;
                                                            c.V0-=(uint)13;
                                                            c.V0 = c.S6+c.V0;
                                                            c.V1 = c.V0-(uint)3;
                                                            c.V0+=(uint)29;
                                                            p.WriteU16(c.S0+(uint)32, (ushort)c.V1);
                                                            p.WriteU16(c.S0+(uint)8, (ushort)c.V1);
                                                            p.WriteU16(c.S0+(uint)44, (ushort)c.V0);
                                                            p.WriteU16(c.S0+(uint)20, (ushort)c.V0);
                                                            c.RA = (uint)2149151468;
                                                            Random_bo7(c,m);
                                                            c.V0 &= (uint)7;
                                                            c.A3 = p.ReadU16(c.SP+(uint)16);
                                                            c.V0-=(uint)10;
                                                            p.WriteU8(c.S0+(uint)19, (byte)0);
                                                            c.V0 = c.A3+c.V0;
                                                            c.V1 = c.V0-(uint)3;
                                                            c.V0+=(uint)29;
                                                            p.WriteU16(c.S0+(uint)22, (ushort)c.V1);
                                                            p.WriteU16(c.S0+(uint)10, (ushort)c.V1);
                                                            p.WriteU16(c.S0+(uint)46, (ushort)c.V0);
                                                            p.WriteU16(c.S0+(uint)34, (ushort)c.V0);
                                                            c.V1 = p.ReadU16(c.FP+(uint)36);
                                                            c.V0 = p.ReadU16(c.S7-(uint)26);
                                                            // +38 becomes one more than the larger of the
                                                            // attacker's +36 and the defender's +36, and +50
                                                            // becomes 2, so the walk stops at this node. Only
                                                            // one node is claimed per hit.
                                                            c.V0 = (uint)(c.V0 < c.V1?1:0);
                                                            if(c.V0 != (uint)0)
                                                            {
                                                                c.V0 = p.ReadU16(c.FP+(uint)36);
                                                                c.V0+=(uint)1;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = p.ReadU16(c.S7-(uint)26);
                                                                c.V0+=(uint)1;
                                                            }
                                                            p.WriteU16(c.S0+(uint)38, (ushort)c.V0);
                                                            c.V0 = (uint)2;
                                                            p.WriteU16(c.S0+(uint)50, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = p.ReadU32(c.S0);
                                                    } while(c.S0 != (uint)0);
                                                }
                                                c.V0 = (uint)((short)p.ReadU16(c.FP+(uint)64));
                                                // A health of exactly 32767 in S3 skips the damage
                                                // call and leaves the hit value at zero.
                                                if(c.V0 == (uint)0)
                                                {
                                                    c.A3 = (uint)32767;
                                                }
                                                else
                                                {
                                                    c.A3 = (uint)32767;
                                                    c.V0 = (uint)((short)p.ReadU16(c.S3+(uint)62));
                                                    if(c.V0 == c.A3)
                                                    {
                                                        c.S5 = (uint)0;
                                                        goto damage_ready;
                                                    }
                                                    c.S5 = (uint)0;
                                                    // The routine whose address is stored at 0x8003C828
                                                    // is called with the defender base in A0 and the
                                                    // attacker base in A1, and returns the hit value in
                                                    // V0. An attacker whose whole field +60 equals 4 has
                                                    // its value forced to zero.
                                                    c.A0 = p.ReadU32(c.SP+(uint)40);
                                                    c.V0 = (uint)2147745792;
                                                    c.V0 = p.ReadU32(c.V0-(uint)14296);
                                                    c.A1 = c.FP;
                                                    c.RA = (uint)2149151648;
                                                    Dispatcher.Call(c,m,c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = p.ReadU16(c.FP+(uint)60);
                                                    c.V0 = (uint)4;
                                                    if(c.V1 == c.V0)
                                                    {
                                                        c.S5 = (uint)0;
                                                    }
                                                    // When bit 1 of the byte at 0x8009796F is set, S3
                                                    // lacks flag 0x4000000 and the value is nonzero, an
                                                    // entity is taken from 0x8007D858 to 0x8007EFD8 and
                                                    // passed to DestroyEntity_bo7. It then gets 4 at
                                                    // +38, the pointer 0x80197B94 at +40, the hit point
                                                    // at +2 and +6, and the hit value at +48.
                                                    c.V0 = (uint)2148073472;
                                                    c.V0 = p.ReadU8(c.V0+(uint)31087);
                                                    c.V0 &= (uint)2;
                                                    if(c.V0 == (uint)0)
                                                    {
                                                        c.V1 = (uint)67108864;
                                                        goto damage_ready;
                                                    }
                                                    c.V1 = (uint)67108864;
                                                    c.V0 = p.ReadU32(c.S3+(uint)52);
                                                    c.V0 &= c.V1;
                                                    if(c.V0 != (uint)0)
                                                    {
                                                        c.V0 = c.S5&(uint)65535;
                                                        goto damage_ready;
                                                    }
                                                    c.V0 = c.S5&(uint)65535;
                                                    if(c.V0 == (uint)0)
                                                    {
                                                        c.V1 = c.S5&(uint)65535;
                                                        goto damage_masked;
                                                    }
                                                    c.V1 = c.S5&(uint)65535;
                                                    c.A0 = (uint)2148007936;
                                                    c.A0-=(uint)10152;
                                                    c.A1 = c.A0+(uint)6016;
                                                    c.RA = (uint)2149151740;
                                                    BO7_AllocEntity(c,m);
                                                    c.S1 = c.V0;
                                                    if(c.S1 == (uint)0)
                                                    {
                                                        c.V1 = c.S5&(uint)65535;
                                                        goto damage_masked;
                                                    }
                                                    c.V1 = c.S5&(uint)65535;
                                                    c.A0 = c.S1;
                                                    c.RA = (uint)2149151760;
                                                    DestroyEntity_bo7(c,m);
                                                    c.V0 = (uint)4;
                                                    p.WriteU16(c.S1+(uint)38, (ushort)c.V0);
                                                    c.V0 = (uint)2149122048;
                                                    c.V0+=(uint)31636;
                                                    p.WriteU32(c.S1+(uint)40, c.V0);
                                                    p.WriteU16(c.S1+(uint)2, (ushort)c.S6);
                                                    c.A3 = p.ReadU16(c.SP+(uint)16);
                                                    p.WriteU16(c.S1+(uint)48, (ushort)c.S5);
                                                    p.WriteU16(c.S1+(uint)6, (ushort)c.A3);
                                                    goto damage_ready;
                                                }
                                                c.S5 = (uint)0;
                                            }
                                            // The 16-bit hit value is classified here. Exactly
                                            // 0xC000 becomes zero. Bit 15 set puts 9 in the
                                            // marker. Otherwise bits 6 to 15 of the attacker's +66
                                            // are matched against ten 16-bit masks at 0x80180C48,
                                            // and the byte at 0x80180C5C for the lowest matching
                                            // index becomes the marker. No match, or none of those
                                            // bits, leaves the marker at zero.
                                            damage_ready:
                                            c.V1 = c.S5&(uint)65535;
                                            damage_masked:
                                            c.V0 = (uint)49152;
                                            if(c.V1 == c.V0)
                                            {
                                                c.V0 = c.S5&(uint)32768;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5&(uint)32768;
                                                if(c.V0 == (uint)0)
                                                {
                                                    c.A3 = (uint)9;
                                                }
                                                else
                                                {
                                                    c.A3 = (uint)9;
                                                    p.WriteU8(c.SP+(uint)48, (byte)c.A3);
                                                    goto damage_resolved;
                                                }
                                                c.S2 = p.ReadU16(c.FP+(uint)66);
                                                c.V0 = c.S2&(uint)65472;
                                                if(c.V0 == (uint)0)
                                                {
                                                    c.S0 = (uint)0;
                                                    goto damage_resolved;
                                                }
                                                c.S0 = (uint)0;
                                                c.A0 = (uint)2149056512;
                                                c.A0+=(uint)3144;
                                                c.V1 = c.S0&(uint)65535;
                                                while (true)
                                                {
                                                    Poll(c,m);
                                                    c.V0 = c.V1<<1;
                                                    c.V0+=c.A0;
                                                    c.V0 = p.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if(c.V0 != (uint)0)
                                                    {
                                                        c.S0+=(uint)1;
                                                        goto found_element;
                                                    }
                                                    c.S0+=(uint)1;
                                                    c.V0 = c.S0&(uint)65535;
                                                    c.V0 = (uint)(c.V0 < (uint)10?1:0);
                                                    if(c.V0 == (uint)0) break;
                                                    c.V1 = c.S0&(uint)65535;
                                                }
                                                c.V1 = c.S0&(uint)65535;
                                                c.V0 = c.S5&(uint)65535;
                                                goto damage_tested;
                                                found_element:
                                                c.At = (uint)2149056512;
                                                c.At+=c.V1;
                                                c.V1 = p.ReadU8(c.At+(uint)3164);
                                                p.WriteU8(c.SP+(uint)48, (byte)c.V1);
                                                goto damage_resolved;
                                            }
                                            // The exact value 0xC000 ORs bit 32 into S3's byte +72
                                            // and clears the hit value, so it ends in the
                                            // no-damage handling with that mark.
                                            c.V0 = p.ReadU8(c.S3+(uint)72);
                                            c.S5 = (uint)0;
                                            c.V0 = c.V0 | (uint)32;
                                            p.WriteU8(c.S3+(uint)72, (byte)c.V0);
                                            damage_resolved:
                                            c.V0 = c.S5&(uint)65535;
                                            // A zero value goes to the no-damage handling. With
                                            // bit 15 set, the low 14 bits are added to health and
                                            // capped by the 16-bit value at +4 of S3's 40-byte
                                            // entry. Example: health 90, value 20 and cap 100 give
                                            // 100. This path skips the call, the grading and the
                                            // subtraction below.
                                            damage_tested:
                                            if(c.V0 == (uint)0)
                                            {
                                                c.V0 = c.S5&(uint)32768;
                                                goto no_damage;
                                            }
                                            c.V0 = c.S5&(uint)32768;
                                            if(c.V0 == (uint)0)
                                            {
                                                c.V0 = c.S5&(uint)16383;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5&(uint)16383;
                                                c.V1 = p.ReadU16(c.S3+(uint)62);
                                                c.A0 = p.ReadU16(c.S3+(uint)58);
                                                c.V1+=c.V0;
                                                c.V0 = c.A0<<2;
                                                c.V0+=c.A0;
                                                c.V0 = c.V0<<3;
                                                p.WriteU16(c.S3+(uint)62, (ushort)c.V1);
                                                c.A0 = (uint)2147745792;
                                                c.A0 = p.ReadU32(c.A0-(uint)14328);
                                                c.V1 = c.V1<<16;
                                                c.V0+=c.A0;
                                                c.S2 = p.ReadU16(c.V0+(uint)4);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (uint)((int)c.S2 < (int)c.V1?1:0);
                                                if(c.V1 == (uint)0) goto propagate_hit;
                                                p.WriteU16(c.S3+(uint)62, (ushort)c.S2);
                                                goto propagate_hit;
                                            }
                                            // On the damage path the value is cut to its low 14
                                            // bits. When S3 has flag 16, the routine stored at
                                            // 0x8003C7DC is called with 1797 if the word at
                                            // 0x8003C9A0 is nonzero. Otherwise it is called with
                                            // 1582 if the attacker's +106 has bit 128, or with
                                            // 1656 if not.
                                            c.V0 = p.ReadU32(c.S3+(uint)52);
                                            c.V0 &= (uint)16;
                                            if(c.V0 == (uint)0)
                                            {
                                                c.S5 = c.S5&(uint)16383;
                                            }
                                            else
                                            {
                                                c.S5 = c.S5&(uint)16383;
                                                c.V0 = (uint)2147745792;
                                                c.V0 = p.ReadU32(c.V0-(uint)13920);
                                                if(c.V0 == (uint)0)
                                                {
                                                    c.A0 = (uint)1797;
                                                }
                                                else
                                                {
                                                    c.A0 = (uint)1797;
                                                    c.V0 = (uint)2147745792;
                                                    c.V0 = p.ReadU32(c.V0-(uint)14372);
                                                    goto play_hit_sound;
                                                }
                                                c.V0 = p.ReadU16(c.FP+(uint)106);
                                                c.V0 &= (uint)128;
                                                if(c.V0 == (uint)0)
                                                {
                                                    c.A0 = (uint)1582;
                                                }
                                                else
                                                {
                                                    c.A0 = (uint)1582;
                                                    c.V0 = (uint)2147745792;
                                                    c.V0 = p.ReadU32(c.V0-(uint)14372);
                                                    goto play_hit_sound;
                                                }
                                                c.V0 = (uint)2147745792;
                                                c.V0 = p.ReadU32(c.V0-(uint)14372);
                                                c.A0 = (uint)1656;
                                                play_hit_sound:
                                                c.RA = (uint)2149152160;
                                                Dispatcher.Call(c,m,c.V0);
                                            }
                                            // A health of 32766 is left untouched. Otherwise the
                                            // health before the hit is graded by ORing a value
                                            // into byte +72: 3 when health is below twice the
                                            // damage, 2 when below four times, and 1 otherwise.
                                            // Example: health 50 and damage 20 give 2, since 50 is
                                            // not below 40 but is below 80; the health then drops
                                            // to 30.
                                            c.V1 = (uint)((short)p.ReadU16(c.S3+(uint)62));
                                            c.V0 = (uint)32766;
                                            if(c.V1 == c.V0)
                                            {
                                                c.A0 = c.S5&(uint)65535;
                                            }
                                            else
                                            {
                                                c.A0 = c.S5&(uint)65535;
                                                c.V0 = c.A0<<1;
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0?1:0);
                                                if(c.V0 != (uint)0)
                                                {
                                                    c.V0 = p.ReadU8(c.S3+(uint)72);
                                                    c.V0 = c.V0 | (uint)3;
                                                }
                                                else
                                                {
                                                    c.V0 = c.A0<<2;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0?1:0);
                                                    if(c.V0 != (uint)0)
                                                    {
                                                        c.V0 = p.ReadU8(c.S3+(uint)72);
                                                        c.V0 = c.V0 | (uint)2;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = p.ReadU8(c.S3+(uint)72);
                                                        c.V0 = c.V0 | (uint)1;
                                                    }
                                                }
                                                p.WriteU8(c.S3+(uint)72, (byte)c.V0);
                                                c.V0 = p.ReadU16(c.S3+(uint)62);
                                                c.V0-=c.S5;
                                                p.WriteU16(c.S3+(uint)62, (ushort)c.V0);
                                            }
                                            // When the attacker's +66 has bit 6 and S3's +60 has
                                            // bit 4, an entity from slots 96 to 127 is created
                                            // with 13 as first argument. It is placed at the hit
                                            // point, +36 is set to 192, and +48 is set to 1 when
                                            // the defender's x is left of the hit x.
                                            c.V0 = p.ReadU16(c.FP+(uint)66);
                                            c.V0 &= (uint)64;
                                            if(c.V0 != (uint)0)
                                            {
                                                c.V0 = p.ReadU16(c.S3+(uint)60);
                                                c.V0 &= (uint)16;
                                                if(c.V0 != (uint)0)
                                                {
                                                    c.A0 = (uint)2148007936;
                                                    c.A0-=(uint)22184;
                                                    c.A1 = c.A0+(uint)6016;
                                                    c.RA = (uint)2149152320;
                                                    BO7_AllocEntity(c,m);
                                                    c.S1 = c.V0;
                                                    if(c.S1 == (uint)0)
                                                    {
                                                        c.A0 = (uint)13;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = (uint)13;
                                                        c.A1 = p.ReadU32(c.SP+(uint)40);
                                                        c.A2 = c.S1;
                                                        c.RA = (uint)2149152344;
                                                        BO7_CreateEntityFromEntity(c,m);
                                                        // Both 16-bit x values are sign-extended before
                                                        // comparing, so a defender at x -5 with the hit at
                                                        // 10 still counts as left of it.
                                                        c.V0 = c.S6<<16;
                                                        c.V1 = (uint)((short)p.ReadU16(c.S7-(uint)60));
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0?1:0);
                                                        if(c.V1 == (uint)0)
                                                        {
                                                            c.V0 = 1;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 1;
                                                            p.WriteU16(c.S1+(uint)48, (ushort)c.V0);
                                                        }
                                                        p.WriteU16(c.S1+(uint)2, (ushort)c.S6);
                                                        c.A3 = p.ReadU16(c.SP+(uint)16);
                                                        c.V0 = (uint)192;
                                                        p.WriteU16(c.S1+(uint)6, (ushort)c.A3);
                                                        p.WriteU16(c.S1+(uint)36, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                            // If health is still positive, the chain linked
                                            // through the +96 pointers is walked from S3. Each
                                            // entity on it gets its cooldown byte for the
                                            // attacker's +58 set from the attacker's byte +73,
                                            // which blocks this attacker for that many passes.
                                            propagate_hit:
                                            c.V0 = (uint)((short)p.ReadU16(c.S3+(uint)62));
                                            if((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A1 = p.ReadU16(c.FP+(uint)58);
                                                c.A2 = (uint)4194304;
                                                c.V1 = c.S1+c.A1;
                                                while (true)
                                                {
                                                    Poll(c,m);
                                                    c.A0 = p.ReadU8(c.FP+(uint)73);
                                                    // Addresses are compared unsigned. Chain entities
                                                    // stored after S3 in memory get the attacker's +73
                                                    // plus one, and the rest get it unchanged. Example:
                                                    // +73 = 8 gives 9 to a later entity and 8 to S3
                                                    // itself.
                                                    c.V0 = (uint)(c.S3 < c.S1?1:0);
                                                    if(c.V0 == (uint)0)
                                                    {
                                                        p.WriteU8(c.V1+(uint)109, (byte)c.A0);
                                                    }
                                                    else
                                                    {
                                                        p.WriteU8(c.V1+(uint)109, (byte)c.A0);
                                                        c.V0 = c.A0+(uint)1;
                                                        p.WriteU8(c.V1+(uint)109, (byte)c.V0);
                                                    }
                                                    // Unless the defender has flag 0x400000, each chain
                                                    // entity takes the attacker's +88. Its +106 is
                                                    // filled from +22 when +106 is zero and the flags'
                                                    // low nibble is clear. Then 15 is ORed into its
                                                    // flags and the marker goes into byte +73.
                                                    c.V0 = p.ReadU32(c.S7-(uint)10);
                                                    c.V0 &= c.A2;
                                                    if(c.V0 == (uint)0)
                                                    {
                                                        c.V0 = p.ReadU16(c.FP+(uint)88);
                                                        p.WriteU16(c.S1+(uint)88, (ushort)c.V0);
                                                    }
                                                    c.V0 = p.ReadU16(c.S1+(uint)106);
                                                    if(c.V0 == (uint)0)
                                                    {
                                                        c.V0 = p.ReadU32(c.S1+(uint)52);
                                                        c.V0 &= (uint)15;
                                                        if(c.V0 == (uint)0)
                                                        {
                                                            c.V0 = p.ReadU16(c.S1+(uint)22);
                                                            p.WriteU16(c.S1+(uint)106, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = p.ReadU32(c.S1+(uint)52);
                                                    c.A3 = p.ReadU8(c.SP+(uint)48);
                                                    c.V0 = c.V0 | (uint)15;
                                                    p.WriteU8(c.S1+(uint)73, (byte)c.A3);
                                                    p.WriteU32(c.S1+(uint)52, c.V0);
                                                    // A zero link ends the slot through next_entity;
                                                    // returning to S3 ends it after moving S7 itself.
                                                    // Both routes move S7 on by 188.
                                                    c.S1 = p.ReadU32(c.S1+(uint)96);
                                                    if(c.S1 == (uint)0) goto next_entity;
                                                    if(c.S1 == c.S3) break;
                                                    c.V1 = c.S1+c.A1;
                                                }
                                                c.V1 = c.S1+c.A1;
                                                c.S7+=(uint)188;
                                                goto advance_entity;
                                            }
                                        }
                                        // Death handling for S3. BO7_PreventEntityFromRespawning
                                        // runs first, and S6 becomes S3's 40-byte entry. Unless
                                        // byte +72 has bit 128, the routine stored at 0x8003C848
                                        // is called with the entry's +24 in A0 and +22 in A1.
                                        entity_killed:
                                        c.A0 = c.S3;
                                        c.RA = (uint)2149152584;
                                        BO7_PreventEntityFromRespawning(c,m);
                                        c.V0 = p.ReadU16(c.S3+(uint)58);
                                        c.A0 = (uint)2147745792;
                                        c.A0 = p.ReadU32(c.A0-(uint)14328);
                                        c.V1 = c.V0<<2;
                                        c.V1+=c.V0;
                                        c.V1 = c.V1<<3;
                                        c.V0 = p.ReadU8(c.S3+(uint)72);
                                        c.V0 &= (uint)128;
                                        if(c.V0 != (uint)0)
                                        {
                                            c.S6 = c.V1+c.A0;
                                        }
                                        else
                                        {
                                            c.S6 = c.V1+c.A0;
                                            c.A0 = p.ReadU16(c.S6+(uint)24);
                                            c.A1 = p.ReadU16(c.S6+(uint)22);
                                            c.V0 = (uint)2147745792;
                                            c.V0 = p.ReadU32(c.V0-(uint)14264);
                                            c.RA = (uint)2149152656;
                                            Dispatcher.Call(c,m,c.V0);
                                            c.V0 = p.ReadU32(c.S3+(uint)52);
                                            c.V0 &= (uint)4096;
                                            if(c.V0 == (uint)0)
                                            {
                                                c.V0 = (uint)983040;
                                            }
                                            else
                                            {
                                                c.V0 = (uint)983040;
                                                c.A0 = (uint)2148073472;
                                                c.A0+=(uint)31732;
                                                c.V1 = p.ReadU32(c.A0);
                                                c.V0 = c.V0 | (uint)16958;
                                                // 983040 | 16958 is 999998, so with flag 4096 the
                                                // counter at 0x80097BF4 is raised only while it is
                                                // at most 999998. Example: 999998 becomes 999999,
                                                // which is then left alone.
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1?1:0);
                                                if(c.V0 != (uint)0)
                                                {
                                                    c.V0 = c.V1+(uint)1;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1+(uint)1;
                                                    p.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 10 and 11 of S3's +52 enable a drop roll. rand() is
                                        // called, and the table byte at 0x80180C34 indexed by
                                        // those bits shifted down, 1 to 3, is passed to the
                                        // routine stored at 0x8003C878. The drop proceeds only
                                        // when the random value's low byte is below what that
                                        // routine returns. Example: a return of 64 drops on a low
                                        // byte of 40 but not on 200.
                                        c.V0 = p.ReadU16(c.S3+(uint)52);
                                        c.S0 = c.V0&(uint)3072;
                                        if(c.S0 == (uint)0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = (uint)2149152736;
                                            SoTN_main.rand(c,m);
                                            c.V1 = c.S0>>10;
                                            c.At = (uint)2149056512;
                                            c.At+=c.V1;
                                            c.A0 = p.ReadU8(c.At+(uint)3124);
                                            c.V1 = (uint)2147745792;
                                            c.V1 = p.ReadU32(c.V1-(uint)14216);
                                            c.S0 = c.V0&(uint)255;
                                            c.RA = (uint)2149152772;
                                            Dispatcher.Call(c,m,c.V1);
                                            c.S0 = (uint)((int)c.S0 < (int)c.V0?1:0);
                                            if(c.S0 == (uint)0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A0 = (uint)2148007936;
                                                c.A0-=(uint)22184;
                                                c.A1 = c.A0+(uint)6016;
                                                c.RA = (uint)2149152800;
                                                BO7_AllocEntity(c,m);
                                                c.S1 = c.V0;
                                                if(c.S1 == (uint)0)
                                                {
                                                    c.S5 = (uint)0;
                                                }
                                                else
                                                {
                                                    c.S5 = (uint)0;
                                                    c.V1 = p.ReadU16(c.SP+(uint)24);
                                                    c.V0 = (uint)5;
                                                    // Attack type 5, read from stack +24, draws the drop
                                                    // from a weighted list of 16-bit (threshold, id)
                                                    // pairs at 0x80180CA8. The walk stops at the first
                                                    // threshold not below rand() & 4095 and takes the id
                                                    // that follows it. Example: thresholds 1000 and 4095
                                                    // with a draw of 2500 pick the second pair's id. The
                                                    // loop has no other bound.
                                                    if(c.V1 == c.V0)
                                                    {
                                                        c.S0 = (uint)2149056512;
                                                        c.S0+=(uint)3240;
                                                        c.RA = (uint)2149152844;
                                                        SoTN_main.rand(c,m);
                                                        c.V1 = c.V0&(uint)4095;
                                                        while (true)
                                                        {
                                                            Poll(c,m);
                                                            c.V0 = p.ReadU16(c.S0);
                                                            c.V0 = (uint)(c.V0 < c.V1?1:0);
                                                            if(c.V0 == (uint)0)
                                                            {
                                                                c.S0+=(uint)2;
                                                                break;
                                                            }
                                                            c.S0+=(uint)2;
                                                            c.S0+=(uint)2;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other attack types call the routine stored at
                                                        // 0x8003C87C with S3's entry. If its result has bit
                                                        // 64, the id is the entry's +26, and S5 is taken
                                                        // from the table at 0x80180914; an id of 371 becomes
                                                        // 362 instead when the word at 0x8003BDE0 is zero.
                                                        // If the result has bit 32, the id is the entry's
                                                        // +28. Otherwise the result itself indexes the
                                                        // 16-bit table at 0x80180C68.
                                                        c.V0 = (uint)2147745792;
                                                        c.V0 = p.ReadU32(c.V0-(uint)14212);
                                                        c.A0 = c.S6;
                                                        c.RA = (uint)2149152896;
                                                        Dispatcher.Call(c,m,c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1&(uint)64;
                                                        if(c.V0 == (uint)0)
                                                        {
                                                            c.S2 = c.V1;
                                                        }
                                                        else
                                                        {
                                                            c.S2 = c.V1;
                                                            c.S2 = p.ReadU16(c.S6+(uint)26);
                                                            c.V0 = (uint)371;
                                                            c.V1 = c.S2&(uint)65535;
                                                            if(c.V1 == c.V0)
                                                            {
                                                                c.V0 = (uint)2147745792;
                                                                c.V0 = p.ReadU32(c.V0-(uint)16928);
                                                                if(c.V0 == (uint)0)
                                                                {
                                                                    c.S2 = (uint)362;
                                                                    goto drop_chosen;
                                                                }
                                                            }
                                                            c.V0 = p.ReadU16(c.S3+(uint)58);
                                                            c.V0 = c.V0<<1;
                                                            c.At = (uint)2149056512;
                                                            c.At+=c.V0;
                                                            c.S5 = p.ReadU16(c.At+(uint)2324);
                                                            c.V0 = c.S2&(uint)65535;
                                                            goto drop_id_ready;
                                                        }
                                                        c.V0 = c.V1&(uint)32;
                                                        if(c.V0 == (uint)0)
                                                        {
                                                            c.V0 = c.S2&(uint)65535;
                                                            goto drop_from_table;
                                                        }
                                                        c.V0 = c.S2&(uint)65535;
                                                        c.S2 = p.ReadU16(c.S6+(uint)28);
                                                        c.V0 = c.S2&(uint)65535;
                                                        goto drop_id_ready;
                                                    }
                                                    c.S2 = p.ReadU16(c.S0);
                                                    c.V0 = c.S2&(uint)65535;
                                                    goto drop_id_ready;
                                                    drop_from_table:
                                                    c.V0 = c.V0<<1;
                                                    c.At = (uint)2149056512;
                                                    c.At+=c.V0;
                                                    c.S2 = p.ReadU16(c.At+(uint)3176);
                                                    drop_chosen:
                                                    c.V0 = c.S2&(uint)65535;
                                                    drop_id_ready:
                                                    c.V0 = (uint)(c.V0 < (uint)128?1:0);
                                                    if(c.V0 != (uint)0)
                                                    {
                                                        c.A0 = (uint)3;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = (uint)3;
                                                        c.S2-=(uint)128;
                                                        c.A0 = (uint)10;
                                                    }
                                                    c.A1 = p.ReadU32(c.SP+(uint)40);
                                                    c.A2 = c.S1;
                                                    c.RA = (uint)2149153084;
                                                    BO7_CreateEntityFromEntity(c,m);
                                                    c.V1 = (uint)4294705152;
                                                    c.V1 = c.V1 | (uint)32768;
                                                    c.V0 = c.S5&(uint)65535;
                                                    p.WriteU32(c.S1+(uint)148, c.V0);
                                                    p.WriteU16(c.S1+(uint)48, (ushort)c.S2);
                                                    p.WriteU32(c.S1+(uint)12, c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // Every entity on S3's chain has bits 0x10C100 set and bit
                                        // 0x20000000 cleared in its flags +52. Its +106 is filled
                                        // from +22 when zero, 15 is ORed into the flags, and the
                                        // marker goes into byte +73. Bit 0x100 is the one tested
                                        // at the top of each slot and after apply_hit, so these
                                        // entities are skipped from then on.
                                        c.A1 = (uint)1048576;
                                        c.A1 = c.A1 | (uint)49408;
                                        c.A0 = (uint)3758030848;
                                        c.A0 = c.A0 | (uint)65535;
                                        do
                                        {
                                            Poll(c,m);
                                            c.V0 = p.ReadU32(c.S1+(uint)52);
                                            c.V1 = p.ReadU16(c.S1+(uint)106);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if(c.V1 != (uint)0)
                                            {
                                                p.WriteU32(c.S1+(uint)52, c.V0);
                                            }
                                            else
                                            {
                                                p.WriteU32(c.S1+(uint)52, c.V0);
                                                c.V0 = p.ReadU16(c.S1+(uint)22);
                                                p.WriteU16(c.S1+(uint)106, (ushort)c.V0);
                                            }
                                            c.V0 = p.ReadU32(c.S1+(uint)52);
                                            c.A3 = p.ReadU8(c.SP+(uint)48);
                                            c.V0 = c.V0 | (uint)15;
                                            p.WriteU8(c.S1+(uint)73, (byte)c.A3);
                                            p.WriteU32(c.S1+(uint)52, c.V0);
                                            c.S1 = p.ReadU32(c.S1+(uint)96);
                                            // As in the damage path, a zero link leaves through
                                            // next_entity, and returning to S3 leaves after moving
                                            // S7 directly.
                                            if(c.S1 == (uint)0) goto next_entity;
                                        } while(c.S1 != c.S3);
                                        c.S7+=(uint)188;
                                        goto advance_entity;
                                        // With a zero hit value, S3's byte +72 gets bit 16 only
                                        // when its low four bits are clear. If S3 also has flag 16
                                        // and the attacker's +64 is nonzero, the routine stored at
                                        // 0x8003C7DC is called with 1553.
                                        no_damage:
                                        c.V1 = p.ReadU8(c.S3+(uint)72);
                                        c.V0 = c.V1&(uint)15;
                                        if(c.V0 != (uint)0)
                                        {
                                            c.V0 = c.V1 | (uint)16;
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 | (uint)16;
                                            p.WriteU8(c.S3+(uint)72, (byte)c.V0);
                                        }
                                        c.V0 = p.ReadU32(c.S3+(uint)52);
                                        c.V0 &= (uint)16;
                                        if(c.V0 == (uint)0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)((short)p.ReadU16(c.FP+(uint)64));
                                            if(c.V0 != (uint)0)
                                            {
                                                c.V0 = (uint)2147745792;
                                                c.V0 = p.ReadU32(c.V0-(uint)14372);
                                                c.A0 = (uint)1553;
                                                c.RA = (uint)2149153296;
                                                Dispatcher.Call(c,m,c.V0);
                                            }
                                        }
                                        // Cooldown bytes are still set along S3's chain, as in the
                                        // damage path. When the defender's own +62 is 32767, chain
                                        // entities whose +62 is not 32767 are skipped. The walk
                                        // stops at a zero link or on returning to S3.
                                        c.A1 = p.ReadU16(c.FP+(uint)58);
                                        do
                                        {
                                            Poll(c,m);
                                            c.V1 = (uint)((short)p.ReadU16(c.S7));
                                            c.A3 = (uint)32767;
                                            if(c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)((short)p.ReadU16(c.S1+(uint)62));
                                                if(c.V0 != c.V1) goto next_link;
                                            }
                                            c.V1 = c.S1+c.A1;
                                            c.A0 = p.ReadU8(c.FP+(uint)73);
                                            c.V0 = (uint)(c.S3 < c.S1?1:0);
                                            if(c.V0 == (uint)0)
                                            {
                                                p.WriteU8(c.V1+(uint)109, (byte)c.A0);
                                            }
                                            else
                                            {
                                                p.WriteU8(c.V1+(uint)109, (byte)c.A0);
                                                c.V0 = c.A0+(uint)1;
                                                p.WriteU8(c.V1+(uint)109, (byte)c.V0);
                                            }
                                            next_link:
                                            c.S1 = p.ReadU32(c.S1+(uint)96);
                                        } while(c.S1 != (uint)0 && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
                // Both slot exits meet here: next_entity moves S7 to the next slot, and
                // advance_entity is entered by paths that already did. The slot base at +40 steps
                // by 188 until it reaches 0x8007C0D8.
                next_entity:
                c.S7+=(uint)188;
                advance_entity:
                c.A3 = p.ReadU32(c.SP+(uint)40);
                c.V0 = (uint)2148007936;
                c.V0-=(uint)16168;
                c.A3+=(uint)188;
                c.V0 = (uint)(c.A3 < c.V0?1:0);
                if(c.V0 == (uint)0) break;
                p.WriteU32(c.SP+(uint)40, c.A3);
            }
            p.WriteU32(c.SP+(uint)40, c.A3);
        }
        // The last pass steps every node of the same list whose +50 is not 8. The step s in byte
        // +19 picks bytes a and b from tables at 0x80180C38 and 0x80180C40. These are written as
        // corners (a,b), (a+32,b), (a,b+32) and (a+32,b+32) at +12/+13, +24/+25, +36/+37 and
        // +48/+49.
        c.V0 = (uint)2148073472;
        c.V0 = p.ReadU32(c.V0+(uint)29688);
        c.V1 = c.V0<<1;
        c.V1+=c.V0;
        c.V1 = c.V1<<2;
        c.V1+=c.V0;
        c.V1 = c.V1<<2;
        c.V0 = (uint)2148007936;
        c.V0+=(uint)28652;
        c.S0 = c.V1+c.V0;
        if(c.S0 == (uint)0)
        {
            c.A1 = (uint)8;
        }
        else
        {
            c.A1 = (uint)8;
            do
            {
                Poll(c,m);
                c.V0 = p.ReadU16(c.S0+(uint)50);
                if(c.V0 != c.A1)
                {
                    c.A3 = p.ReadU8(c.S0+(uint)19);
                    p.WriteU8(c.SP+(uint)48, (byte)c.A3);
                    c.A0 = p.ReadU8(c.SP+(uint)48);
                    c.At = (uint)2149056512;
                    c.At+=c.A0;
                    c.V0 = p.ReadU8(c.At+(uint)3128);
                    c.V1 = c.V0+(uint)32;
                    p.WriteU8(c.S0+(uint)36, (byte)c.V0);
                    p.WriteU8(c.S0+(uint)12, (byte)c.V0);
                    p.WriteU8(c.S0+(uint)48, (byte)c.V1);
                    p.WriteU8(c.S0+(uint)24, (byte)c.V1);
                    c.At = (uint)2149056512;
                    c.At+=c.A0;
                    c.V0 = p.ReadU8(c.At+(uint)3136);
                    c.A3+=(uint)1;
                    p.WriteU8(c.SP+(uint)48, (byte)c.A3);
                    c.V1 = c.V0+(uint)32;
                    p.WriteU8(c.S0+(uint)25, (byte)c.V0);
                    p.WriteU8(c.S0+(uint)13, (byte)c.V0);
                    p.WriteU8(c.S0+(uint)49, (byte)c.V1);
                    p.WriteU8(c.S0+(uint)37, (byte)c.V1);
                    c.V0 = p.ReadU8(c.SP+(uint)48);
                    // The step count is kept at stack +48 while the node is updated, since the
                    // marker is no longer needed. After the seventh step (s = 6 on entry), +50
                    // goes back to 8, which the hit path looks for when claiming a node; otherwise
                    // +19 takes the next step.
                    c.V0 = (uint)(c.V0 < (uint)7?1:0);
                    if(c.V0 == (uint)0)
                    {
                        p.WriteU16(c.S0+(uint)50, (ushort)c.A1);
                    }
                    else
                    {
                        c.A3 = p.ReadU8(c.SP+(uint)48);
                        p.WriteU8(c.S0+(uint)19, (byte)c.A3);
                    }
                }
                // The walk follows the link word at +0 of each node and stops at a zero link.
                c.S0 = p.ReadU32(c.S0);
            } while(c.S0 != (uint)0);
        }
        // Restores the callee-saved registers and RA from the same offsets used at entry, then
        // releases the 96-byte frame.
        c.RA = p.ReadU32(c.SP+(uint)92);
        c.FP = p.ReadU32(c.SP+(uint)88);
        c.S7 = p.ReadU32(c.SP+(uint)84);
        c.S6 = p.ReadU32(c.SP+(uint)80);
        c.S5 = p.ReadU32(c.SP+(uint)76);
        c.S4 = p.ReadU32(c.SP+(uint)72);
        c.S3 = p.ReadU32(c.SP+(uint)68);
        c.S2 = p.ReadU32(c.SP+(uint)64);
        c.S1 = p.ReadU32(c.SP+(uint)60);
        c.S0 = p.ReadU32(c.SP+(uint)56);
        c.SP+=(uint)96;
    }
}
