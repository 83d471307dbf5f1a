/*
 * Runs one update of an entity whose record address arrives in A0 and stays in S1. The 16-bit step
 * at offset 44 is forced to 6 when bit 256 of the word at offset 52 is set. The step then picks an
 * entry from a seven-word table, and the entry is matched against a fixed set of handler
 * addresses. The handlers initialize the record, wait on collision checks, animate and set the
 * side flag at offset 20, run sub-states keyed by offset 46, spawn children from per-index tables
 * and destroy records. Several handlers also work on the record 188 bytes past S1. Handlers reach
 * one of two register-restoring exits or end by calling func_801CEC54 and returning.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;


public static partial class SoTN_te1 {

    /// <summary>
    /// Takes the entity record address in A0 and works through the register set in c and the memory
    /// in p. Nothing is returned; every effect is a write into this record, into records it creates
    /// or into called routines.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD5D0(CpuContext c, IMemory m) {
        var p = (PSMemory)m;
        // Reserves a 48-byte frame and stores RA and S0–S5 at offsets 16–40. They are reloaded at
        // L_801CDD10 or L_801CDDE4.
        c.SP = c.SP - 48;
        p.WriteU32(c.SP + 20, c.S1);
        // S1 holds the entity record for the whole call, and every field offset named in these
        // comments is relative to it. Data addresses such as +8088 are offsets from the shared
        // 2149056512 constant.
        c.S1 = c.A0;
        p.WriteU32(c.SP + 40, c.RA);
        p.WriteU32(c.SP + 36, c.S5);
        p.WriteU32(c.SP + 32, c.S4);
        p.WriteU32(c.SP + 28, c.S3);
        p.WriteU32(c.SP + 24, c.S2);
        p.WriteU32(c.SP + 16, c.S0);
        // When bit 256 of the word at offset 52 is set, 6 is written to the step before dispatch,
        // so the flag overrides whatever step was stored.
        c.V0 = p.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0) {
            c.V0 = 6;
        }
        else {
            c.V0 = 6;
            p.WriteU16(c.S1 + 44, (ushort)(c.V0));
        }
        c.V1 = p.ReadU16(c.S1 + 44);
        // The step is read as an unsigned halfword, so it is never negative. Any value of 7 or
        // more skips every handler and goes straight to the restore at L_801CDD10.
        c.V0 = (uint)((int)(c.V1) < 7 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = (uint)(c.V1) << 2;
        }
        else {
            c.V0 = (uint)(c.V1) << 2;
            // Table entries are 4 bytes wide. Example: step 3 reads the word 12 bytes after the
            // table's start.
            c.At = 2149318656;
            c.At = (uint)(c.At + c.V0);
            c.V0 = p.ReadU32(c.At - 5340);
            // The loaded word is compared against a fixed set of values in a binary tree, and a
            // match jumps to its local label. Any other value is run through Dispatcher.Call,
            // after which the method returns without reloading the saved registers.
            global::System.UInt32 __v0 = c.V0;
            if (__v0 <= 0x801CE004) {
                if (__v0 <= 0x801CD788) {
                    if (__v0 <= 0x801CD67C) {
                        if (__v0 == 0x801CD638) goto L_801CD630;
                        if (__v0 == 0x801CD67C) goto L_801CD638;
                    }
                    else {
                        if (__v0 == 0x801CD6A8) goto L_801CD6A0;
                        if (__v0 == 0x801CD710) goto L_801CD704;
                        if (__v0 == 0x801CD788) goto L_801CD71C;
                    }
                }
                else if (__v0 <= 0x801CD9A0) {
                    if (__v0 == 0x801CD890) goto L_801CD974;
                    if (__v0 == 0x801CD9A0) goto L_801CD9A8;
                }
                else {
                    if (__v0 == 0x801CDFA4) goto L_801CD994;
                    if (__v0 == 0x801CDFD8) goto L_801CD9F4;
                    if (__v0 == 0x801CE004) goto L_801CD9FC;
                }
            }
            else if (__v0 <= 0x801CE460) {
                if (__v0 <= 0x801CE0E4) {
                    if (__v0 == 0x801CE06C) goto L_801CDC04;
                    if (__v0 == 0x801CE0E4) goto L_801CDC34;
                }
                else {
                    if (__v0 == 0x801CE13C) goto L_801CDC5C;
                    if (__v0 == 0x801CE348) goto L_801CDCEC;
                    if (__v0 == 0x801CE460) goto L_801CDD0C;
                }
            }
            else if (__v0 <= 0x801CE7EC) {
                if (__v0 == 0x801CE7C8) goto L_801CDED8;
                if (__v0 == 0x801CE7EC) goto L_801CDF00;
            }
            else {
                if (__v0 == 0x801CE840) goto L_801CDFA8;
                if (__v0 == 0x801CE8C4) goto L_801CE018;
                if (__v0 == 0x801CEA18) goto L_801CE1BC;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_801CD630: 
            c.A0 = 2149056512 + 2684;
            c.RA = 2149373512;
            TE1_InitializeEntity(c, m);
            c.V0 = p.ReadU16(c.S1 + 48);
            if (c.V0 == 0) {
                c.V0 = 80;
            }
            else {
                c.V0 = 80;
                c.V0 = p.ReadU16(c.S1 + 22);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S1 + 22, (ushort)(c.V0));
                c.V0 = 80;
            }
            p.WriteU8(c.S1 + 124, (byte)(c.V0));
            p.WriteU8(c.S1 + 128, 0);
            p.WriteU8(c.S1 + 132, 0);
            goto L_801CDD10;
            L_801CD638: 
            c.A0 = 2149056512 + 8096;
            c.RA = 2149373580;
            TE1_UnkCollisionFunc3(c, m);
            if (c.V0 == 0) {
                goto L_801CDD10;
            }
            c.V0 = p.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S1 + 44, (ushort)(c.V0));
            goto L_801CDD10;
            L_801CD6A0: 
            c.A0 = 2149056512 + 7896;
            c.A1 = c.S1;
            c.RA = 2149373624;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 2149373640;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                p.WriteU16(c.S1 + 20, (ushort)(c.V0));
            }
            // Byte 128 copies the side flag and picks the sign of the word at offset 8: 32768 when
            // it is set, 4294934528 (−32768 as signed) when it is clear.
            c.V0 = p.ReadU8(c.S1 + 20);
            p.WriteU8(c.S1 + 128, (byte)(c.V0));
            c.V0 = p.ReadU8(c.S1 + 128);
            if (c.V0 != 0) {
                c.V0 = 32768;
            }
            else {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            p.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149373692;
            // The routine's V0 result is compared signed with 76. Below 76 the step switches to 3,
            // while 76 or more keeps the current step; func_801CD52C runs either way.
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = (uint)((int)(c.V0) < 76 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 3;
                goto L_801CD714;
            }
            c.V0 = 3;
            p.WriteU16(c.S1 + 44, (ushort)(c.V0));
            goto L_801CD714;
            L_801CD704: 
            c.A0 = 2149056512 + 7912;
            c.A1 = c.S1;
            c.RA = 2149373728;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 2149373744;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                p.WriteU16(c.S1 + 20, (ushort)(c.V0));
            }
            c.V0 = p.ReadU8(c.S1 + 20);
            c.V0 = c.V0 ^ 1;
            p.WriteU8(c.S1 + 128, (byte)(c.V0));
            c.V0 = p.ReadU8(c.S1 + 128);
            if (c.V0 != 0) {
                c.V0 = 32768;
            }
            else {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            p.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149373800;
            Dispatcher.Call(c, m, 2149333476);
            // Here the step changes to 2 only when the result is 93 or more; below 93 it is left
            // unchanged.
            c.V0 = (uint)((int)(c.V0) < 93 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 2;
            }
            else {
                c.V0 = 2;
                p.WriteU16(c.S1 + 44, (ushort)(c.V0));
            }
            L_801CD714: 
            c.RA = 2149373824;
            func_801CD52C(c, m);
            goto L_801CDD10;
            L_801CD71C: 
            c.A0 = 2149056512 + 7928;
            c.A1 = c.S1;
            c.RA = 2149373848;
            TE1_AnimateEntity(c, m);
            c.V1 = (uint)(c.V0);
            c.S0 = (uint)(c.V1);
            c.V0 = c.S0 & 255;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 128;
            }
            else {
                c.V0 = c.V1 & 128;
                // Calls the routine with A0 = 3, then increments byte 132 and copies one byte from
                // a 2×4 table at +8088 into byte 124. The row is bit 0 of offset 48 and the column
                // is the new counter & 3. Example: offset 48 = 1 and byte 132 = 2 give counter 3
                // and table index 4 + 3 = 7.
                c.A0 = 3;
                c.RA = 2149373876;
                Dispatcher.Call(c, m, 2149336440);
                c.A0 = 2149056512 + 8088;
                c.V1 = p.ReadU8(c.S1 + 132);
                c.V0 = p.ReadU16(c.S1 + 48);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 & 1;
                c.V0 = (uint)(c.V0) << 2;
                c.V0 = (uint)(c.V0 + c.A0);
                p.WriteU8(c.S1 + 132, (byte)(c.V1));
                c.V1 = c.V1 & 3;
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = p.ReadU8(c.V0);
                p.WriteU8(c.S1 + 124, (byte)(c.V0));
                goto L_801CDD10;
            }
            if (c.V0 == 0) {
                c.V0 = 11;
                goto L_801CDD10;
            }
            c.V0 = 11;
            // A child is spawned only when bit 128 is set and the signed halfword at offset 86
            // equals 11. If either check fails, the call ends.
            c.V1 = (uint)(short)(p.ReadU16(c.S1 + 86));
            if (c.V1 != c.V0) {
                goto L_801CDD10;
            }
            // TE1_AllocEntity gets a start address in A0 and that address plus 6016 in A1. A zero
            // result skips the spawn.
            c.A0 = 2148007936 - 23544;
            c.A1 = c.A0 + 6016;
            c.RA = 2149373972;
            TE1_AllocEntity(c, m);
            c.S0 = (uint)(c.V0);
            if (c.S0 == 0) {
                c.A0 = 36;
                goto L_801CDD10;
            }
            c.A0 = 36;
            c.A1 = (uint)(c.S0);
            c.RA = 2149373992;
            TE1_CreateEntityFromCurrentEntity(c, m);
            // The shift is 8 when offset 48 is zero and 4294967280 (−16) otherwise. It is
            // subtracted from the child's offset 2 when the parent's offset 20 is set and added
            // when it is clear. Example: offset 48 = 0, flag set, child offset 2 = 100 gives 92.
            c.V0 = p.ReadU16(c.S1 + 48);
            if (c.V0 == 0) {
                c.V1 = 8;
            }
            else {
                c.V1 = 8;
                c.V1 = 4294967280;
            }
            c.V0 = p.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S0 + 2);
                c.V0 = (uint)(c.V0 - c.V1);
            }
            else {
                c.V0 = p.ReadU16(c.S0 + 2);
                c.V0 = (uint)(c.V0 + c.V1);
            }
            p.WriteU16(c.S0 + 2, (ushort)(c.V0));
            // The child's offset 6 is reduced by 16, and the child inherits the parent's offsets
            // 48 and 20.
            c.V0 = p.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 16;
            p.WriteU16(c.S0 + 6, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 48);
            p.WriteU16(c.S0 + 48, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 20);
            p.WriteU16(c.S0 + 20, (ushort)(c.V0));
            goto L_801CDD10;
            L_801CD974: 
            c.V1 = p.ReadU16(c.S1 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            }
            else {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_801CDD10;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_801CDD10;
                    }
                    goto L_801CD9C0;
                }
                c.A0 = 2149056512 + 7952;
                c.A1 = c.S1;
                c.RA = 2149374172;
                TE1_AnimateEntity(c, m);
                // Offsets 8 and 12 are set only once bit 0 of the animation result is clear.
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    goto L_801CDD10;
                }
                c.S0 = p.ReadU8(c.S1 + 128);
                // When the low two bits of Random_te1 are both zero, the side value copied from
                // byte 128 is flipped, which reverses the sign of the 131072 written to offset 8.
                c.RA = 2149374196;
                Random_te1(c, m);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0) {
                    c.V0 = (uint)(c.S0) & 255;
                }
                else {
                    c.V0 = (uint)(c.S0) & 255;
                    c.S0 = (uint)(c.S0) ^ 1;
                    c.V0 = (uint)(c.S0) & 255;
                }
                if (c.V0 != 0) {
                    c.V0 = 131072;
                }
                else {
                    c.V0 = 131072;
                    c.V0 = 4294836224;
                }
                p.WriteU32(c.S1 + 8, c.V0);
                c.V1 = p.ReadU16(c.S1 + 46);
                // Offset 12 gets 4294770688 (−196608 as signed), offsets 80 and 82 are cleared,
                // and the sub-state moves to 1.
                c.V0 = 4294770688;
                p.WriteU32(c.S1 + 12, c.V0);
                p.WriteU16(c.S1 + 80, (ushort)(0));
                p.WriteU16(c.S1 + 82, (ushort)(0));
                c.V1 = c.V1 + 1;
                p.WriteU16(c.S1 + 46, (ushort)(c.V1));
                goto L_801CDD10;
            }
            // Sub-state 1 moves on to 2 when TE1_UnkCollisionFunc3 returns nonzero.
            // TE1_CheckFieldCollision runs with A1 = 2 whether or not it did.
            c.A0 = 2149056512 + 8096;
            c.RA = 2149374280;
            TE1_UnkCollisionFunc3(c, m);
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S1 + 46, (ushort)(c.V0));
            }
            c.A0 = 2149056512 + 8120;
            c.A1 = 2;
            c.RA = 2149374320;
            TE1_CheckFieldCollision(c, m);
            goto L_801CDD10;
            L_801CD9C0: 
            c.A0 = 2149056512 + 7964;
            c.A1 = c.S1;
            c.RA = 2149374344;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L_801CDD10;
            }
            c.A0 = 3;
            c.RA = 2149374360;
            Dispatcher.Call(c, m, 2149336440);
            goto L_801CDD10;
            L_801CD9A8: 
            c.A0 = 1580;
            c.RA = 2149374376;
            TE1_PlaySfxPositional(c, m);
            c.S2 = 0;
            c.S5 = 2148007936 - 11512;
            // S2 is the child index, S3 walks the halfwords at +8056, and S4 is the byte offset
            // into the halfwords at +8072.
            c.S4 = 0;
            c.S3 = 2149056512 + 8056;
            while(true) {
                Interrupts.Poll(c, m);
                c.A0 = (uint)(int)c.S5;
                c.A1 = c.S5 + 6016;
                c.RA = 2149374412;
                TE1_AllocEntity(c, m);
                c.S0 = (uint)(c.V0);
                // If allocation fails, the loop stops early and the remaining children are never
                // created, but the entity still destroys itself at L_801CDEAC.
                if (c.S0 == 0) {
                    c.A0 = 35;
                    goto L_801CDEAC;
                }
                c.A0 = 35;
                c.A1 = (uint)(c.S0);
                c.RA = 2149374432;
                TE1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = p.ReadU16(c.S1 + 20);
                p.WriteU16(c.S0 + 48, (ushort)(c.S2));
                p.WriteU16(c.S0 + 20, (ushort)(c.V0));
                c.At = 2149056512;
                c.At = (uint)(c.At + c.S2);
                c.V0 = p.ReadU8(c.At + 7992);
                p.WriteU8(c.S0 + 136, (byte)(c.V0));
                c.V0 = p.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU16(c.S0 + 2);
                    c.V1 = p.ReadU16(c.S3 + 0);
                    c.V0 = (uint)(c.V0 - c.V1);
                }
                else {
                    c.V0 = p.ReadU16(c.S0 + 2);
                    c.V1 = p.ReadU16(c.S3 + 0);
                    c.V0 = (uint)(c.V0 + c.V1);
                }
                p.WriteU16(c.S0 + 2, (ushort)(c.V0));
                c.V0 = p.ReadU16(c.S0 + 6);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.S4);
                c.V1 = p.ReadU16(c.At + 8072);
                c.S4 = c.S4 + 2;
                c.V0 = (uint)(c.V0 + c.V1);
                c.V1 = (uint)(c.S2) << 2;
                p.WriteU16(c.S0 + 6, (ushort)(c.V0));
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V1);
                c.V0 = p.ReadU32(c.At + 8000);
                p.WriteU32(c.S0 + 8, c.V0);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V1);
                c.V0 = p.ReadU32(c.At + 8028);
                c.S2 = c.S2 + 1;
                p.WriteU32(c.S0 + 12, c.V0);
                // The loop exits after the sixth child, when S2 reaches 6.
                c.V0 = (uint)((int)(c.S2) < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S3 = c.S3 + 2;
            }
            c.S3 = c.S3 + 2;
            L_801CDEAC: 
            c.A0 = c.S1;
            c.RA = 2149374608;
            TE1_DestroyEntity(c, m);
        }
        L_801CDD10: 
        c.RA = p.ReadU32(c.SP + 40);
        c.S5 = p.ReadU32(c.SP + 36);
        c.S4 = p.ReadU32(c.SP + 32);
        c.S3 = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
        return;
        L_801CD994: 
        c.A0 = 2149056512 + 2720;
        c.RA = 2149375924;
        TE1_InitializeEntity(c, m);
        c.A0 = 38;
        c.A1 = c.S1 + 188;
        c.V0 = 80;
        p.WriteU8(c.S1 + 124, (byte)(c.V0));
        p.WriteU8(c.S1 + 128, 0);
        p.WriteU8(c.S1 + 132, 0);
        c.RA = 2149375952;
        TE1_CreateEntityFromCurrentEntity(c, m);
        goto L_801CDDE4;
        L_801CD9F4: 
        c.A0 = 2149056512 + 8416;
        c.RA = 2149375976;
        TE1_UnkCollisionFunc3(c, m);
        if (c.V0 == 0) {
            goto L_801CDDE4;
        }
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S1 + 44, (ushort)(c.V0));
        goto L_801CDDE4;
        L_801CD9FC: 
        c.A0 = 2149056512 + 8132;
        c.A1 = c.S1;
        c.RA = 2149376020;
        TE1_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.RA = 2149376036;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            p.WriteU16(c.S1 + 20, (ushort)(c.V0));
        }
        c.V0 = p.ReadU8(c.S1 + 20);
        p.WriteU8(c.S1 + 128, (byte)(c.V0));
        c.V0 = p.ReadU8(c.S1 + 128);
        if (c.V0 != 0) {
            c.V0 = 32768;
        }
        else {
            c.V0 = 32768;
            c.V0 = 4294934528;
        }
        p.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2149376088;
        Dispatcher.Call(c, m, 2149333476);
        c.V0 = (uint)((int)(c.V0) < 76 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 3;
            goto L_801CDCD4;
        }
        c.V0 = 3;
        p.WriteU16(c.S1 + 44, (ushort)(c.V0));
        goto L_801CDCD4;
        L_801CDC04: 
        c.A0 = 2149056512 + 8164;
        c.A1 = c.S1;
        c.RA = 2149376124;
        TE1_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.RA = 2149376140;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            p.WriteU16(c.S1 + 20, (ushort)(c.V0));
        }
        c.V0 = p.ReadU8(c.S1 + 20);
        c.V0 = c.V0 ^ 1;
        p.WriteU8(c.S1 + 128, (byte)(c.V0));
        c.V0 = p.ReadU8(c.S1 + 128);
        if (c.V0 != 0) {
            c.V0 = 32768;
        }
        else {
            c.V0 = 32768;
            c.V0 = 4294934528;
        }
        p.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2149376196;
        Dispatcher.Call(c, m, 2149333476);
        c.V0 = (uint)((int)(c.V0) < 93 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 2;
        }
        else {
            c.V0 = 2;
            p.WriteU16(c.S1 + 44, (ushort)(c.V0));
        }
        L_801CDCD4: 
        c.RA = 2149376220;
        TE1_BoneHalberdMove(c, m);
        goto L_801CDDE4;
        L_801CDC34: 
        c.A0 = 2149056512 + 8180;
        c.A1 = c.S1;
        c.RA = 2149376244;
        TE1_AnimateEntity(c, m);
        c.S0 = (uint)(c.V0);
        c.V1 = p.ReadU32(c.S1 + 80);
        c.V0 = 5;
        if (c.V1 != c.V0) {
            c.V0 = 18;
        }
        else {
            c.V0 = 18;
            c.A0 = 1709;
            c.RA = 2149376272;
            TE1_PlaySfxPositional(c, m);
            c.V1 = p.ReadU32(c.S1 + 80);
            c.V0 = 18;
        }
        if (c.V1 != c.V0) {
            c.V0 = (uint)(c.S0) & 255;
        }
        else {
            c.V0 = (uint)(c.S0) & 255;
            c.A0 = 1584;
            c.RA = 2149376296;
            TE1_PlaySfxPositional(c, m);
            c.V0 = (uint)(c.S0) & 255;
        }
        // When the low byte of the animation result is zero, control joins L_801CDCE4, which also
        // serves sub-state 3 of L_801CDC5C; otherwise the call ends.
        if (c.V0 != 0) {
            goto L_801CDDE4;
        }
        goto L_801CDCE4;
        L_801CDC5C: 
        c.V1 = p.ReadU16(c.S1 + 46);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
        }
        else {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L_801CDDE4;
                }
            }
            else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L_801CDCBC;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    goto L_801CDDE4;
                }
                goto L_801CDCE4;
            }
            c.RA = 2149376392;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            p.WriteU16(c.S1 + 20, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 46);
            // 192 goes into offset 140 as the countdown used by sub-state 1.
            c.V1 = (uint)192;
            p.WriteU16(c.S1 + 140, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S1 + 46, (ushort)(c.V0));
            goto L_801CDDE4;
        }
        // Sub-state 1 sets the side from TE1_GetSideToPlayer on every call and animates. It keeps
        // the TE1_UnkCollisionFunc2 result in A0 for the bit-128 test below.
        c.RA = 2149376436;
        TE1_GetSideToPlayer(c, m);
        c.A0 = 2149056512 + 8148;
        c.A1 = c.S1;
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        p.WriteU16(c.S1 + 20, (ushort)(c.V0));
        c.RA = 2149376464;
        TE1_AnimateEntity(c, m);
        c.A0 = 2149056512 + 8432;
        c.RA = 2149376480;
        TE1_UnkCollisionFunc2(c, m);
        c.V1 = p.ReadU16(c.S1 + 20);
        if (c.V1 == 0) {
            c.A0 = (uint)(c.V0);
        }
        else {
            c.A0 = (uint)(c.V0);
            // Offset 8 becomes 131072 when offset 20 is set, or 4294836224 (−131072) when it is
            // clear.
            c.V0 = 131072;
            goto L_801CDCA8;
        }
        c.V0 = 4294836224;
        L_801CDCA8: 
        p.WriteU32(c.S1 + 8, c.V0);
        // func_801C4598 with A0 = 3 runs at once when bit 128 of the collision result is set, or
        // when the countdown at 140 reaches zero. Only the low 16 bits are tested, so a count of 1
        // fires now and 0 wraps to 65535.
        c.V0 = (uint)(c.A0) & 128;
        if (c.V0 == 0) {
            c.V0 = p.ReadU16(c.S1 + 140);
            c.V0 = c.V0 - 1;
            p.WriteU16(c.S1 + 140, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L_801CDCC0;
            }
        }
        c.A0 = 3;
        c.RA = 2149376560;
        func_801C4598(c, m);
        L_801CDCC0: 
        c.RA = 2149376568;
        // Whatever the timer did, a routine result below 48 reloads offset 140 with 1–4 from
        // Random_te1. It also writes 14 and 16 to offsets 80 and 82 and calls func_801C4598 with
        // A0 = 2.
        Dispatcher.Call(c, m, 2149333476);
        c.V0 = (uint)((int)(c.V0) < 48 ? 1 : 0);
        if (c.V0 == 0) {
            goto L_801CDDE4;
        }
        c.RA = 2149376588;
        Random_te1(c, m);
        c.A0 = 2;
        c.V0 = c.V0 & 3;
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S1 + 140, (ushort)(c.V0));
        c.V0 = 16;
        p.WriteU16(c.S1 + 82, (ushort)(c.V0));
        c.V0 = 14;
        p.WriteU16(c.S1 + 80, (ushort)(c.V0));
        c.RA = 2149376624;
        func_801C4598(c, m);
        goto L_801CDDE4;
        L_801CDCBC: 
        c.V1 = p.ReadU32(c.S1 + 80);
        c.V0 = 5;
        if (c.V1 != c.V0) {
            c.V0 = 18;
        }
        else {
            c.V0 = 18;
            c.A0 = 1709;
            c.RA = 2149376656;
            TE1_PlaySfxPositional(c, m);
            c.V1 = p.ReadU32(c.S1 + 80);
            c.V0 = 18;
        }
        if (c.V1 == c.V0) {
            c.A0 = 1584;
            c.RA = 2149376680;
            TE1_PlaySfxPositional(c, m);
        }
        c.A0 = 2149056512 + 8180;
        c.A1 = c.S1;
        c.RA = 2149376696;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto L_801CDDE4;
        }
        c.RA = 2149376712;
        TE1_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        p.WriteU16(c.S1 + 20, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S1 + 140);
        c.V1 = 2;
        p.WriteU16(c.S1 + 80, (ushort)(c.V1));
        p.WriteU16(c.S1 + 82, (ushort)(0));
        c.V0 = c.V0 - 1;
        p.WriteU16(c.S1 + 140, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto L_801CDDE4;
        }
        c.A0 = 3;
        c.RA = 2149376768;
        func_801C4598(c, m);
        goto L_801CDDE4;
        L_801CDCE4: 
        c.A0 = 3;
        c.RA = 2149376784;
        Dispatcher.Call(c, m, 2149336440);
        c.A0 = 2149056512 + 8408;
        c.V1 = p.ReadU8(c.S1 + 132);
        c.V0 = p.ReadU16(c.S1 + 48);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 & 1;
        c.V0 = (uint)(c.V0) << 2;
        c.V0 = (uint)(c.V0 + c.A0);
        p.WriteU8(c.S1 + 132, (byte)(c.V1));
        c.V1 = c.V1 & 3;
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = p.ReadU8(c.V0);
        p.WriteU8(c.S1 + 124, (byte)(c.V0));
        goto L_801CDDE4;
        L_801CDCEC: 
        c.V1 = p.ReadU16(c.S1 + 46);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
        }
        else {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L_801CDDE4;
                }
            }
            else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto L_801CDDE4;
                }
                goto L_801CDD94;
            }
            c.A0 = 2149056512 + 8240;
            c.A1 = c.S1;
            c.RA = 2149376916;
            TE1_AnimateEntity(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                goto L_801CDDE4;
            }
            c.S0 = p.ReadU8(c.S1 + 128);
            c.RA = 2149376940;
            Random_te1(c, m);
            c.V0 = c.V0 & 3;
            if (c.V0 != 0) {
                c.V0 = (uint)(c.S0) & 255;
            }
            else {
                c.V0 = (uint)(c.S0) & 255;
                c.S0 = (uint)(c.S0) ^ 1;
                c.V0 = (uint)(c.S0) & 255;
            }
            if (c.V0 != 0) {
                c.V0 = 131072;
            }
            else {
                c.V0 = 131072;
                c.V0 = 4294836224;
            }
            p.WriteU32(c.S1 + 8, c.V0);
            c.V1 = p.ReadU16(c.S1 + 46);
            c.V0 = 4294770688;
            p.WriteU32(c.S1 + 12, c.V0);
            p.WriteU16(c.S1 + 80, (ushort)(0));
            p.WriteU16(c.S1 + 82, (ushort)(0));
            c.V1 = c.V1 + 1;
            p.WriteU16(c.S1 + 46, (ushort)(c.V1));
            goto L_801CDDE4;
        }
        c.A0 = 2149056512 + 8416;
        c.RA = 2149377024;
        TE1_UnkCollisionFunc3(c, m);
        if (c.V0 != 0) {
            c.A0 = 1606;
            c.RA = 2149377040;
            TE1_PlaySfxPositional(c, m);
            c.V0 = p.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S1 + 46, (ushort)(c.V0));
        }
        c.A0 = 2149056512 + 8440;
        c.A1 = 2;
        c.RA = 2149377072;
        TE1_CheckFieldCollision(c, m);
        goto L_801CDDE4;
        L_801CDD94: 
        c.A0 = 2149056512 + 8252;
        c.A1 = c.S1;
        c.RA = 2149377096;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto L_801CDDE4;
        }
        c.A0 = 3;
        c.RA = 2149377112;
        Dispatcher.Call(c, m, 2149336440);
        goto L_801CDDE4;
        L_801CDD0C: 
        c.S2 = 0;
        c.S5 = 2148007936 - 11512;
        c.S4 = 0;
        c.S3 = 2149056512 + 8368;
        while(true) {
            Interrupts.Poll(c, m);
            c.A0 = (uint)(int)c.S5;
            c.A1 = c.S5 + 6016;
            c.RA = 2149377156;
            TE1_AllocEntity(c, m);
            c.S0 = (uint)(c.V0);
            if (c.S0 == 0) {
                c.A0 = 39;
                goto L_801CDE8C;
            }
            c.A0 = 39;
            c.A1 = (uint)(c.S0);
            c.RA = 2149377176;
            TE1_CreateEntityFromCurrentEntity(c, m);
            c.V0 = p.ReadU16(c.S1 + 20);
            p.WriteU16(c.S0 + 48, (ushort)(c.S2));
            p.WriteU16(c.S0 + 20, (ushort)(c.V0));
            c.At = 2149056512;
            c.At = (uint)(c.At + c.S2);
            c.V0 = p.ReadU8(c.At + 8284);
            p.WriteU8(c.S0 + 136, (byte)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S0 + 2);
                c.V1 = p.ReadU16(c.S3 + 0);
                c.V0 = (uint)(c.V0 - c.V1);
            }
            else {
                c.V0 = p.ReadU16(c.S0 + 2);
                c.V1 = p.ReadU16(c.S3 + 0);
                c.V0 = (uint)(c.V0 + c.V1);
            }
            p.WriteU16(c.S0 + 2, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S0 + 6);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.S4);
            c.V1 = p.ReadU16(c.At + 8388);
            c.S4 = c.S4 + 2;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = (uint)(c.S2) << 2;
            p.WriteU16(c.S0 + 6, (ushort)(c.V0));
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V1);
            c.V0 = p.ReadU32(c.At + 8296);
            p.WriteU32(c.S0 + 8, c.V0);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V1);
            c.V0 = p.ReadU32(c.At + 8332);
            c.S2 = c.S2 + 1;
            p.WriteU32(c.S0 + 12, c.V0);
            // The loop stops after the ninth child, when S2 reaches 9.
            c.V0 = (uint)((int)(c.S2) < 9 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.S3 = c.S3 + 2;
        }
        c.S3 = c.S3 + 2;
        L_801CDE8C: 
        c.A0 = c.S1 + 188;
        c.RA = 2149377352;
        TE1_DestroyEntity(c, m);
        c.V0 = 2147745792;
        c.V0 = p.ReadU32(c.V0 - 14632);
        c.A0 = 1580;
        c.RA = 2149377372;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 2149377380;
        TE1_DestroyEntity(c, m);
        L_801CDDE4: 
        c.RA = p.ReadU32(c.SP + 40);
        c.S5 = p.ReadU32(c.SP + 36);
        c.S4 = p.ReadU32(c.SP + 32);
        c.S3 = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
        return;
        L_801CDED8: 
        c.A0 = 2149056512 + 2744;
        c.RA = 2149378008;
        TE1_InitializeEntity(c, m);
        c.V0 = 4294967295;
        p.WriteU16(c.S1 + 16, (ushort)(c.V0));
        c.V0 = 2;
        p.WriteU16(c.S1 + 18, (ushort)(c.V0));
        func_801CEC54(c, m);
        return;
        L_801CDF00: 
        c.A0 = 2149056512 + 8516;
        c.RA = 2149378044;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.A0 = 41;
            func_801CEC54(c, m);
            return;
        }
        c.A0 = 41;
        c.A1 = (uint)(c.S1);
        // Offset 132 gets the signed halfword at this fixed address plus this entity's signed
        // offset 2. The same word is copied to offset 320, which is offset 132 of the record 188
        // bytes ahead.
        c.V0 = 2147942400;
        c.V0 = (uint)(short)(p.ReadU16(c.V0 + 11070));
        c.V1 = (uint)(short)(p.ReadU16(c.S1 + 2));
        c.A2 = c.S1 + 188;
        c.V0 = (uint)(c.V0 + c.V1);
        p.WriteU32(c.S1 + 132, c.V0);
        c.RA = 2149378088;
        TE1_CreateEntityFromEntity(c, m);
        c.V0 = p.ReadU16(c.S1 + 44);
        c.V1 = p.ReadU32(c.S1 + 132);
        c.V0 = c.V0 + 1;
        p.WriteU32(c.S1 + 320, c.V1);
        p.WriteU16(c.S1 + 44, (ushort)(c.V0));
        func_801CEC54(c, m);
        return;
        L_801CDFA8: 
        c.S0 = c.S1 + 188;
        c.V0 = (uint)(short)(p.ReadU16(c.S1 + 2));
        c.V1 = (uint)(short)(p.ReadU16(c.S1 + 190));
        c.A0 = p.ReadU8(c.S1 + 324);
        if (c.A0 == 0) {
            c.S2 = (uint)(c.V0 - c.V1);
        }
        else {
            c.S2 = (uint)(c.V0 - c.V1);
            c.A0 = 3;
            c.RA = 2149378148;
            Dispatcher.Call(c, m, 2149336440);
        }
        // A positive difference clears offset 20, while zero or negative sets it to 1. Offset 8
        // then gets 65536 or 4294901760 (−65536) by that flag. Example: 120 − 100 = 20 > 0 gives
        // flag 0 and −65536.
        if ((int)(c.S2) <= 0) {
            c.V0 = 1;
        }
        else {
            c.V0 = 1;
            p.WriteU16(c.S1 + 20, (ushort)(0));
            goto L_801CDFF8;
        }
        p.WriteU16(c.S1 + 20, (ushort)(c.V0));
        L_801CDFF8: 
        c.V0 = p.ReadU16(c.S1 + 20);
        if (c.V0 != 0) {
            c.V0 = 65536;
        }
        else {
            c.V0 = 65536;
            c.V0 = 4294901760;
        }
        c.A0 = 2149056512 + 8532;
        p.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2149378204;
        TE1_UnkCollisionFunc2(c, m);
        c.A0 = 2149056512 + 8556;
        c.A1 = c.S1;
        c.RA = 2149378220;
        TE1_AnimateEntity(c, m);
        // When the neighbour's halfword at offset 38 is 41, the handler ends here. Otherwise
        // offset 140 is cleared and the routine is called with A0 = 4 at L_801CE048.
        c.V1 = p.ReadU16(c.S0 + 38);
        c.V0 = 41;
        if (c.V1 == c.V0) {
            func_801CEC54(c, m);
            return;
        }
        p.WriteU16(c.S1 + 140, (ushort)(0));
        goto L_801CE048;
        L_801CE018: 
        c.V1 = p.ReadU16(c.S1 + 226);
        c.V0 = 41;
        if (c.V1 == c.V0) {
            c.V0 = 1;
            goto L_801CE05C;
        }
        c.V0 = 1;
        p.WriteU16(c.S1 + 140, (ushort)(0));
        L_801CE048: 
        c.A0 = 4;
        c.RA = 2149378272;
        Dispatcher.Call(c, m, 2149336440);
        func_801CEC54(c, m);
        return;
        // V0 still holds 1, so the first test compares the sub-state with 1. 1 counts down offset
        // 140, 0 compares offset-2 values, 2 waits for collision, 3 counts down again, and other
        // values return.
        L_801CE05C: 
        c.V1 = p.ReadU16(c.S1 + 46);
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
        }
        else {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    func_801CEC54(c, m);
                    return;
                }
            }
            else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L_801CE0B0;
                }
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    goto L_801CE23C;
                }
                func_801CEC54(c, m);
                return;
            }
            c.A0 = 2149056512 + 8532;
            c.RA = 2149378364;
            TE1_UnkCollisionFunc2(c, m);
            c.A0 = 2149056512 + 8556;
            c.A1 = c.S1;
            c.RA = 2149378380;
            TE1_AnimateEntity(c, m);
            // S2 is the offset-2 difference, negated when offset 20 is set. Example: self 100,
            // neighbour 130, flag 0 gives −30 < −24. That writes 24 to offset 86, clears the
            // neighbour's byte 136, sets offset 140 to 16 and calls func_801C4598 with A0 = 1.
            c.V0 = (uint)(short)(p.ReadU16(c.S1 + 2));
            c.V1 = (uint)(short)(p.ReadU16(c.S1 + 190));
            c.A0 = p.ReadU16(c.S1 + 20);
            if (c.A0 == 0) {
                c.S2 = (uint)(c.V0 - c.V1);
            }
            else {
                c.S2 = (uint)(c.V0 - c.V1);
                c.S2 = (uint)(0 - c.S2);
            }
            c.V0 = (uint)((int)(c.S2) < -24 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = 1;
                func_801CEC54(c, m);
                return;
            }
            c.A0 = 1;
            c.V0 = 24;
            p.WriteU16(c.S1 + 86, (ushort)(c.V0));
            c.V0 = 16;
            p.WriteU8(c.S1 + 324, (byte)(0));
            p.WriteU16(c.S1 + 140, (ushort)(c.V0));
            c.RA = 2149378444;
            func_801C4598(c, m);
            func_801CEC54(c, m);
            return;
        }
        // Sub-state 1: when the counter at 140 reaches zero, offset 12 gets 4294836224 (−131072).
        // Offset 8 is then cleared at L_801CE218, and the sub-state moves to 2.
        c.V0 = p.ReadU16(c.S1 + 140);
        c.V0 = c.V0 - 1;
        p.WriteU16(c.S1 + 140, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            c.V0 = 4294836224;
            func_801CEC54(c, m);
            return;
        }
        c.V0 = 4294836224;
        c.V1 = p.ReadU16(c.S1 + 46);
        p.WriteU32(c.S1 + 12, c.V0);
        goto L_801CE218;
        L_801CE0B0: 
        c.A0 = 2149056512 + 8516;
        c.RA = 2149378508;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.V1 = 16;
            func_801CEC54(c, m);
            return;
        }
        c.V1 = 16;
        c.V0 = p.ReadU16(c.S1 + 46);
        p.WriteU16(c.S1 + 140, (ushort)(c.V1));
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S1 + 46, (ushort)(c.V0));
        func_801CEC54(c, m);
        return;
        L_801CE23C: 
        c.V0 = p.ReadU16(c.S1 + 140);
        c.V0 = c.V0 - 1;
        p.WriteU16(c.S1 + 140, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            func_801CEC54(c, m);
            return;
        }
        c.A0 = 2;
        c.RA = 2149378576;
        Dispatcher.Call(c, m, 2149336440);
        func_801CEC54(c, m);
        return;
        L_801CE1BC: 
        c.V1 = p.ReadU16(c.S1 + 46);
        if (c.V1 == 0) {
            c.V0 = 1;
        }
        else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                goto L_801CE254;
            }
            func_801CEC54(c, m);
            return;
        }
        // The sub-state is reloaded here, so L_801CE218 writes 0 + 1. The countdown path above
        // enters L_801CE218 with V1 = 1 and writes 2.
        c.V1 = p.ReadU16(c.S1 + 46);
        c.V0 = 4294705152;
        p.WriteU32(c.S1 + 12, c.V0);
        L_801CE218: 
        p.WriteU32(c.S1 + 8, 0);
        c.V1 = c.V1 + 1;
        p.WriteU16(c.S1 + 46, (ushort)(c.V1));
        func_801CEC54(c, m);
        return;
        L_801CE254: 
        c.A0 = 2149056512 + 8572;
        c.A1 = c.S1;
        c.RA = 2149378660;
        TE1_AnimateEntity(c, m);
        c.A0 = 2149056512 + 8516;
        c.RA = 2149378676;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            func_801CEC54(c, m);
            return;
        }
        // Each collision hit plays sound 1606 and bumps offset 140, which is compared after sign
        // extension. Counting from 0, the first two hits hand off through Dispatcher.Call and
        // return. The third hit calls the routine with A0 = 5.
        c.A0 = 1606;
        c.RA = 2149378696;
        TE1_PlaySfxPositional(c, m);
        c.V0 = p.ReadU16(c.S1 + 140);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S1 + 140, (ushort)(c.V0));
        c.V0 = (uint)((int)(c.V0 << 16) >> 16);
        c.V0 = (uint)((int)(c.V0) < 3 ? 1 : 0);
        if (c.V0 != 0) {
            Dispatcher.Call(c, m, 2149378748);
            return;
        }
        c.A0 = 5;
        c.RA = 2149378740;
        Dispatcher.Call(c, m, 2149336440);
        func_801CEC54(c, m);
    }
}
