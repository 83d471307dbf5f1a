/*
 * Runs one update of an entity whose pointer arrives in A0, using the register model in CpuContext
 * and the typed reads and writes of PSMemory. The halfword at entity+44 selects one of six steps
 * through a jump table. Each step may move the halfword at +132, set or clear bit 8 in the +50
 * field of a linked list of 52-byte records, write two shared global words and change +44. Most
 * paths then run a common tail that lays out the visible records from +132 with rcos and rsin, and
 * writes four halfwords from a table into a global grid. Bit 0x100 of the halfword at +48 (called
 * flag 0x100 below) mirrors most choices: signs, limits and which record is hidden.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_rchi
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntityRedDoor(CpuContext c, IMemory m)
    {
        // The cast gives access to the concrete read and write helpers; an IMemory of any other
        // type makes this cast throw.
        var mem = (PSMemory)m;
        // Reserves a 64-byte frame. Offsets 24 to 60 hold S0 to S7, FP and RA, and offset 16 is
        // reused later as a spill slot for the T1 comparison.
        c.SP = c.SP - 64;
        mem.WriteU32(c.SP + 28, c.S1);
        // S1 keeps the entity pointer for the whole call, because A0 is overwritten as an argument
        // before each callee.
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
        // Step number. Only 0 to 5 go through the jump table; any larger value skips straight to
        // the common tail with V1 still holding the step.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = (uint)((c.V1 < 6) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Each table entry is a 4-byte address indexed by step, so step 3 reads the word 12
            // bytes after step 0's entry.
            c.At = 2149187584u; // hi $at, 0x801a
            c.At = (uint)((int)c.At + (int)(int)c.V0); // addu $at, $at, $v0
            c.V0 = mem.ReadU32(c.At - 28788); // lw $v0, -0x7074($at)
            // The loaded target is compared with the six local labels, split at a midpoint so at
            // most four comparisons run. A target that matches none of them is handed to
            // Dispatcher.Call, and the method returns at once.
            uint jt_ret = c.V0;
            if (jt_ret <= 2149177608u) {
                if (jt_ret == 2149176368u) goto L_80137170;
                if (jt_ret == 2149177212u) goto L_801372BC;
                if (jt_ret == 2149177608u) goto L_80137448;
            } else {
                if (jt_ret == 2149177784u) goto L_801374B8;
                if (jt_ret == 2149177860u) goto L_80137504;
                if (jt_ret == 2149177932u) goto L_801375CC;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_80137170:
            c.A0 = 2149056512u; // hi $a0, 0x8018
            c.A0 = (uint)((int)c.A0 + 1500); // addiu $a0, $a0, 0x5dc
            c.RA = 2149176384u;
            RCHI_InitializeEntity(c, m);
            c.V0 = 7u;
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            // This global halfword minus 32 goes to +36 here, and the same value goes to +38 of
            // every record in the loop below.
            c.V0 = 2147942400u; // hi $v0, 0x8007
            c.V0 = mem.ReadU16(c.V0 + 13308); // lh $v0, 0x33fc($v0)
            c.V1 = mem.ReadU16(c.S1 + 48);
            mem.WriteU16(c.S1 + 20, (ushort)0);
            c.V0 = c.V0 - 32u;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            // +6 is raised by 31 here. The loop below uses the raised value minus 31 and plus 31,
            // so the records span the old +6 up to the old +6 plus 62.
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.V1 = c.V1 & 256u;
            c.V0 = c.V0 + 31u;
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                // With flag 0x100 set, the offset at +134 is -4 (stored as 0xFFFC); otherwise it
                // is 4. It is added to +2 now and subtracted again in the tail, so the tail works
                // from the +2 value held before this step.
                c.V0 = 0xfffffffcu;
                goto L_801371F0;
            }
            c.V0 = 4u;
            L_801371F0:
            mem.WriteU16(c.S1 + 134, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU16(c.S1 + 134);
            c.A0 = 4u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            // Calls through a function pointer read from a fixed global, with A0 = 4 and A1 = 3.
            // The low 16 bits of its result, sign-extended, become the record-list index at +100.
            c.V0 = 2147745792u; // hi $v0, 0x8004
            c.V0 = mem.ReadU32(c.V0 - 14408); // lw $v0, -0x3848($v0)
            c.A1 = 3u;
            c.RA = 2149176500u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A result whose low half is 0xFFFF sign-extends to -1 and takes the else branch. The
            // index is still stored, the entity is destroyed, and control jumps to the epilogue
            // without running the tail.
            c.V1 = 0xffffffffu;
            if (c.V0 != c.V1)
            {
                mem.WriteU32(c.S1 + 100, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 100, c.V0);
                c.A0 = c.S1;
                c.RA = 2149176528u;
                DestroyEntity_rchi(c, m);
                goto L_80137C98;
            }
            // T0 points at a source table of 8 bytes per record. A0 (set to T0 + 7 below) points
            // at its last byte, and both advance by 8 per record. Record n therefore copies bytes
            // 8n to 8n+7 into its +12, +24, +36, +48, +13, +25, +37 and +49, in that order.
            c.T0 = 2149056512u; // hi $t0, 0x8018
            c.T0 = (uint)((int)c.T0 + 3336); // addiu $t0, $t0, 0xd08
            c.S2 = 0u;
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A0 = mem.ReadU16(c.S1 + 6);
            // The index times 52 plus a fixed base gives the first record. The shifts and adds
            // build 3v, 12v, 13v and then 52v, so index 2 lands 104 bytes past the base. The same
            // computation recurs everywhere the list is walked.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // hi $v1, 0x8008
            c.V1 = c.V1 + 28652; // addiu $v1, $v1, 0x6fec
            c.S0 = c.V0 + c.V1;
            c.A3 = c.A0 - 31;
            c.V0 = mem.ReadU32(c.S1 + 52);
            // Bit 0x800000 is set in the word at +52 whether or not the list walk below runs.
            c.V1 = 8388608u; // lui $v1, 0x80
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                mem.WriteU32(c.S1 + 52, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 52, c.V0);
                // A3 (the old +6) goes to record halfwords +10 and +22, and A2 (the old +6 plus
                // 62) goes to +34 and +46. A1 = 127 fills the twelve bytes at +4 to +6, +16 to
                // +18, +28 to +30 and +40 to +42.
                c.A2 = c.A0 + 31;
                c.A1 = 127u;
                c.A0 = c.T0 + 7;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.T0 + 0);
                    mem.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 6);
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 5);
                    mem.WriteU8(c.S0 + 36, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 4);
                    mem.WriteU8(c.S0 + 48, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 3);
                    mem.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 2);
                    mem.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 1);
                    mem.WriteU8(c.S0 + 37, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A0 + 0);
                    c.V0 = 31u;
                    // Each record also gets 31 at +26, 408 at +14 and 6 at +50. Writing 6 clears
                    // bit 8 of +50 before the index-specific marking below.
                    mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = 408u;
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    mem.WriteU8(c.S0 + 49, (byte)c.V1);
                    c.V0 = 2147942400u; // hi $v0, 0x8007
                    c.V0 = mem.ReadU16(c.V0 + 13308); // lh $v0, 0x33fc($v0)
                    mem.WriteU16(c.S0 + 22, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 10, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 46, (ushort)c.A2);
                    mem.WriteU16(c.S0 + 34, (ushort)c.A2);
                    c.V0 = c.V0 - 32u;
                    if (c.S2 != 0u)
                    {
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 22, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 10, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 46, (ushort)c.A2);
                        mem.WriteU16(c.S0 + 34, (ushort)c.A2);
                    }
                    c.V0 = 6u;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = 2u;
                    mem.WriteU8(c.S0 + 5, (byte)c.A1);
                    mem.WriteU8(c.S0 + 6, (byte)c.A1);
                    mem.WriteU8(c.S0 + 4, (byte)c.A1);
                    mem.WriteU8(c.S0 + 17, (byte)c.A1);
                    mem.WriteU8(c.S0 + 18, (byte)c.A1);
                    mem.WriteU8(c.S0 + 16, (byte)c.A1);
                    mem.WriteU8(c.S0 + 29, (byte)c.A1);
                    mem.WriteU8(c.S0 + 30, (byte)c.A1);
                    mem.WriteU8(c.S0 + 28, (byte)c.A1);
                    mem.WriteU8(c.S0 + 41, (byte)c.A1);
                    mem.WriteU8(c.S0 + 42, (byte)c.A1);
                    // Record index 2 gets bit 8 in +50 when flag 0x100 is clear, and record index
                    // 1 gets it when the flag is set; other indices keep +50 = 6. The tail skips
                    // records with bit 8 set, so with three or more records exactly one of records
                    // 1 and 2 is left out.
                    if (c.S2 != c.V0)
                    {
                        mem.WriteU8(c.S0 + 40, (byte)c.A1);
                    }
                    else
                    {
                        mem.WriteU8(c.S0 + 40, (byte)c.A1);
                        c.V0 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            goto L_801374A0;
                        }
                        c.V0 = 1u;
                        c.V0 = mem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8u;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.V0 = 1u;
                    L_801374A0:
                    if (c.S2 != c.V0)
                    {
                        c.A0 = c.A0 + 8;
                    }
                    else
                    {
                        c.A0 = c.A0 + 8;
                        c.V0 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8u;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    // S2 counts records. The next record's address is the word at its offset 0,
                    // and a zero link ends the walk.
                    c.S2 = c.S2 + 1u;
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0u)
                    {
                        break;
                    }
                    c.T0 = c.T0 + 8;
                }
                c.T0 = c.T0 + 8;
            }
            // func_8019D35C is called with the entity, and its V0 result picks between two
            // set-ups. Zero leaves +44 unchanged and marks records. A nonzero result makes the
            // 1602 call and moves the step straight to 4.
            c.A0 = c.S1;
            c.RA = 2149176960u;
            func_8019D35C(c, m);
            if (c.V0 == 0u)
            {
                c.V0 = 3072u;
            }
            else
            {
                c.V0 = 3072u;
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256u;
                if (c.V0 != 0u)
                {
                    // The 1602 call goes through the global pointer with A1 = 96. A2 is +6 when
                    // flag 0x100 is set and -6 when it is clear, and +132 then becomes 2048 or
                    // 4096 respectively. The flag is re-read after the -6 call, so if that call
                    // sets it, the +6 call also runs and 2048 wins.
                    c.A0 = 1602u;
                }
                else
                {
                    c.A0 = 1602u;
                    c.A1 = 96u;
                    c.V0 = 2147745792u; // hi $v0, 0x8004
                    c.V0 = mem.ReadU32(c.V0 - 14248); // lw $v0, -0x37a8($v0)
                    c.A2 = 0xfffffffau;
                    c.RA = 2149177012u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    c.V1 = 4096u;
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u)
                    {
                        mem.WriteU16(c.S1 + 132, (ushort)c.V1);
                        goto L_8013741C;
                    }
                    mem.WriteU16(c.S1 + 132, (ushort)c.V1);
                    c.A0 = 1602u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u; // hi $v0, 0x8004
                c.V0 = mem.ReadU32(c.V0 - 14248); // lw $v0, -0x37a8($v0)
                c.A2 = 6u;
                c.RA = 2149177060u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2048u;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                L_8013741C:
                c.V0 = 4u;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V0 = 24u;
                mem.WriteU16(c.S1 + 86, (ushort)0);
                c.At = 2147942400u; // hi $at, 0x8007
                mem.WriteU32(c.At + 13284, 0u);
                c.At = 2147942400u; // hi $at, 0x8007
                mem.WriteU32(c.At + 12020, 0u);
                c.At = 2147942400u; // hi $at, 0x8007
                mem.WriteU32(c.At + 12028, c.V0);
                goto L_801376F4;
            }
            // On a zero result, +132 becomes 3072 and bit 8 is set on at most the first three
            // records. The counter stops the walk after the third record even if more follow.
            c.V1 = mem.ReadU32(c.S1 + 100);
            mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // hi $v1, 0x8008
            c.V1 = c.V1 + 28652; // addiu $v1, $v1, 0x6fec
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0u)
            {
                c.S2 = 0u;
                goto L_801376F4;
            }
            c.S2 = 0u;
            c.V1 = 3u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.S2 = c.S2 + 1u;
                c.V0 = c.V0 | 8u;
                if (c.S2 == c.V1)
                {
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    goto L_801376F4;
                }
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
            goto L_801376F4;
            // Step 1 first requires a global halfword to differ from the value
            // RCHI_GetSideToPlayer returns; while they are equal, nothing else happens.
            L_801372BC:
            c.S0 = 2147942400u;
            c.S0 = mem.ReadU16(c.S0 + 13292); // lh $s0, 0x33ec($s0)
            c.RA = 2149177228u;
            RCHI_GetSideToPlayer(c, m);
            if (c.S0 == c.V0)
            {
                c.V0 = 25u;
                goto L_801376F4;
            }
            // When they differ, the step goes on only if a second global halfword equals 1, or
            // equals 25 while a global word is nonzero; any other value stays in step 1. For
            // example, 25 with that word at zero stays, while 1 goes on regardless of the word.
            c.V0 = 25u;
            c.V1 = 2147942400u; // hi $v1, 0x8007
            c.V1 = mem.ReadU16(c.V1 + 13316); // lh $v1, 0x3404($v1)
            if (c.V1 != c.V0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V0 = 2147745792u; // hi $v0, 0x8004
                c.V0 = mem.ReadU32(c.V0 - 13920); // lw $v0, -0x3660($v0)
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L_801373A4;
                }
                c.V0 = 1u;
            }
            if (c.V1 != c.V0)
            {
                goto L_801376F4;
            }
            L_801373A4:
            c.A0 = c.S1;
            c.RA = 2149177292u;
            // func_8019D35C must also return nonzero; otherwise +44 stays at 1 and nothing else in
            // this step runs.
            func_8019D35C(c, m);
            if (c.V0 == 0u)
            {
                goto L_801376F4;
            }
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.A0 = 1602u;
            }
            else
            {
                // Uses the same 1602 call pattern as step 0: A2 = -6 for a clear flag, +6 for a
                // set flag, and both if the flag becomes set during the first call.
                c.A0 = 1602u;
                c.A1 = 96u;
                c.V0 = 2147745792u; // hi $v0, 0x8004
                c.V0 = mem.ReadU32(c.V0 - 14248); // lw $v0, -0x37a8($v0)
                c.A2 = 0xfffffffau;
                c.RA = 2149177344u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u)
                {
                    c.A0 = 1602u;
                    goto L_80137430;
                }
                c.A0 = 1602u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u; // hi $v0, 0x8004
            c.V0 = mem.ReadU32(c.V0 - 14248); // lw $v0, -0x37a8($v0)
            c.A2 = 6u;
            c.RA = 2149177388u;
            Dispatcher.Call(c, m, c.V0);
            L_80137430:
            c.V0 = mem.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u; // hi $v0, 0x8008
            c.V0 = c.V0 + 28652; // addiu $v0, $v0, 0x6fec
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                // Clears bit 8 (mask 0xFFF7) on record 0 always, on record 1 when flag 0x100 is
                // clear and on record 2 when it is set, walking the whole list. The hidden record
                // among 1 and 2 thus matches the one step 0 hides.
                c.A0 = 1u;
                c.V1 = 2u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 65527u;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 65527u;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 & 65527u;
                        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0u)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }
            // Moves to step 2 with +86 cleared and the globals at plus 12020 and plus 12028 set to
            // 0 and 2.
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 86, (ushort)0);
            c.At = 2147942400u; // hi $at, 0x8007
            mem.WriteU32(c.At + 12020, 0u);
            c.At = 2147942400u; // hi $at, 0x8007
            mem.WriteU32(c.At + 12028, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1u;
            goto L_801376F0;
            L_80137448:
            c.V0 = 24u;
            c.At = 2147942400u; // hi $at, 0x8007
            mem.WriteU32(c.At + 12020, 0u);
            c.At = 2147942400u; // hi $at, 0x8007
            mem.WriteU32(c.At + 12028, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32u;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                // The comparison uses the sign-extended halfword, so a stored value above 32767
                // would count as negative here.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 4096) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 4096u;
                }
                else
                {
                    c.V0 = 4096u;
                    mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
                c.V0 = 4096u;
                if (c.V1 != c.V0)
                {
                    goto L_801376F4;
                }
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1u;
                goto L_801376F0;
            }
            c.V0 = mem.ReadU16(c.S1 + 132);
            c.V0 = c.V0 - 32u;
            mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 2049) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 2048u;
            }
            else
            {
                c.V0 = 2048u;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
            c.V0 = 2048u;
            if (c.V1 != c.V0)
            {
                goto L_801376F4;
            }
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1u;
            goto L_801376F0;
            L_801374B8:
            c.V0 = 2147942400u; // hi $v0, 0x8007
            c.V0 = mem.ReadU32(c.V0 + 12028); // lw $v0, 0x2efc($v0)
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L_80137C98;
            }
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = 8192u;
            }
            else
            {
                c.V0 = 8192u;
                c.V0 = 32768u;
            }
            c.At = 2147942400u; // hi $at, 0x8007
            mem.WriteU32(c.At + 12020, c.V0);
            c.V0 = 3u;
            c.At = 2147942400u; // hi $at, 0x8007
            mem.WriteU32(c.At + 12028, c.V0);
            goto L_801376F4;
            L_80137504:
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = 32768u;
            }
            else
            {
                c.V0 = 32768u;
                c.V0 = 8192u;
            }
            c.At = 2147942400u; // hi $at, 0x8007
            mem.WriteU32(c.At + 12020, c.V0);
            c.V0 = 4u;
            c.At = 2147942400u; // hi $at, 0x8007
            mem.WriteU32(c.At + 12028, c.V0);
            c.A0 = c.S1;
            c.RA = 2149177912u;
            func_8019D35C(c, m);
            if (c.V0 != 0u)
            {
                goto L_801376F4;
            }
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1u;
            goto L_801376F0;
            L_801375CC:
            c.V0 = 4u;
            c.At = 2147942400u; // hi $at, 0x8007
            mem.WriteU32(c.At + 12020, 0u);
            c.At = 2147942400u; // hi $at, 0x8007
            mem.WriteU32(c.At + 12028, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 32u;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 3073) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 3072u;
                    goto L_80137668;
                }
                c.V0 = 3072u;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32u;
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 3072) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 3072u;
                    goto L_80137668;
                }
                c.V0 = 3072u;
            }
            mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            L_80137668:
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
            c.V0 = 3072u;
            if (c.V1 != c.V0)
            {
                goto L_801376F4;
            }
            // Once +132 is 3072, every record gets bit 8. The 1615 call then runs with the same A2
            // = ±6 pattern as 1602, +86 becomes 1, and the step returns to 1.
            c.V0 = mem.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u; // hi $v0, 0x8008
            c.V0 = c.V0 + 28652; // addiu $v0, $v0, 0x6fec
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8u;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.A0 = 1615u;
            }
            else
            {
                c.A0 = 1615u;
                c.A1 = 96u;
                c.V0 = 2147745792u; // hi $v0, 0x8004
                c.V0 = mem.ReadU32(c.V0 - 14248); // lw $v0, -0x37a8($v0)
                c.A2 = 0xfffffffau;
                c.RA = 2149178196u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u)
                {
                    c.A0 = 1615u;
                    goto L_801376E8;
                }
                c.A0 = 1615u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u; // hi $v0, 0x8004
            c.V0 = mem.ReadU32(c.V0 - 14248); // lw $v0, -0x37a8($v0)
            c.A2 = 6u;
            c.RA = 2149178240u;
            Dispatcher.Call(c, m, c.V0);
            L_801376E8:
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            L_801376F0:
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            L_801376F4:
            c.V1 = mem.ReadU16(c.S1 + 44);
        }
        // Common tail. Unless the step is 1, two calls go through global pointers: the first with
        // A0 = 1 and A1 = 32, the second with A0 = 1 and A1 = 1.
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.A0 = 1u;
        }
        else
        {
            c.A0 = 1u;
            c.V0 = 2147745792u; // hi $v0, 0x8004
            c.V0 = mem.ReadU32(c.V0 - 14304); // lw $v0, -0x37e0($v0)
            c.A1 = 32u;
            c.RA = 2149178288u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 2147745792u; // hi $v0, 0x8004
            c.V0 = mem.ReadU32(c.V0 - 14300); // lw $v0, -0x37dc($v0)
            c.A1 = 1u;
            c.RA = 2149178312u;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is +2 minus the +134 offset, plus 1 with the flag clear or minus 1 with it set. For
        // example, +2 = 100 and +134 = 4 with the flag clear give 97; +2 = 100 and +134 = -4 with
        // the flag set give 103.
        c.A0 = mem.ReadU16(c.S1 + 2);
        c.V1 = mem.ReadU16(c.S1 + 134);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            c.A0 = c.A0 - c.V1;
        }
        else
        {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1u;
            goto L_80137724;
        }
        c.S4 = c.A0 + 1u;
        L_80137724:
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u; // hi $v0, 0x8008
        c.V0 = c.V0 + 28652; // addiu $v0, $v0, 0x6fec
        c.S0 = c.V1 + c.V0;
        c.V1 = mem.ReadU16(c.S1 + 132);
        if (c.S0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            // S3 is +132 sign-extended. The slot at SP+16 keeps whether S3 is below 3585, since T
            // registers are not preserved across the rcos and rsin calls. FP is bits 4 to 9 of
            // +132, a value from 0 to 63: 3072 gives 0, and 2100 gives (2100 & 1023) >> 4 = 52 >>
            // 4 = 3. S6 = FP and S5 = FP + 63.
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = (uint)(((int)c.S3 < 3585) ? 1 : 0);
            mem.WriteU32(c.SP + 16, c.T1);
            c.V0 = c.V1 & 1023u;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Records with bit 8 set in +50 are left untouched, but S2 still counts them, so
                // index 0 always means the first record of the list.
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 8u;
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u)
                    {
                        // Flag clear, first record: S7 = S4 + 2 * (rcos(S3) >> 8) goes to +8 and
                        // +32, and +20 and +44 get +8 minus (3 * (rsin(S3) >> 4)) >> 7. If rcos
                        // gave 4096 and rsin 0, S7 = S4 + 32 and both pairs are equal. From S3 =
                        // 3969 up, +20 and +44 become +8 plus 1 instead.
                        if (c.S2 != 0u)
                        {
                            c.V0 = 4096u;
                        }
                        else
                        {
                            c.V0 = 4096u;
                            c.A0 = c.S3;
                            c.RA = 2149178492u;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16(c.S0 + 32, (ushort)c.S7);
                            mem.WriteU16(c.S0 + 8, (ushort)c.S7);
                            c.RA = 2149178524u;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = mem.ReadU16(c.S0 + 8);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            c.V0 = (uint)(((int)c.S3 < 3969) ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            }
                            // The bytes at +12 and +36 and at +24 and +48 become 177 and 183 while
                            // S3 is below 3585, and 178 and 182 otherwise.
                            c.T1 = mem.ReadU32(c.SP + 16);
                            if (c.T1 != 0u)
                            {
                                c.V0 = 178u;
                            }
                            else
                            {
                                c.V0 = 178u;
                                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 182u;
                                goto L_80137984;
                            }
                            c.V0 = 177u;
                            mem.WriteU8(c.S0 + 36, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 183u;
                            L_80137984:
                            mem.WriteU8(c.S0 + 48, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24, (byte)c.V0);
                            // At exactly S3 = 4096, the bytes at +16 to +18 and +40 to +42 get 63;
                            // otherwise they get 127 minus FP.
                            c.V0 = 4096u;
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 127u;
                                goto L_801379E4;
                            }
                            c.V0 = 127u;
                            c.V0 = 63u;
                            goto L_80137A24;
                        }
                        // Flag clear, later records: +8 and +32 take S4, and +20 and +44 take the
                        // S7 set for record 0. Bytes +4 to +6 and +28 to +30 get 63 at S3 = 4096
                        // and FP otherwise.
                        mem.WriteU16(c.S0 + 32, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 8, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 44, (ushort)c.S7);
                        if (c.S3 != c.V0)
                        {
                            mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                            c.V0 = 63u;
                            goto L_801379EC;
                        }
                        mem.WriteU8(c.S0 + 5, (byte)c.S6);
                        mem.WriteU8(c.S0 + 6, (byte)c.S6);
                        mem.WriteU8(c.S0 + 4, (byte)c.S6);
                        mem.WriteU8(c.S0 + 29, (byte)c.S6);
                        mem.WriteU8(c.S0 + 30, (byte)c.S6);
                        mem.WriteU8(c.S0 + 28, (byte)c.S6);
                        goto L_80137A30;
                    }
                    // Flag set, later records: +8 and +32 take S7 minus 1, and +20 and +44 take
                    // S4. Bytes +16 to +18 and +40 to +42 get 63 at S3 = 2048 and 63 minus FP
                    // otherwise.
                    if (c.S2 != 0u)
                    {
                        c.V0 = c.S7 - 1u;
                        goto L_801379E0;
                    }
                    // Flag set, first record: S7 = S4 + 2 * (rcos(S3) >> 8) goes to +20 and +44.
                    // +8 and +32 get +20 plus (3 * (rsin(S3) >> 4)) >> 7, or +20 minus 1 while S3
                    // is below 2176.
                    c.V0 = c.S7 - 1u;
                    c.A0 = c.S3;
                    c.RA = 2149178736u;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    mem.WriteU16(c.S0 + 44, (ushort)c.S7);
                    mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                    c.RA = 2149178768u;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                    // Below 2560 the bytes are 178 and 182, and above 2560 they are 177 and 183.
                    // At exactly 2560 neither pair is written, and the bytes keep their earlier
                    // values.
                    c.V0 = (uint)(((int)c.S3 < 2176) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = (uint)(((int)c.S3 < 2560) ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)(((int)c.S3 < 2560) ? 1 : 0);
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = (uint)(((int)c.S3 < 2560) ? 1 : 0);
                    }
                    if (c.V0 == 0u)
                    {
                        c.V0 = 178u;
                    }
                    else
                    {
                        c.V0 = 178u;
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 182u;
                        mem.WriteU8(c.S0 + 48, (byte)c.V0);
                        mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    }
                    c.V0 = (uint)(((int)c.S3 < 2561) ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2048u;
                    }
                    else
                    {
                        c.V0 = 2048u;
                        c.V0 = 177u;
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = 183u;
                        mem.WriteU8(c.S0 + 48, (byte)c.V0);
                        mem.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = 2048u;
                    }
                    // Bytes +4 to +6 and +28 to +30 get 127 at S3 = 2048, and S5 = FP + 63
                    // otherwise.
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 127u;
                        goto L_80137A08;
                    }
                    c.V0 = 127u;
                    L_801379EC:
                    mem.WriteU8(c.S0 + 5, (byte)c.V0);
                    mem.WriteU8(c.S0 + 6, (byte)c.V0);
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    mem.WriteU8(c.S0 + 29, (byte)c.V0);
                    mem.WriteU8(c.S0 + 30, (byte)c.V0);
                    mem.WriteU8(c.S0 + 28, (byte)c.V0);
                    goto L_80137A30;
                    L_80137A08:
                    mem.WriteU8(c.S0 + 5, (byte)c.S5);
                    mem.WriteU8(c.S0 + 6, (byte)c.S5);
                    mem.WriteU8(c.S0 + 4, (byte)c.S5);
                    mem.WriteU8(c.S0 + 29, (byte)c.S5);
                    mem.WriteU8(c.S0 + 30, (byte)c.S5);
                    mem.WriteU8(c.S0 + 28, (byte)c.S5);
                    goto L_80137A30;
                    L_801379E0:
                    mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = 2048u;
                    mem.WriteU16(c.S0 + 44, (ushort)c.S4);
                    if (c.S3 != c.V0)
                    {
                        mem.WriteU16(c.S0 + 20, (ushort)c.S4);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 20, (ushort)c.S4);
                        c.V0 = 63u;
                        goto L_80137A24;
                    }
                    c.V0 = 63u;
                    L_801379E4:
                    c.V0 = c.V0 - c.FP;
                    L_80137A24:
                    mem.WriteU8(c.S0 + 17, (byte)c.V0);
                    mem.WriteU8(c.S0 + 18, (byte)c.V0);
                    mem.WriteU8(c.S0 + 16, (byte)c.V0);
                    mem.WriteU8(c.S0 + 41, (byte)c.V0);
                    mem.WriteU8(c.S0 + 42, (byte)c.V0);
                    mem.WriteU8(c.S0 + 40, (byte)c.V0);
                }
                // Follows the link at offset 0; the walk ends when it is zero.
                L_80137A30:
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0u)
                {
                    break;
                }
                c.S2 = c.S2 + 1u;
            }
            c.S2 = c.S2 + 1u;
        }
        // The low byte of +48 selects a 16-byte table row. +86 nonzero takes the row's first 8
        // bytes, and +86 zero takes the last 8 bytes in the loop further down.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
        c.A0 = mem.ReadU8(c.S1 + 48);
        if (c.V0 == 0u)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            c.A3 = 2147942400u; // hi $a3, 0x8007
            c.A3 = c.A3 + 12430; // addiu $a3, $a3, 0x308e
            c.V1 = 2149056512u; // hi $v1, 0x8018
            c.V1 = c.V1 + 1736; // addiu $v1, $v1, 0x6c8
            // Each of four passes writes one halfword into a grid based at the global word at plus
            // 12420. The first term is (+6 + A1 + the halfword at A3+4), taken as signed 16 bits
            // and shifted right by 4, with A1 stepping -24, -8, 8, 24. The second is (+2 + the
            // halfword at A3), also taken as signed 16 bits and shifted right by 4.
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xffffffe8u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.V1 = mem.ReadU16(c.A3 + 4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.A3 + 22);
                c.V0 = (uint)((int)c.V0 >> 20);
                {
                    // The +6 term is multiplied by the word at A3+22 into a 64-bit product, and
                    // only LO is used. The index is the +2 term plus LO times 16, doubled into a
                    // byte offset. Example: +6 = 200, A1 = -24 and a zero halfword at A3+4 give
                    // 176 >> 4 = 11. A multiplier of 4 and a +2 term of 5 then give 5 + 44 * 16 =
                    // 709, byte offset 1418.
                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                }
                c.A0 = mem.ReadU16(c.A2 + 0);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1u;
                c.S4 = mem.ReadU16(c.S1 + 2);
                c.V1 = mem.ReadU16(c.A3 + 0);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u; // hi $v1, 0x8007
                c.V1 = mem.ReadU32(c.V1 + 12420); // lw $v1, 0x3084($v1)
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0 + 0, (ushort)c.A0);
                // Stops after the fourth write; S2 counts the writes.
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 16;
            }
            c.A1 = c.A1 + 16;
            goto L_80137C98;
        }
        // Same four writes for +86 equal to zero, except each value is read at A2 + 8, the second
        // half of the selected row.
        c.A3 = 2147942400u; // hi $a3, 0x8007
        c.A3 = c.A3 + 12430; // addiu $a3, $a3, 0x308e
        c.V1 = 2149056512u; // hi $v1, 0x8018
        c.V1 = c.V1 + 1736; // addiu $v1, $v1, 0x6c8
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xffffffe8u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.V1 = mem.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = mem.ReadU32(c.A3 + 22);
            c.V0 = (uint)((int)c.V0 >> 20);
            {
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.A0 = mem.ReadU16(c.A2 + 8);
            c.A2 = c.A2 + 2;
            c.S2 = c.S2 + 1u;
            c.S4 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU16(c.A3 + 0);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 2147942400u; // hi $v1, 0x8007
            c.V1 = mem.ReadU32(c.V1 + 12420); // lw $v1, 0x3084($v1)
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0 + 0, (ushort)c.A0);
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            c.A1 = c.A1 + 16;
        }
        c.A1 = c.A1 + 16;
        L_80137C98:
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
