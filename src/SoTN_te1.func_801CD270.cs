/*
 * Runs one update step for the entity whose address arrives in A0, working on CpuContext registers
 * and PSMemory. It first tests flag 0x100 in the word at +52. When that flag is set and the step
 * halfword at +44 is not 3, it spawns a replacement from this entity, destroys itself and returns.
 * Otherwise a step below 6 picks a code address from a word table, and a comparison tree branches
 * to the matching block; an address with no block goes to Dispatcher.Call. The L1–L6 blocks change
 * this entity's words at +8 and +12, facing at +20 and step, then L8 copies four fields from an
 * 8-byte row chosen by +86. The later labels handle the entity held in S1 with the same animation,
 * collision, spawn and sound helpers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te1
{
    /// <summary>
    /// Takes the entity address in A0. The 32-byte frame opened below keeps S0 at SP+16, S1 at
    /// SP+20 and RA at SP+24, and L9 restores them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD270(CpuContext c, IMemory m)
    {
        // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
        // here.
        var P = (PSMemory)m;
        c.SP = (uint)(c.SP - 32);
        P.WriteU32(c.SP + 16, c.S0);
        // S0 keeps the entity pointer from here on, and the L1–L8 blocks address its fields as
        // offsets from it.
        c.S0 = (uint)(c.A0);
        P.WriteU32(c.SP + 24, c.RA);
        P.WriteU32(c.SP + 20, c.S1);
        // Bit 0x100 (256) of the word at +52 selects the replace-and-destroy path. When it is
        // clear, control goes straight to reading the step for dispatch.
        c.V0 = P.ReadU32(c.S0 + 52);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 == 0)
        {
            c.V0 = 3;
        }
        else
        {
            // Step 3 bypasses the replacement and rejoins normal dispatch at L0, with V0 already
            // holding the step < 6 test.
            c.V0 = 3;
            c.V1 = P.ReadU16(c.S0 + 44);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 6 ? 1u : 0u;
                goto L0;
            }
            c.V0 = c.V1 < 6 ? 1u : 0u;
            // A0 is the start and A1 = A0 + 6016 the end passed to TE1_AllocEntity. A zero result
            // in V0 is treated as no entity.
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 11512);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149372600;
            TE1_AllocEntity(c, m);
            c.S1 = (uint)(c.V0);
            if (c.S1 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                // When a slot was found, the new entity is created from the current one with A0 =
                // 2, and its halfword at +48 is cleared.
                c.A0 = 2;
                c.A1 = (uint)(c.S0);
                c.A2 = (uint)(c.S1);
                c.RA = 2149372624;
                TE1_CreateEntityFromEntity(c, m);
                P.WriteU16(c.S1 + 48, 0);
            }
            // The current entity is destroyed whether or not allocation succeeded. The routine
            // then exits through L9 without running the step table or the L8 copy.
            c.A0 = (uint)(c.S0);
            c.RA = 2149372636;
            TE1_DestroyEntity(c, m);
            goto L9;
        }
        // The step halfword at +44 is read unsigned. Only steps 0–5 index the address table; any
        // larger value skips straight to L8.
        c.V1 = P.ReadU16(c.S0 + 44);
        c.V0 = c.V1 < 6 ? 1u : 0u;
        L0:;
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.V1 << 2);
        }
        else
        {
            // The table entry is step * 4 added to a fixed base. For example, step 2 reads the
            // word 8 bytes past the first entry.
            c.V0 = (uint)(c.V1 << 2);
            c.At = 2149318656;
            c.At = (uint)(c.At + c.V0);
            c.V0 = P.ReadU32(c.At - 5364);
            // The loaded word is a code address, matched against the labels below by nested range
            // checks. An address with no label runs through Dispatcher.Call, and the routine
            // returns right after it, skipping the L9 epilogue.
            uint sw = c.V0;
            if (sw <= 2149373712u)
            {
                if (sw <= 2149372976u)
                {
                    if (sw <= 2149372740u)
                    {
                        if (sw == 2149372688u) goto L1;
                        if (sw == 2149372740u) goto L2;
                    }
                    else
                    {
                        if (sw == 2149372840u) goto L3;
                        if (sw == 2149372912u) goto L4;
                        if (sw == 2149372976u) goto L5;
                    }
                }
                else if (sw <= 2149373496u)
                {
                    if (sw == 2149373064u) goto L6;
                    if (sw == 2149373496u) goto L10;
                }
                else
                {
                    if (sw == 2149373564u) goto L11;
                    if (sw == 2149373608u) goto L12;
                    if (sw == 2149373712u) goto L13;
                }
            }
            else if (sw <= 2149375960u)
            {
                if (sw <= 2149374096u)
                {
                    if (sw == 2149373832u) goto L15;
                    if (sw == 2149374096u) goto L16;
                }
                else
                {
                    if (sw == 2149374368u) goto L18;
                    if (sw == 2149375908u) goto L21;
                    if (sw == 2149375960u) goto L22;
                }
            }
            else if (sw <= 2149376228u)
            {
                if (sw == 2149376004u) goto L23;
                if (sw == 2149376108u) goto L24;
                if (sw == 2149376228u) goto L26;
            }
            else
            {
                if (sw == 2149376316u) goto L27;
                if (sw == 2149376840u) goto L32;
                if (sw == 2149377120u) goto L34;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L1:;
            // This block calls TE1_InitializeEntity with a table address. It then sets the
            // halfword at +86 to 11, which L8 uses as its row index.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2660);
            c.RA = 2149372704;
            TE1_InitializeEntity(c, m);
            c.V0 = 11;
            P.WriteU16(c.S0 + 86, (ushort)c.V0);
            // The global word at the fixed address plus the entity's word at +4 is stored into
            // +132.
            c.V0 = 2147942400;
            c.V0 = P.ReadU32(c.V0 + 11072);
            c.V1 = P.ReadU32(c.S0 + 4);
            c.V0 = (uint)(c.V0 + c.V1);
            P.WriteU32(c.S0 + 132, c.V0);
            goto L8;
            L2:;
            // Animates with the +7728 table. When TE1_AnimateEntity returns zero, the facing flag
            // at +20 is set from the low bit of TE1_GetSideToPlayer, inverted: side 0 gives 1 and
            // side 1 gives 0.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7728);
            c.A1 = (uint)(c.S0);
            c.RA = 2149372756;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.RA = 2149372772;
                TE1_GetSideToPlayer(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                P.WriteU16(c.S0 + 20, (ushort)c.V0);
            }
            // Two signed limits must both hold before the call with A0 = 2: the first routine's
            // result must be below 96 and func_801C3A20's result below 48. Failing either ends the
            // step at L8.
            c.RA = 2149372792;
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = (int)c.V0 < 96 ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L8;
            }
            c.RA = 2149372812;
            func_801C3A20(c, m);
            c.V0 = (int)c.V0 < 48 ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L8;
            }
            c.A0 = 2;
            c.RA = 2149372832;
            Dispatcher.Call(c, m, 2149336440);
            goto L8;
            L3:;
            // Compares signed 16-bit values: the entity's +6 against the global halfword. A
            // smaller value stores +65536 (0x10000) in +12; otherwise it stores 0xFFFF0000, which
            // is −65536 as a signed word.
            c.V1 = 2147942400;
            c.V1 = (uint)(short)P.ReadU16(c.V1 + 11918);
            c.V0 = (uint)(short)P.ReadU16(c.S0 + 6);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 65536;
            }
            else
            {
                // The 65536 loaded in both branches is overwritten here, so only the less-than
                // branch keeps it.
                c.V0 = 65536;
                c.V0 = 4294901760;
            }
            // +8 is zeroed, so after this step +12 alone carries a value among these two words.
            P.WriteU32(c.S0 + 12, c.V0);
            P.WriteU32(c.S0 + 8, 0);
            // Facing is refreshed from TE1_GetSideToPlayer, then the fixed-address routine runs
            // with A0 = 3.
            c.RA = 2149372884;
            TE1_GetSideToPlayer(c, m);
            c.A0 = 3;
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            P.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.RA = 2149372904;
            Dispatcher.Call(c, m, 2149336440);
            goto L8;
            L4:;
            // Animates with the +7736 table and calls func_801C3A98. It then checks
            // func_801C3A20's result against a signed limit of 8.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7736);
            c.A1 = (uint)(c.S0);
            c.RA = 2149372928;
            TE1_AnimateEntity(c, m);
            c.RA = 2149372936;
            func_801C3A98(c, m);
            c.RA = 2149372944;
            func_801C3A20(c, m);
            c.V0 = (int)c.V0 < 8 ? 1u : 0u;
            if (c.V0 == 0)
            {
                // At 8 or more the step ends at L8, and the 32 loaded here is not stored.
                c.V0 = 32;
                goto L8;
            }
            // Below 8, the countdown at +128 is set to 32 for the next step, and the fixed-address
            // routine runs with A0 = 4.
            c.V0 = 32;
            P.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.A0 = 4;
            c.RA = 2149372968;
            Dispatcher.Call(c, m, 2149336440);
            goto L8;
            L5:;
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7748);
            c.A1 = (uint)(c.S0);
            c.RA = 2149372992;
            TE1_AnimateEntity(c, m);
            // Decrements the halfword countdown at +128; the shift by 16 tests only its low 16
            // bits. From the 32 set in L4 it reaches zero on the 32nd pass. A countdown of 0 on
            // entry wraps to 65535 and keeps the step running.
            c.V0 = P.ReadU16(c.S0 + 128);
            c.V0 = (uint)(c.V0 - 1);
            P.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0)
            {
                goto L8;
            }
            // When the countdown expires, +8 becomes +131072 (0x20000) if the facing flag at +20
            // is set, else −131072 (0xFFFE0000). The step at +44 then advances by one.
            c.V0 = P.ReadU16(c.S0 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 131072;
            }
            else
            {
                c.V0 = 131072;
                c.V0 = 4294836224;
            }
            P.WriteU32(c.S0 + 8, c.V0);
            c.V0 = P.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V0 + 1);
            P.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L8;
            L6:;
            // Uses the same animation table as L5. Each pass lowers +12 by 2048. +8 grows by 4096
            // when +20 is set and shrinks by 4096 otherwise. For example, +12 = 65536 becomes
            // 63488 after one pass.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7748);
            c.A1 = (uint)(c.S0);
            c.RA = 2149373080;
            TE1_AnimateEntity(c, m);
            c.RA = 2149373088;
            func_801C3A98(c, m);
            c.V0 = P.ReadU32(c.S0 + 12);
            c.V1 = P.ReadU16(c.S0 + 20);
            c.V0 = (uint)(c.V0 - 2048);
            if (c.V1 == 0)
            {
                P.WriteU32(c.S0 + 12, c.V0);
            }
            else
            {
                P.WriteU32(c.S0 + 12, c.V0);
                c.V0 = P.ReadU32(c.S0 + 8);
                c.V0 = (uint)(c.V0 + 4096);
                goto L7;
            }
            c.V0 = P.ReadU32(c.S0 + 8);
            c.V0 = (uint)(c.V0 - 4096);
            L7:;
            P.WriteU32(c.S0 + 8, c.V0);
        }
            // Runs after every in-method step. The row index is the signed halfword at +86, and
            // each row is 8 bytes in the +7760 table. With index 11 (set in L1) the row sits 88
            // bytes in. Its halfwords at 0 and 2 go to +16 and +18, and its bytes at 4 and 6 go to
            // +70 and +71.
            L8:;
            c.V0 = (uint)(short)P.ReadU16(c.S0 + 86);
            c.V1 = 2149056512;
            c.V1 = (uint)(c.V1 + 7760);
            c.V0 = (uint)(c.V0 << 3);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = P.ReadU16(c.V0);
            c.V0 = (uint)(c.V0 + 2);
            P.WriteU16(c.S0 + 16, (ushort)c.V1);
            c.V1 = P.ReadU16(c.V0);
            c.V0 = (uint)(c.V0 + 2);
            P.WriteU16(c.S0 + 18, (ushort)c.V1);
            c.V1 = P.ReadU8(c.V0);
            P.WriteU8(c.S0 + 70, (byte)c.V1);
            c.V0 = P.ReadU8(c.V0 + 2);
            P.WriteU8(c.S0 + 71, (byte)c.V0);
            // Epilogue for the 32-byte frame opened at entry.
            L9:;
            c.RA = P.ReadU32(c.SP + 24);
            c.S1 = P.ReadU32(c.SP + 20);
            c.S0 = P.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
            return;
            // From here the handlers address their entity through S1. Each one either leaves
            // through L20, which restores S0–S5 and RA from a 48-byte frame, or ends by calling
            // func_801CE564 and returning.
            L10:;
            // Initializes with the +2684 table, and increments +22 when the halfword at +48 is
            // nonzero. In either case the byte at +124 becomes 80 and the bytes at +128 and +132
            // are cleared.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2684);
            c.RA = 2149373512;
            TE1_InitializeEntity(c, m);
            c.V0 = P.ReadU16(c.S1 + 48);
            if (c.V0 == 0)
            {
                c.V0 = 80;
            }
            else
            {
                c.V0 = 80;
                c.V0 = P.ReadU16(c.S1 + 22);
                c.V0 = (uint)(c.V0 + 1);
                P.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 80;
            }
            P.WriteU8(c.S1 + 124, (byte)c.V0);
            P.WriteU8(c.S1 + 128, 0);
            P.WriteU8(c.S1 + 132, 0);
            goto L20;
            L11:;
            // A nonzero result from TE1_UnkCollisionFunc3 with the +8096 table advances the step
            // at +44. A zero result leaves the step for the next pass.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8096);
            c.RA = 2149373580;
            TE1_UnkCollisionFunc3(c, m);
            if (c.V0 == 0)
            {
                goto L20;
            }
            c.V0 = P.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V0 + 1);
            P.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L20;
            L12:;
            // Animates with +7896, refreshing facing when the animation result is zero. The facing
            // byte is copied to +128, which chooses +32768 or −32768 (0xFFFF8000) for +8.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7896);
            c.A1 = (uint)(c.S1);
            c.RA = 2149373624;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.RA = 2149373640;
                TE1_GetSideToPlayer(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                P.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.V0 = P.ReadU8(c.S1 + 20);
            P.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = P.ReadU8(c.S1 + 128);
            if (c.V0 != 0)
            {
                c.V0 = 32768;
            }
            else
            {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            P.WriteU32(c.S1 + 8, c.V0);
            // A result below 76 from the fixed-address routine sets the step to 3; otherwise the
            // step stays. Both paths then run func_801CD52C at L14.
            c.RA = 2149373692;
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = (int)c.V0 < 76 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 3;
                goto L14;
            }
            c.V0 = 3;
            P.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L14;
            L13:;
            // Works like L12, but +128 gets the inverted facing byte, so +8 takes the opposite
            // sign. For example, facing 1 gives 0 in +128 and −32768 in +8.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7912);
            c.A1 = (uint)(c.S1);
            c.RA = 2149373728;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.RA = 2149373744;
                TE1_GetSideToPlayer(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                P.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.V0 = P.ReadU8(c.S1 + 20);
            c.V0 = (uint)(c.V0 ^ 1);
            P.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = P.ReadU8(c.S1 + 128);
            if (c.V0 != 0)
            {
                c.V0 = 32768;
            }
            else
            {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            P.WriteU32(c.S1 + 8, c.V0);
            // The test is reversed here: the step is set to 2 only when the result is 93 or more.
            c.RA = 2149373800;
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = (int)c.V0 < 93 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                P.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            L14:;
            c.RA = 2149373824;
            func_801CD52C(c, m);
            goto L20;
            L15:;
            // The animation result is kept in V1 and S0. A zero low byte runs the A0 = 3 call and
            // picks the next +124 value from the +8088 byte table. A nonzero low byte with bit
            // 0x80 set may spawn a child.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7928);
            c.A1 = (uint)(c.S1);
            c.RA = 2149373848;
            TE1_AnimateEntity(c, m);
            c.V1 = (uint)(c.V0);
            c.S0 = (uint)(c.V1);
            c.V0 = (uint)(c.S0 & 255);
            if (c.V0 != 0)
            {
                c.V0 = (uint)(c.V1 & 128);
            }
            else
            {
                c.V0 = (uint)(c.V1 & 128);
                c.A0 = 3;
                c.RA = 2149373876;
                Dispatcher.Call(c, m, 2149336440);
                // The row is (+48 & 1) * 4 and the column is the incremented +132 counter & 3. For
                // example, +48 = 1 with the counter going from 5 to 6 reads byte 4 + 2 = 6 of the
                // table. The counter byte wraps from 255 to 0, which keeps the same & 3 sequence.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8088);
                c.V1 = P.ReadU8(c.S1 + 132);
                c.V0 = P.ReadU16(c.S1 + 48);
                c.V1 = (uint)(c.V1 + 1);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.A0);
                P.WriteU8(c.S1 + 132, (byte)c.V1);
                c.V1 = (uint)(c.V1 & 3);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = P.ReadU8(c.V0);
                P.WriteU8(c.S1 + 124, (byte)c.V0);
                goto L20;
            }
            if (c.V0 == 0)
            {
                c.V0 = 11;
                goto L20;
            }
            // Spawning also requires the signed halfword at +86 to equal 11; any other value ends
            // at L20.
            c.V0 = 11;
            c.V1 = (uint)(short)P.ReadU16(c.S1 + 86);
            if (c.V1 != c.V0)
            {
                goto L20;
            }
            // This allocation uses a different start address from the other spawn paths, with the
            // same 6016-byte span. A zero result skips creation.
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 23544);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149373972;
            TE1_AllocEntity(c, m);
            c.S0 = (uint)(c.V0);
            if (c.S0 == 0)
            {
                c.A0 = 36;
                goto L20;
            }
            c.A0 = 36;
            c.A1 = (uint)(c.S0);
            c.RA = 2149373992;
            TE1_CreateEntityFromCurrentEntity(c, m);
            // The horizontal offset is 8, or −16 (0xFFFFFFF0) when +48 is nonzero. It is
            // subtracted from the child's +2 when facing is set and added otherwise. For example,
            // +48 = 0, facing 1 and +2 = 100 give 92.
            c.V0 = P.ReadU16(c.S1 + 48);
            if (c.V0 == 0)
            {
                c.V1 = 8;
            }
            else
            {
                c.V1 = 8;
                c.V1 = 4294967280;
            }
            c.V0 = P.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                c.V0 = P.ReadU16(c.S0 + 2);
                c.V0 = (uint)(c.V0 - c.V1);
            }
            else
            {
                c.V0 = P.ReadU16(c.S0 + 2);
                c.V0 = (uint)(c.V0 + c.V1);
            }
            P.WriteU16(c.S0 + 2, (ushort)c.V0);
            // The child's +6 is reduced by 16, and it copies +48 and the facing flag from the
            // spawning entity.
            c.V0 = P.ReadU16(c.S0 + 6);
            c.V0 = (uint)(c.V0 - 16);
            P.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = P.ReadU16(c.S1 + 48);
            P.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = P.ReadU16(c.S1 + 20);
            P.WriteU16(c.S0 + 20, (ushort)c.V0);
            goto L20;
            L16:;
            // The substate halfword at +46 selects the branch. Substate 0 runs the launch block
            // below, 1 runs the collision block after it, 2 goes to L17, and any other value ends
            // at L20.
            c.V1 = P.ReadU16(c.S1 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L20;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 != c.V0)
                    {
                        goto L20;
                    }
                    goto L17;
                }
                // The launch waits until the +7952 animation returns with bit 0 clear.
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 7952);
                c.A1 = (uint)(c.S1);
                c.RA = 2149374172;
                TE1_AnimateEntity(c, m);
                c.V0 = (uint)(c.V0 & 1);
                if (c.V0 != 0)
                {
                    goto L20;
                }
                // The direction byte from +128 is flipped when the low two bits of Random_te1's
                // result are zero, which is one value in four. The resulting byte chooses +131072
                // or −131072 for +8.
                c.S0 = (uint)(P.ReadU8(c.S1 + 128));
                c.RA = 2149374196;
                Random_te1(c, m);
                c.V0 = (uint)(c.V0 & 3);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(c.S0 & 255);
                }
                else
                {
                    c.V0 = (uint)(c.S0 & 255);
                    c.S0 = (uint)(c.S0 ^ 1);
                    c.V0 = (uint)(c.S0 & 255);
                }
                if (c.V0 != 0)
                {
                    c.V0 = 131072;
                }
                else
                {
                    c.V0 = 131072;
                    c.V0 = 4294836224;
                }
                P.WriteU32(c.S1 + 8, c.V0);
                // +12 is set to −196608 (0xFFFD0000), +80 and +82 are cleared, and the substate
                // advances to 1.
                c.V1 = P.ReadU16(c.S1 + 46);
                c.V0 = 4294770688;
                P.WriteU32(c.S1 + 12, c.V0);
                P.WriteU16(c.S1 + 80, 0);
                P.WriteU16(c.S1 + 82, 0);
                c.V1 = (uint)(c.V1 + 1);
                P.WriteU16(c.S1 + 46, (ushort)c.V1);
                goto L20;
            }
            // Substate 1 advances to 2 when TE1_UnkCollisionFunc3 returns nonzero.
            // TE1_CheckFieldCollision runs on every pass with the +8120 table and A1 = 2.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8096);
            c.RA = 2149374280;
            TE1_UnkCollisionFunc3(c, m);
            if (c.V0 != 0)
            {
                c.V0 = P.ReadU16(c.S1 + 46);
                c.V0 = (uint)(c.V0 + 1);
                P.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8120);
            c.A1 = 2;
            c.RA = 2149374320;
            TE1_CheckFieldCollision(c, m);
            goto L20;
            L17:;
            // In substate 2, once the +7964 animation returns zero, the fixed-address routine runs
            // with A0 = 3.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 7964);
            c.A1 = (uint)(c.S1);
            c.RA = 2149374344;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                goto L20;
            }
            c.A0 = 3;
            c.RA = 2149374360;
            Dispatcher.Call(c, m, 2149336440);
            goto L20;
            L18:;
            // Plays sound 1580, then spawns up to six children with A0 = 35. S2 counts 0–5, S3
            // walks halfword offsets for +2 from +8056, and S4 walks halfword offsets for +6 from
            // +8072.
            c.A0 = 1580;
            c.RA = 2149374376;
            TE1_PlaySfxPositional(c, m);
            c.S2 = 0;
            c.S5 = 2148007936;
            c.S5 = (uint)(c.S5 - 11512);
            c.S4 = 0;
            c.S3 = 2149056512;
            c.S3 = (uint)(c.S3 + 8056);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = (uint)(c.S5);
                c.A1 = (uint)(c.S5 + 6016);
                c.RA = 2149374412;
                TE1_AllocEntity(c, m);
                // A failed allocation stops the loop early. Children already created are kept, and
                // the spawning entity is still destroyed at L19.
                c.S0 = (uint)(c.V0);
                if (c.S0 == 0)
                {
                    c.A0 = 35;
                    goto L19;
                }
                c.A0 = 35;
                c.A1 = (uint)(c.S0);
                c.RA = 2149374432;
                TE1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = P.ReadU16(c.S1 + 20);
                // Each child records its index in +48 and copies the parent's facing into +20. Its
                // byte +136 comes from the +7992 byte table at that index.
                P.WriteU16(c.S0 + 48, (ushort)c.S2);
                P.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.S2);
                c.V0 = P.ReadU8(c.At + 7992);
                P.WriteU8(c.S0 + 136, (byte)c.V0);
                // When facing is set, the S3 halfword is subtracted from +2; otherwise it is
                // added, the same rule as in L15.
                c.V0 = P.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = P.ReadU16(c.S0 + 2);
                    c.V1 = P.ReadU16(c.S3);
                    c.V0 = (uint)(c.V0 - c.V1);
                }
                else
                {
                    c.V0 = P.ReadU16(c.S0 + 2);
                    c.V1 = P.ReadU16(c.S3);
                    c.V0 = (uint)(c.V0 + c.V1);
                }
                P.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = P.ReadU16(c.S0 + 6);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.S4);
                c.V1 = P.ReadU16(c.At + 8072);
                c.S4 = (uint)(c.S4 + 2);
                c.V0 = (uint)(c.V0 + c.V1);
                // The word tables at +8000 and +8028 give each child's +8 and +12, indexed by S2 *
                // 4. For example, child 2 reads +8008 and +8036.
                c.V1 = (uint)(c.S2 << 2);
                P.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V1);
                c.V0 = P.ReadU32(c.At + 8000);
                P.WriteU32(c.S0 + 8, c.V0);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V1);
                c.V0 = P.ReadU32(c.At + 8028);
                c.S2 = (uint)(c.S2 + 1);
                P.WriteU32(c.S0 + 12, c.V0);
                // The loop ends once S2 reaches 6. S3 steps by 2 only when another iteration
                // follows, and the step after the break adds the final 2.
                c.V0 = (int)c.S2 < 6 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S3 = (uint)(c.S3 + 2);
            }
            c.S3 = (uint)(c.S3 + 2);
            L19:;
            // The spawning entity is destroyed after its children, whether all six were created or
            // not.
            c.A0 = (uint)(c.S1);
            c.RA = 2149374608;
            TE1_DestroyEntity(c, m);
            L20:;
            // Epilogue for a 48-byte frame holding S0–S5 at SP+16 through SP+36 and RA at SP+40.
            c.RA = P.ReadU32(c.SP + 40);
            c.S5 = P.ReadU32(c.SP + 36);
            c.S4 = P.ReadU32(c.SP + 32);
            c.S3 = P.ReadU32(c.SP + 28);
            c.S2 = P.ReadU32(c.SP + 24);
            c.S1 = P.ReadU32(c.SP + 20);
            c.S0 = P.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 48);
            return;
            L21:;
            // Initializes with the +2720 table, sets +124 to 80 and clears +128 and +132. It then
            // creates an entity with A0 = 38 at the address 188 bytes past S1.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 2720);
            c.RA = 2149375924;
            TE1_InitializeEntity(c, m);
            c.A0 = 38;
            c.A1 = (uint)(c.S1 + 188);
            c.V0 = 80;
            P.WriteU8(c.S1 + 124, (byte)c.V0);
            P.WriteU8(c.S1 + 128, 0);
            P.WriteU8(c.S1 + 132, 0);
            c.RA = 2149375952;
            TE1_CreateEntityFromCurrentEntity(c, m);
            // This handler and the ones after it finish by calling func_801CE564 and returning.
            func_801CE564(c, m);
            return;
            L22:;
            // Works like L11 with the +8416 table: a nonzero collision result advances +44.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8416);
            c.RA = 2149375976;
            TE1_UnkCollisionFunc3(c, m);
            if (c.V0 == 0)
            {
                func_801CE564(c, m);
                return;
            }
            c.V0 = P.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V0 + 1);
            P.WriteU16(c.S1 + 44, (ushort)c.V0);
            func_801CE564(c, m);
            return;
            L23:;
            // Follows the L12 pattern with the +8132 table and the limit 76, then runs
            // TE1_BoneHalberdMove at L25.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8132);
            c.A1 = (uint)(c.S1);
            c.RA = 2149376020;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.RA = 2149376036;
                TE1_GetSideToPlayer(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                P.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.V0 = P.ReadU8(c.S1 + 20);
            P.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = P.ReadU8(c.S1 + 128);
            if (c.V0 != 0)
            {
                c.V0 = 32768;
            }
            else
            {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            P.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149376088;
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = (int)c.V0 < 76 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 3;
                goto L25;
            }
            c.V0 = 3;
            P.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L25;
            L24:;
            // Follows the L13 pattern with the +8164 table: inverted direction, and step 2 is set
            // when the result is 93 or more.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8164);
            c.A1 = (uint)(c.S1);
            c.RA = 2149376124;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.RA = 2149376140;
                TE1_GetSideToPlayer(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                P.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.V0 = P.ReadU8(c.S1 + 20);
            c.V0 = (uint)(c.V0 ^ 1);
            P.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = P.ReadU8(c.S1 + 128);
            if (c.V0 != 0)
            {
                c.V0 = 32768;
            }
            else
            {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            P.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149376196;
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = (int)c.V0 < 93 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                P.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            L25:;
            c.RA = 2149376220;
            TE1_BoneHalberdMove(c, m);
            func_801CE564(c, m);
            return;
            L26:;
            // The animation result is saved in S0. Sound 1709 plays when the word at +80 equals 5,
            // and 1584 when it equals 18. A zero low byte in the result continues at L31.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8180);
            c.A1 = (uint)(c.S1);
            c.RA = 2149376244;
            TE1_AnimateEntity(c, m);
            c.S0 = (uint)(c.V0);
            c.V1 = P.ReadU32(c.S1 + 80);
            c.V0 = 5;
            if (c.V1 != c.V0)
            {
                c.V0 = 18;
            }
            else
            {
                c.V0 = 18;
                c.A0 = 1709;
                c.RA = 2149376272;
                TE1_PlaySfxPositional(c, m);
                c.V1 = P.ReadU32(c.S1 + 80);
                c.V0 = 18;
            }
            if (c.V1 != c.V0)
            {
                c.V0 = (uint)(c.S0 & 255);
            }
            else
            {
                c.V0 = (uint)(c.S0 & 255);
                c.A0 = 1584;
                c.RA = 2149376296;
                TE1_PlaySfxPositional(c, m);
                c.V0 = (uint)(c.S0 & 255);
            }
            if (c.V0 == 0)
            {
                goto L31;
            }
            func_801CE564(c, m);
            return;
            L27:;
            // The substate at +46 selects the branch. Substate 0 faces the player, loads the +140
            // countdown with 192 and advances; 1 runs the block after this one; 2 goes to L30; 3
            // goes to L31. Any other value only calls func_801CE564.
            c.V1 = P.ReadU16(c.S1 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        func_801CE564(c, m);
                        return;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        goto L30;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0)
                    {
                        goto L31;
                    }
                    func_801CE564(c, m);
                    return;
                }
                c.RA = 2149376392;
                TE1_GetSideToPlayer(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                P.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = P.ReadU16(c.S1 + 46);
                c.V1 = 192;
                P.WriteU16(c.S1 + 140, (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 1);
                P.WriteU16(c.S1 + 46, (ushort)c.V0);
                func_801CE564(c, m);
                return;
            }
            // Substate 1 refreshes facing, animates with +8148 and keeps TE1_UnkCollisionFunc2's
            // result in A0. +8 becomes +131072 or −131072 according to the facing flag.
            c.RA = 2149376436;
            TE1_GetSideToPlayer(c, m);
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8148);
            c.A1 = (uint)(c.S1);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            P.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 2149376464;
            TE1_AnimateEntity(c, m);
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8432);
            c.RA = 2149376480;
            TE1_UnkCollisionFunc2(c, m);
            c.V1 = P.ReadU16(c.S1 + 20);
            if (c.V1 == 0)
            {
                c.A0 = (uint)(c.V0);
            }
            else
            {
                c.A0 = (uint)(c.V0);
                c.V0 = 131072;
                goto L28;
            }
            c.V0 = 4294836224;
            L28:;
            P.WriteU32(c.S1 + 8, c.V0);
            // If bit 0x80 of that result is clear, +140 counts down, and the step goes on at L29
            // while the count is nonzero. If the bit is set or the count reaches zero,
            // func_801C4598 is called with A0 = 3 first. Starting from 192, the count reaches zero
            // on the 192nd pass without the bit.
            c.V0 = (uint)(c.A0 & 128);
            if (c.V0 == 0)
            {
                c.V0 = P.ReadU16(c.S1 + 140);
                c.V0 = (uint)(c.V0 - 1);
                P.WriteU16(c.S1 + 140, (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                if (c.V0 != 0)
                {
                    goto L29;
                }
            }
            c.A0 = 3;
            c.RA = 2149376560;
            func_801C4598(c, m);
            L29:;
            // A result below 48 from the fixed-address routine reloads +140 with 1–4 (Random_te1 &
            // 3, plus 1). It also sets +82 to 16 and +80 to 14, and calls func_801C4598 with A0 =
            // 2.
            c.RA = 2149376568;
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = (int)c.V0 < 48 ? 1u : 0u;
            if (c.V0 == 0)
            {
                func_801CE564(c, m);
                return;
            }
            c.RA = 2149376588;
            Random_te1(c, m);
            c.A0 = 2;
            c.V0 = (uint)(c.V0 & 3);
            c.V0 = (uint)(c.V0 + 1);
            P.WriteU16(c.S1 + 140, (ushort)c.V0);
            c.V0 = 16;
            P.WriteU16(c.S1 + 82, (ushort)c.V0);
            c.V0 = 14;
            P.WriteU16(c.S1 + 80, (ushort)c.V0);
            c.RA = 2149376624;
            func_801C4598(c, m);
            func_801CE564(c, m);
            return;
            L30:;
            // Plays the same sounds as L26 for +80 values 5 and 18, then waits for the +8180
            // animation to return zero.
            c.V1 = P.ReadU32(c.S1 + 80);
            c.V0 = 5;
            if (c.V1 != c.V0)
            {
                c.V0 = 18;
            }
            else
            {
                c.V0 = 18;
                c.A0 = 1709;
                c.RA = 2149376656;
                TE1_PlaySfxPositional(c, m);
                c.V1 = P.ReadU32(c.S1 + 80);
                c.V0 = 18;
            }
            if (c.V1 == c.V0)
            {
                c.A0 = 1584;
                c.RA = 2149376680;
                TE1_PlaySfxPositional(c, m);
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8180);
            c.A1 = (uint)(c.S1);
            c.RA = 2149376696;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                func_801CE564(c, m);
                return;
            }
            // On each zero return it refreshes facing, sets +80 to 2 and +82 to 0, and counts +140
            // down. When the count reaches zero, func_801C4598 is called with A0 = 3; a count of 3
            // from L29 therefore needs three such returns.
            c.RA = 2149376712;
            TE1_GetSideToPlayer(c, m);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            P.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = P.ReadU16(c.S1 + 140);
            c.V1 = 2;
            P.WriteU16(c.S1 + 80, (ushort)c.V1);
            P.WriteU16(c.S1 + 82, 0);
            c.V0 = (uint)(c.V0 - 1);
            P.WriteU16(c.S1 + 140, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0)
            {
                func_801CE564(c, m);
                return;
            }
            c.A0 = 3;
            c.RA = 2149376768;
            func_801C4598(c, m);
            func_801CE564(c, m);
            return;
            L31:;
            // Picks the next value the same way as L15, but from the +8408 byte table. It runs the
            // A0 = 3 call, advances the +132 counter and stores the byte at (+48 & 1) * 4 +
            // (counter & 3) into +124.
            c.A0 = 3;
            c.RA = 2149376784;
            Dispatcher.Call(c, m, 2149336440);
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8408);
            c.V1 = P.ReadU8(c.S1 + 132);
            c.V0 = P.ReadU16(c.S1 + 48);
            c.V1 = (uint)(c.V1 + 1);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            P.WriteU8(c.S1 + 132, (byte)c.V1);
            c.V1 = (uint)(c.V1 & 3);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = P.ReadU8(c.V0);
            P.WriteU8(c.S1 + 124, (byte)c.V0);
            func_801CE564(c, m);
            return;
            L32:;
            // Uses the same substate layout as L16, with the +8240 and +8252 animations. Substate
            // 1 collides against +8416, plays sound 1606 when it advances, and checks +8440 with
            // A1 = 2.
            c.V1 = P.ReadU16(c.S1 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        func_801CE564(c, m);
                        return;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        goto L33;
                    }
                    func_801CE564(c, m);
                    return;
                }
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 8240);
                c.A1 = (uint)(c.S1);
                c.RA = 2149376916;
                TE1_AnimateEntity(c, m);
                c.V0 = (uint)(c.V0 & 1);
                if (c.V0 != 0)
                {
                    func_801CE564(c, m);
                    return;
                }
                c.S0 = (uint)(P.ReadU8(c.S1 + 128));
                c.RA = 2149376940;
                Random_te1(c, m);
                c.V0 = (uint)(c.V0 & 3);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(c.S0 & 255);
                }
                else
                {
                    c.V0 = (uint)(c.S0 & 255);
                    c.S0 = (uint)(c.S0 ^ 1);
                    c.V0 = (uint)(c.S0 & 255);
                }
                if (c.V0 != 0)
                {
                    c.V0 = 131072;
                }
                else
                {
                    c.V0 = 131072;
                    c.V0 = 4294836224;
                }
                P.WriteU32(c.S1 + 8, c.V0);
                c.V1 = P.ReadU16(c.S1 + 46);
                c.V0 = 4294770688;
                P.WriteU32(c.S1 + 12, c.V0);
                P.WriteU16(c.S1 + 80, 0);
                P.WriteU16(c.S1 + 82, 0);
                c.V1 = (uint)(c.V1 + 1);
                P.WriteU16(c.S1 + 46, (ushort)c.V1);
                func_801CE564(c, m);
                return;
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8416);
            c.RA = 2149377024;
            TE1_UnkCollisionFunc3(c, m);
            if (c.V0 != 0)
            {
                c.A0 = 1606;
                c.RA = 2149377040;
                TE1_PlaySfxPositional(c, m);
                c.V0 = P.ReadU16(c.S1 + 46);
                c.V0 = (uint)(c.V0 + 1);
                P.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8440);
            c.A1 = 2;
            c.RA = 2149377072;
            TE1_CheckFieldCollision(c, m);
            func_801CE564(c, m);
            return;
            L33:;
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8252);
            c.A1 = (uint)(c.S1);
            c.RA = 2149377096;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                func_801CE564(c, m);
                return;
            }
            c.A0 = 3;
            c.RA = 2149377112;
            Dispatcher.Call(c, m, 2149336440);
            func_801CE564(c, m);
            return;
            L34:;
            // Spawns a single child like one pass of the L18 loop, with A0 = 39 and the tables at
            // +8284, +8368, +8388, +8296 and +8332, using index 0. Without a free slot it calls
            // func_801CE540 with A0 = 39 and returns.
            c.S2 = 0;
            c.S5 = 2148007936;
            c.S5 = (uint)(c.S5 - 11512);
            c.S4 = 0;
            c.S3 = 2149056512;
            c.S3 = (uint)(c.S3 + 8368);
            c.A0 = (uint)(c.S5);
            c.A1 = (uint)(c.S5 + 6016);
            c.RA = 2149377156;
            TE1_AllocEntity(c, m);
            c.S0 = (uint)(c.V0);
            if (c.S0 == 0)
            {
                c.A0 = 39;
                func_801CE540(c, m);
                return;
            }
            c.A0 = 39;
            c.A1 = (uint)(c.S0);
            c.RA = 2149377176;
            TE1_CreateEntityFromCurrentEntity(c, m);
            c.V0 = P.ReadU16(c.S1 + 20);
            P.WriteU16(c.S0 + 48, (ushort)c.S2);
            P.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.S2);
            c.V0 = P.ReadU8(c.At + 8284);
            P.WriteU8(c.S0 + 136, (byte)c.V0);
            c.V0 = P.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                c.V0 = P.ReadU16(c.S0 + 2);
                c.V1 = P.ReadU16(c.S3);
                c.V0 = (uint)(c.V0 - c.V1);
            }
            else
            {
                c.V0 = P.ReadU16(c.S0 + 2);
                c.V1 = P.ReadU16(c.S3);
                c.V0 = (uint)(c.V0 + c.V1);
            }
            P.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = P.ReadU16(c.S0 + 6);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.S4);
            c.V1 = P.ReadU16(c.At + 8388);
            c.S4 = (uint)(c.S4 + 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = (uint)(c.S2 << 2);
            P.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V1);
            c.V0 = P.ReadU32(c.At + 8296);
            P.WriteU32(c.S0 + 8, c.V0);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V1);
            c.V0 = P.ReadU32(c.At + 8332);
            // Continues at the fixed address through Dispatcher.Call, with V0 holding the word
            // read from the +8332 table. Nothing after this call runs in this method.
            Dispatcher.Call(c, m, 2149377324);
    }
}
