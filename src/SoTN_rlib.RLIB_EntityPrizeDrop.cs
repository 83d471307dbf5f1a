/*
 * Runs one update of a dropped prize or item entity whose pointer arrives in A0. It works as a
 * state machine keyed by the halfword step at entity+0x2C, with sub-steps at +0x2E. The step picks
 * a target from a jump table, and the switch maps that target to a local label. Two groups of
 * labels share one switch. Those ending at return_short handle prizes: init, fall, land, time out,
 * collect and a fade effect. Those ending at blink and return_full handle items, which take one of
 * 32 slots at 0x801B13F0 and a primitive from the pool at 0x80086FEC. Both groups keep state in
 * entity fields, a timer byte at +0x80 and the primitive index at +0x64.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

using static System.Runtime.CompilerServices.MethodImplOptions;

namespace Recompiled
{
    public static partial class SoTN_rlib
    {
        [MethodImpl(NoInlining)]
        public static void RLIB_EntityPrizeDrop(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The prologue opens a 0x58-byte frame and saves S0, S1 and RA at 0x48, 0x4C and 0x50.
            // The stack area at SP+0x10 is later used as the result buffer for the ground probes.
            c.SP = c.SP - 0x58u;
            mem.WriteU32(c.SP + 0x48, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x50, c.RA);
            mem.WriteU32(c.SP + 0x4C, c.S1);
            // The low 15 bits of the parameter at +0x30 form the prize id, which is kept in S1.
            // Bit 15 of the same halfword is tested later as a separate flag, so it is masked off
            // here.
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            // Animation runs only once the step is nonzero. The animation descriptor is a word
            // taken from the table at 0x801813FC, indexed by id*4; for example, id 3 reads
            // 0x80181408.
            if (c.V1 == 0)
            {
                c.S1 = c.V0 & 0x7FFF;
            }
            else
            {
                c.S1 = c.V0 & 0x7FFF;
                c.V0 = c.S1 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU32(c.At + 0x13FC);
                c.A1 = c.S0;
                c.RA = 0x801A79D8;
                RLIB_AnimateEntity(c, m);
            }
            // Unsigned compare: (step-2) < 3 holds only for steps 2, 3 and 4, because steps 0 and
            // 1 wrap to huge values. In that range a nonzero byte at +0x48 forces the step to 5,
            // the collect step, before dispatch.
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 - 2;
            c.V0 = (c.V0 < 3) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8(c.S0 + 0x48);
                if (c.V0 == 0)
                {
                    c.V0 = 5;
                }
                else
                {
                    c.V0 = 5;
                    mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                }
            }
            // +0x16 is cleared on every call. It is set to 0x815F only when all three hold: the
            // byte at +0x6D is at least 0x18, bit 1 of the global word at 0x8003C8C4 is clear, and
            // the parameter at +0x30 is not exactly 1.
            c.V0 = mem.ReadU8(c.S0 + 0x6D);
            c.V0 = (c.V0 < 0x18) ? 1u : 0u;
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 0x16, 0);
            }
            else
            {
                mem.WriteU16(c.S0 + 0x16, 0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x373C);
                c.V0 = c.V0 & 2;
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.V1 = mem.ReadU16(c.S0 + 0x30);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x815F;
                    }
                    else
                    {
                        c.V0 = 0x815F;
                        mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                    }
                }
            }
            // Steps 0 to 7 index the word table at 0x801A077C (step 3 reads 0x801A0788). A step of
            // 8 or more skips the whole dispatch block and leaves through return_short without
            // doing anything.
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = (c.V1 < 8) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x77C);
                switch (c.V0)
                {
                    case 0x801A7A70: goto loc_801A7A70;
                    case 0x801A7B04: goto loc_801A7B04;
                    case 0x801A7BAC: goto loc_801A7BAC;
                    case 0x801A7CE0: goto loc_801A7CE0;
                    case 0x801A7D40: goto loc_801A7D40;
                    case 0x801A7D78: goto loc_801A7D78;
                    case 0x801A7E20: goto loc_801A7E20;
                    case 0x801A842C: goto loc_801A842C;
                    case 0x801A8484: goto loc_801A8484;
                    case 0x801A86AC: goto loc_801A86AC;
                    case 0x801A8790: goto loc_801A8790;
                    case 0x801A87FC: goto loc_801A87FC;
                    case 0x801A886C: goto loc_801A886C;
                    // A table value that matches no label here is run through Dispatcher.Call, and
                    // the method returns straight after it without running either epilogue.
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            // Prize step 0 (initialisation). The descriptor at 0x801805E0 is passed to
            // RLIB_InitializeEntity, then +0x24 is set to the global halfword at 0x80097408 minus
            // 0x14.
            loc_801A7A70:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x5E0;
                c.RA = 0x801A7A80;
                RLIB_InitializeEntity(c, m);
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 0x7408);
                mem.WriteU8(c.S0 + 0x18, 0);
                c.V0 = c.V0 - 0x14;
                mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
                // Ids of 0x18 or more are out of range: both the stored parameter and S1 are reset
                // to 0.
                c.V0 = (c.S1 < 0x18) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = c.S1 - 0xE;
                }
                else
                {
                    c.V0 = c.S1 - 0xE;
                    mem.WriteU16(c.S0 + 0x30, 0);
                    c.S1 = 0;
                    c.V0 = c.S1 - 0xE;
                }
                // Unsigned (id-0xE) < 9 selects ids 0xE to 0x16. Such an id is compared with the
                // halfword at 0x80181398 + 2*word[0x80097BFC]; on a match it is replaced by id 1,
                // both in S1 and in the stored parameter.
                c.V0 = (c.V0 < 9) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = c.S1 & 0xFFFF;
                }
                else
                {
                    c.A0 = c.S1 & 0xFFFF;
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 0x7BFC);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 0x1398);
                    if (c.S1 != c.V0)
                    {
                        c.S1 = 1;
                    }
                    else
                    {
                        c.S1 = 1;
                        mem.WriteU16(c.S0 + 0x30, (ushort)(c.S1));
                        c.A0 = c.S1 & 0xFFFF;
                    }
                }
                // A0 holds the id as it was before the table check, unless that check matched, in
                // which case A0 is 1. The byte at +0x46 becomes 4 only when A0 is 0 or 2.
                if (c.A0 == 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    if (c.A0 != c.V0)
                    {
                        goto return_short;
                    }
                }
                c.V0 = 4;
                mem.WriteU8(c.S0 + 0x46, (byte)(c.V0));
                goto return_short;
            // Prize step 1. The ground probe is the function pointer at 0x8003C7BC, called with A0
            // = x (+0x2), A1 = y (+0x6), A2 = SP+0x10 as the result buffer and A3 = 0. Its first
            // result word is tested below.
            loc_801A7B04:
                c.A2 = c.SP + 0x10;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                c.A3 = 0;
                c.RA = 0x801A7B24;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                // If any of probe bits 0 to 2 is set, the entity is destroyed. Execution still
                // continues to the id check below, so the writes to +0x84 and +0x88 can follow the
                // destroy.
                c.V0 = c.V0 & 7;
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801A7B40;
                    DestroyEntity_rlib(c, m);
                }
                else
                {
                    // On a clear probe the step advances to 2. A nonzero s16 at +0x94 gives n, and
                    // bit (n-1)&7 is set in the byte at 0x8003BF9C + ((n-1)>>3). For example, n=10
                    // gives 9, which sets mask 2 in the byte at 0x8003BF9D.
                    c.V0 = mem.ReadU16(c.S0 + 0x2C);
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x94);
                    c.V0 = c.V0 + 1;
                    c.A2 = c.V1;
                    if (c.V1 == 0)
                    {
                        mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                        c.A0 = c.A2 - 1;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 7;
                        c.V0 = 1;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        c.V1 = mem.ReadU8(c.At - 0x4064);
                        c.V0 = c.V0 << (int)(c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        mem.WriteU8(c.At - 0x4064, (byte)(c.V1));
                    }
                }
                // Only id 0 gets the word 0xFFFF0000 at +0x84 and the halfword 0x800 at +0x88.
                // Every other id returns without touching them.
                if (c.S1 != 0)
                {
                    c.V0 = 0xFFFF0000;
                    goto return_short;
                }
                c.V0 = 0xFFFF0000;
                mem.WriteU32(c.S0 + 0x84, c.V0);
                c.V0 = 0x800;
                mem.WriteU16(c.S0 + 0x88, (ushort)(c.V0));
                goto return_short;
            // Prize step 2. While the signed word at +0xC is negative, a probe 7 units above the
            // entity runs first; a hit on bit 0 or bit 2 (mask 5) zeroes +0xC.
            loc_801A7BAC:
                c.V0 = mem.ReadU32(c.S0 + 0xC);
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.SP + 0x10;
                }
                else
                {
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.A1 - 7;
                    c.RA = 0x801A7BDC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0)
                    {
                        mem.WriteU32(c.S0 + 0xC, 0);
                    }
                }
                // func_801A632C runs on every call in this step. It is followed by a probe 7 units
                // below the entity, whose result decides whether the prize has landed.
                c.RA = 0x801A7BFC;
                func_801A632C(c, m);
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 + 7;
                c.RA = 0x801A7C20;
                Dispatcher.Call(c, m, c.V0);
                // Nonzero ids land only when the probe hits and +0xC is positive. Landing zeroes
                // both +0x8 and +0xC and sets the timer at +0x80 to 0xF0. It adds the halfword at
                // SP+0x28 (offset 0x18 in the probe buffer) to y and advances the step.
                if (c.S1 != 0)
                {
                    c.V0 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU32(c.S0 + 0xC);
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 0xF0;
                        }
                        else
                        {
                            c.V0 = 0xF0;
                            mem.WriteU32(c.S0 + 0x8, 0);
                            mem.WriteU32(c.S0 + 0xC, 0);
                            c.A0 = mem.ReadU16(c.SP + 0x28);
                            c.V1 = mem.ReadU16(c.S0 + 0x2C);
                            mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
                            c.V0 = mem.ReadU16(c.S0 + 0x6);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V1));
                            goto check_field_collision;
                        }
                    }
                    // Ids that have not landed are moved by RLIB_FallEntity. Landed and falling
                    // prizes alike then pass the descriptor at 0x8018145C with A1 = 2 to
                    // RLIB_CheckFieldCollision.
                    c.RA = 0x801A7C80;
                    RLIB_FallEntity(c, m);
                check_field_collision:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x145C;
                    c.A1 = 2;
                    c.RA = 0x801A7C90;
                    RLIB_CheckFieldCollision(c, m);
                    goto return_short;
                }
                // Id 0 lands on any hit with bit 0 or bit 2, with no check of the sign of +0xC,
                // and its timer starts at 0x60 instead of 0xF0. Without a hit it is moved by
                // RLIB_PrizeDropFall, and the field collision check is skipped.
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 5;
                if (c.V0 == 0)
                {
                    c.V0 = 0x60;
                }
                else
                {
                    c.V0 = 0x60;
                    c.A0 = mem.ReadU16(c.SP + 0x28);
                    c.V1 = mem.ReadU16(c.S0 + 0x2C);
                    mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 0x6);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V1));
                    goto return_short;
                }
                c.RA = 0x801A7CD8;
                RLIB_PrizeDropFall(c, m);
                goto return_short;
            // Prize step 3. RLIB_PrizeDropFall2 is called with the id on every call. While bit 15
            // of the parameter is set the timer is frozen; otherwise it counts down one per call
            // (0xF0 lasts 240 calls).
            loc_801A7CE0:
                c.S1 = c.S1 & 0xFFFF;
                c.A0 = c.S1;
                c.RA = 0x801A7CEC;
                RLIB_PrizeDropFall2(c, m);
                c.V0 = mem.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 & 0x8000;
                if (c.V0 != 0)
                {
                    goto return_short;
                }
                c.V0 = mem.ReadU8(c.S0 + 0x80);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
                c.V0 = c.V0 & 0xFF;
                if (c.V0 != 0)
                {
                    goto return_short;
                }
                // When the timer expires, it is reloaded for step 4: 0x50 for a nonzero id and
                // 0x40 for id 0. The step then advances.
                if (c.S1 != 0)
                {
                    c.V0 = 0x50;
                }
                else
                {
                    c.V0 = 0x50;
                    c.V0 = 0x40;
                }
                mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x2C);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                goto return_short;
            // Prize step 4. The timer counts down and the prize is destroyed when it reaches zero.
            // Before that, +0x56 is cleared on calls where bit 1 of the new count is set: a new
            // count of 6 (110b) clears it, while 5 (101b) leaves it alone.
            loc_801A7D40:
                c.A0 = c.S1;
                c.RA = 0x801A7D48;
                RLIB_PrizeDropFall2(c, m);
                c.V0 = mem.ReadU8(c.S0 + 0x80);
                // Adding 0xFF gives the same low byte as subtracting 1: 0x10 becomes 0x10F, and
                // 0x0F is stored. The bit-1 test uses this sum.
                c.V1 = c.V0 + 0xFF;
                c.V0 = c.V1;
                mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
                c.V0 = c.V0 & 0xFF;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & 2;
                    goto destroy;
                }
                c.V0 = c.V1 & 2;
                if (c.V0 == 0)
                {
                    goto return_short;
                }
                mem.WriteU16(c.S0 + 0x56, 0);
                goto return_short;
            // Prize step 5 (collect) chooses a handler by id range. Ids 0 and 1 go to
            // RLIB_CollectHeart, 2 to 0xB to RLIB_CollectGold and 0xC to RLIB_CollectHeartVessel.
            // Id 0xD goes to the code at 0x801A7970, 0xE to 0x16 to RLIB_CollectSubweapon and 0x17
            // to RLIB_CollectLifeVessel.
            loc_801A7D78:
                c.A0 = c.S1 & 0xFFFF;
                c.V0 = (c.A0 < 2) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = (c.A0 < 0xC) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.A0 < 0xC) ? 1u : 0u;
                    c.RA = 0x801A7D90;
                    RLIB_CollectHeart(c, m);
                    goto return_short;
                }
                if (c.V0 == 0)
                {
                    c.V0 = 0xC;
                }
                else
                {
                    c.V0 = 0xC;
                    c.RA = 0x801A7DA8;
                    RLIB_CollectGold(c, m);
                    goto return_short;
                }
                if (c.A0 != c.V0)
                {
                    c.V0 = (c.A0 < 0xE) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.A0 < 0xE) ? 1u : 0u;
                    c.RA = 0x801A7DC0;
                    RLIB_CollectHeartVessel(c, m);
                    goto return_short;
                }
                if (c.V0 == 0)
                {
                    c.V0 = (c.A0 < 0x17) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.A0 < 0x17) ? 1u : 0u;
                    c.RA = 0x801A7DD8;
                    Dispatcher.Call(c, m, 0x801A7970);
                    goto return_short;
                }
                if (c.V0 == 0)
                {
                    c.V0 = 0x17;
                }
                else
                {
                    c.V0 = 0x17;
                    c.RA = 0x801A7DF0;
                    RLIB_CollectSubweapon(c, m);
                    goto return_short;
                }
                // Ids above 0x17 match no handler and fall into destroy. The step 4 timeout also
                // jumps there.
                if (c.A0 == c.V0)
                {
                    c.RA = 0x801A7E08;
                    RLIB_CollectLifeVessel(c, m);
                    goto return_short;
                }
            destroy:
                c.A0 = c.S0;
                c.RA = 0x801A7E18;
                DestroyEntity_rlib(c, m);
                goto return_short;
            // Prize step 6 runs on the sub-step at +0x2E. Sub-step 0 sets up a primitive, 1 waits
            // for landing and then draws a small square, and 2 runs the grow and fade. Any other
            // value returns at once.
            loc_801A7E20:
                c.V1 = mem.ReadU16(c.S0 + 0x2E);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.V0 = c.S1 - 0xE;
                            goto sub_init;
                        }
                        c.V0 = c.S1 - 0xE;
                        goto return_short;
                    }
                    c.V0 = 2;
                    if (c.V1 != c.V0)
                    {
                        goto return_short;
                    }
                    goto fade_out;
                // Sub-step 0 clears +0x56 and repeats the id 0xE to 0x16 table check from step 0.
                // A matching id is rewritten to 1 before the allocation.
                sub_init:
                    c.V0 = (c.V0 < 9) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        mem.WriteU16(c.S0 + 0x56, 0);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 0x56, 0);
                        c.V0 = 0x80090000;
                        c.V0 = mem.ReadU32(c.V0 + 0x7BFC);
                        c.V0 = c.V0 << 1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 0x1398);
                        if (c.S1 != c.V0)
                        {
                            c.A0 = 4;
                            goto alloc_prim;
                        }
                        c.A0 = 4;
                        c.S1 = 1;
                        mem.WriteU16(c.S0 + 0x30, (ushort)(c.S1));
                    }
                    c.A0 = 4;
                // The primitive allocator is the function pointer at 0x8003C7B8, called with A0 =
                // 4 and A1 = 1. The result is sign-extended from 16 bits, and -1 means none is
                // free; the sub-step stays 0 in that case, so the allocation is tried again on the
                // next call.
                alloc_prim:
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3848);
                    c.A1 = 1;
                    c.RA = 0x801A7EB0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        goto return_short;
                    }
                    // The entry address is 0x80086FEC + index*0x34, built as ((i*2+i)*4+i)*4 =
                    // 52i. For example, index 3 gives 0x80087088.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A1 = c.V0 + c.V1;
                    // The primitive index is stored at +0x64, where sub-steps 1 and 2 read it
                    // back. Bit 0x800000 of the flags word at +0x34 is set and stays set until the
                    // teardown in fade_out.
                    c.V0 = mem.ReadU32(c.S0 + 0x34);
                    c.V1 = 0x800000;
                    mem.WriteU32(c.S0 + 0x64, c.A0);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S0 + 0x34, c.V0);
                    // Each of the four byte triples at 0x4–0x6, 0x10–0x12, 0x1C–0x1E and 0x28–0x2A
                    // starts at 0x80; fade_out later lowers them by 8 per call. The four bytes at
                    // 0xC/0xD/0x18/0x19 and 0x24/0x25/0x30/0x31 are filled from the same 0x20 and
                    // 0 constants.
                    c.V0 = 0x1A;
                    mem.WriteU16(c.A1 + 0x1A, (ushort)(c.V0));
                    c.V0 = 0x170;
                    mem.WriteU16(c.A1 + 0xE, (ushort)(c.V0));
                    c.V0 = 0x20;
                    mem.WriteU8(c.A1 + 0x31, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x25, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x30, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x18, (byte)(c.V0));
                    c.V0 = 0x80;
                    mem.WriteU8(c.A1 + 0x2A, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x1E, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x12, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x6, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x29, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x1D, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x11, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x5, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x28, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x1C, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x10, (byte)(c.V0));
                    mem.WriteU8(c.A1 + 0x4, (byte)(c.V0));
                    c.V0 = 8;
                    mem.WriteU8(c.A1 + 0x19, 0);
                    mem.WriteU8(c.A1 + 0xD, 0);
                    mem.WriteU8(c.A1 + 0x24, 0);
                    mem.WriteU8(c.A1 + 0xC, 0);
                    mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                    // The primitive's +0x26 is set to the entity's +0x24 plus 1, then the sub-step
                    // advances to 1.
                    c.V0 = mem.ReadU16(c.S0 + 0x24);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 0x2E);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
                    goto return_short;
                }
                // Sub-step 1 uses the same landing test as prize step 2 for nonzero ids. On
                // landing it advances the sub-step instead of the step and leaves the timer alone.
                c.RA = 0x801A7F90;
                func_801A632C(c, m);
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 + 7;
                c.RA = 0x801A7FB4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU32(c.S0 + 0xC);
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x6);
                        c.V1 = mem.ReadU16(c.S0 + 0x2E);
                        mem.WriteU32(c.S0 + 0x8, 0);
                        mem.WriteU32(c.S0 + 0xC, 0);
                        c.A0 = mem.ReadU16(c.SP + 0x28);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V1));
                        goto check_field_collision_landed;
                    }
                }
                c.RA = 0x801A8008;
                RLIB_FallEntity(c, m);
            check_field_collision_landed:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x145C;
                c.A1 = 2;
                c.RA = 0x801A8018;
                RLIB_CheckFieldCollision(c, m);
                // After the collision check, +0x56 is cleared. A nonzero halfword at +0x8A is
                // counted down and the call returns; only when it is zero is the primitive placed.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x8A);
                mem.WriteU16(c.S0 + 0x56, 0);
                if (c.V0 == 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    mem.WriteU16(c.S0 + 0x8A, (ushort)(c.V0));
                    goto return_short;
                }
                // The four corners are written as (0x8,0xA) = (x-1,y-1), (0x14,0x16) = (x+1,y-1),
                // (0x20,0x22) = (x-1,y+1) and (0x2C,0x2E) = (x+1,y+1). The halfword at +0x32 is
                // then set to 0x37.
                c.V1 = mem.ReadU32(c.S0 + 0x64);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6FEC;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = mem.ReadU16(c.S0 + 0x2);
                c.A1 = c.V0 + c.A0;
                c.V1 = c.V1 - 1;
                mem.WriteU16(c.A1 + 0x20, (ushort)(c.V1));
                mem.WriteU16(c.A1 + 0x8, (ushort)(c.V1));
                c.V0 = mem.ReadU16(c.S0 + 0x2);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 0xA, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x6);
                c.V1 = 0x37;
                mem.WriteU16(c.A1 + 0x32, (ushort)(c.V1));
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 0x2E, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 0x22, (ushort)(c.V0));
                goto return_short;
            // Sub-step 2 (fade_out) calls RLIB_PrizeDropFall2 with the id, increments the counter
            // at +0x8A and sizes the square from it. The primitive entry is found again from the
            // index at +0x64.
            fade_out:
                c.A0 = c.S1;
                c.RA = 0x801A80B4;
                RLIB_PrizeDropFall2(c, m);
                c.V1 = mem.ReadU32(c.S0 + 0x64);
                c.A0 = mem.ReadU16(c.S0 + 0x8A);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A1 = c.V0 + c.V1;
                // While the new count is at most 0x10, the half-size A2 equals the count, and
                // +0x56 is cleared. Above that, A2 = 0x20 - count and every colour byte drops by
                // 8. For example, a count of 16 gives size 16, a count of 17 gives 15, and 0x20
                // gives 0.
                c.A0 = c.A0 + 1;
                c.V1 = c.A0;
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x11) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    mem.WriteU16(c.S0 + 0x8A, (ushort)(c.V1));
                }
                else
                {
                    mem.WriteU16(c.S0 + 0x8A, (ushort)(c.V1));
                    c.A2 = c.V1;
                    mem.WriteU16(c.S0 + 0x56, 0);
                    goto update_prim_coords;
                }
                c.V1 = 0x20;
                c.A2 = c.V1 - c.A0;
                c.V0 = mem.ReadU8(c.A1 + 0x28);
                c.V1 = mem.ReadU8(c.A1 + 0x29);
                c.A0 = mem.ReadU8(c.A1 + 0x2A);
                c.V0 = c.V0 - 0x8;
                c.V1 = c.V1 - 0x8;
                c.A0 = c.A0 - 0x8;
                mem.WriteU8(c.A1 + 0x28, (byte)(c.V0));
                mem.WriteU8(c.A1 + 0x1C, (byte)(c.V0));
                mem.WriteU8(c.A1 + 0x10, (byte)(c.V0));
                mem.WriteU8(c.A1 + 0x4, (byte)(c.V0));
                mem.WriteU8(c.A1 + 0x29, (byte)(c.V1));
                mem.WriteU8(c.A1 + 0x1D, (byte)(c.V1));
                mem.WriteU8(c.A1 + 0x11, (byte)(c.V1));
                mem.WriteU8(c.A1 + 0x5, (byte)(c.V1));
                mem.WriteU8(c.A1 + 0x2A, (byte)(c.A0));
                mem.WriteU8(c.A1 + 0x1E, (byte)(c.A0));
                mem.WriteU8(c.A1 + 0x12, (byte)(c.A0));
                mem.WriteU8(c.A1 + 0x6, (byte)(c.A0));
            // All four corners are moved to x±A2 and y±A2 around the entity, using the same vertex
            // layout as the landing code.
            update_prim_coords:
                c.V0 = mem.ReadU16(c.S0 + 0x2);
                c.V0 = c.V0 - c.A2;
                mem.WriteU16(c.A1 + 0x20, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 0x8, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x2);
                c.V0 = c.A2 + c.V0;
                mem.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 - c.A2;
                mem.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 0xA, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x6);
                c.V0 = c.A2 + c.V0;
                mem.WriteU16(c.A1 + 0x2E, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 0x22, (ushort)(c.V0));
                // When the count reaches exactly 0x20, the primitive is passed back through the
                // function pointer at 0x8003C7B4. The timer is set to 0xD0, the step returns to 3
                // and the sub-step to 0, and bit 0x800000 is cleared from +0x34 with the mask
                // 0xFF7FFFFF.
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x8A);
                c.V0 = 0x20;
                if (c.V1 == c.V0)
                {
                    c.A0 = mem.ReadU32(c.S0 + 0x64);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x384C);
                    c.RA = 0x801A81CC;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0xFF7F0000;
                    c.A0 = c.A0 | 0xFFFF;
                    c.V1 = mem.ReadU32(c.S0 + 0x34);
                    c.V0 = 0xD0;
                    mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
                    c.V0 = 0x3;
                    mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 0x2E, 0);
                    c.V1 = c.V1 & c.A0;
                    mem.WriteU32(c.S0 + 0x34, c.V1);
                }
            }
        // Prize epilogue: it restores RA, S1 and S0 from the slots the prologue wrote and releases
        // the 0x58-byte frame.
        return_short:
            c.RA = mem.ReadU32(c.SP + 0x50);
            c.S1 = mem.ReadU32(c.SP + 0x4C);
            c.S0 = mem.ReadU32(c.SP + 0x48);
            c.SP = c.SP + 0x58;
            return;
        // Item step 0. When the global word at 0x8003C9A0 is nonzero, the entity is converted
        // first. +0x28 is set to 0x801A7998, the parameter is cleared and +0x26 is set to 3.
        // func_801A6BB8 is called with A0 = 0, and then this method runs again on the same entity.
        loc_801A842C:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3660);
            if (c.V0 == 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.V0 = 0x801A0000;
                c.V0 = c.V0 + 0x7998;
                mem.WriteU32(c.S0 + 0x28, c.V0);
                c.V0 = 3;
                mem.WriteU16(c.S0 + 0x30, 0);
                mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                c.RA = 0x801A845C;
                func_801A6BB8(c, m);
                c.A0 = c.S0;
                c.RA = 0x801A8464;
                RLIB_EntityPrizeDrop(c, m);
                goto return_full;
            }
            // Otherwise the entity is initialised with the descriptor at 0x801805E0, and the blink
            // timer at +0x7C is cleared before blink.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x5E0;
            c.RA = 0x801A847C;
            RLIB_InitializeEntity(c, m);
            mem.WriteU16(c.S0 + 0x7C, 0);
            goto blink;
        // Item step 1. The probe is the same one prize step 1 uses; a hit on bits 0 to 2 destroys
        // the item without claiming a slot.
        loc_801A8484:
            c.A2 = c.SP + 0x10;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801A84A4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 7;
            if (c.V0 != 0)
            {
                c.S1 = 0;
                goto destroy_item;
            }
            c.S1 = 0;
            // The slot table holds 32 halfwords at 0x801B13F0, and the loop looks for the first
            // zero entry. The index is shifted left 16 and then arithmetically right 15, which
            // gives the sign-extended index times 2; index 5 reads 0x801B13FA. Interrupts are
            // polled on every pass.
            c.S5 = 0x801B0000;
            c.S5 = c.S5 + 0x13F0;
            c.V0 = c.S1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = mem.ReadU16(c.V0);
                if (c.V0 == 0)
                {
                    c.V0 = c.S1 + 1;
                    goto slot_found;
                }
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x20) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
        // S4 is the free index, or 0x20 when all 32 entries are in use.
        slot_found:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.S4 < 0x20) ? 1u : 0u;
            if (c.V0 != 0)
            {
                // With a free slot, the bit for the s16 at +0x94 is set in the table at
                // 0x8003BF9C, exactly as in prize step 1.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x94);
                if (c.V0 == 0)
                {
                    c.A0 = c.V0;
                }
                else
                {
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7;
                    c.V0 = 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU8(c.At - 0x4064);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    mem.WriteU8(c.At - 0x4064, (byte)(c.V1));
                }
                // A primitive is requested with (4, 1). If the slot table is full or the request
                // returns -1, the item is destroyed and the method leaves through return_full.
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 1;
                c.RA = 0x801A8564;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.S3 != c.V0)
                {
                    c.V1 = 0x800000;
                    goto prim_allocated;
                }
                c.V1 = 0x800000;
            }
            c.A0 = c.S0;
            c.RA = 0x801A8580;
            DestroyEntity_rlib(c, m);
            goto return_full;
        // The primitive index goes to +0x64 and bit 0x800000 is set in +0x34. The claimed slot
        // entry is marked with 0x1E0, and the slot index is stored at +0x8C for release_slot.
        prim_allocated:
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            mem.WriteU32(c.S0 + 0x64, c.S3);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x1E0;
            mem.WriteU16(c.V0, (ushort)(c.V1));
            // The value in S2 picks the descriptor. Values below 0xA9 select a 0x34-byte entry
            // from the table whose pointer is at 0x8003C830, and A0/A1 come from its +0x2C/+0x2E.
            // Larger values subtract 0xA9 and select a 0x20-byte entry via the pointer at
            // 0x8003C834, using its +0x18/+0x1A.
            c.V1 = c.S2 & 0xFFFF;
            c.V0 = (c.V1 < 0xA9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S0 + 0x8C, (ushort)(c.S1));
            }
            else
            {
                mem.WriteU16(c.S0 + 0x8C, (ushort)(c.S1));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x37D0);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16(c.V0 + 0x2C);
                c.A1 = mem.ReadU16(c.V0 + 0x2E);
                goto load_icon;
            }
            c.S2 = c.S2 - 0xA9;
            c.V0 = c.S2 & 0xFFFF;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37CC);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 0x18);
            c.A1 = mem.ReadU16(c.V0 + 0x1A);
        // The function pointer at 0x8003C82C is then called with those two halfwords and the slot
        // index in A2.
        load_icon:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37D4);
            c.A2 = c.S4;
            c.RA = 0x801A861C;
            Dispatcher.Call(c, m, c.V0);
            // The primitive's byte coordinates come from the slot. With u = (slot&7)<<4, the
            // values are u|1 and u|0xF; with v = (slot&0x18)<<1, they are v|0x81 and v|0x8F. For
            // example, slot 10 gives 0x21/0x2F and 0x91/0x9F.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            c.A0 = c.V1 & 7;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1;
            c.A0 = c.A0 | 0xF;
            c.V1 = c.V1 & 0x18;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8F;
            // +0xE is set to 0x1D0 plus the slot (0x1DA for slot 10), +0x26 to 0x80 and +0x32 to
            // 6. The entity's blink timer at +0x7C starts at 0x80, and the step then advances
            // through next_step.
            c.V0 = 0x1A;
            mem.WriteU16(c.A3 + 0x1A, (ushort)(c.V0));
            c.V0 = c.S1 + 0x1D0;
            mem.WriteU8(c.A3 + 0x31, (byte)(c.V1));
            mem.WriteU8(c.A3 + 0x25, (byte)(c.V1));
            c.V1 = 0x80;
            mem.WriteU16(c.A3 + 0xE, (ushort)(c.V0));
            c.V0 = 6;
            mem.WriteU8(c.A3 + 0x24, (byte)(c.A1));
            mem.WriteU8(c.A3 + 0xC, (byte)(c.A1));
            mem.WriteU8(c.A3 + 0x30, (byte)(c.A0));
            mem.WriteU8(c.A3 + 0x18, (byte)(c.A0));
            mem.WriteU8(c.A3 + 0x19, (byte)(c.A2));
            mem.WriteU8(c.A3 + 0xD, (byte)(c.A2));
            mem.WriteU16(c.A3 + 0x26, (ushort)(c.V1));
            mem.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V1));
            goto next_step;
        // Item step 2 falls and lands like prize step 2 for nonzero ids. Landing sets the timer to
        // 0xF0 and advances the step, and every path ends at blink.
        loc_801A86AC:
            c.V0 = mem.ReadU32(c.S0 + 0xC);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 0x10;
            }
            else
            {
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 - 7;
                c.RA = 0x801A86DC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    mem.WriteU32(c.S0 + 0xC, 0);
                }
            }
            c.RA = 0x801A86FC;
            func_801A632C(c, m);
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 7;
            c.RA = 0x801A8720;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S0 + 0xC);
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 0xF0;
                }
                else
                {
                    c.V0 = 0xF0;
                    mem.WriteU32(c.S0 + 0x8, 0);
                    mem.WriteU32(c.S0 + 0xC, 0);
                    c.A0 = mem.ReadU16(c.SP + 0x28);
                    c.V1 = mem.ReadU16(c.S0 + 0x2C);
                    mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 0x6);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V1));
                    goto check_field_collision_item;
                }
            }
            c.RA = 0x801A8778;
            RLIB_FallEntity(c, m);
        check_field_collision_item:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x145C;
            c.A1 = 2;
            c.RA = 0x801A8788;
            RLIB_CheckFieldCollision(c, m);
            goto blink;
        // Item step 3 calls RLIB_PrizeDropFall2 with A0 = 1 on every call.
        loc_801A8790:
            c.A0 = 1;
            c.RA = 0x801A8798;
            RLIB_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0)
            {
                // While bit 15 of the parameter is set, the timer is frozen and 0x10 is written to
                // this item's slot entry on each call. Otherwise the timer counts down; at zero it
                // is reloaded with 0x50 and the step advances.
                c.V1 = 0x10;
                goto release_slot;
            }
            c.V1 = 0x10;
            c.V0 = mem.ReadU8(c.S0 + 0x80);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                c.V1 = 0x50;
                goto blink;
            }
            c.V1 = 0x50;
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            mem.WriteU8(c.S0 + 0x80, (byte)(c.V1));
        // Shared by item steps 1 and 3: V0 must already hold the current step, which is written
        // back plus one.
        next_step:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            goto blink;
        // The slot index saved at +0x8C is sign-extended and doubled to address its halfword in
        // the table at 0x801B13F0.
        release_slot:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x8C);
            c.V0 = c.V0 << 1;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 0x13F0, (ushort)(c.V1));
            goto blink;
        // Item step 4 counts the timer down and destroys the item at zero. Before that it sets the
        // primitive's +0x32 to 8 when bit 1 of the new count is set and to 2 when it is clear,
        // which alternates every two calls.
        loc_801A87FC:
            c.A0 = 1;
            c.RA = 0x801A8804;
            RLIB_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU8(c.S0 + 0x80);
            c.A0 = c.V0 + 0xFF;
            c.V0 = c.A0;
            mem.WriteU8(c.S0 + 0x80, (byte)(c.V0));
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0)
            {
                goto destroy_item;
            }
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2;
            if (c.V0 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                mem.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
                goto blink;
            }
            c.V0 = 2;
            mem.WriteU16(c.A3 + 0x32, (ushort)(c.V0));
            goto blink;
        // Item step 5 (pickup). A nonzero word at 0x80097410 makes it pass the word at 0x80097414
        // to the function pointer at 0x8003C7B4 and then clear 0x80097410. The function pointer at
        // 0x8003C7DC is then called with 0x67C.
        loc_801A886C:
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7410;
            c.V0 = mem.ReadU32(c.S1);
            if (c.V0 != 0)
            {
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801A88A0;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S1, 0);
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67C;
            c.RA = 0x801A88B8;
            Dispatcher.Call(c, m, c.V0);
            // The descriptor lookup is the same as in item step 1: 0x34-byte entries with A1 = 0
            // for values below 0xA9, and 0x20-byte entries for value-0xA9 with A1 = 2.
            c.A0 = c.S2 & 0xFFFF;
            c.V0 = (c.A0 < 0xA9) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x37D0);
                c.V0 = c.V0 << 2;
                goto show_name;
            }
            c.S2 = c.S2 - 0xA9;
            c.A0 = c.S2 & 0xFFFF;
            c.A1 = 2;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37CC);
            c.V0 = c.A0 << 5;
        // S1 takes the first word of the chosen entry. The function pointer at 0x8003C84C is
        // called with the index in A0 and the table selector in A1. RLIB_BottomCornerText then
        // receives S1 with A1 = 1, and the item is destroyed.
        show_name:
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = mem.ReadU32(c.V1 - 0x37B4);
            c.S1 = mem.ReadU32(c.V0);
            c.RA = 0x801A8918;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1;
            c.RA = 0x801A8924;
            RLIB_BottomCornerText(c, m);
        destroy_item:
            c.A0 = c.S0;
            c.RA = 0x801A892C;
            DestroyEntity_rlib(c, m);
        // Every item path except the early exits runs blink. For steps 2 and above, the timer at
        // +0x7C is lowered by one while it is nonzero, so 0x80 reaches 0 after 128 calls, and the
        // current value goes to RLIB_BlinkItem.
        blink:
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = (c.V0 < 2) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 0x7C);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x7C);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
                }
                c.A1 = mem.ReadU16(c.S0 + 0x7C);
                c.A0 = c.S0;
                c.RA = 0x801A896C;
                RLIB_BlinkItem(c, m);
            }
        // Item epilogue: it restores RA and S0 to S5 from SP+0x40 to SP+0x58 and adds 0x60 to SP.
        return_full:
            c.RA = mem.ReadU32(c.SP + 0x58);
            c.S5 = mem.ReadU32(c.SP + 0x54);
            c.S4 = mem.ReadU32(c.SP + 0x50);
            c.S3 = mem.ReadU32(c.SP + 0x4C);
            c.S2 = mem.ReadU32(c.SP + 0x48);
            c.S1 = mem.ReadU32(c.SP + 0x44);
            c.S0 = mem.ReadU32(c.SP + 0x40);
            c.SP = c.SP + 0x60;
        }
    }
}
